using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A file that an audit captured.
	/// </summary>
	public class CapturedFile : BusinessObject
	{
	}

	public class CapturedFileCollection : BOMCollection<CapturedFile>
	{
		public CapturedFileCollection() { }
		public CapturedFileCollection(IList list) : base(list) { }
	}
}
