using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 5.
	/// </summary>
	public class UserLookup5 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup5"/>.
	/// </summary>
	public class UserLookup5Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup5Collection : BOMCollection<UserLookup5>
	{
		public UserLookup5Collection() { }
		public UserLookup5Collection(IList list) : base(list) { }
	}

	public class UserLookup5InfoCollection : BOMCollection<UserLookup5Info>
	{
		public UserLookup5InfoCollection() { }
		public UserLookup5InfoCollection(IList list) : base(list) { }
	}
}
