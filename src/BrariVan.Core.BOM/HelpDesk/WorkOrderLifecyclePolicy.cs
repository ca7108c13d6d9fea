using System.Collections;
using BrariVan.Core.BOM.Rules;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A policy that governs the lifecycle of work orders under a service level agreement.
	/// </summary>
	public class WorkOrderLifecyclePolicy : PolicyComponent
	{
		public virtual ServiceLevelAgreement ServiceLevelAgreement { get; set; }
	}

	public class WorkOrderLifecyclePolicyCollection : BOMCollection<WorkOrderLifecyclePolicy>
	{
		public WorkOrderLifecyclePolicyCollection() { }
		public WorkOrderLifecyclePolicyCollection(IList list) : base(list) { }
	}
}
