using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// An asset property that an audit keeps.
	/// </summary>
	public class StickyProperty : BusinessObject
	{
	}

	public class StickyPropertyCollection : BOMCollection<StickyProperty>
	{
		public StickyPropertyCollection() { }
		public StickyPropertyCollection(IList list) : base(list) { }
	}
}
