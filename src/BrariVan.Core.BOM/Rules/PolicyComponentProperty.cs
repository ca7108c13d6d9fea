using System.Collections;

namespace BrariVan.Core.BOM.Rules
{
	/// <summary>
	/// A setting of a policy component.
	/// </summary>
	public class PolicyComponentProperty : BusinessObject
	{
	}

	public class PolicyComponentPropertyCollection : BOMCollection<PolicyComponentProperty>
	{
		public PolicyComponentPropertyCollection() { }
		public PolicyComponentPropertyCollection(IList list) : base(list) { }
	}
}
