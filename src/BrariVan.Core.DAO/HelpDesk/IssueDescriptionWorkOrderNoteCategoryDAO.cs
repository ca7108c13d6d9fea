namespace BrariVan.Core.DAO.HelpDesk
{
	#region Imports
	using System;
	using System.Collections;

	using Iesi.Collections;

	using BrariVan.Core.DataAccess;
	using BrariVan.Core.BOM;
	using BrariVan.Core.BOM.HelpDesk;
	using BrariVan.Framework.ErrorHandling;
	#endregion

	/// <summary>
	/// Class to handle data access for <see cref="IssueDescriptionWorkOrderNoteCategory"/>.
	/// </summary>
	public class IssueDescriptionWorkOrderNoteCategoryDAO : BaseDAO<IssueDescriptionWorkOrderNoteCategory>
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="IssueDescriptionWorkOrderNoteCategoryDAO"/> class.
		/// </summary>
		private IssueDescriptionWorkOrderNoteCategoryDAO()
		{
		}

		#endregion


		#region Singleton

		/// <summary>
		/// Holds the one shared instance; it stays null until Instance() is first called.
		/// </summary>
		private static IssueDescriptionWorkOrderNoteCategoryDAO _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns></returns>
		public static IssueDescriptionWorkOrderNoteCategoryDAO Instance( )
		{
			// The constructor is private, so this is the only place an instance is created. Every
			// caller after the first gets the same object.
			if (_instance == null)
			{
				_instance = new IssueDescriptionWorkOrderNoteCategoryDAO( );
			}
			return _instance;
		}
		#endregion


		#region Methods

		/// <summary>
		/// Converts the specified info object to its full object.
		/// </summary>
		/// <param name="session"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public IssueDescriptionWorkOrderNoteCategory Convert(DBSession session, IssueDescriptionWorkOrderNoteCategoryInfo info)
		{
			// Only info.Id is used, and the full object is read again through the session. info
			// must not be null, and its other fields are ignored.
			return Retrieve(session, info.Id);
		}


		/// <summary>
		/// Retrieves the info object with the specified id.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public IssueDescriptionWorkOrderNoteCategoryInfo RetrieveInfo(DBSession session, object id)
		{
			// Both arguments are checked before a DataAccess is obtained, so a null argument
			// throws without opening one.
			if(session == null)
			{
				throw new ArgumentNullException("session");
			}
			if(id == null)
			{
				throw new ArgumentNullException("id");
			}

			IssueDescriptionWorkOrderNoteCategoryInfo info = null;
			// The using block disposes the DataAccess even if RetrieveObject throws. info is
			// declared outside the block so the result outlives it.
			using(DataAccess dataAccess = DataAccessFactory.GetInstance( ))
			{
				info = (IssueDescriptionWorkOrderNoteCategoryInfo)dataAccess.RetrieveObject(session, typeof(IssueDescriptionWorkOrderNoteCategoryInfo), id);
			}
			return info;
		}

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public IssueDescriptionWorkOrderNoteCategoryCollection GetAll(DBSession session)
		{
			// Here the base Retrieve is given null as its id, although RetrieveInfo rejects a null
			// id.
			return new IssueDescriptionWorkOrderNoteCategoryCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Gets all infos.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public IssueDescriptionWorkOrderNoteCategoryInfoCollection GetAllInfos(DBSession session)
		{
			IssueDescriptionWorkOrderNoteCategoryInfoCollection infos = null;
			using(DataAccess dataAccess = DataAccessFactory.GetInstance( ))
			{
				infos = new IssueDescriptionWorkOrderNoteCategoryInfoCollection(dataAccess.RetrieveObjects(session, typeof(IssueDescriptionWorkOrderNoteCategoryInfo)));
			}
			return infos;
		}


		/// <summary>
		/// Finds the type related to the specified desc
		/// </summary>
		/// <param name="desc"></param>
		/// <returns></returns>
		public IssueDescriptionWorkOrderNoteCategoryCollection FindIssueDescriptionWorkOrderNoteCategoriesByName(DBSession session, string desc)
		{
			ArrayList namedParameters = new ArrayList( );
			// "desc" must match the parameter name in the named query, and the key passed to Find
			// must match a mapped query name. desc is passed on unchecked, including null.
			NamedParameter nameParam = new NamedParameter("desc", desc, NHibernate.NHibernateUtil.String);
			namedParameters.Add(nameParam);
			return new IssueDescriptionWorkOrderNoteCategoryCollection(Find(session, "IssueDescriptionWorkOrderNoteCategory.FindIssueDescriptionWorkOrderNoteCategoriesByName", namedParameters));
		}



		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public IssueDescriptionWorkOrderNoteCategoryCollection RemoveDuplicates(IssueDescriptionWorkOrderNoteCategoryCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			IssueDescriptionWorkOrderNoteCategoryCollection newCollection = new IssueDescriptionWorkOrderNoteCategoryCollection();
			// The items' Equals and GetHashCode decide what counts as a duplicate. The result
			// follows the set's enumeration order, which need not match the input order.
			foreach (IssueDescriptionWorkOrderNoteCategory item in set) newCollection.Add(item);
			return newCollection;
		}

		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public IssueDescriptionWorkOrderNoteCategoryInfoCollection RemoveDuplicates(IssueDescriptionWorkOrderNoteCategoryInfoCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			IssueDescriptionWorkOrderNoteCategoryInfoCollection newCollection = new IssueDescriptionWorkOrderNoteCategoryInfoCollection();
			foreach (IssueDescriptionWorkOrderNoteCategoryInfo item in set) newCollection.Add(item);
			return newCollection;
		}


		#region Utilities

		/// <summary>
		/// Override the ToString to return most meaningful description.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return "IssueDescriptionWorkOrderNoteCategoryDAO";
		}
		#endregion

		#endregion
	}
}
