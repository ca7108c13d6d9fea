using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 8.
	/// </summary>
	public class UserLookup8 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup8"/>.
	/// </summary>
	public class UserLookup8Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup8Collection : BOMCollection<UserLookup8>
	{
		public UserLookup8Collection() { }
		public UserLookup8Collection(IList list) : base(list) { }
	}

	public class UserLookup8InfoCollection : BOMCollection<UserLookup8Info>
	{
		public UserLookup8InfoCollection() { }
		public UserLookup8InfoCollection(IList list) : base(list) { }
	}
}
