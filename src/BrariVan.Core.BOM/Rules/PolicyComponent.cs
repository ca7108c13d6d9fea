using System;
using System.Collections;

namespace BrariVan.Core.BOM.Rules
{
	/// <summary>
	/// A named policy that can be enabled; the root of the policy kinds.
	/// </summary>
	public class PolicyComponent : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool IsEnabled { get; set; }
	}

	/// <summary>
	/// A policy of rules that applies in one context, e.g. RequestStatusChange.
	/// </summary>
	public class RulesPolicy : PolicyComponent
	{
		public virtual string Context { get; set; }

		public virtual DateTime LastModifiedDate { get; set; }
	}

	public class PolicyComponentCollection : BOMCollection<PolicyComponent>
	{
		public PolicyComponentCollection() { }
		public PolicyComponentCollection(IList list) : base(list) { }
	}

	public class RulesPolicyCollection : BOMCollection<RulesPolicy>
	{
		public RulesPolicyCollection() { }
		public RulesPolicyCollection(IList list) : base(list) { }
	}
}
