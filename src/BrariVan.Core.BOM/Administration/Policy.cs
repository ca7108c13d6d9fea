using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A named set of settings; one is the default, and public ones are offered to everyone.
	/// </summary>
	public class Policy : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool IsDefault { get; set; }

		public virtual bool IsPublic { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Policy"/>.
	/// </summary>
	public class PolicyInfo : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual bool IsDefault { get; set; }

		public virtual bool IsPublic { get; set; }
	}

	public class PolicyCollection : BOMCollection<Policy>
	{
		public PolicyCollection() { }
		public PolicyCollection(IList list) : base(list) { }
	}

	public class PolicyInfoCollection : BOMCollection<PolicyInfo>
	{
		public PolicyInfoCollection() { }
		public PolicyInfoCollection(IList list) : base(list) { }
	}
}
