/*
 * Gives access to AuditType entities through one lazily created shared instance over
 * BaseDAO<AuditType>. Base query results are wrapped in AuditTypeCollection, and a hash-set pass
 * can drop repeated entries.
 */
using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditTypeDAO : BaseDAO<AuditType>
    {
        #region Singleton

        private static AuditTypeDAO _instance;
        private AuditTypeDAO()
        {
        }

        /// <summary>
        /// Creates the DAO on the first call; later calls reuse it.
        /// </summary>
        public static AuditTypeDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new AuditTypeDAO();
            }
            return _instance;
        }

        #endregion

        #region Public Methods

        public AuditTypeCollection GetAll(DBSession session)
        {
            // The base Retrieve is called with a null second argument, and the list it returns is
            // wrapped in a typed collection.
            return new AuditTypeCollection(base.Retrieve(session, null));
        }

        #endregion

        #region Hibernate Specific

        /// <summary>
        /// Builds a new collection holding one entity per Equals/GetHashCode match; for [x, y, x]
        /// it returns x and y in set order, and leaves the input as it was.
        /// </summary>
        public AuditTypeCollection RemoveDuplicates(AuditTypeCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditTypeCollection retval = new AuditTypeCollection();
            foreach (AuditType entity in set)
            {
                retval.Add(entity);
            }

            return retval;
        }
        #endregion

        #region object Member Overrides

        public override string ToString()
        {
            return "AuditTypeDAO";
        }

        #endregion

    }
}
