/*
 * Data access for ScheduledHoliday records. It offers a lazily created shared instance, a full
 * listing wrapped in a ScheduledHolidayCollection, and removal of equal items from such a
 * collection.
 */
using System.Collections;
using Iesi.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
    public class ScheduledHolidayDAO : BaseDAO<ScheduledHoliday>
    {
        #region singleton pattern
        
		private static ScheduledHolidayDAO _instance;

		private ScheduledHolidayDAO()
		{
		}

		public static ScheduledHolidayDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new ScheduledHolidayDAO();
			}
			return _instance;
		}
		#endregion
		
		public ScheduledHolidayCollection GetAll(DBSession session)
		{
			// The null argument resolves to the IList-parameter overload, so every holiday is
			// returned with no filter, ordering or paging values beyond -1.
			IList scheduledHolidays = Retrieve(session, null);

			return new ScheduledHolidayCollection(scheduledHolidays);
		}

		public ScheduledHolidayCollection RemoveDuplicates(ScheduledHolidayCollection collection)
		{
			HashedSet hs = new HashedSet(collection);

			ScheduledHolidayCollection uniqueCollection = new ScheduledHolidayCollection();

			foreach (ScheduledHoliday o in hs)
			{
				uniqueCollection.Add(o);
			}

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "ScheduledHolidayDAO";
		}
    }
}
