using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// An entry that the system writes to the log of an asset.
	/// </summary>
	public class AssetAutoLogEntry : AutoLogEntry
	{
		public virtual Asset Asset { get; set; }
	}

	public class AssetAutoLogEntryCollection : BOMCollection<AssetAutoLogEntry>
	{
		public AssetAutoLogEntryCollection() { }
		public AssetAutoLogEntryCollection(IList list) : base(list) { }
	}
}
