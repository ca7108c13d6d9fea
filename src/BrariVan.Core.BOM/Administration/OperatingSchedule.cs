using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// The hours of operation; the master schedule is the one that applies by default.
	/// </summary>
	public class OperatingSchedule : BusinessObject
	{
		public virtual bool IsMaster { get; set; }
	}

	public class OperatingScheduleCollection : BOMCollection<OperatingSchedule>
	{
		public OperatingScheduleCollection() { }
		public OperatingScheduleCollection(IList list) : base(list) { }
	}
}
