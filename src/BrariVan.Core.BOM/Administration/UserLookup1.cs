using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 1.
	/// </summary>
	public class UserLookup1 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup1"/>.
	/// </summary>
	public class UserLookup1Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup1Collection : BOMCollection<UserLookup1>
	{
		public UserLookup1Collection() { }
		public UserLookup1Collection(IList list) : base(list) { }
	}

	public class UserLookup1InfoCollection : BOMCollection<UserLookup1Info>
	{
		public UserLookup1InfoCollection() { }
		public UserLookup1InfoCollection(IList list) : base(list) { }
	}
}
