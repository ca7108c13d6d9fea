using System.Collections;
using System.Collections.Generic;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A piece of equipment the inventory tracks.
	/// </summary>
	public class Asset : LockableBusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool IsUnassigned { get; set; }

		public virtual bool Ignored { get; set; }

		public virtual bool RemoteControlLicensed { get; set; }

		public virtual User User { get; set; }

		public virtual AssetType SystemType { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Asset"/>.
	/// </summary>
	public class AssetInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class AssetCollection : BOMCollection<Asset>
	{
		public AssetCollection() { }
		public AssetCollection(IList list) : base(list) { }
	}

	public class AssetInfoCollection : BOMCollection<AssetInfo>
	{
		public AssetInfoCollection() { }
		public AssetInfoCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// The ids of assets, to look up their <see cref="AssetInfo"/>s.
	/// </summary>
	public class AssetInfoIdCollection : IdCollection
	{
		public AssetInfoIdCollection() { }
		public AssetInfoIdCollection(IEnumerable<int> ids) : base(ids) { }
	}
}
