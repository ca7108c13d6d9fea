using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A work order type: a type has no parent, a sub-type's parent is a type, a category's a sub-type.
	/// </summary>
	public class WorkOrderType : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual WorkOrderType Parent { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="WorkOrderType"/>.
	/// </summary>
	public class WorkOrderTypeInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class WorkOrderTypeCollection : BOMCollection<WorkOrderType>
	{
		public WorkOrderTypeCollection() { }
		public WorkOrderTypeCollection(IList list) : base(list) { }
	}

	public class WorkOrderTypeInfoCollection : BOMCollection<WorkOrderTypeInfo>
	{
		public WorkOrderTypeInfoCollection() { }
		public WorkOrderTypeInfoCollection(IList list) : base(list) { }
	}
}
