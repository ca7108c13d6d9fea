using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// An installation of a file on an asset, as audits found it, with its licence status; active while the file is still there.
	/// </summary>
	public class AuditedFile : BusinessObject
	{
		public virtual Asset Asset { get; set; }

		public virtual File File { get; set; }

		public virtual SoftwareStatusType SoftwareStatusType { get; set; }

		public virtual bool Active { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="AuditedFile"/>.
	/// </summary>
	public class AuditedFileInfo : BusinessObject
	{
	}

	public class AuditedFileCollection : BOMCollection<AuditedFile>
	{
		public AuditedFileCollection() { }
		public AuditedFileCollection(IList list) : base(list) { }
	}

	public class AuditedFileInfoCollection : BOMCollection<AuditedFileInfo>
	{
		public AuditedFileInfoCollection() { }
		public AuditedFileInfoCollection(IList list) : base(list) { }
	}
}
