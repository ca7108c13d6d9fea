using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A value of the user lookup field 6.
	/// </summary>
	public class UserLookup6 : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="UserLookup6"/>.
	/// </summary>
	public class UserLookup6Info : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class UserLookup6Collection : BOMCollection<UserLookup6>
	{
		public UserLookup6Collection() { }
		public UserLookup6Collection(IList list) : base(list) { }
	}

	public class UserLookup6InfoCollection : BOMCollection<UserLookup6Info>
	{
		public UserLookup6InfoCollection() { }
		public UserLookup6InfoCollection(IList list) : base(list) { }
	}
}
