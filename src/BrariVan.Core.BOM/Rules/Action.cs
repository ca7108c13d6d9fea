using System.Collections;

namespace BrariVan.Core.BOM.Rules
{
	/// <summary>
	/// An action that a rule takes.
	/// </summary>
	public class Action : BusinessObject
	{
	}

	public class ActionCollection : BOMCollection<Action>
	{
		public ActionCollection() { }
		public ActionCollection(IList list) : base(list) { }
	}
}
