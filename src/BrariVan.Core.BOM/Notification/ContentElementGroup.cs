using System.Collections;

namespace BrariVan.Core.BOM.Notification
{
	/// <summary>
	/// A group of content elements.
	/// </summary>
	public class ContentElementGroup : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="ContentElementGroup"/>.
	/// </summary>
	public class ContentElementGroupInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class ContentElementGroupCollection : BOMCollection<ContentElementGroup>
	{
		public ContentElementGroupCollection() { }
		public ContentElementGroupCollection(IList list) : base(list) { }
	}

	public class ContentElementGroupInfoCollection : BOMCollection<ContentElementGroupInfo>
	{
		public ContentElementGroupInfoCollection() { }
		public ContentElementGroupInfoCollection(IList list) : base(list) { }
	}
}
