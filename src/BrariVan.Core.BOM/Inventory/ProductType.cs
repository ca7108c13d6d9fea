using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A kind of product.
	/// </summary>
	public class ProductType : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="ProductType"/>.
	/// </summary>
	public class ProductTypeInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class ProductTypeCollection : BOMCollection<ProductType>
	{
		public ProductTypeCollection() { }
		public ProductTypeCollection(IList list) : base(list) { }
	}

	public class ProductTypeInfoCollection : BOMCollection<ProductTypeInfo>
	{
		public ProductTypeInfoCollection() { }
		public ProductTypeInfoCollection(IList list) : base(list) { }
	}
}
