/*
 * Data access for UserLookup8 entities and their lighter UserLookup8Info counterparts. The entity
 * methods go through BaseDAO. The Info methods open their own DataAccess the same way BaseDAO
 * does, but ask it for typeof(UserLookup8Info). Convert links the two by loading the full entity
 * for an info's Id. FindByName runs a named query on udfName, and both collection types have their
 * own RemoveDuplicates.
 */
using System;
using System.Collections;
using Iesi.Collections;
using NHibernate;


using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.DAO.Administration
{
	public class UserLookup8DAO : BaseDAO<UserLookup8>
	{
		#region singleton pattern

		private static UserLookup8DAO _instance;

		private UserLookup8DAO()
		{
		}

		public static UserLookup8DAO Instance()
		{
			if (_instance == null)
			{
				_instance = new UserLookup8DAO();
			}
			return _instance;
		}

		#endregion
		
		/// <summary>
		/// Loads the full entity through BaseDAO's id overload. A null info throws
		/// NullReferenceException when Id is read, before any lookup.
		/// </summary>
		public UserLookup8 Convert(DBSession session, UserLookup8Info info)
		{
			return Retrieve(session, info.Id);
		}

		/// <summary>
		/// Mirrors BaseDAO.Retrieve(session, id) but asks for UserLookup8Info, so the null checks
		/// and the DataAccess disposal behave the same way.
		/// </summary>
		public UserLookup8Info RetrieveInfo(DBSession session, object id)
		{
			if (session == null)
				throw new ArgumentNullException("session"); //don't localize exception strings

			if (id == null)
				throw new ArgumentNullException("id"); //don't localize exception strings

			UserLookup8Info returnedObject;

			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				returnedObject = (UserLookup8Info)dataAccess.RetrieveObject(session, typeof(UserLookup8Info), id);
			}
			
			return returnedObject;
		}
		public UserLookup8Collection GetAll(DBSession session)
		{
			IList userLookup8s = Retrieve(session, null);

			return new UserLookup8Collection(userLookup8s);
		}
		/// <summary>
		/// Uses the two-argument RetrieveObjects with no parameters, orders or paging, and wraps
		/// the result in an info collection.
		/// </summary>
		public UserLookup8InfoCollection GetAllInfos(DBSession session)
		{
			UserLookup8InfoCollection infos;
			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				infos = new UserLookup8InfoCollection(dataAccess.RetrieveObjects(session, typeof(UserLookup8Info)));
			}

			return infos;
		}
		public UserLookup8Collection FindByName(DBSession session, string udfName)
		{
			ArrayList parameters = new ArrayList();

			// The parameter is typed explicitly as an NHibernate string, so its type is fixed
			// rather than inferred from the value, including when udfName is null.
			NamedParameter udfNameParam = new NamedParameter("udfName", udfName, NHibernate.NHibernateUtil.String);

			parameters.Add(udfNameParam);

			IList userLookup8s = Find(session, "UserLookup8.FindByName", parameters);

			return new UserLookup8Collection(userLookup8s);
		}

		public UserLookup8Collection RemoveDuplicates(UserLookup8Collection collection)
		{
			HashedSet hs = new HashedSet(collection);

			UserLookup8Collection uniqueCollection = new UserLookup8Collection();

			foreach (UserLookup8 o in hs)
			{
				uniqueCollection.Add(o);
			}

			return uniqueCollection;
		}
		/// <summary>
		/// This overload handles info objects and judges duplicates by UserLookup8Info's own Equals
		/// and GetHashCode.
		/// </summary>
		public UserLookup8InfoCollection RemoveDuplicates(UserLookup8InfoCollection collection)
		{
			HashedSet hs = new HashedSet(collection);

			UserLookup8InfoCollection uniqueCollection = new UserLookup8InfoCollection();

			foreach (UserLookup8Info o in hs)
			{
				uniqueCollection.Add(o);
			}

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "UserLookup8DAO";
		}
	}
}
