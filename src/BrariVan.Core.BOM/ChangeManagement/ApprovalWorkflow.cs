using System.Collections;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A workflow by which requests for change are approved.
	/// </summary>
	public class ApprovalWorkflow : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="ApprovalWorkflow"/>.
	/// </summary>
	public class ApprovalWorkflowInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class ApprovalWorkflowCollection : BOMCollection<ApprovalWorkflow>
	{
		public ApprovalWorkflowCollection() { }
		public ApprovalWorkflowCollection(IList list) : base(list) { }
	}

	public class ApprovalWorkflowInfoCollection : BOMCollection<ApprovalWorkflowInfo>
	{
		public ApprovalWorkflowInfoCollection() { }
		public ApprovalWorkflowInfoCollection(IList list) : base(list) { }
	}
}
