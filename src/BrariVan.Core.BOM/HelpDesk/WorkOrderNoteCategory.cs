using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A category of work order notes.
	/// </summary>
	public class WorkOrderNoteCategory : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// A category of technician notes.
	/// </summary>
	public class TechnicianWorkOrderNoteCategory : WorkOrderNoteCategory
	{
	}

	/// <summary>
	/// A category of resolution notes.
	/// </summary>
	public class ResolutionWorkOrderNoteCategory : WorkOrderNoteCategory
	{
	}

	/// <summary>
	/// A category of issue description notes.
	/// </summary>
	public class IssueDescriptionWorkOrderNoteCategory : WorkOrderNoteCategory
	{
	}

	/// <summary>
	/// The read-only view of a <see cref="WorkOrderNoteCategory"/>.
	/// </summary>
	public class WorkOrderNoteCategoryInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="TechnicianWorkOrderNoteCategory"/>.
	/// </summary>
	public class TechnicianWorkOrderNoteCategoryInfo : WorkOrderNoteCategoryInfo
	{
	}

	/// <summary>
	/// The read-only view of a <see cref="ResolutionWorkOrderNoteCategory"/>.
	/// </summary>
	public class ResolutionWorkOrderNoteCategoryInfo : WorkOrderNoteCategoryInfo
	{
	}

	/// <summary>
	/// The read-only view of an <see cref="IssueDescriptionWorkOrderNoteCategory"/>.
	/// </summary>
	public class IssueDescriptionWorkOrderNoteCategoryInfo : WorkOrderNoteCategoryInfo
	{
	}

	public class WorkOrderNoteCategoryCollection : BOMCollection<WorkOrderNoteCategory>
	{
		public WorkOrderNoteCategoryCollection() { }
		public WorkOrderNoteCategoryCollection(IList list) : base(list) { }
	}

	public class WorkOrderNoteCategoryInfoCollection : BOMCollection<WorkOrderNoteCategoryInfo>
	{
		public WorkOrderNoteCategoryInfoCollection() { }
		public WorkOrderNoteCategoryInfoCollection(IList list) : base(list) { }
	}

	public class TechnicianWorkOrderNoteCategoryCollection : BOMCollection<TechnicianWorkOrderNoteCategory>
	{
		public TechnicianWorkOrderNoteCategoryCollection() { }
		public TechnicianWorkOrderNoteCategoryCollection(IList list) : base(list) { }
	}

	public class TechnicianWorkOrderNoteCategoryInfoCollection : BOMCollection<TechnicianWorkOrderNoteCategoryInfo>
	{
		public TechnicianWorkOrderNoteCategoryInfoCollection() { }
		public TechnicianWorkOrderNoteCategoryInfoCollection(IList list) : base(list) { }
	}

	public class ResolutionWorkOrderNoteCategoryCollection : BOMCollection<ResolutionWorkOrderNoteCategory>
	{
		public ResolutionWorkOrderNoteCategoryCollection() { }
		public ResolutionWorkOrderNoteCategoryCollection(IList list) : base(list) { }
	}

	public class ResolutionWorkOrderNoteCategoryInfoCollection : BOMCollection<ResolutionWorkOrderNoteCategoryInfo>
	{
		public ResolutionWorkOrderNoteCategoryInfoCollection() { }
		public ResolutionWorkOrderNoteCategoryInfoCollection(IList list) : base(list) { }
	}

	public class IssueDescriptionWorkOrderNoteCategoryCollection : BOMCollection<IssueDescriptionWorkOrderNoteCategory>
	{
		public IssueDescriptionWorkOrderNoteCategoryCollection() { }
		public IssueDescriptionWorkOrderNoteCategoryCollection(IList list) : base(list) { }
	}

	public class IssueDescriptionWorkOrderNoteCategoryInfoCollection : BOMCollection<IssueDescriptionWorkOrderNoteCategoryInfo>
	{
		public IssueDescriptionWorkOrderNoteCategoryInfoCollection() { }
		public IssueDescriptionWorkOrderNoteCategoryInfoCollection(IList list) : base(list) { }
	}
}
