using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A policy that routes work orders by skill.
	/// </summary>
	public class SkillRoutingPolicy : BusinessObject
	{
	}

	public class SkillRoutingPolicyCollection : BOMCollection<SkillRoutingPolicy>
	{
		public SkillRoutingPolicyCollection() { }
		public SkillRoutingPolicyCollection(IList list) : base(list) { }
	}
}
