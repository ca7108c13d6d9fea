using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A rule that receiving a product brings licences of a software title.
	/// </summary>
	public class ProductReceiveRule : BusinessObject
	{
		public virtual Product Product { get; set; }

		public virtual SoftwareTitle SoftwareTitle { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="ProductReceiveRule"/>.
	/// </summary>
	public class ProductReceiveRuleInfo : BusinessObject
	{
	}

	public class ProductReceiveRuleCollection : BOMCollection<ProductReceiveRule>
	{
		public ProductReceiveRuleCollection() { }
		public ProductReceiveRuleCollection(IList list) : base(list) { }
	}

	public class ProductReceiveRuleInfoCollection : BOMCollection<ProductReceiveRuleInfo>
	{
		public ProductReceiveRuleInfoCollection() { }
		public ProductReceiveRuleInfoCollection(IList list) : base(list) { }
	}
}
