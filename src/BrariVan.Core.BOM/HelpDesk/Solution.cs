using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A knowledge-base solution under a topic (TopicId), in a state.
	/// </summary>
	public class Solution : LockableBusinessObject
	{
		public virtual int TopicId { get; set; }

		public virtual SolutionState State { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Solution"/>.
	/// </summary>
	public class SolutionInfo : BusinessObject
	{
	}

	public class SolutionCollection : BOMCollection<Solution>
	{
		public SolutionCollection() { }
		public SolutionCollection(IList list) : base(list) { }
	}

	public class SolutionInfoCollection : BOMCollection<SolutionInfo>
	{
		public SolutionInfoCollection() { }
		public SolutionInfoCollection(IList list) : base(list) { }
	}
}
