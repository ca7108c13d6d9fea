using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SystemHealth;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SystemHealth
{
    /// <summary>
    /// This class represents the Data Access methods for the HealthItem business object.
    /// </summary>
    public class HealthItemDAO : BaseDAO<HealthItem>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private HealthItemDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// Single shared instance; Instance() is the only place it is assigned.
        /// </summary>
        private static HealthItemDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static HealthItemDAO Instance()
        {
            // Created on the first call; later calls return the same object.
            if (_instance == null)
            {
                _instance = new HealthItemDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing HealthItem.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>HealthItemCollection</returns>
        public HealthItemCollection GetAll(DBSession session)
        {
            // Null as the second argument to Retrieve loads every HealthItem.
            return new HealthItemCollection(Retrieve(session, null));
        }

    /// <summary>
    /// Retrieves the HealthItem who's name mathces the named parameter.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <param name="healthItemName">String parameter that stores the health item name.</param>
    /// <returns>HealthItem</returns>
        public HealthItem GetByName(DBSession session, string healthItemName)
        {
            ArrayList parms = new ArrayList();
            // Bound with an explicit string type so a null name still binds; "healthItemName" must
            // match the placeholder in the named query.
            NamedParameter healthItemNameParam = new NamedParameter("healthItemName", healthItemName, NHibernateUtil.String);
            parms.Add(healthItemNameParam);

            // Get returns a single HealthItem, unlike FindByName, which uses a different named
            // query with the same parameter name.
            return base.Get(session, "HealthItem.GetByName", parms);
        }

    /// <summary>
    /// Used to return health items based on a full or partial HealthItem name match.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <param name="healthItemName">String parameter that stores the health item name.</param>
    /// <returns>HealthItemCollection</returns>
        public HealthItemCollection FindByName(DBSession session, string healthItemName)
        {
            ArrayList parms = new ArrayList();
            // The name is bound exactly as given; no wildcard is added here, so any partial
            // matching depends on the named query or on the caller.
            NamedParameter healthItemNameParam = new NamedParameter("healthItemName", healthItemName, NHibernateUtil.String);
            parms.Add(healthItemNameParam);

            return new HealthItemCollection(base.Find(session, "HealthItem.FindByName", parms));
        }

        /// <summary>
        /// Removes duplicates from the passed in HealthItemCollection.
        /// </summary>
        /// <param name="collection">HealthItemCollection</param>
        /// <returns>HealthItemCollection</returns>
        public HealthItemCollection RemoveDuplicates(HealthItemCollection collection)
        {
            // Equality of HealthItem objects decides what is dropped; the input is not modified.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            HealthItemCollection newCollection =
                new HealthItemCollection();

            // Result order follows the set, not the input.
            foreach (HealthItem item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "HealthItemDAO";
        }
        #endregion object MEMBERS
    }

    /// <summary>
    /// This class represents the Data Access methods for the InvalidAsset business object.
    /// </summary>
    public class InvalidAssetDAO : BaseDAO<InvalidAsset>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private InvalidAssetDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        private static InvalidAssetDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static InvalidAssetDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new InvalidAssetDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing InvalidAsset.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>InvalidAssetCollection</returns>
        public InvalidAssetCollection GetAll(DBSession session)
        {
            return new InvalidAssetCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Returns the count produced by the named query "InvalidAsset.GetCount", which takes no
        /// parameters.
        /// </summary>
        public int GetCount(DBSession session)
        {
            ArrayList parms = new ArrayList();
            // The query result is a list whose first element holds the count; if the list is
            // empty, indexing it throws.
            IList result = base.Find(session, "InvalidAsset.GetCount", parms);
            // Convert.ToInt32 accepts whatever numeric type the query yields, throws
            // OverflowException if it exceeds the int range, and turns a null element into 0.
            return Convert.ToInt32(result[0]);
        }

        /// <summary>
        /// Removes duplicates from the passed in InvalidAssetCollection.
        /// </summary>
        /// <param name="collection">InvalidAssetCollection</param>
        /// <returns>InvalidAssetCollection</returns>
        public InvalidAssetCollection RemoveDuplicates(InvalidAssetCollection collection)
        {
            // InvalidAsset's Equals and GetHashCode decide which items collapse into one.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            InvalidAssetCollection newCollection =
                new InvalidAssetCollection();

            foreach (InvalidAsset item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "InvalidAssetDAO";
        }
        #endregion object MEMBERS
    }
}
