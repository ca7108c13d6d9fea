using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A work order's place in its lifecycle policy; monitored while the work order is open.
	/// </summary>
	public class WorkOrderLifecycleState : BusinessObject
	{
		public virtual WorkOrder WorkOrder { get; set; }
	}

	public class WorkOrderLifecycleStateCollection : BOMCollection<WorkOrderLifecycleState>
	{
		public WorkOrderLifecycleStateCollection() { }
		public WorkOrderLifecycleStateCollection(IList list) : base(list) { }
	}
}
