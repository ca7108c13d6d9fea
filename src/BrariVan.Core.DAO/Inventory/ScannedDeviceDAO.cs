namespace BrariVan.Core.DAO.Inventory
{
    using System.Collections;

    using Iesi.Collections;

    using NHibernate;

    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Enums;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM.Inventory;
    using BrariVan.Core.DataAccess;

    /// <summary>A singleton implementation of a DAO for ScannedDevice objects.</summary>
    public class ScannedDeviceDAO : BaseDAO<ScannedDevice>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static ScannedDeviceDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private ScannedDeviceDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static ScannedDeviceDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new ScannedDeviceDAO();
            }
        
            return _instance;
        }

        #region GetAll

        /// <summary>
        /// Return all ScannedDevice objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of ScannedDevice objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ScannedDeviceCollection GetAll(DBSession session)
        {
            return new ScannedDeviceCollection(base.Retrieve(session, null));
        }
        #endregion
        #region GetNew

        /// <summary>
        /// Gets the ScannedDevice objects with unmatched statuses.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of ScannedDevice objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ScannedDeviceCollection GetNew(DBSession session)
        {
            // An empty list is passed because this named query takes no parameters; which statuses
            // count as new is decided by the query, not here.
            ArrayList parameters = new ArrayList();
            return new ScannedDeviceCollection(Find(session, "ScannedDevice.GetNew", parameters));
        }
        #endregion
        #region GetMatched

        /// <summary>
        /// Gets the ScannedDevice objects with matched statuses.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of ScannedDevice objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ScannedDeviceCollection GetMatched(DBSession session)
        {
            // An empty list, as the named query takes no parameters; the filter on matched
            // statuses lives in the query.
            ArrayList parameters = new ArrayList();
            return new ScannedDeviceCollection(Find(session, "ScannedDevice.GetMatched", parameters));
        }
        #endregion
        #region GetIgnored

        /// <summary>
        /// Gets the ScannedDevice objects with ignored statuses.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of ScannedDevice objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ScannedDeviceCollection GetIgnored(DBSession session)
        {
            // An empty list, as the named query takes no parameters; the filter on ignored
            // statuses lives in the query.
            ArrayList parameters = new ArrayList();
            return new ScannedDeviceCollection(Find(session, "ScannedDevice.GetIgnored", parameters));
        }
        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate scannedDevice objects (based on id).
        /// NOTE: This won't work correctly for scannedDevice objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of scannedDevice objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public ScannedDeviceCollection RemoveDuplicates(ScannedDeviceCollection collection)
        {
            // The set keeps one object per group of equal objects, as decided by their Equals and
            // GetHashCode; the input collection is not changed.
            HashedSet set = new HashedSet(collection);
            ScannedDeviceCollection newCo = new ScannedDeviceCollection();
            // The output follows the hash set's enumeration order, not the input order.
            foreach (ScannedDevice o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "ScannedDeviceDAO";
        }
    }
}
