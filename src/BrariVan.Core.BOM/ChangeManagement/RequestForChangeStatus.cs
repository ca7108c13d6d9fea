using System.Collections;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A status of a request for change; a terminated one ends it.
	/// </summary>
	public class RequestForChangeStatus : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool IsTerminated { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="RequestForChangeStatus"/>.
	/// </summary>
	public class RequestForChangeStatusInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class RequestForChangeStatusCollection : BOMCollection<RequestForChangeStatus>
	{
		public RequestForChangeStatusCollection() { }
		public RequestForChangeStatusCollection(IList list) : base(list) { }
	}

	public class RequestForChangeStatusInfoCollection : BOMCollection<RequestForChangeStatusInfo>
	{
		public RequestForChangeStatusInfoCollection() { }
		public RequestForChangeStatusInfoCollection(IList list) : base(list) { }
	}
}
