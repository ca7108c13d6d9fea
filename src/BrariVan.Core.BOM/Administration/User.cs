using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A client of the help desk.
	/// </summary>
	public class User : BusinessObject
	{
	}

	public class UserCollection : BOMCollection<User>
	{
		public UserCollection() { }
		public UserCollection(IList list) : base(list) { }
	}
}
