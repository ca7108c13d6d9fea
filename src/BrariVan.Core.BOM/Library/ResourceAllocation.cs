using System.Collections;

namespace BrariVan.Core.BOM.Library
{
	/// <summary>
	/// An allocation of a library resource.
	/// </summary>
	public class ResourceAllocation : LockableBusinessObject
	{
	}

	/// <summary>
	/// The read-only view of a <see cref="ResourceAllocation"/>.
	/// </summary>
	public class ResourceAllocationInfo : BusinessObject
	{
	}

	public class ResourceAllocationCollection : BOMCollection<ResourceAllocation>
	{
		public ResourceAllocationCollection() { }
		public ResourceAllocationCollection(IList list) : base(list) { }
	}

	public class ResourceAllocationInfoCollection : BOMCollection<ResourceAllocationInfo>
	{
		public ResourceAllocationInfoCollection() { }
		public ResourceAllocationInfoCollection(IList list) : base(list) { }
	}
}
