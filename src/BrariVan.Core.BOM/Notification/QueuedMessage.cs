using System.Collections;

namespace BrariVan.Core.BOM.Notification
{
	/// <summary>
	/// A notification message waiting to be sent.
	/// </summary>
	public class QueuedMessage : BusinessObject
	{
	}

	public class QueuedMessageCollection : BOMCollection<QueuedMessage>
	{
		public QueuedMessageCollection() { }
		public QueuedMessageCollection(IList list) : base(list) { }
	}
}
