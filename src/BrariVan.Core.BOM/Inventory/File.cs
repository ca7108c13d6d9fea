using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A file that audits find.
	/// </summary>
	public class File : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="File"/>.
	/// </summary>
	public class FileInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class FileCollection : BOMCollection<File>
	{
		public FileCollection() { }
		public FileCollection(IList list) : base(list) { }
	}

	public class FileInfoCollection : BOMCollection<FileInfo>
	{
		public FileInfoCollection() { }
		public FileInfoCollection(IList list) : base(list) { }
	}
}
