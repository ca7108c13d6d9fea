using System.Collections;

namespace BrariVan.Core.BOM.ResourceManagement
{
	/// <summary>
	/// The resources of one library in one culture.
	/// </summary>
	public class ResourceSet : BusinessObject
	{
		public virtual string ResourceLibraryName { get; set; }

		public virtual string CultureName { get; set; }
	}

	public class ResourceSetCollection : BOMCollection<ResourceSet>
	{
		public ResourceSetCollection() { }
		public ResourceSetCollection(IList list) : base(list) { }
	}
}
