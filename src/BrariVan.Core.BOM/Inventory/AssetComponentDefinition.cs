using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// The definition of a component that assets of a system type have.
	/// </summary>
	public class AssetComponentDefinition : BusinessObject
	{
		public virtual AssetType AssetType { get; set; }
	}

	public class AssetComponentDefinitionCollection : BOMCollection<AssetComponentDefinition>
	{
		public AssetComponentDefinitionCollection() { }
		public AssetComponentDefinitionCollection(IList list) : base(list) { }
	}
}
