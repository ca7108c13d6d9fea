using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// The value of an asset property.
	/// </summary>
	public class PropertyValue : BusinessObject
	{
	}

	public class PropertyValueCollection : BOMCollection<PropertyValue>
	{
		public PropertyValueCollection() { }
		public PropertyValueCollection(IList list) : base(list) { }
	}
}
