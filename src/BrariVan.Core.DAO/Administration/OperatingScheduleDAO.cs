/*
 * Data access for OperatingSchedule records. It lists all schedules and fetches the single master
 * schedule through a named query. It also removes equal items from a schedule collection. A lazily
 * created shared instance is reached through Instance(), and the query work is passed to BaseDAO.
 */
using System.Collections;
using Iesi.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
    public class OperatingScheduleDAO : BaseDAO<OperatingSchedule>
    {
        #region singleton pattern

        private static OperatingScheduleDAO _instance;

        private OperatingScheduleDAO()
        {
        }

        public static OperatingScheduleDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new OperatingScheduleDAO();
            }
            return _instance;
        }

        #endregion

        public OperatingScheduleCollection GetAll(DBSession session)
        {
            IList operatingSchedules = Retrieve(session, null);

            return new OperatingScheduleCollection(operatingSchedules);
        }

        public OperatingSchedule GetMasterSchedule(DBSession session)
        {
            ArrayList parameters = new ArrayList();

            // No parameters are sent, and Get requires the query to return exactly one row. An
            // empty result throws ObjectNotFoundException and two or more rows throw
            // MultipleObjectsFoundException, so callers never get a null schedule from this
            // method.
            return Get(session, "OperatingSchedule.GetMasterSchedule", parameters);
        }

        public OperatingScheduleCollection RemoveDuplicates(OperatingScheduleCollection collection)
        {
            // Duplicates are judged by OperatingSchedule's Equals and GetHashCode, and the
            // surviving items come back in set order.
            HashedSet hs = new HashedSet(collection);

            OperatingScheduleCollection uniqueCollection = new OperatingScheduleCollection();

            foreach (OperatingSchedule o in hs)
            {
                uniqueCollection.Add(o);
            }

            return uniqueCollection;
        }

        public override string ToString()
        {
            return "OperatingScheduleDAO";
        }
    }
}
