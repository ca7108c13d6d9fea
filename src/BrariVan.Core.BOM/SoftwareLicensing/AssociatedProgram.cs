using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A program associated with a software title: its installations are installations of the title.
	/// </summary>
	public class AssociatedProgram : BusinessObject
	{
		public virtual SoftwareTitle SoftwareTitle { get; set; }

		public virtual InstalledSoftware Program { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="AssociatedProgram"/>.
	/// </summary>
	public class AssociatedProgramInfo : BusinessObject
	{
	}

	public class AssociatedProgramCollection : BOMCollection<AssociatedProgram>
	{
		public AssociatedProgramCollection() { }
		public AssociatedProgramCollection(IList list) : base(list) { }
	}

	public class AssociatedProgramInfoCollection : BOMCollection<AssociatedProgramInfo>
	{
		public AssociatedProgramInfoCollection() { }
		public AssociatedProgramInfoCollection(IList list) : base(list) { }
	}
}
