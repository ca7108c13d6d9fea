using System;
using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A notice posted to technicians, and to self-service users when it is shown there.
	/// </summary>
	public class Announcement : BusinessObject
	{
		public virtual DateTime PostedDate { get; set; }

		public virtual bool ShowInSelfService { get; set; }
	}

	public class AnnouncementCollection : BOMCollection<Announcement>
	{
		public AnnouncementCollection() { }
		public AnnouncementCollection(IList list) : base(list) { }
	}
}
