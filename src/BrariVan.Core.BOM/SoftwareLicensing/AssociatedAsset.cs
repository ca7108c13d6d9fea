using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// An asset associated with a software licence.
	/// </summary>
	public class AssociatedAsset : BusinessObject
	{
		public virtual SoftwareLicense SoftwareLicense { get; set; }

		public virtual Asset Asset { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="AssociatedAsset"/>.
	/// </summary>
	public class AssociatedAssetInfo : BusinessObject
	{
	}

	public class AssociatedAssetCollection : BOMCollection<AssociatedAsset>
	{
		public AssociatedAssetCollection() { }
		public AssociatedAssetCollection(IList list) : base(list) { }
	}

	public class AssociatedAssetInfoCollection : BOMCollection<AssociatedAssetInfo>
	{
		public AssociatedAssetInfoCollection() { }
		public AssociatedAssetInfoCollection(IList list) : base(list) { }
	}
}
