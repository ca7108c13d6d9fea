using System.Collections;

namespace BrariVan.Core.BOM.Notification
{
	/// <summary>
	/// An element a notification's subject or body can hold, in a group.
	/// </summary>
	public class ContentElement : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool AvailableForSubject { get; set; }

		public virtual bool AvailableForBody { get; set; }

		public virtual ContentElementGroup ContentElementGroup { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="ContentElement"/>.
	/// </summary>
	public class ContentElementInfo : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool AvailableForSubject { get; set; }

		public virtual bool AvailableForBody { get; set; }

		public virtual ContentElementGroupInfo ContentElementGroup { get; set; }
	}

	public class ContentElementCollection : BOMCollection<ContentElement>
	{
		public ContentElementCollection() { }
		public ContentElementCollection(IList list) : base(list) { }
	}

	public class ContentElementInfoCollection : BOMCollection<ContentElementInfo>
	{
		public ContentElementInfoCollection() { }
		public ContentElementInfoCollection(IList list) : base(list) { }
	}
}
