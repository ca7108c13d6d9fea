using System;
using NHibernate;

namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// One NHibernate session that keeps one database connection for its whole life,
	/// so that the database can tell client sessions apart by their connection.
	/// </summary>
	public class DBSession : IDisposable
	{
		public DBSession()
		{
			Session = DataAccess.SessionFactory.WithOptions()
				.ConnectionReleaseMode(ConnectionReleaseMode.OnClose)
				.OpenSession();
		}

		/// <summary>
		/// The NHibernate session.
		/// </summary>
		public ISession Session { get; private set; }

		public void Dispose()
		{
			Session.Dispose();
		}
	}
}
