/*
 * Declares a notification message business object with no members of its own, and its collection
 * type.
 */
using System.Collections;

namespace BrariVan.Core.BOM.Notification
{
	/// <summary>
	/// A notification message.
	/// </summary>
	public class Message : BusinessObject
	{
	}

	public class MessageCollection : BOMCollection<Message>
	{
		public MessageCollection() { }
		public MessageCollection(IList list) : base(list) { }
	}
}
