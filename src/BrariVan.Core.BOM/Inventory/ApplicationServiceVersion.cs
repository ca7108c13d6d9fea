using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A version of an application service.
	/// </summary>
	public class ApplicationServiceVersion : BusinessObject
	{
	}

	public class ApplicationServiceVersionCollection : BOMCollection<ApplicationServiceVersion>
	{
		public ApplicationServiceVersionCollection() { }
		public ApplicationServiceVersionCollection(IList list) : base(list) { }
	}
}
