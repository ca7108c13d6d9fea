using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// An origin of software licences; one is the default.
	/// </summary>
	public class SoftwareLicenseOrigin : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool IsDefault { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="SoftwareLicenseOrigin"/>.
	/// </summary>
	public class SoftwareLicenseOriginInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class SoftwareLicenseOriginCollection : BOMCollection<SoftwareLicenseOrigin>
	{
		public SoftwareLicenseOriginCollection() { }
		public SoftwareLicenseOriginCollection(IList list) : base(list) { }
	}

	public class SoftwareLicenseOriginInfoCollection : BOMCollection<SoftwareLicenseOriginInfo>
	{
		public SoftwareLicenseOriginInfoCollection() { }
		public SoftwareLicenseOriginInfoCollection(IList list) : base(list) { }
	}
}
