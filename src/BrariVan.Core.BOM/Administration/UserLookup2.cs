using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 2.
	/// </summary>
	public class UserLookup2 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup2"/>.
	/// </summary>
	public class UserLookup2Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup2Collection : BOMCollection<UserLookup2>
	{
		public UserLookup2Collection() { }
		public UserLookup2Collection(IList list) : base(list) { }
	}

	public class UserLookup2InfoCollection : BOMCollection<UserLookup2Info>
	{
		public UserLookup2InfoCollection() { }
		public UserLookup2InfoCollection(IList list) : base(list) { }
	}
}
