/*
 * Defines a lockable purchase order and a read-only view that carries only its number, each with a
 * typed collection. The view derives from plain BusinessObject rather than LockableBusinessObject.
 */
using System.Collections;

namespace BrariVan.Core.BOM.Purchasing
{
	/// <summary>
	/// A purchase order.
	/// </summary>
	public class PurchaseOrder : LockableBusinessObject
	{
		public virtual string PurchaseOrderNumber { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="PurchaseOrder"/>.
	/// </summary>
	public class PurchaseOrderInfo : BusinessObject
	{
		/// <summary>
		/// Mirrors PurchaseOrder.PurchaseOrderNumber so the view can show the order's number.
		/// </summary>
		public virtual string PurchaseOrderNumber { get; set; }
	}

	public class PurchaseOrderCollection : BOMCollection<PurchaseOrder>
	{
		public PurchaseOrderCollection() { }
		public PurchaseOrderCollection(IList list) : base(list) { }
	}

	public class PurchaseOrderInfoCollection : BOMCollection<PurchaseOrderInfo>
	{
		public PurchaseOrderInfoCollection() { }
		public PurchaseOrderInfoCollection(IList list) : base(list) { }
	}
}
