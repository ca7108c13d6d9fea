using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A type of software licence.
	/// </summary>
	public class SoftwareLicenseType : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="SoftwareLicenseType"/>.
	/// </summary>
	public class SoftwareLicenseTypeInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class SoftwareLicenseTypeCollection : BOMCollection<SoftwareLicenseType>
	{
		public SoftwareLicenseTypeCollection() { }
		public SoftwareLicenseTypeCollection(IList list) : base(list) { }
	}

	public class SoftwareLicenseTypeInfoCollection : BOMCollection<SoftwareLicenseTypeInfo>
	{
		public SoftwareLicenseTypeInfoCollection() { }
		public SoftwareLicenseTypeInfoCollection(IList list) : base(list) { }
	}
}
