using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// An installation of a program on an asset, as audits found it, with its licence status; active while the program is still there.
	/// </summary>
	public class AuditedSoftware : BusinessObject
	{
		public virtual Asset Asset { get; set; }

		public virtual InstalledSoftware Program { get; set; }

		public virtual SoftwareStatusType SoftwareStatusType { get; set; }

		public virtual bool Active { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="AuditedSoftware"/>.
	/// </summary>
	public class AuditedSoftwareInfo : BusinessObject
	{
	}

	public class AuditedSoftwareCollection : BOMCollection<AuditedSoftware>
	{
		public AuditedSoftwareCollection() { }
		public AuditedSoftwareCollection(IList list) : base(list) { }
	}

	public class AuditedSoftwareInfoCollection : BOMCollection<AuditedSoftwareInfo>
	{
		public AuditedSoftwareInfoCollection() { }
		public AuditedSoftwareInfoCollection(IList list) : base(list) { }
	}
}
