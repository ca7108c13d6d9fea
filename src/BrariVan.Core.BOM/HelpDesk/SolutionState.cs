using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A state a solution can be in.
	/// </summary>
	public class SolutionState : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class SolutionStateCollection : BOMCollection<SolutionState>
	{
		public SolutionStateCollection() { }
		public SolutionStateCollection(IList list) : base(list) { }
	}
}
