using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 4.
	/// </summary>
	public class UserLookup4 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup4"/>.
	/// </summary>
	public class UserLookup4Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup4Collection : BOMCollection<UserLookup4>
	{
		public UserLookup4Collection() { }
		public UserLookup4Collection(IList list) : base(list) { }
	}

	public class UserLookup4InfoCollection : BOMCollection<UserLookup4Info>
	{
		public UserLookup4InfoCollection() { }
		public UserLookup4InfoCollection(IList list) : base(list) { }
	}
}
