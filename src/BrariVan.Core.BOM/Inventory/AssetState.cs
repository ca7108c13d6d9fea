using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A state an asset can be in.
	/// </summary>
	public class AssetState : BusinessObject
	{
	}

	public class AssetStateCollection : BOMCollection<AssetState>
	{
		public AssetStateCollection() { }
		public AssetStateCollection(IList list) : base(list) { }
	}
}
