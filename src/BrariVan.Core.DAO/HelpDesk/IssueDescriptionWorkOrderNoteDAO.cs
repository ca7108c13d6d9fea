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
	/// Class to handle data access for <see cref="IssueDescriptionWorkOrderNote"/>.
	/// </summary>
	public class IssueDescriptionWorkOrderNoteDAO : BaseDAO<IssueDescriptionWorkOrderNote>
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="IssueDescriptionWorkOrderNoteDAO"/> class.
		/// </summary>
		private IssueDescriptionWorkOrderNoteDAO()
		{
		}

		#endregion


		#region Singleton

		/// <summary>
		/// Holds the one shared instance, created on the first Instance() call and reused after
		/// that.
		/// </summary>
		private static IssueDescriptionWorkOrderNoteDAO _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns></returns>
		public static IssueDescriptionWorkOrderNoteDAO Instance( )
		{
			if (_instance == null)
			{
				_instance = new IssueDescriptionWorkOrderNoteDAO( );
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
		public IssueDescriptionWorkOrderNoteCollection GetAll(DBSession session)
		{
			// Passes null as the id to the base Retrieve and wraps the result in a new collection
			// on every call.
			return new IssueDescriptionWorkOrderNoteCollection(Retrieve(session, null));
		}



		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public IssueDescriptionWorkOrderNoteCollection RemoveDuplicates(IssueDescriptionWorkOrderNoteCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			IssueDescriptionWorkOrderNoteCollection newCollection = new IssueDescriptionWorkOrderNoteCollection();
			// The notes' Equals and GetHashCode decide which ones are duplicates. The output
			// follows the set's enumeration order, which need not match the input order.
			foreach (IssueDescriptionWorkOrderNote item in set) newCollection.Add(item);
			return newCollection;
		}


		#region Utilities

		/// <summary>
		/// Override the ToString to return most meaningful description.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return "IssueDescriptionWorkOrderNoteDAO";
		}
		#endregion

		#endregion
	}
}
