using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A department number that can be chosen for users and technicians.
	/// </summary>
	public class DepartmentNumber : BusinessObject
	{
		public virtual string Number { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="DepartmentNumber"/>.
	/// </summary>
	public class DepartmentNumberInfo : BusinessObject
	{
		public virtual string Number { get; set; }
	}

	public class DepartmentNumberCollection : BOMCollection<DepartmentNumber>
	{
		public DepartmentNumberCollection() { }
		public DepartmentNumberCollection(IList list) : base(list) { }
	}

	public class DepartmentNumberInfoCollection : BOMCollection<DepartmentNumberInfo>
	{
		public DepartmentNumberInfoCollection() { }
		public DepartmentNumberInfoCollection(IList list) : base(list) { }
	}
}
