/*
 * Defines a permission on assets, with no properties of its own, and a typed collection of them.
 */
using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A permission on assets.
	/// </summary>
	public class AssetPermission : BusinessObject
	{
	}

	public class AssetPermissionCollection : BOMCollection<AssetPermission>
	{
		public AssetPermissionCollection() { }
		public AssetPermissionCollection(IList list) : base(list) { }
	}
}
