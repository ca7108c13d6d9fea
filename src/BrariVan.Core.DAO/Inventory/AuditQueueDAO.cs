/*
 * Provides data access for AuditQueue entities through one shared instance derived from
 * BaseDAO<AuditQueue>. Queries run through the base Retrieve and Find methods on a DBSession that
 * the caller supplies, and the raw result lists are wrapped in AuditQueueCollection. The lookup by
 * batch id binds one named parameter to a named query, and RemoveDuplicates can collapse repeated
 * entities afterwards.
 */
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditQueueDAO : BaseDAO<AuditQueue>
    {
        #region Singleton

        private static AuditQueueDAO _instance;
        private AuditQueueDAO()
        {
        }

        /// <summary>
        /// Creates the DAO on the first call and returns that same object afterwards.
        /// </summary>
        public static AuditQueueDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new AuditQueueDAO();
            }
            return _instance;
        }

        #endregion

        #region Public Methods

        public AuditQueueCollection GetAll(DBSession session)
        {
            return new AuditQueueCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Runs the named query "AuditQueue.FindAuditQueuesByAuditNowBatchId" with a single
        /// parameter and wraps every returned row in a typed collection.
        /// </summary>
        public AuditQueueCollection FindAuditQueuesByAuditNowBatchId(DBSession session, int auditNowBatchId)
        {
            ArrayList parameters = new ArrayList();
            // The name "auditNowBatchId" has to match the placeholder in the named query.
            NamedParameter auditNowBatchIdParameter = new NamedParameter("auditNowBatchId", auditNowBatchId);
            parameters.Add(auditNowBatchIdParameter);

            return new AuditQueueCollection(base.Find(session, "AuditQueue.FindAuditQueuesByAuditNowBatchId", parameters));
        }

        #endregion

        #region Hibernate Specific

        /// <summary>
        /// Keeps one entity per Equals/GetHashCode match via the hash set; the input is not
        /// modified and order is not kept.
        /// </summary>
        public AuditQueueCollection RemoveDuplicates(AuditQueueCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditQueueCollection retval = new AuditQueueCollection();
            foreach (AuditQueue entity in set)
            {
                retval.Add(entity);
            }

            return retval;
        }
        #endregion

        #region object Member Overrides

        public override string ToString()
        {
            return "AuditQueueDAO";
        }

        #endregion
    }
}
