using System.Collections;

namespace BrariVan.Core.BOM.ResourceManagement
{
	/// <summary>
	/// A named library of localizable resources.
	/// </summary>
	public class ResourceLibrary : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class ResourceLibraryCollection : BOMCollection<ResourceLibrary>
	{
		public ResourceLibraryCollection() { }
		public ResourceLibraryCollection(IList list) : base(list) { }
	}
}
