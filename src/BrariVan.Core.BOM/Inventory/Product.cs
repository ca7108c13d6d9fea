using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A product, told by its description within its type.
	/// </summary>
	public class Product : BusinessObject
	{
		public virtual string Description { get; set; }

		public virtual ProductType ProductType { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Product"/>.
	/// </summary>
	public class ProductInfo : BusinessObject
	{
		public virtual string Description { get; set; }
	}

	public class ProductCollection : BOMCollection<Product>
	{
		public ProductCollection() { }
		public ProductCollection(IList list) : base(list) { }
	}

	public class ProductInfoCollection : BOMCollection<ProductInfo>
	{
		public ProductInfoCollection() { }
		public ProductInfoCollection(IList list) : base(list) { }
	}
}
