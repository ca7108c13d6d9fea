using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A relationship between a software licence and a product.
	/// </summary>
	public class ProductRelationship : BusinessObject
	{
		public virtual SoftwareLicense SoftwareLicense { get; set; }

		public virtual Product Product { get; set; }
	}

	public class ProductRelationshipCollection : BOMCollection<ProductRelationship>
	{
		public ProductRelationshipCollection() { }
		public ProductRelationshipCollection(IList list) : base(list) { }
	}
}
