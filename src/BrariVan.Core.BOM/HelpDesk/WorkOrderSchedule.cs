using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A schedule that makes work orders.
	/// </summary>
	public class WorkOrderSchedule : BusinessObject
	{
		public virtual bool Enabled { get; set; }
	}

	public class WorkOrderScheduleCollection : BOMCollection<WorkOrderSchedule>
	{
		public WorkOrderScheduleCollection() { }
		public WorkOrderScheduleCollection(IList list) : base(list) { }
	}
}
