using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A work order's status; the open and the closed status have no parent, the others fall under one.
	/// </summary>
	public class WorkOrderStatus : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual WorkOrderStatus Parent { get; set; }

		public virtual bool IsClosed { get; set; }

		public virtual bool IsChoosable { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="WorkOrderStatus"/>.
	/// </summary>
	public class WorkOrderStatusInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class WorkOrderStatusCollection : BOMCollection<WorkOrderStatus>
	{
		public WorkOrderStatusCollection() { }
		public WorkOrderStatusCollection(IList list) : base(list) { }
	}

	public class WorkOrderStatusInfoCollection : BOMCollection<WorkOrderStatusInfo>
	{
		public WorkOrderStatusInfoCollection() { }
		public WorkOrderStatusInfoCollection(IList list) : base(list) { }
	}
}
