using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A help-desk work order; an assignment's parent is its incident, an assignment template's its incident template.
	/// </summary>
	public class WorkOrder : LockableBusinessObject
	{
		public virtual string Summary { get; set; }

		public virtual WorkOrder Parent { get; set; }

		public virtual WorkOrderStatus Status { get; set; }
	}

	/// <summary>
	/// A work order a client reported.
	/// </summary>
	public class Incident : WorkOrder
	{
	}

	/// <summary>
	/// A piece of an incident's work, with its billing.
	/// </summary>
	public class Assignment : WorkOrder
	{
		public virtual decimal LaborHours { get; set; }

		public virtual decimal BillingRate { get; set; }
	}

	/// <summary>
	/// A pattern for new work orders.
	/// </summary>
	public class WorkOrderTemplate : WorkOrder
	{
	}

	/// <summary>
	/// A pattern for new incidents.
	/// </summary>
	public class IncidentTemplate : WorkOrderTemplate
	{
	}

	/// <summary>
	/// A pattern for new assignments, a child of its incident template.
	/// </summary>
	public class AssignmentTemplate : WorkOrderTemplate
	{
	}

	/// <summary>
	/// The read-only view of a <see cref="WorkOrder"/>.
	/// </summary>
	public class WorkOrderInfo : BusinessObject
	{
		public virtual string Summary { get; set; }
	}

	/// <summary>
	/// The read-only view of an <see cref="Incident"/>.
	/// </summary>
	public class IncidentInfo : WorkOrderInfo
	{
	}

	/// <summary>
	/// The read-only view of an <see cref="Assignment"/>.
	/// </summary>
	public class AssignmentInfo : WorkOrderInfo
	{
	}

	/// <summary>
	/// The read-only view of a <see cref="WorkOrderTemplate"/>.
	/// </summary>
	public class WorkOrderTemplateInfo : WorkOrderInfo
	{
	}

	/// <summary>
	/// The read-only view of an <see cref="IncidentTemplate"/>.
	/// </summary>
	public class IncidentTemplateInfo : WorkOrderTemplateInfo
	{
	}

	/// <summary>
	/// The read-only view of an <see cref="AssignmentTemplate"/>.
	/// </summary>
	public class AssignmentTemplateInfo : WorkOrderTemplateInfo
	{
	}

	public class WorkOrderCollection : BOMCollection<WorkOrder>
	{
		public WorkOrderCollection() { }
		public WorkOrderCollection(IList list) : base(list) { }
	}

	public class WorkOrderInfoCollection : BOMCollection<WorkOrderInfo>
	{
		public WorkOrderInfoCollection() { }
		public WorkOrderInfoCollection(IList list) : base(list) { }
	}

	public class IncidentCollection : BOMCollection<Incident>
	{
		public IncidentCollection() { }
		public IncidentCollection(IList list) : base(list) { }
	}

	public class IncidentInfoCollection : BOMCollection<IncidentInfo>
	{
		public IncidentInfoCollection() { }
		public IncidentInfoCollection(IList list) : base(list) { }
	}

	public class AssignmentCollection : BOMCollection<Assignment>
	{
		public AssignmentCollection() { }
		public AssignmentCollection(IList list) : base(list) { }
	}

	public class AssignmentInfoCollection : BOMCollection<AssignmentInfo>
	{
		public AssignmentInfoCollection() { }
		public AssignmentInfoCollection(IList list) : base(list) { }
	}

	public class WorkOrderTemplateCollection : BOMCollection<WorkOrderTemplate>
	{
		public WorkOrderTemplateCollection() { }
		public WorkOrderTemplateCollection(IList list) : base(list) { }
	}

	public class WorkOrderTemplateInfoCollection : BOMCollection<WorkOrderTemplateInfo>
	{
		public WorkOrderTemplateInfoCollection() { }
		public WorkOrderTemplateInfoCollection(IList list) : base(list) { }
	}

	public class IncidentTemplateCollection : BOMCollection<IncidentTemplate>
	{
		public IncidentTemplateCollection() { }
		public IncidentTemplateCollection(IList list) : base(list) { }
	}

	public class IncidentTemplateInfoCollection : BOMCollection<IncidentTemplateInfo>
	{
		public IncidentTemplateInfoCollection() { }
		public IncidentTemplateInfoCollection(IList list) : base(list) { }
	}

	public class AssignmentTemplateCollection : BOMCollection<AssignmentTemplate>
	{
		public AssignmentTemplateCollection() { }
		public AssignmentTemplateCollection(IList list) : base(list) { }
	}

	public class AssignmentTemplateInfoCollection : BOMCollection<AssignmentTemplateInfo>
	{
		public AssignmentTemplateInfoCollection() { }
		public AssignmentTemplateInfoCollection(IList list) : base(list) { }
	}
}
