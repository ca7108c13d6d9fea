using System.Collections;

namespace BrariVan.Core.BOM.Common
{
	/// <summary>
	/// An image stored in the database.
	/// </summary>
	public class Image : BusinessObject
	{
	}

	public class ImageCollection : BOMCollection<Image>
	{
		public ImageCollection() { }
		public ImageCollection(IList list) : base(list) { }
	}
}
