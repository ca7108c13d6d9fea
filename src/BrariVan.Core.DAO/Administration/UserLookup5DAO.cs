/*
 * Loads UserLookup5 records and their lighter UserLookup5Info form through one shared object built
 * on BaseDAO<UserLookup5>, reached with Instance(). Full objects come from the base Retrieve or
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
    public class UserLookup5DAO : BaseDAO<UserLookup5>
    {
        /// <summary>
        /// The shared instance. It stays null until Instance is first called.
        /// </summary>
        private static UserLookup5DAO _instance;

        private UserLookup5DAO()
            : base()
        {
        }

        /// <summary>
        /// The constructor is private, so every caller gets the same object. It is created on the
        /// first call.
        /// </summary>
        public static UserLookup5DAO Instance()
        {
            if (_instance == null) _instance = new UserLookup5DAO();
            return _instance;
        }

        #region Get methods

        /// <summary>
        /// Convert a Info object to a BOM one with data in the database 
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <param name="info">UserLookup5Info object</param>
        /// <returns>The same object but as UserLookup5</returns>
        public UserLookup5 Convert(DBSession session, UserLookup5Info info)
        {
            // Reads info.Id before any check, so a null info throws NullReferenceException here,
            // unlike RetrieveInfo. The returned object is loaded by id through the base class, not
            // built from the fields of info.
            return base.Retrieve(session, info.Id);
        }

        /// <summary>
        /// Retrieve a UserLookup5Info object from database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <param name="id">id of the object to retrieve</param>
        /// <returns>The UserLookup5Info object</returns>
        public UserLookup5Info RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before any DataAccess is created, so bad input never
            // opens one.
            if (session == null) throw new ArgumentNullException("session");
            if (id == null) throw new ArgumentNullException("id");
            UserLookup5Info info;
            // The using statement disposes the DataAccess when the read ends, even if
            // RetrieveObject throws. The result is cast to UserLookup5Info.
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
                info = (UserLookup5Info)dataAccess.RetrieveObject(session, typeof(UserLookup5Info), id);
            return info;
        } // RetrieveInfo

        /// <summary>
        /// Retrieve all the UserLookup5 in database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <returns>An UserLookup5Collection</returns>
        public UserLookup5Collection GetAll(DBSession session)
        {
            // Passes null as the id and wraps whatever list the base Retrieve returns.
            return new UserLookup5Collection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Retrieve all the UserLookup5Info in database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <returns>An UserLookup5InfoCollection</returns>
        public UserLookup5InfoCollection GetAllInfos(DBSession session)
        {
            UserLookup5InfoCollection infos;
            // The collection is built inside the using statement, while the DataAccess that
            // produced the list is still undisposed.
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
                infos = new UserLookup5InfoCollection(dataAccess.RetrieveObjects(session, typeof(UserLookup5Info)));

            return infos;
        }
        #endregion

        #region Find methods
        public UserLookup5Collection FindByName(DBSession session, string udfName)
        {
            ArrayList parameters = new ArrayList();
            // Binds udfName to the query's parameter of the same name. The type is given
            // explicitly as an NHibernate string, so it is not inferred from the value.
            NamedParameter param = new NamedParameter("udfName", udfName, NHibernate.NHibernateUtil.String);
            parameters.Add(param);

            return new UserLookup5Collection(this.Find(session, "UserLookup5.FindByName", parameters));
        }
        #endregion

        #region RemoveDuplicates
        public UserLookup5Collection RemoveDuplicates(UserLookup5Collection collection)
        {
            // HashedSet decides duplicates through Equals and GetHashCode of UserLookup5. Input
            // [a, b, a] yields [a, b], possibly in another order.
            Iesi.Collections.HashedSet hsColl = new Iesi.Collections.HashedSet(collection);
            UserLookup5Collection col = new UserLookup5Collection();
            foreach (UserLookup5 udf in hsColl)
                col.Add(udf);
            return col;
        }

        public UserLookup5InfoCollection RemoveDuplicates(UserLookup5InfoCollection collection)
        {
            // Same in-memory deduplication for Info objects, using the equality that
            // UserLookup5Info defines.
            Iesi.Collections.HashedSet hsColl = new Iesi.Collections.HashedSet(collection);
            UserLookup5InfoCollection col = new UserLookup5InfoCollection();
            foreach (UserLookup5Info udf in hsColl)
                col.Add(udf);
            return col;
        }
        #endregion

        /// <summary>
        /// Returns a fixed name rather than anything about the instance's state.
        /// </summary>
        public override string ToString()
        {
            return "UserLookup5DAO";
        }
    }
}
