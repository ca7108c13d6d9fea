using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 3.
	/// </summary>
	public class UserLookup3 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup3"/>.
	/// </summary>
	public class UserLookup3Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup3Collection : BOMCollection<UserLookup3>
	{
		public UserLookup3Collection() { }
		public UserLookup3Collection(IList list) : base(list) { }
	}

	public class UserLookup3InfoCollection : BOMCollection<UserLookup3Info>
	{
		public UserLookup3InfoCollection() { }
		public UserLookup3InfoCollection(IList list) : base(list) { }
	}
}
