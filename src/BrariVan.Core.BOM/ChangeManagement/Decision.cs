using System.Collections;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A reviewer's decision on a request for change.
	/// </summary>
	public class Decision : BusinessObject
	{
		public virtual ChangeReviewer Reviewer { get; set; }

		public virtual RequestForChange RequestForChange { get; set; }
	}

	public class DecisionCollection : BOMCollection<Decision>
	{
		public DecisionCollection() { }
		public DecisionCollection(IList list) : base(list) { }
	}
}
