using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A kind of asset, in a tree of kinds; the system types tell what an asset is (a computer, a printer, ...).
	/// </summary>
	public class AssetType : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual AssetType Parent { get; set; }

		public virtual bool IsComputer { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="AssetType"/>.
	/// </summary>
	public class AssetTypeInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class AssetTypeCollection : BOMCollection<AssetType>
	{
		public AssetTypeCollection() { }
		public AssetTypeCollection(IList list) : base(list) { }
	}

	public class AssetTypeInfoCollection : BOMCollection<AssetTypeInfo>
	{
		public AssetTypeInfoCollection() { }
		public AssetTypeInfoCollection(IList list) : base(list) { }
	}
}
