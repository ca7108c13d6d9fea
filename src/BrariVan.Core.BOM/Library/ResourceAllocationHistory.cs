using System.Collections;

namespace BrariVan.Core.BOM.Library
{
	/// <summary>
	/// A past event of a resource allocation.
	/// </summary>
	public class ResourceAllocationHistory : BusinessObject
	{
	}

	/// <summary>
	/// The read-only view of a <see cref="ResourceAllocationHistory"/>.
	/// </summary>
	public class ResourceAllocationHistoryInfo : BusinessObject
	{
	}

	public class ResourceAllocationHistoryCollection : BOMCollection<ResourceAllocationHistory>
	{
		public ResourceAllocationHistoryCollection() { }
		public ResourceAllocationHistoryCollection(IList list) : base(list) { }
	}

	public class ResourceAllocationHistoryInfoCollection : BOMCollection<ResourceAllocationHistoryInfo>
	{
		public ResourceAllocationHistoryInfoCollection() { }
		public ResourceAllocationHistoryInfoCollection(IList list) : base(list) { }
	}
}
