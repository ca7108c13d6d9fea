using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A vendor that sells products.
	/// </summary>
	public class Vendor : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Vendor"/>.
	/// </summary>
	public class VendorInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class VendorCollection : BOMCollection<Vendor>
	{
		public VendorCollection() { }
		public VendorCollection(IList list) : base(list) { }
	}

	public class VendorInfoCollection : BOMCollection<VendorInfo>
	{
		public VendorInfoCollection() { }
		public VendorInfoCollection(IList list) : base(list) { }
	}
}
