using System.Collections;

namespace BrariVan.Core.BOM.ResourceManagement
{
	/// <summary>
	/// The localized value of a resource.
	/// </summary>
	public class ResourceValue : BusinessObject
	{
	}

	public class ResourceValueCollection : BOMCollection<ResourceValue>
	{
		public ResourceValueCollection() { }
		public ResourceValueCollection(IList list) : base(list) { }
	}
}
