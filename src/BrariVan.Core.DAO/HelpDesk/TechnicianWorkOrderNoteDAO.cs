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
	/// Class to handle data access for <see cref="TechnicianWorkOrderNote"/>.
	/// </summary>
	public class TechnicianWorkOrderNoteDAO : BaseDAO<TechnicianWorkOrderNote>
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="TechnicianWorkOrderNoteDAO"/> class.
		/// </summary>
		private TechnicianWorkOrderNoteDAO()
		{
		}

		#endregion


		#region Singleton

		/// <summary>
		/// Holds the one shared instance, created on the first Instance() call and reused after
		/// that.
		/// </summary>
		private static TechnicianWorkOrderNoteDAO _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns></returns>
		public static TechnicianWorkOrderNoteDAO Instance( )
		{
			if (_instance == null)
			{
				_instance = new TechnicianWorkOrderNoteDAO( );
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
		public TechnicianWorkOrderNoteCollection GetAll(DBSession session)
		{
			// Passes null as the id to the base Retrieve and wraps the result in a new collection
			// on every call.
			return new TechnicianWorkOrderNoteCollection(Retrieve(session, null));
		}



		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public TechnicianWorkOrderNoteCollection RemoveDuplicates(TechnicianWorkOrderNoteCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			TechnicianWorkOrderNoteCollection newCollection = new TechnicianWorkOrderNoteCollection();
			// The notes' Equals and GetHashCode decide duplicates. The output order comes from the
			// set and may differ from the input order.
			foreach (TechnicianWorkOrderNote item in set) newCollection.Add(item);
			return newCollection;
		}


		#region Utilities

		/// <summary>
		/// Override the ToString to return most meaningful description.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return "TechnicianWorkOrderNoteDAO";
		}
		#endregion

		#endregion
	}
}
