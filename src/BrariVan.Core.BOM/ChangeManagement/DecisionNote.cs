using System.Collections;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A note on a reviewer's decision.
	/// </summary>
	public class DecisionNote : BusinessObject
	{
	}

	public class DecisionNoteCollection : BOMCollection<DecisionNote>
	{
		public DecisionNoteCollection() { }
		public DecisionNoteCollection(IList list) : base(list) { }
	}
}
