using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A permission on a work order.
	/// </summary>
	public class WorkOrderPermission : BusinessObject
	{
		public virtual WorkOrder WorkOrder { get; set; }
	}

	public class WorkOrderPermissionCollection : BOMCollection<WorkOrderPermission>
	{
		public WorkOrderPermissionCollection() { }
		public WorkOrderPermissionCollection(IList list) : base(list) { }
	}
}
