using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// An audit of an asset.
	/// </summary>
	public class Audit : BusinessObject
	{
		public virtual Asset Asset { get; set; }

		public virtual AuditType AuditType { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Audit"/>.
	/// </summary>
	public class AuditInfo : BusinessObject
	{
	}

	public class AuditCollection : BOMCollection<Audit>
	{
		public AuditCollection() { }
		public AuditCollection(IList list) : base(list) { }
	}

	public class AuditInfoCollection : BOMCollection<AuditInfo>
	{
		public AuditInfoCollection() { }
		public AuditInfoCollection(IList list) : base(list) { }
	}
}
