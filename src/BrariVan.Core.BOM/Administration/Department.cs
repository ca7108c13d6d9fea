using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A department of the organisation that users and technicians belong to.
	/// </summary>
	public class Department : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual string Number { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Department"/>.
	/// </summary>
	public class DepartmentInfo : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual string Number { get; set; }
	}

	public class DepartmentCollection : BOMCollection<Department>
	{
		public DepartmentCollection() { }
		public DepartmentCollection(IList list) : base(list) { }
	}

	public class DepartmentInfoCollection : BOMCollection<DepartmentInfo>
	{
		public DepartmentInfoCollection() { }
		public DepartmentInfoCollection(IList list) : base(list) { }
	}
}
