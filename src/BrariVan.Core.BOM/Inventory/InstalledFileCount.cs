using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// How many installations of a file the audits found (read-only, counted from the AuditedFile records); its Id is the file's.
	/// </summary>
	public class InstalledFileCount : BusinessObject
	{
		public virtual int InstallationCount { get; set; }
	}

	public class InstalledFileCountCollection : BOMCollection<InstalledFileCount>
	{
		public InstalledFileCountCollection() { }
		public InstalledFileCountCollection(IList list) : base(list) { }
	}
}
