using System.Collections;
using BrariVan.Core.BOM.Purchasing;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A relationship between a software licence and a purchase order line item.
	/// </summary>
	public class LineItemRelationship : BusinessObject
	{
		public virtual SoftwareLicense SoftwareLicense { get; set; }

		public virtual LineItem LineItem { get; set; }
	}

	public class LineItemRelationshipCollection : BOMCollection<LineItemRelationship>
	{
		public LineItemRelationshipCollection() { }
		public LineItemRelationshipCollection(IList list) : base(list) { }
	}
}
