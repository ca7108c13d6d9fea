using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A day of an operating schedule, with its hours.
	/// </summary>
	public class OperatingDay : BusinessObject
	{
	}

	public class OperatingDayCollection : BOMCollection<OperatingDay>
	{
		public OperatingDayCollection() { }
		public OperatingDayCollection(IList list) : base(list) { }
	}
}
