using System.Collections;
using BrariVan.Core.BOM.Rules;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A policy that governs requests for change.
	/// </summary>
	public class ChangeManagementPolicy : PolicyComponent
	{
	}

	public class ChangeManagementPolicyCollection : BOMCollection<ChangeManagementPolicy>
	{
		public ChangeManagementPolicyCollection() { }
		public ChangeManagementPolicyCollection(IList list) : base(list) { }
	}
}
