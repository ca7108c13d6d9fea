namespace BrariVan.Core.DAO.Inventory
{
    using Iesi.Collections;

    using NHibernate;

    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Enums;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM.Inventory;
    using BrariVan.Core.DataAccess;

    /// <summary>A singleton implementation of a DAO for SoftwareStatusType objects.</summary>
    public class SoftwareStatusTypeDAO : BaseDAO<SoftwareStatusType>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static SoftwareStatusTypeDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private SoftwareStatusTypeDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static SoftwareStatusTypeDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new SoftwareStatusTypeDAO();
            }
        
            return _instance;
        }

        #region GetAll

        /// <summary>
        /// Return all SoftwareStatusType objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of SoftwareStatusType objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public SoftwareStatusTypeCollection GetAll(DBSession session)
        {
            // Per the summary, passing null instead of an id returns every SoftwareStatusType.
            return new SoftwareStatusTypeCollection(base.Retrieve(session, null));
        }
        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate softwareStatusType objects (based on id).
        /// NOTE: This won't work correctly for softwareStatusType objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of softwareStatusType objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public SoftwareStatusTypeCollection RemoveDuplicates(SoftwareStatusTypeCollection collection)
        {
            // The set keeps one object per group of equal objects, as decided by their Equals and
            // GetHashCode; the input collection is not changed.
            HashedSet set = new HashedSet(collection);
            SoftwareStatusTypeCollection newCo = new SoftwareStatusTypeCollection();
            // The output follows the hash set's order, not the input order.
            foreach (SoftwareStatusType o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "SoftwareStatusTypeDAO";
        }
    }
}
