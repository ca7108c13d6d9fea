using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A status of software licences; one is the default.
	/// </summary>
	public class SoftwareLicenseStatus : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool IsDefault { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="SoftwareLicenseStatus"/>.
	/// </summary>
	public class SoftwareLicenseStatusInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class SoftwareLicenseStatusCollection : BOMCollection<SoftwareLicenseStatus>
	{
		public SoftwareLicenseStatusCollection() { }
		public SoftwareLicenseStatusCollection(IList list) : base(list) { }
	}

	public class SoftwareLicenseStatusInfoCollection : BOMCollection<SoftwareLicenseStatusInfo>
	{
		public SoftwareLicenseStatusInfoCollection() { }
		public SoftwareLicenseStatusInfoCollection(IList list) : base(list) { }
	}
}
