using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A policy that governs work orders.
	/// </summary>
	public class WorkOrderPolicy : BusinessObject
	{
	}

	public class WorkOrderPolicyCollection : BOMCollection<WorkOrderPolicy>
	{
		public WorkOrderPolicyCollection() { }
		public WorkOrderPolicyCollection(IList list) : base(list) { }
	}
}
