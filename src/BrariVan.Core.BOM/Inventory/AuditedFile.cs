using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A file that an audit found on an asset, with its licence status.
	/// </summary>
	public class AuditedFile : BusinessObject
	{
		public virtual Asset Asset { get; set; }

		public virtual File File { get; set; }

		public virtual SoftwareStatusType SoftwareStatusType { get; set; }
	}

	public class AuditedFileCollection : BOMCollection<AuditedFile>
	{
		public AuditedFileCollection() { }
		public AuditedFileCollection(IList list) : base(list) { }
	}
}
