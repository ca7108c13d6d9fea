namespace BrariVan.Core.DAO.Inventory
{
    using Iesi.Collections;

    using NHibernate;

    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Enums;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM.Inventory;
    using BrariVan.Core.DataAccess;

    /// <summary>A singleton implementation of a DAO for StickyProperty objects.</summary>
    public class StickyPropertyDAO : BaseDAO<StickyProperty>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static StickyPropertyDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private StickyPropertyDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static StickyPropertyDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new StickyPropertyDAO();
            }
        
            return _instance;
        }

        #region GetAll

        /// <summary>
        /// Return all StickyProperty objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of StickyProperty objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public StickyPropertyCollection GetAll(DBSession session)
        {
            // Per the summary, passing null instead of an id returns every StickyProperty.
            return new StickyPropertyCollection(base.Retrieve(session, null));
        }
        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate stickyProperty objects (based on id).
        /// NOTE: This won't work correctly for stickyProperty objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of stickyProperty objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public StickyPropertyCollection RemoveDuplicates(StickyPropertyCollection collection)
        {
            // The set keeps one object per group of equal objects, as decided by their Equals and
            // GetHashCode; the input collection is not changed.
            HashedSet set = new HashedSet(collection);
            StickyPropertyCollection newCo = new StickyPropertyCollection();
            // The output follows the hash set's order, not the input order.
            foreach (StickyProperty o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "StickyPropertyDAO";
        }
    }
}
