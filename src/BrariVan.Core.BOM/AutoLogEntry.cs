using System.Collections;

namespace BrariVan.Core.BOM
{
	/// <summary>
	/// An entry that the system writes to the log of a record (an asset, a work order).
	/// </summary>
	public abstract class AutoLogEntry : BusinessObject
	{
	}

	public class AutoLogEntryCollection : BOMCollection<AutoLogEntry>
	{
		public AutoLogEntryCollection() { }
		public AutoLogEntryCollection(IList list) : base(list) { }
	}
}
