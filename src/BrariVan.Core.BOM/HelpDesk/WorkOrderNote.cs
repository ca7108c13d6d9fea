using System.Collections;
using BrariVan.Core.BOM.Notification;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A note on a work order, with the queued notification message that sends it, if any.
	/// </summary>
	public class WorkOrderNote : BusinessObject
	{
		public virtual WorkOrder WorkOrder { get; set; }

		public virtual QueuedMessage QueuedMessage { get; set; }
	}

	/// <summary>
	/// A technician's note on a work order.
	/// </summary>
	public class TechnicianWorkOrderNote : WorkOrderNote
	{
	}

	/// <summary>
	/// A note on how a work order was resolved.
	/// </summary>
	public class ResolutionWorkOrderNote : WorkOrderNote
	{
	}

	/// <summary>
	/// A note describing a work order's issue.
	/// </summary>
	public class IssueDescriptionWorkOrderNote : WorkOrderNote
	{
	}

	/// <summary>
	/// A note made from an e-mail message.
	/// </summary>
	public class EmailMessageWorkOrderNote : WorkOrderNote
	{
	}

	public class WorkOrderNoteCollection : BOMCollection<WorkOrderNote>
	{
		public WorkOrderNoteCollection() { }
		public WorkOrderNoteCollection(IList list) : base(list) { }
	}

	public class TechnicianWorkOrderNoteCollection : BOMCollection<TechnicianWorkOrderNote>
	{
		public TechnicianWorkOrderNoteCollection() { }
		public TechnicianWorkOrderNoteCollection(IList list) : base(list) { }
	}

	public class ResolutionWorkOrderNoteCollection : BOMCollection<ResolutionWorkOrderNote>
	{
		public ResolutionWorkOrderNoteCollection() { }
		public ResolutionWorkOrderNoteCollection(IList list) : base(list) { }
	}

	public class IssueDescriptionWorkOrderNoteCollection : BOMCollection<IssueDescriptionWorkOrderNote>
	{
		public IssueDescriptionWorkOrderNoteCollection() { }
		public IssueDescriptionWorkOrderNoteCollection(IList list) : base(list) { }
	}

	public class EmailMessageWorkOrderNoteCollection : BOMCollection<EmailMessageWorkOrderNote>
	{
		public EmailMessageWorkOrderNoteCollection() { }
		public EmailMessageWorkOrderNoteCollection(IList list) : base(list) { }
	}
}
