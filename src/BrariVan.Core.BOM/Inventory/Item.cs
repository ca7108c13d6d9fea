using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// One item of a product, told by its serial number.
	/// </summary>
	public class Item : BusinessObject
	{
		public virtual string SerialNumber { get; set; }

		public virtual Product Product { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Item"/>.
	/// </summary>
	public class ItemInfo : BusinessObject
	{
		public virtual string SerialNumber { get; set; }
	}

	public class ItemCollection : BOMCollection<Item>
	{
		public ItemCollection() { }
		public ItemCollection(IList list) : base(list) { }
	}

	public class ItemInfoCollection : BOMCollection<ItemInfo>
	{
		public ItemInfoCollection() { }
		public ItemInfoCollection(IList list) : base(list) { }
	}
}
