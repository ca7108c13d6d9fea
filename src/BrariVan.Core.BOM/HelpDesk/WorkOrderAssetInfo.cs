/*
 * Pairs a work order with an asset it concerns, and gives a typed collection of such pairs.
 */
using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// An asset that a work order concerns.
	/// </summary>
	public class WorkOrderAssetInfo : BusinessObject
	{
		public virtual WorkOrder WorkOrder { get; set; }

		public virtual Asset Asset { get; set; }
	}

	public class WorkOrderAssetInfoCollection : BOMCollection<WorkOrderAssetInfo>
	{
		public WorkOrderAssetInfoCollection() { }
		/// <summary>
		/// Passes the untyped list straight to the BOMCollection base constructor.
		/// </summary>
		public WorkOrderAssetInfoCollection(IList list) : base(list) { }
	}
}
