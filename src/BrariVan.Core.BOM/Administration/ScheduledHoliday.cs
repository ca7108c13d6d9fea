using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A holiday on which the operating schedule is closed.
	/// </summary>
	public class ScheduledHoliday : BusinessObject
	{
	}

	public class ScheduledHolidayCollection : BOMCollection<ScheduledHoliday>
	{
		public ScheduledHolidayCollection() { }
		public ScheduledHolidayCollection(IList list) : base(list) { }
	}
}
