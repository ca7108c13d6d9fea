/*
 * A training course in two shapes, the editable course and its read-only info view, both holding
 * just the name, each with its own typed collection.
 */
using System.Collections;

namespace BrariVan.Core.BOM.Training
{
	/// <summary>
	/// A training course.
	/// </summary>
	public class TrainingCourse : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="TrainingCourse"/>.
	/// </summary>
	public class TrainingCourseInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class TrainingCourseCollection : BOMCollection<TrainingCourse>
	{
		public TrainingCourseCollection() { }
		public TrainingCourseCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// Holds info views, not courses, so the two collection types don't mix.
	/// </summary>
	public class TrainingCourseInfoCollection : BOMCollection<TrainingCourseInfo>
	{
		public TrainingCourseInfoCollection() { }
		public TrainingCourseInfoCollection(IList list) : base(list) { }
	}
}
