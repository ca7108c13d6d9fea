using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A logged-in client session, held by a user or a technician. Saving one on a DBSession
	/// makes that DBSession the client session: the database ties the row to its connection.
	/// </summary>
	public class UserSession : BusinessObject
	{
		public virtual string PrincipalName { get; set; }

		public virtual Technician Technician { get; set; }

		public virtual User User { get; set; }

		/// <summary>
		/// The holder's lock name, which locked records show as their LockedBy.
		/// </summary>
		public virtual string CompFlag { get; set; }

		/// <summary>
		/// The backend process of the connection that opened the session; the database fills it in.
		/// </summary>
		public virtual int BackendPid { get; set; }
	}

	public class UserSessionCollection : BOMCollection<UserSession>
	{
		public UserSessionCollection() { }
		public UserSessionCollection(IList list) : base(list) { }
	}
}
