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
	/// Class to handle data access for <see cref="TechnicianWorkOrderNoteCategory"/>.
	/// </summary>
	public class TechnicianWorkOrderNoteCategoryDAO : BaseDAO<TechnicianWorkOrderNoteCategory>
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="TechnicianWorkOrderNoteCategoryDAO"/> class.
		/// </summary>
		private TechnicianWorkOrderNoteCategoryDAO()
		{
		}

		#endregion


		#region Singleton

		/// <summary>
		/// Holds the one shared instance; it stays null until Instance() is first called.
		/// </summary>
		private static TechnicianWorkOrderNoteCategoryDAO _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns></returns>
		public static TechnicianWorkOrderNoteCategoryDAO Instance( )
		{
			// The constructor is private, so an instance is only ever created here, and every
			// later caller gets the same object.
			if (_instance == null)
			{
				_instance = new TechnicianWorkOrderNoteCategoryDAO( );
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
		public TechnicianWorkOrderNoteCategory Convert(DBSession session, TechnicianWorkOrderNoteCategoryInfo info)
		{
			// Only info.Id matters, because the full object is read again through the session.
			// info must not be null.
			return Retrieve(session, info.Id);
		}


		/// <summary>
		/// Retrieves the info object with the specified id.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public TechnicianWorkOrderNoteCategoryInfo RetrieveInfo(DBSession session, object id)
		{
			// Both arguments are checked before a DataAccess is obtained, so a null argument
			// throws before anything is opened.
			if(session == null)
			{
				throw new ArgumentNullException("session");
			}
			if(id == null)
			{
				throw new ArgumentNullException("id");
			}

			TechnicianWorkOrderNoteCategoryInfo info = null;
			// The using block disposes the DataAccess even if RetrieveObject throws. info is
			// declared outside so the result survives the block.
			using(DataAccess dataAccess = DataAccessFactory.GetInstance( ))
			{
				info = (TechnicianWorkOrderNoteCategoryInfo)dataAccess.RetrieveObject(session, typeof(TechnicianWorkOrderNoteCategoryInfo), id);
			}
			return info;
		}

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public TechnicianWorkOrderNoteCategoryCollection GetAll(DBSession session)
		{
			// The base Retrieve is passed null as its id, whereas RetrieveInfo rejects a null id.
			return new TechnicianWorkOrderNoteCategoryCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Gets all infos.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public TechnicianWorkOrderNoteCategoryInfoCollection GetAllInfos(DBSession session)
		{
			TechnicianWorkOrderNoteCategoryInfoCollection infos = null;
			using(DataAccess dataAccess = DataAccessFactory.GetInstance( ))
			{
				infos = new TechnicianWorkOrderNoteCategoryInfoCollection(dataAccess.RetrieveObjects(session, typeof(TechnicianWorkOrderNoteCategoryInfo)));
			}
			return infos;
		}


		/// <summary>
		/// Finds the type related to the specified desc
		/// </summary>
		/// <param name="desc"></param>
		/// <returns></returns>
		public TechnicianWorkOrderNoteCategoryCollection FindTechnicianWorkOrderNoteCategoriesByName(DBSession session, string desc)
		{
			ArrayList namedParameters = new ArrayList( );
			// "desc" must match the parameter name in the named query, and the key given to Find
			// must match a mapped query. desc goes through unchecked, null included.
			NamedParameter nameParam = new NamedParameter("desc", desc, NHibernate.NHibernateUtil.String);
			namedParameters.Add(nameParam);
			return new TechnicianWorkOrderNoteCategoryCollection(Find(session, "TechnicianWorkOrderNoteCategory.FindTechnicianWorkOrderNoteCategoriesByName", namedParameters));
		}



		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public TechnicianWorkOrderNoteCategoryCollection RemoveDuplicates(TechnicianWorkOrderNoteCategoryCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			TechnicianWorkOrderNoteCategoryCollection newCollection = new TechnicianWorkOrderNoteCategoryCollection();
			// The items' Equals and GetHashCode decide what is a duplicate. The result follows the
			// set's enumeration order, which need not match the input order.
			foreach (TechnicianWorkOrderNoteCategory item in set) newCollection.Add(item);
			return newCollection;
		}

		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public TechnicianWorkOrderNoteCategoryInfoCollection RemoveDuplicates(TechnicianWorkOrderNoteCategoryInfoCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			TechnicianWorkOrderNoteCategoryInfoCollection newCollection = new TechnicianWorkOrderNoteCategoryInfoCollection();
			foreach (TechnicianWorkOrderNoteCategoryInfo item in set) newCollection.Add(item);
			return newCollection;
		}


		#region Utilities

		/// <summary>
		/// Override the ToString to return most meaningful description.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return "TechnicianWorkOrderNoteCategoryDAO";
		}
		#endregion

		#endregion
	}
}
