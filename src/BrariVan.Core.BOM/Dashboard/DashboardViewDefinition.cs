using System.Collections;

namespace BrariVan.Core.BOM.Dashboard
{
	/// <summary>
	/// The definition of a dashboard view.
	/// </summary>
	public class DashboardViewDefinition : BusinessObject
	{
	}

	public class DashboardViewDefinitionCollection : BOMCollection<DashboardViewDefinition>
	{
		public DashboardViewDefinitionCollection() { }
		public DashboardViewDefinitionCollection(IList list) : base(list) { }
	}
}
