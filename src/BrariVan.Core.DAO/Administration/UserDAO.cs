/*
 * Gives the rest of the program one shared object for reading users. Most lookups build an
 * ArrayList of NamedParameter values and pass it, with a named query such as "User.GetByLogin", to
 * the inherited Find (for lists) or Get (for a single user), then wrap a list result in a
 * UserCollection. Info objects are read directly through a DataAccess from DataAccessFactory,
 * which is disposed after each call. Lookups by a list of ids are split into batches sized by the
 * configured SQL IN clause limit. Locking comes from the LockableDAO base, and because the
 * constructor is private, callers reach the shared instance through Instance.
 */
using System;
using System.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
    /// <summary>
    /// Class UserDAO.
    /// </summary>
    public class UserDAO : LockableDAO<User>
    {
        #region Static Fields (1)

        /// <summary>
        /// Holds the shared instance; it stays null until the first call to Instance creates it.
        /// </summary>
        static UserDAO _instance = null;

        #endregion Static Fields

        #region Constructors (1)

        /// <summary>
        /// Private, so instances are created only through Instance.
        /// </summary>
        private UserDAO()
        {
        }

        #endregion Constructors

        #region Methods (11)

        // Public Methods (9) 

        /// <summary>
        /// Converts BrariVan.Core.BOM.Administration.UserInfo object to BrariVan.Core.BOM.Administration.User.
        /// </summary>
        /// <returns>BrariVan.Core.BOM.Administration.User</returns>
        public User Convert(DBSession session, UserInfo info)
        {
            // Only the info's Id is used; everything else about the returned User comes from the
            // inherited Retrieve lookup.
            return this.Retrieve(session, info.Id);
        }

        /// <summary>
        /// Returns the BrariVan.Core.BOM.Administration.UserInfo
        /// with the given id.
        /// </summary>
        public UserInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess is opened, so a null never reaches
            // the data layer and the caller gets ArgumentNullException naming the bad argument.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            UserInfo objectToReturn;
            // The DataAccess is disposed when the using block ends, after the result has been
            // assigned to objectToReturn.
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // The cast expects RetrieveObject to hand back a UserInfo for this type; any other
                // object type fails with InvalidCastException.
                objectToReturn = (UserInfo)dataAccess.RetrieveObject(
                    session, typeof(UserInfo), id);
            }
            return objectToReturn;
        }

        /// <summary>
        /// Returns BrariVan.Core.BOM.Administration.UserCollection of all
        /// BrariVan.Core.BOM.Administration.User in database.
        /// </summary>
        public UserCollection GetAll(DBSession session)
        {
            // The untyped result of the inherited Retrieve is wrapped in a typed UserCollection.
            return new UserCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Returns BrariVan.Core.BOM.Administration.UserInfoCollection of all
        /// BrariVan.Core.BOM.Administration.UserInfo in database.
        /// </summary>
		public UserInfoCollection GetAllInfos(DBSession session)
		{
			UserInfoCollection objectToReturn;
			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				// The collection is constructed inside the using block, so it is built while the
				// DataAccess is still open.
				objectToReturn = new UserInfoCollection(
			   dataAccess.RetrieveObjects(session, typeof(UserInfo)));
			}
			return objectToReturn;
		}

        /// <summary>
        /// Returns BrariVan.Core.BOM.Administration.UserCollection of all
        /// BrariVan.Core.BOM.Administration.User in database with Ids
        /// in the provided IdCollection.
        /// </summary>
        /// <param name="ids">BrariVan.Core.BOM.IdCollection</param>
        /// <returns>BrariVan.Core.BOM.Administration.UserCollection</returns>
        public UserCollection Get(DBSession session, IdCollection ids)
        {
            // The list holds a single NamedParameter whose Value is replaced for each batch, so
            // every Find call sees the current batch through that same object.
            ArrayList parameters = new ArrayList();
            NamedParameter idNamedParameter = new NamedParameter("ids", ids);
            parameters.Add(idNamedParameter);

            // Duplicate ids are dropped first so no id is queried twice; if no ids remain, the
            // loop never runs and an empty collection is returned.
            IdCollection uniqueIds = ids.GetUniqueValues();
            UserCollection userCollection = new UserCollection();
            int idsIndex = 0;
            // The maximum number of ids per query comes from configuration; for example, with 5
            // unique ids and a size of 2, the loop runs three times with 2, 2 and 1 ids.
            int batchSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            while (idsIndex < uniqueIds.Count)
            {
                // Math.Min trims the last batch to the ids that remain.
                int numberOfIdsInBatch =
                    Math.Min(batchSize, uniqueIds.Count - idsIndex);

                System.Collections.Generic.List<int> idsInBatch = uniqueIds.GetRange(idsIndex, numberOfIdsInBatch);
                idNamedParameter.Value = idsInBatch;
                IList batchResult = Find(session, "User.GetByIds", parameters);
                // Results from each batch are appended in turn, so users come back grouped by
                // batch in the order each query returns them.
                foreach (User user in batchResult)
                {
                    userCollection.Add(user);
                }
                // Advancing by the actual batch length makes idsIndex land exactly on
                // uniqueIds.Count after the last batch.
                idsIndex += numberOfIdsInBatch;
            }

            return userCollection;
        }

        /// <summary>
        /// Gets BrariVan.Core.BOM.Administration.User by full name
        /// </summary>
        /// <param name="fullName">string</param>
        public User GetByFullName(DBSession session, string fullName)
        {
            // The named query receives one string parameter typed explicitly as an NHibernate
            // string, and the inherited Get returns one User instead of a list.
            ArrayList parameters = new ArrayList();
            NamedParameter nameNamedParameter = new NamedParameter("fullName", 
                fullName, NHibernate.NHibernateUtil.String);
            parameters.Add(nameNamedParameter);

            return this.Get(session, "User.GetByFullName", parameters);
        }

        /// <summary>
        /// Gets BrariVan.Core.BOM.Administration.UserCollection by email address
        /// </summary>
        /// <param name="emailAddress">string</param>
        public UserCollection FindByEmailAddress(DBSession session, string emailAddress)
        {
            // Find returns a list, so every user sharing the address comes back in the collection,
            // unlike the single-result Get lookups.
            ArrayList parameters = new ArrayList();
            NamedParameter emailAddressNamedParameter = new NamedParameter("emailAddress",
                emailAddress, NHibernate.NHibernateUtil.String);
            parameters.Add(emailAddressNamedParameter);

            return new UserCollection(this.Find(session, "User.FindByEmailAddress", parameters));
        }

		/// <summary>
        /// Gets BrariVan.Core.BOM.Administration.UserCollection by display name or email address
		/// </summary>
		/// <param name="displayName">string</param>
		/// <param name="emailAddress">string</param>
		public UserCollection FindByDisplayNameOrEmailAddress(DBSession session, string displayName, string emailAddress)
		{
			// Both parameters are bound on every call; how they are combined is up to the named
			// query.
			ArrayList parameters = new ArrayList();
			NamedParameter nameNamedParameter = new NamedParameter("displayName",
				displayName, NHibernate.NHibernateUtil.String);
			parameters.Add(nameNamedParameter);
			// The variable is reused for the second parameter; the first one is already stored in
			// the list.
			nameNamedParameter = new NamedParameter("emailAddress", emailAddress, NHibernate.NHibernateUtil.String);
			parameters.Add(nameNamedParameter);

			return new UserCollection(this.Find(session, "User.FindByDisplayNameOrEmailAddress", parameters));
		}

        /// <summary>
        /// Gets BrariVan.Core.BOM.Administration.User by SID
        /// </summary>
        /// <param name="sid">string</param>
        public User GetBySID(DBSession session, string sid)
        {
            // Returns a single User through Get, while FindBySID below runs its own named query
            // and returns every match.
            ArrayList parameters = new ArrayList();
            NamedParameter sidNamedParameter = new NamedParameter("sid", 
                sid, NHibernate.NHibernateUtil.String);
            parameters.Add(sidNamedParameter);

            return this.Get(session, "User.GetBySID", parameters);
        }

        /// <summary>
        /// Gets BrariVan.Core.BOM.Administration.User by login
        /// </summary>
        /// <param name="login">string</param>
        public User GetByLogin(DBSession session, string login)
        {
            // Pairs with GetAllByLogin, which runs a separate named query and returns a collection
            // instead of one user.
            ArrayList parameters = new ArrayList();
            NamedParameter loginNamedParameter = new NamedParameter("login", 
                login, NHibernate.NHibernateUtil.String);
            parameters.Add(loginNamedParameter);

            return this.Get(session, "User.GetByLogin", parameters);
        }

        /// <summary>
        /// Gets BrariVan.Core.BOM.Administration.UserCollection by department
        /// </summary>
        /// <param name="department">string</param>
        public UserCollection GetByDepartment(DBSession session, string department)
        {
            // Each parameter name here must match the name declared in the corresponding named
            // query.
            ArrayList parameters = new ArrayList();
            NamedParameter departmentNamedParameter = new NamedParameter("department",
                department, NHibernate.NHibernateUtil.String);
            parameters.Add(departmentNamedParameter);

            return new UserCollection(this.Find(session, "User.GetByDepartment", parameters));
        }

        /// <summary>
        /// Gets the count of licensed users
        /// </summary>
        public int GetLicensedCount(DBSession session)
        {
            // No parameters are bound; the count is read from the first element of the result, and
            // System.Convert.ToInt32 turns it into an int whatever numeric type came back.
            ArrayList parameters = new ArrayList();
            IList list = Find(session, "User.GetLicensedCount", parameters);
            return System.Convert.ToInt32(list[0]);
        }

        public UserCollection FindByDomainUser(DBSession session, string domainuser)
        {
            // The parameter is named domainuser here but domainUser in GetByDomainUser; each name
            // must match the one used in its own named query.
            ArrayList parameters = new ArrayList();
            NamedParameter domainUserNamedParameter = new NamedParameter("domainuser",
                domainuser, NHibernate.NHibernateUtil.String);
            parameters.Add(domainUserNamedParameter);

            return new UserCollection(this.Find(session, "User.FindByDomainUser", parameters));
        }

        public UserCollection GetAllByLogin(DBSession session, string login)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter loginNamedParameter = new NamedParameter("login",
                login, NHibernate.NHibernateUtil.String);
            parameters.Add(loginNamedParameter);
            return new UserCollection(this.Find(session, "User.GetAllByLogin", parameters));
        }

        /// <summary>
        /// Gets user by domain user
        /// </summary>
        /// <param name="domainUser">string</param>
        public User GetByDomainUser(DBSession session, string domainUser)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter domainUserNamedParameter = new NamedParameter("domainUser", 
                domainUser, NHibernate.NHibernateUtil.String);
            parameters.Add(domainUserNamedParameter);
            return this.Get(session, "User.GetByDomainUser", parameters);
        }

        /// <summary>
        /// Gets users by SID
        /// </summary>
        /// <param name="sid">string</param>
        public UserCollection FindBySID(DBSession session, string sid)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter sidNamedParameter = new NamedParameter("sid",
                sid, NHibernate.NHibernateUtil.String);
            parameters.Add(sidNamedParameter);

            return new UserCollection(this.Find(session, "User.FindBySID", parameters));
        }

        /// <summary>
        /// Removes duplicates from the BrariVan.Core.BOM.Administration.UserCollection
        /// </summary>
        public UserCollection RemoveDuplicates(UserCollection collection)
        {
            // The set keeps one of each element according to its Equals and GetHashCode; the
            // result follows the set's enumeration order, which need not match the input order.
            var hashedSet = new Iesi.Collections.HashedSet(collection);
            var returnSet = new UserCollection();
            foreach(User user in hashedSet)
            {
                returnSet.Add(user);
            }
            return returnSet;
        }

        /// <summary>
        /// Removes duplicates from the BrariVan.Core.BOM.Administration.UserInfoCollection
        /// </summary>
        public UserInfoCollection RemoveDuplicates(UserInfoCollection collection)
        {
            // Same approach for info objects, so UserInfo's own equality decides which entries
            // count as duplicates.
            var hashedSet = new Iesi.Collections.HashedSet(collection);
            var returnSet = new UserInfoCollection();
            foreach (UserInfo user in hashedSet)
            {
                returnSet.Add(user);
            }
            return returnSet;
        }

		#endregion Methods

        #region Overrides (1)

        /// <summary>
        /// Method ToString.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            // Returns a fixed name that does not depend on any state.
            return "UserDAO";
        }

        #endregion Overrides

		#region Methods

		/// <summary>
		/// Returns BrariVan.Core.DAO.Administration.UserDAO instance.
		/// </summary>
		public static UserDAO Instance()
        {
            // Creates the instance on first use; every later call returns the same object.
            if (_instance == null)
            {
                _instance = new UserDAO();
            }
            return _instance;
        }

        #endregion Methods
    }
}
