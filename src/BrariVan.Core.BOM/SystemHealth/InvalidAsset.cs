using System.Collections;

namespace BrariVan.Core.BOM.SystemHealth
{
	/// <summary>
	/// An asset that the system health check found invalid.
	/// </summary>
	public class InvalidAsset : BusinessObject
	{
	}

	public class InvalidAssetCollection : BOMCollection<InvalidAsset>
	{
		public InvalidAssetCollection() { }
		public InvalidAssetCollection(IList list) : base(list) { }
	}
}
