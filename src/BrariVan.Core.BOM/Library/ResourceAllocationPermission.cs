using System.Collections;

namespace BrariVan.Core.BOM.Library
{
	/// <summary>
	/// The access view of a <see cref="ResourceAllocation"/>, one per allocation and with its Id.
	/// </summary>
	public class ResourceAllocationPermission : BusinessObject
	{
	}

	public class ResourceAllocationPermissionCollection : BOMCollection<ResourceAllocationPermission>
	{
		public ResourceAllocationPermissionCollection() { }
		public ResourceAllocationPermissionCollection(IList list) : base(list) { }
	}
}
