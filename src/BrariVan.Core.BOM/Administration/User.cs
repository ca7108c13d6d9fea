using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A client of the help desk.
	/// </summary>
	public class User : LockableBusinessObject
	{
		public virtual string FullName { get; set; }

		public virtual string DisplayName { get; set; }

		public virtual string EmailAddress { get; set; }

		public virtual string Login { get; set; }

		/// <summary>
		/// The user's Windows account as DOMAIN\login.
		/// </summary>
		public virtual string DomainUser { get; set; }

		/// <summary>
		/// The security identifier of the user's directory account.
		/// </summary>
		public virtual string SID { get; set; }

		public virtual Department Department { get; set; }

		public virtual bool IsLicensed { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="User"/>.
	/// </summary>
	public class UserInfo : BusinessObject
	{
		public virtual string FullName { get; set; }

		public virtual string EmailAddress { get; set; }
	}

	public class UserCollection : BOMCollection<User>
	{
		public UserCollection() { }
		public UserCollection(IList list) : base(list) { }
	}

	public class UserInfoCollection : BOMCollection<UserInfo>
	{
		public UserInfoCollection() { }
		public UserInfoCollection(IList list) : base(list) { }
	}
}
