using System.Collections;

namespace BrariVan.Core.BOM.Common
{
	/// <summary>
	/// When a scheduled thing recurs.
	/// </summary>
	public class Recurrence : BusinessObject
	{
	}

	public class RecurrenceCollection : BOMCollection<Recurrence>
	{
		public RecurrenceCollection() { }
		public RecurrenceCollection(IList list) : base(list) { }
	}
}
