using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.HelpDesk
{
    /// <summary>
    /// Data access for work order policies, shared through a single lazily created instance.
    /// </summary>
    public class WorkOrderPolicyDAO : BaseDAO<WorkOrderPolicy>
    {
        private static WorkOrderPolicyDAO _instance;

        private WorkOrderPolicyDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static WorkOrderPolicyDAO Instance()
        {
            // The DAO is created on the first call and then reused. The constructor is private.
            if (_instance == null)
                _instance = new WorkOrderPolicyDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all work order policies
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public WorkOrderPolicyCollection GetAll(DBSession session)
        {
            // Wraps the result of the base Retrieve, called with a null argument, in a typed
            // collection.
            return new WorkOrderPolicyCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public WorkOrderPolicyCollection RemoveDuplicates(WorkOrderPolicyCollection collection)
        {
            // Equals and GetHashCode on the policies decide what counts as a duplicate. The output
            // order is the set's, and an empty input yields an empty collection.
            HashedSet set = new HashedSet(collection);

            WorkOrderPolicyCollection nc = new WorkOrderPolicyCollection();

            foreach (WorkOrderPolicy n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "WorkOrderPolicyDAO";
        }
    }
}
