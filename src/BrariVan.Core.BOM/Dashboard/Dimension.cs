using System.Collections;

namespace BrariVan.Core.BOM.Dashboard
{
	/// <summary>
	/// An axis along which a dashboard breaks down its measures.
	/// </summary>
	public class Dimension : BusinessObject
	{
	}

	public class DimensionCollection : BOMCollection<Dimension>
	{
		public DimensionCollection() { }
		public DimensionCollection(IList list) : base(list) { }
	}
}
