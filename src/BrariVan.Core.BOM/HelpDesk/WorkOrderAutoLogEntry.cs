using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// An entry that the system writes to the log of a work order.
	/// </summary>
	public class WorkOrderAutoLogEntry : AutoLogEntry
	{
		public virtual WorkOrder WorkOrder { get; set; }
	}

	public class WorkOrderAutoLogEntryCollection : BOMCollection<WorkOrderAutoLogEntry>
	{
		public WorkOrderAutoLogEntryCollection() { }
		public WorkOrderAutoLogEntryCollection(IList list) : base(list) { }
	}
}
