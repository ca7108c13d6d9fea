using System.Collections;

namespace BrariVan.Core.BOM.Purchasing
{
	/// <summary>
	/// A line of a purchase order.
	/// </summary>
	public class LineItem : BusinessObject
	{
		public virtual PurchaseOrder PurchaseOrder { get; set; }

		public virtual string Description { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="LineItem"/>.
	/// </summary>
	public class LineItemInfo : BusinessObject
	{
		public virtual string Description { get; set; }
	}

	public class LineItemCollection : BOMCollection<LineItem>
	{
		public LineItemCollection() { }
		public LineItemCollection(IList list) : base(list) { }
	}

	public class LineItemInfoCollection : BOMCollection<LineItemInfo>
	{
		public LineItemInfoCollection() { }
		public LineItemInfoCollection(IList list) : base(list) { }
	}
}
