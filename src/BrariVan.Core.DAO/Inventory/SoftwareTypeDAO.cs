namespace BrariVan.Core.DAO.Inventory
{
    using Iesi.Collections;

    using NHibernate;

    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Enums;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM.Inventory;
    using BrariVan.Core.DataAccess;

    /// <summary>A singleton implementation of a DAO for SoftwareType objects.</summary>
    public class SoftwareTypeDAO : BaseDAO<SoftwareType>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static SoftwareTypeDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private SoftwareTypeDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static SoftwareTypeDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new SoftwareTypeDAO();
            }
        
            return _instance;
        }

        #region GetAll

        /// <summary>
        /// Return all SoftwareType objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of SoftwareType objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public SoftwareTypeCollection GetAll(DBSession session)
        {
            // Per the summary, passing null instead of an id returns every SoftwareType.
            return new SoftwareTypeCollection(base.Retrieve(session, null));
        }
        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate softwareType objects (based on id).
        /// NOTE: This won't work correctly for softwareType objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of softwareType objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public SoftwareTypeCollection RemoveDuplicates(SoftwareTypeCollection collection)
        {
            // The set keeps one object per group of equal objects, as decided by their Equals and
            // GetHashCode; the input collection is not changed.
            HashedSet set = new HashedSet(collection);
            SoftwareTypeCollection newCo = new SoftwareTypeCollection();
            // The output follows the hash set's order, not the input order.
            foreach (SoftwareType o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "SoftwareTypeDAO";
        }
    }
}
