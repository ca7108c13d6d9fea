using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A file associated with a software title: its installations are installations of the title.
	/// </summary>
	public class AssociatedFile : BusinessObject
	{
		public virtual SoftwareTitle SoftwareTitle { get; set; }

		public virtual File File { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="AssociatedFile"/>.
	/// </summary>
	public class AssociatedFileInfo : BusinessObject
	{
	}

	public class AssociatedFileCollection : BOMCollection<AssociatedFile>
	{
		public AssociatedFileCollection() { }
		public AssociatedFileCollection(IList list) : base(list) { }
	}

	public class AssociatedFileInfoCollection : BOMCollection<AssociatedFileInfo>
	{
		public AssociatedFileInfoCollection() { }
		public AssociatedFileInfoCollection(IList list) : base(list) { }
	}
}
