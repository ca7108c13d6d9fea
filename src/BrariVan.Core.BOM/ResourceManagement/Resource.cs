/*
 * Declares a localizable-resource business object with no members of its own, and its typed
 * collection.
 */
using System.Collections;

namespace BrariVan.Core.BOM.ResourceManagement
{
	/// <summary>
	/// A localizable resource.
	/// </summary>
	public class Resource : BusinessObject
	{
	}

	public class ResourceCollection : BOMCollection<Resource>
	{
		public ResourceCollection() { }
		public ResourceCollection(IList list) : base(list) { }
	}
}
