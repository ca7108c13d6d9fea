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

		/// <summary>
		/// Saves a fixture that the test does not make through a DAO.
		/// </summary>
		public static T Save<T>(DBSession session, T o)
		{
			session.Session.Save(o);
			session.Session.Flush();
			return o;
		}

		/// <summary>
		/// Calls with IN lists of two ids at most, so that the DAOs split the ids they get into batches.
		/// </summary>
		public static T InBatchesOfTwo<T>(Func<T> call)
		{
			GeneralSettings settings = DataAccess.DataAccess.ConfigurationManager.General;
			settings.SQLInClauseBatchSize = 2;
			try
			{
				return call();
			}
			finally
			{
				settings.SQLInClauseBatchSize = 1000;
			}
		}

		public static void InBatchesOfTwo(Action action)
		{
			InBatchesOfTwo(() => { action(); return 0; });
		}

		public static void Sql(DBSession session, string sql)
		{
			session.Session.CreateSQLQuery(sql).ExecuteUpdate();
		}
	}
}
