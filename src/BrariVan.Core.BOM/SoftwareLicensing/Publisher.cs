using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A publisher of software titles.
	/// </summary>
	public class Publisher : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Publisher"/>.
	/// </summary>
	public class PublisherInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class PublisherCollection : BOMCollection<Publisher>
	{
		public PublisherCollection() { }
		public PublisherCollection(IList list) : base(list) { }
	}

	public class PublisherInfoCollection : BOMCollection<PublisherInfo>
	{
		public PublisherInfoCollection() { }
		public PublisherInfoCollection(IList list) : base(list) { }
	}
}
