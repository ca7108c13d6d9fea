using System.Collections;

namespace BrariVan.Core.BOM.Dashboard
{
	/// <summary>
	/// A quantity that a dashboard shows.
	/// </summary>
	public class Measure : BusinessObject
	{
	}

	public class MeasureCollection : BOMCollection<Measure>
	{
		public MeasureCollection() { }
		public MeasureCollection(IList list) : base(list) { }
	}
}
