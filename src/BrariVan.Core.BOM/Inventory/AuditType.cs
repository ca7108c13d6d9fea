using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A kind of audit; a licensed kind counts against the audit licence.
	/// </summary>
	public class AuditType : BusinessObject
	{
		public virtual bool Licensed { get; set; }
	}

	public class AuditTypeCollection : BOMCollection<AuditType>
	{
		public AuditTypeCollection() { }
		public AuditTypeCollection(IList list) : base(list) { }
	}
}
