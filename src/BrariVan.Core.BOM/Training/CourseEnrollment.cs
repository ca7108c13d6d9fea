using System.Collections;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.Training
{
	/// <summary>
	/// A user's enrollment in a training course.
	/// </summary>
	public class CourseEnrollment : BusinessObject
	{
		public virtual User User { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="CourseEnrollment"/>.
	/// </summary>
	public class CourseEnrollmentInfo : BusinessObject
	{
	}

	public class CourseEnrollmentCollection : BOMCollection<CourseEnrollment>
	{
		public CourseEnrollmentCollection() { }
		public CourseEnrollmentCollection(IList list) : base(list) { }
	}

	public class CourseEnrollmentInfoCollection : BOMCollection<CourseEnrollmentInfo>
	{
		public CourseEnrollmentInfoCollection() { }
		public CourseEnrollmentInfoCollection(IList list) : base(list) { }
	}
}
