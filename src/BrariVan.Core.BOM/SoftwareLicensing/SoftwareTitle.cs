using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A software title, which licences license and whose installations are those of the files and programs associated with it.
	/// </summary>
	public class SoftwareTitle : LockableBusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool Active { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="SoftwareTitle"/>.
	/// </summary>
	public class SoftwareTitleInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class SoftwareTitleCollection : BOMCollection<SoftwareTitle>
	{
		public SoftwareTitleCollection() { }
		public SoftwareTitleCollection(IList list) : base(list) { }
	}

	public class SoftwareTitleInfoCollection : BOMCollection<SoftwareTitleInfo>
	{
		public SoftwareTitleInfoCollection() { }
		public SoftwareTitleInfoCollection(IList list) : base(list) { }
	}
}
