/*
 * Loads UserLookup3 records and their lighter UserLookup3Info form through one shared object built
 * on BaseDAO<UserLookup3>, reached with Instance(). Full objects come from the base Retrieve or
 * from the FindByName named query. Info objects come from a DataAccess obtained from
 * DataAccessFactory and disposed after each read. Convert turns an Info back into a full object by
 * reloading it by id. Both RemoveDuplicates overloads work in memory only.
 */
using System;
using System.Collections;

using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
    public class UserLookup3DAO : BaseDAO<UserLookup3>
    {
        /// <summary>
        /// The shared instance. It stays null until Instance is first called.
        /// </summary>
        private static UserLookup3DAO _instance;

        private UserLookup3DAO()
            : base()
        {
        }

        /// <summary>
        /// The constructor is private, so every caller gets the same object. It is created on the
        /// first call.
        /// </summary>
        public static UserLookup3DAO Instance()
        {
            if (_instance == null) _instance = new UserLookup3DAO();
            return _instance;
        }

        #region Get methods

        /// <summary>
        /// Convert a Info object to a BOM one with data in the database 
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <param name="info">UserLookup3Info object</param>
        /// <returns>The same object but as UserLookup3</returns>
        public UserLookup3 Convert(DBSession session, UserLookup3Info info)
        {
            // Reads info.Id before any check, so a null info throws NullReferenceException here,
            // unlike RetrieveInfo. The returned object is loaded by id through the base class, not
            // built from the fields of info.
            return base.Retrieve(session, info.Id);
        }

        /// <summary>
        /// Retrieve a UserLookup3Info object from database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <param name="id">id of the object to retrieve</param>
        /// <returns>The UserLookup3Info object</returns>
        public UserLookup3Info RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before any DataAccess is created, so bad input never
            // opens one.
            if (session == null) throw new ArgumentNullException("session");
            if (id == null) throw new ArgumentNullException("id");
            UserLookup3Info info;
            // The using statement disposes the DataAccess when the read ends, even if
            // RetrieveObject throws. The result is cast to UserLookup3Info.
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
                info = (UserLookup3Info)dataAccess.RetrieveObject(session, typeof(UserLookup3Info), id);
            return info;
        } // RetrieveInfo

        /// <summary>
        /// Retrieve all the UserLookup3 in database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <returns>An UserLookup3Collection</returns>
        public UserLookup3Collection GetAll(DBSession session)
        {
            // Passes null as the id and wraps whatever list the base Retrieve returns.
            return new UserLookup3Collection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Retrieve all the UserLookup3Info in database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <returns>An UserLookup3InfoCollection</returns>
        public UserLookup3InfoCollection GetAllInfos(DBSession session)
        {
            UserLookup3InfoCollection infos;
            // The collection is built inside the using statement, while the DataAccess that
            // produced the list is still undisposed.
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
                infos = new UserLookup3InfoCollection(dataAccess.RetrieveObjects(session, typeof(UserLookup3Info)));

            return infos;
        }
        #endregion

        #region Find methods
        public UserLookup3Collection FindByName(DBSession session, string udfName)
        {
            ArrayList parameters = new ArrayList();
            // Binds udfName to the query's parameter of the same name. The type is given
            // explicitly as an NHibernate string, so it is not inferred from the value.
            NamedParameter param = new NamedParameter("udfName", udfName, NHibernate.NHibernateUtil.String);
            parameters.Add(param);

            return new UserLookup3Collection(this.Find(session, "UserLookup3.FindByName", parameters));
        }
        #endregion

        #region RemoveDuplicates
        public UserLookup3Collection RemoveDuplicates(UserLookup3Collection collection)
        {
            // HashedSet decides duplicates through Equals and GetHashCode of UserLookup3. Input
            // [a, b, a] yields [a, b], possibly in another order.
            Iesi.Collections.HashedSet hsColl = new Iesi.Collections.HashedSet(collection);
            UserLookup3Collection col = new UserLookup3Collection();
            foreach (UserLookup3 udf in hsColl)
                col.Add(udf);
            return col;
        }

        public UserLookup3InfoCollection RemoveDuplicates(UserLookup3InfoCollection collection)
        {
            // Same in-memory deduplication for Info objects, using the equality that
            // UserLookup3Info defines.
            Iesi.Collections.HashedSet hsColl = new Iesi.Collections.HashedSet(collection);
            UserLookup3InfoCollection col = new UserLookup3InfoCollection();
            foreach (UserLookup3Info udf in hsColl)
                col.Add(udf);
            return col;
        }
        #endregion

        /// <summary>
        /// Returns a fixed name rather than anything about the instance's state.
        /// </summary>
        public override string ToString()
        {
            return "UserLookup3DAO";
        }
    }
}
