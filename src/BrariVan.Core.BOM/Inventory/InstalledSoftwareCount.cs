using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// How many installations of a program the audits found (read-only, counted from the AuditedSoftware records); its Id is the program's.
	/// </summary>
	public class InstalledSoftwareCount : BusinessObject
	{
		public virtual int InstallationCount { get; set; }
	}

	public class InstalledSoftwareCountCollection : BOMCollection<InstalledSoftwareCount>
	{
		public InstalledSoftwareCountCollection() { }
		public InstalledSoftwareCountCollection(IList list) : base(list) { }
	}
}
