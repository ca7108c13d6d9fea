using System.Collections;

namespace BrariVan.Core.BOM.Dashboard
{
	/// <summary>
	/// A time interval that a dashboard measures over.
	/// </summary>
	public class TimeInterval : BusinessObject
	{
	}

	public class TimeIntervalCollection : BOMCollection<TimeInterval>
	{
		public TimeIntervalCollection() { }
		public TimeIntervalCollection(IList list) : base(list) { }
	}
}
