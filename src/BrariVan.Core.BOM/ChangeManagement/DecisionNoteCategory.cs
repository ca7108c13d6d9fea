using System.Collections;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A category of decision notes.
	/// </summary>
	public class DecisionNoteCategory : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="DecisionNoteCategory"/>.
	/// </summary>
	public class DecisionNoteCategoryInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class DecisionNoteCategoryCollection : BOMCollection<DecisionNoteCategory>
	{
		public DecisionNoteCategoryCollection() { }
		public DecisionNoteCategoryCollection(IList list) : base(list) { }
	}

	public class DecisionNoteCategoryInfoCollection : BOMCollection<DecisionNoteCategoryInfo>
	{
		public DecisionNoteCategoryInfoCollection() { }
		public DecisionNoteCategoryInfoCollection(IList list) : base(list) { }
	}
}
