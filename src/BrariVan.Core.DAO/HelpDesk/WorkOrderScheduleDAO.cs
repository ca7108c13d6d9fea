using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.HelpDesk
{
    /// <summary>
    /// Data access for work order schedules, shared through a single lazily created instance.
    /// </summary>
    public class WorkOrderScheduleDAO : BaseDAO<WorkOrderSchedule>
    {
        private static WorkOrderScheduleDAO _instance;

        private WorkOrderScheduleDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static WorkOrderScheduleDAO Instance()
        {
            // The DAO is created on the first call and then reused. The constructor is private.
            if (_instance == null)
                _instance = new WorkOrderScheduleDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all work order schedules
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public WorkOrderScheduleCollection GetAll(DBSession session)
        {
            // Wraps the result of the base Retrieve, called with a null argument, in a typed
            // collection.
            return new WorkOrderScheduleCollection(Retrieve(session, null));
        }

        public WorkOrderScheduleCollection GetAllEnabledSchedules(DBSession session)
        {
            // The list stays empty because the named query takes no parameters. The enabled filter
            // lives in the query itself, so changing it means changing the query definition, not
            // this method.
            ArrayList parameters = new ArrayList();
            return new WorkOrderScheduleCollection(Find(session, "WorkOrderSchedule.GetAllEnabledSchedules", parameters));
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public WorkOrderScheduleCollection RemoveDuplicates(WorkOrderScheduleCollection collection)
        {
            // Equals and GetHashCode on the schedules decide what counts as a duplicate. The
            // output order is the set's, not the input's.
            HashedSet set = new HashedSet(collection);

            WorkOrderScheduleCollection nc = new WorkOrderScheduleCollection();

            foreach (WorkOrderSchedule n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "WorkOrderScheduleDAO";
        }
    }
}
