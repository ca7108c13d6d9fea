using System.Collections;

namespace BrariVan.Core.BOM.Reporting
{
	/// <summary>
	/// A schedule on which a report runs.
	/// </summary>
	public class ReportSchedule : BusinessObject
	{
		public virtual bool Enabled { get; set; }
	}

	public class ReportScheduleCollection : BOMCollection<ReportSchedule>
	{
		public ReportScheduleCollection() { }
		public ReportScheduleCollection(IList list) : base(list) { }
	}
}
