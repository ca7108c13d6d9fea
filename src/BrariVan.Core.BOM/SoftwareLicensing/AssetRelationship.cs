using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A relationship between a software licence and an asset.
	/// </summary>
	public class AssetRelationship : BusinessObject
	{
		public virtual SoftwareLicense SoftwareLicense { get; set; }

		public virtual Asset Asset { get; set; }
	}

	public class AssetRelationshipCollection : BOMCollection<AssetRelationship>
	{
		public AssetRelationshipCollection() { }
		public AssetRelationshipCollection(IList list) : base(list) { }
	}
}
