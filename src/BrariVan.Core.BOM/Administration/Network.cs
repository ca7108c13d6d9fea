using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A network that users and assets belong to.
	/// </summary>
	public class Network : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Network"/>.
	/// </summary>
	public class NetworkInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class NetworkCollection : BOMCollection<Network>
	{
		public NetworkCollection() { }
		public NetworkCollection(IList list) : base(list) { }
	}

	public class NetworkInfoCollection : BOMCollection<NetworkInfo>
	{
		public NetworkInfoCollection() { }
		public NetworkInfoCollection(IList list) : base(list) { }
	}
}
