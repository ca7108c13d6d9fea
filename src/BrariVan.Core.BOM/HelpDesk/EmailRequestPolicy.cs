using System.Collections;
using BrariVan.Core.BOM.Rules;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A policy that turns e-mail into work order requests.
	/// </summary>
	public class EmailRequestPolicy : PolicyComponent
	{
	}

	public class EmailRequestPolicyCollection : BOMCollection<EmailRequestPolicy>
	{
		public EmailRequestPolicyCollection() { }
		public EmailRequestPolicyCollection(IList list) : base(list) { }
	}
}
