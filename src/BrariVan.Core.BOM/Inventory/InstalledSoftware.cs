using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A program that audits find.
	/// </summary>
	public class InstalledSoftware : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="InstalledSoftware"/>.
	/// </summary>
	public class InstalledSoftwareInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class InstalledSoftwareCollection : BOMCollection<InstalledSoftware>
	{
		public InstalledSoftwareCollection() { }
		public InstalledSoftwareCollection(IList list) : base(list) { }
	}

	public class InstalledSoftwareInfoCollection : BOMCollection<InstalledSoftwareInfo>
	{
		public InstalledSoftwareInfoCollection() { }
		public InstalledSoftwareInfoCollection(IList list) : base(list) { }
	}
}
