using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A place where users and assets are.
	/// </summary>
	public class Location : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Location"/>.
	/// </summary>
	public class LocationInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class LocationCollection : BOMCollection<Location>
	{
		public LocationCollection() { }
		public LocationCollection(IList list) : base(list) { }
	}

	public class LocationInfoCollection : BOMCollection<LocationInfo>
	{
		public LocationInfoCollection() { }
		public LocationInfoCollection(IList list) : base(list) { }
	}
}
