using System;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DAO.Administration;
using BrariVan.Core.DataAccess;
using Xunit;

// The tests share one database and one batch-size setting: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrariVan.Core.Tests
{
	/// <summary>
	/// Helpers the tests share.
	/// </summary>
	public static class TestSupport
	{
		/// <summary>
		/// A name no other test uses.
		/// </summary>
		public static string Unique(string prefix)
		{
			return prefix + "-" + Guid.NewGuid().ToString("N").Substring(0, 10);
		}

		/// <summary>
		/// Makes the DBSession a client session by saving a UserSession on it.
		/// </summary>
		public static UserSession OpenClientSession(DBSession session, string compFlag)
		{
			UserSession userSession = new UserSession { PrincipalName = Unique("principal"), CompFlag = compFlag };
			UserSessionDAO.Instance().Create(session, userSession);
			return userSession;
		}

		public static void Sql(DBSession session, string sql)
		{
			session.Session.CreateSQLQuery(sql).ExecuteUpdate();
		}
	}
}
