using System.Collections;
using BrariVan.Core.BOM.HelpDesk;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// The stage a request for change has reached.
	/// </summary>
	public enum RequestForChangeState
	{
		Review = 0,
		ChangeApplicationDates = 1
	}

	/// <summary>
	/// A request for change raised on a work order.
	/// </summary>
	public class RequestForChange : BusinessObject
	{
		public virtual WorkOrder WorkOrder { get; set; }

		public virtual RequestForChangeStatus Status { get; set; }

		public virtual RequestForChangeState State { get; set; }
	}

	public class RequestForChangeCollection : BOMCollection<RequestForChange>
	{
		public RequestForChangeCollection() { }
		public RequestForChangeCollection(IList list) : base(list) { }
	}
}
