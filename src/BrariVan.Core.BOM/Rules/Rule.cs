using System.Collections;

namespace BrariVan.Core.BOM.Rules
{
	/// <summary>
	/// A rule of a rules policy.
	/// </summary>
	public class Rule : BusinessObject
	{
	}

	public class RuleCollection : BOMCollection<Rule>
	{
		public RuleCollection() { }
		public RuleCollection(IList list) : base(list) { }
	}
}
