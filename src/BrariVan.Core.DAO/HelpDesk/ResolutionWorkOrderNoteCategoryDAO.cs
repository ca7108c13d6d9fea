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
	/// Class to handle data access for <see cref="ResolutionWorkOrderNoteCategory"/>.
	/// </summary>
	public class ResolutionWorkOrderNoteCategoryDAO : BaseDAO<ResolutionWorkOrderNoteCategory>
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="ResolutionWorkOrderNoteCategoryDAO"/> class.
		/// </summary>
		private ResolutionWorkOrderNoteCategoryDAO()
		{
		}

		#endregion


		#region Singleton

		/// <summary>
		/// Holds the one shared instance; it stays null until Instance() is first called.
		/// </summary>
		private static ResolutionWorkOrderNoteCategoryDAO _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns></returns>
		public static ResolutionWorkOrderNoteCategoryDAO Instance( )
		{
			// The constructor is private, so this check is the only place an instance is made, and
			// later callers reuse it.
			if (_instance == null)
			{
				_instance = new ResolutionWorkOrderNoteCategoryDAO( );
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
		public ResolutionWorkOrderNoteCategory Convert(DBSession session, ResolutionWorkOrderNoteCategoryInfo info)
		{
			// Only info.Id is used, and the full object is reloaded through the session. info must
			// not be null, and its other fields have no effect.
			return Retrieve(session, info.Id);
		}


		/// <summary>
		/// Retrieves the info object with the specified id.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public ResolutionWorkOrderNoteCategoryInfo RetrieveInfo(DBSession session, object id)
		{
			// The arguments are validated before any DataAccess is created, so bad input throws
			// without opening one.
			if(session == null)
			{
				throw new ArgumentNullException("session");
			}
			if(id == null)
			{
				throw new ArgumentNullException("id");
			}

			ResolutionWorkOrderNoteCategoryInfo info = null;
			// Disposal by using happens even if RetrieveObject throws. info sits outside the block
			// so the result can be returned after it.
			using(DataAccess dataAccess = DataAccessFactory.GetInstance( ))
			{
				info = (ResolutionWorkOrderNoteCategoryInfo)dataAccess.RetrieveObject(session, typeof(ResolutionWorkOrderNoteCategoryInfo), id);
			}
			return info;
		}

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public ResolutionWorkOrderNoteCategoryCollection GetAll(DBSession session)
		{
			// The base Retrieve receives null as its id here, although RetrieveInfo refuses a null
			// id.
			return new ResolutionWorkOrderNoteCategoryCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Gets all infos.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public ResolutionWorkOrderNoteCategoryInfoCollection GetAllInfos(DBSession session)
		{
			ResolutionWorkOrderNoteCategoryInfoCollection infos = null;
			using(DataAccess dataAccess = DataAccessFactory.GetInstance( ))
			{
				infos = new ResolutionWorkOrderNoteCategoryInfoCollection(dataAccess.RetrieveObjects(session, typeof(ResolutionWorkOrderNoteCategoryInfo)));
			}
			return infos;
		}


		/// <summary>
		/// Finds the type related to the specified desc
		/// </summary>
		/// <param name="desc"></param>
		/// <returns></returns>
		public ResolutionWorkOrderNoteCategoryCollection FindResolutionWorkOrderNoteCategoriesByName(DBSession session, string desc)
		{
			ArrayList namedParameters = new ArrayList( );
			// "desc" has to match the parameter name in the named query, and the query key must
			// match a mapped name. desc itself is not checked, so null is passed through.
			NamedParameter nameParam = new NamedParameter("desc", desc, NHibernate.NHibernateUtil.String);
			namedParameters.Add(nameParam);
			return new ResolutionWorkOrderNoteCategoryCollection(Find(session, "ResolutionWorkOrderNoteCategory.FindResolutionWorkOrderNoteCategoriesByName", namedParameters));
		}



		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public ResolutionWorkOrderNoteCategoryCollection RemoveDuplicates(ResolutionWorkOrderNoteCategoryCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			ResolutionWorkOrderNoteCategoryCollection newCollection = new ResolutionWorkOrderNoteCategoryCollection();
			// Duplicates are judged by the items' Equals and GetHashCode. The result takes the
			// set's enumeration order, which may differ from the input order.
			foreach (ResolutionWorkOrderNoteCategory item in set) newCollection.Add(item);
			return newCollection;
		}

		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public ResolutionWorkOrderNoteCategoryInfoCollection RemoveDuplicates(ResolutionWorkOrderNoteCategoryInfoCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			ResolutionWorkOrderNoteCategoryInfoCollection newCollection = new ResolutionWorkOrderNoteCategoryInfoCollection();
			foreach (ResolutionWorkOrderNoteCategoryInfo item in set) newCollection.Add(item);
			return newCollection;
		}


		#region Utilities

		/// <summary>
		/// Override the ToString to return most meaningful description.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return "ResolutionWorkOrderNoteCategoryDAO";
		}
		#endregion

		#endregion
	}
}
