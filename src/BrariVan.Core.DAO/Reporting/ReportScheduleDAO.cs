/*
 * Reads ReportSchedule objects through one shared instance. It returns either the full list from
 * the inherited Retrieve or those selected by the named query
 * ReportSchedule.GetAllEnabledSchedules. RemoveDuplicates collapses equal entries in a collection.
 */
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM.Reporting;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Reporting {
    public class ReportScheduleDAO : BaseDAO<ReportSchedule> {
        private ReportScheduleDAO() {
        }

        private static ReportScheduleDAO _instance;

        public static ReportScheduleDAO Instance() {
            if (_instance == null) {
                _instance = new ReportScheduleDAO();
            }
            return _instance;
        }

        public ReportScheduleCollection GetAll(DBSession session) {
            return new ReportScheduleCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Runs the named query with an empty parameter list, so which schedules come back depends
        /// only on that query.
        /// </summary>
        public ReportScheduleCollection GetAllEnabledSchedules(DBSession session) {
            ArrayList parameterList = new ArrayList();
            return new ReportScheduleCollection(Find(session, "ReportSchedule.GetAllEnabledSchedules", parameterList));
        }

        public ReportScheduleCollection RemoveDuplicates(ReportScheduleCollection collection) {
			// Keeps one schedule per set of equal ones, judged by Equals and GetHashCode. The
			// output order follows the set, not the input.
			HashedSet set = new HashedSet(collection);
            ReportScheduleCollection filteredCollection = new ReportScheduleCollection();

            foreach (ReportSchedule instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "ReportScheduleDAO";
        }
    }
}
