using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A priority of work orders.
	/// </summary>
	public class Priority : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Priority"/>.
	/// </summary>
	public class PriorityInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class PriorityCollection : BOMCollection<Priority>
	{
		public PriorityCollection() { }
		public PriorityCollection(IList list) : base(list) { }
	}

	public class PriorityInfoCollection : BOMCollection<PriorityInfo>
	{
		public PriorityInfoCollection() { }
		public PriorityInfoCollection(IList list) : base(list) { }
	}
}
