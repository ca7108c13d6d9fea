using System.Collections;

namespace BrariVan.Core.BOM.SystemHealth
{
	/// <summary>
	/// An item whose health the system watches.
	/// </summary>
	public class HealthItem : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class HealthItemCollection : BOMCollection<HealthItem>
	{
		public HealthItemCollection() { }
		public HealthItemCollection(IList list) : base(list) { }
	}
}
