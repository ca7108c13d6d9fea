/*
 * Records a scan that saw an asset, and its typed collection.
 */
using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A scan that saw an asset.
	/// </summary>
	public class AssetScanEvent : BusinessObject
	{
		public virtual Asset Asset { get; set; }

		/// <summary>
		/// The date and time at which the scan saw the asset.
		/// </summary>
		public virtual System.DateTime ScanDate { get; set; }
	}

	public class AssetScanEventCollection : BOMCollection<AssetScanEvent>
	{
		public AssetScanEventCollection() { }
		public AssetScanEventCollection(IList list) : base(list) { }
	}
}
