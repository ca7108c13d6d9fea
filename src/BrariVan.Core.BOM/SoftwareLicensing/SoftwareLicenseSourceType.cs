using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A source type of software licences.
	/// </summary>
	public class SoftwareLicenseSourceType : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="SoftwareLicenseSourceType"/>.
	/// </summary>
	public class SoftwareLicenseSourceTypeInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class SoftwareLicenseSourceTypeCollection : BOMCollection<SoftwareLicenseSourceType>
	{
		public SoftwareLicenseSourceTypeCollection() { }
		public SoftwareLicenseSourceTypeCollection(IList list) : base(list) { }
	}

	public class SoftwareLicenseSourceTypeInfoCollection : BOMCollection<SoftwareLicenseSourceTypeInfo>
	{
		public SoftwareLicenseSourceTypeInfoCollection() { }
		public SoftwareLicenseSourceTypeInfoCollection(IList list) : base(list) { }
	}
}
