using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A file that audits find.
	/// </summary>
	public class File : BusinessObject
	{
	}

	public class FileCollection : BOMCollection<File>
	{
		public FileCollection() { }
		public FileCollection(IList list) : base(list) { }
	}
}
