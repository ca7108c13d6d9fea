using System.Collections;

namespace BrariVan.Core.BOM.Purchasing
{
	/// <summary>
	/// A purchased product, known by its description and its product type's name.
	/// </summary>
	public class PurchasingProductRelationship : BusinessObject
	{
		public virtual string ProductDescription { get; set; }

		public virtual string ProductType { get; set; }
	}

	public class PurchasingProductRelationshipCollection : BOMCollection<PurchasingProductRelationship>
	{
		public PurchasingProductRelationshipCollection() { }
		public PurchasingProductRelationshipCollection(IList list) : base(list) { }
	}
}
