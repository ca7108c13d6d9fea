using System.Collections;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A user who reviews the requests for change of a change management policy.
	/// </summary>
	public class ChangeReviewer : BusinessObject
	{
		public virtual User User { get; set; }

		public virtual ChangeManagementPolicy Policy { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="ChangeReviewer"/>.
	/// </summary>
	public class ChangeReviewerInfo : BusinessObject
	{
	}

	public class ChangeReviewerCollection : BOMCollection<ChangeReviewer>
	{
		public ChangeReviewerCollection() { }
		public ChangeReviewerCollection(IList list) : base(list) { }
	}

	public class ChangeReviewerInfoCollection : BOMCollection<ChangeReviewerInfo>
	{
		public ChangeReviewerInfoCollection() { }
		public ChangeReviewerInfoCollection(IList list) : base(list) { }
	}
}
