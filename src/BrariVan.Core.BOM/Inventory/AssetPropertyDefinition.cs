using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// The definition of a property that assets of a type carry.
	/// </summary>
	public class AssetPropertyDefinition : BusinessObject
	{
		public virtual string Description { get; set; }

		public virtual AssetType AssetType { get; set; }
	}

	public class AssetPropertyDefinitionCollection : BOMCollection<AssetPropertyDefinition>
	{
		public AssetPropertyDefinitionCollection() { }
		public AssetPropertyDefinitionCollection(IList list) : base(list) { }
	}
}
