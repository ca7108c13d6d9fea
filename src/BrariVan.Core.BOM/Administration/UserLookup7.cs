using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 7.
	/// </summary>
	public class UserLookup7 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup7"/>.
	/// </summary>
	public class UserLookup7Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup7Collection : BOMCollection<UserLookup7>
	{
		public UserLookup7Collection() { }
		public UserLookup7Collection(IList list) : base(list) { }
	}

	public class UserLookup7InfoCollection : BOMCollection<UserLookup7Info>
	{
		public UserLookup7InfoCollection() { }
		public UserLookup7InfoCollection(IList list) : base(list) { }
	}
}
