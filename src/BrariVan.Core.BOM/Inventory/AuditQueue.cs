using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// An audit waiting to run, queued by an audit-now batch.
	/// </summary>
	public class AuditQueue : BusinessObject
	{
		public virtual int AuditNowBatchId { get; set; }
	}

	public class AuditQueueCollection : BOMCollection<AuditQueue>
	{
		public AuditQueueCollection() { }
		public AuditQueueCollection(IList list) : base(list) { }
	}
}
