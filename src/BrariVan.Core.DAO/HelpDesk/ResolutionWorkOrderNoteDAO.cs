namespace BrariVan.Core.DAO.HelpDesk
{
	#region Imports

	using Iesi.Collections;

	using BrariVan.Core.DataAccess;
	using BrariVan.Core.BOM;
	using BrariVan.Core.BOM.HelpDesk;
	using BrariVan.Framework.ErrorHandling;
	#endregion

	/// <summary>
	/// Class to handle data access for <see cref="ResolutionWorkOrderNote"/>.
	/// </summary>
	public class ResolutionWorkOrderNoteDAO : BaseDAO<ResolutionWorkOrderNote>
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="ResolutionWorkOrderNoteDAO"/> class.
		/// </summary>
		private ResolutionWorkOrderNoteDAO()
		{
		}

		#endregion


		#region Singleton

		/// <summary>
		/// Holds the one shared instance, created on the first Instance() call and reused after
		/// that.
		/// </summary>
		private static ResolutionWorkOrderNoteDAO _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns></returns>
		public static ResolutionWorkOrderNoteDAO Instance( )
		{
			if (_instance == null)
			{
				_instance = new ResolutionWorkOrderNoteDAO( );
			}
			return _instance;
		}
		#endregion


		#region Methods

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public ResolutionWorkOrderNoteCollection GetAll(DBSession session)
		{
			// Gives null as the id to the base Retrieve and wraps the result in a fresh collection
			// on each call.
			return new ResolutionWorkOrderNoteCollection(Retrieve(session, null));
		}



		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public ResolutionWorkOrderNoteCollection RemoveDuplicates(ResolutionWorkOrderNoteCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			ResolutionWorkOrderNoteCollection newCollection = new ResolutionWorkOrderNoteCollection();
			// The notes' Equals and GetHashCode decide duplicates. The output order comes from the
			// set and need not match the input.
			foreach (ResolutionWorkOrderNote item in set) newCollection.Add(item);
			return newCollection;
		}


		#region Utilities

		/// <summary>
		/// Override the ToString to return most meaningful description.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return "ResolutionWorkOrderNoteDAO";
		}
		#endregion

		#endregion
	}
}
