using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DAO;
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
			// The "N" format gives 32 hex digits with no hyphens. The first 10 keep names apart
			// across runs against the shared database.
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
			// Flushed so that the row exists before DAO queries or other sessions look for it.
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
			// A batch size of 2 makes even three or four ids span several IN lists.
			settings.SQLInClauseBatchSize = 2;
			try
			{
				return call();
			}
			finally
			{
				// Reset in finally so that a failing call cannot leave later tests batching by
				// two. The value set is always 1000, whatever it was before.
				settings.SQLInClauseBatchSize = 1000;
			}
		}

		public static void InBatchesOfTwo(Action action)
		{
			InBatchesOfTwo(() => { action(); return 0; });
		}

		/// <summary>
		/// Saves plain fixtures on the session.
		/// </summary>
		public static void SaveAll(DBSession session, params object[] objects)
		{
			foreach (object o in objects)
			{
				session.Session.Save(o);
			}
			session.Session.Flush();
		}

		/// <summary>
		/// Creates two records through the DAO, finds them in GetAll and drops a second copy with RemoveDuplicates.
		/// </summary>
		public static int[] AllAndDuplicates<T, C>(DBSession session, BaseDAO<T> dao, Func<DBSession, C> getAll, Func<C, C> removeDuplicates, T first, T second)
			where T : BusinessObject where C : BOMCollection<T>, new()
		{
			int a = (int)dao.Create(session, first), b = (int)dao.Create(session, second);
			// The database may hold many rows, so the check is that each of the two appears
			// exactly once.
			Assert.Equal(2, getAll(session).Count(x => x.Id == a || x.Id == b));
			using (DBSession other = new DBSession())
			{
				// a is read on two sessions to give two objects with one Id. The result must keep
				// first-seen order: a, then b.
				C copies = new C { dao.Retrieve(session, a), dao.Retrieve(other, a), dao.Retrieve(session, b) };
				Assert.Equal(new[] { a, b }, removeDuplicates(copies).Select(x => x.Id));
			}
			return new[] { a, b };
		}

		/// <summary>
		/// The same, on two new records that make makes, on a DBSession of its own.
		/// </summary>
		public static int[] AllAndDuplicates<T, C>(BaseDAO<T> dao, Func<T> make, Func<DBSession, C> getAll, Func<C, C> removeDuplicates)
			where T : BusinessObject where C : BOMCollection<T>, new()
		{
			using (DBSession session = new DBSession())
			{
				return AllAndDuplicates(session, dao, getAll, removeDuplicates, make(), make());
			}
		}

		/// <summary>
		/// RetrieveInfo, GetAllInfos and RemoveDuplicates of the Info view of two records.
		/// </summary>
		public static void Infos<I, C>(DBSession session, Func<DBSession, object, I> retrieveInfo, Func<DBSession, C> getAllInfos, Func<C, C> removeDuplicates, int a, int b)
			where I : BusinessObject where C : BOMCollection<I>, new()
		{
			Assert.Equal(a, retrieveInfo(session, a).Id);
			Assert.Equal(2, getAllInfos(session).Count(x => x.Id == a || x.Id == b));
			using (DBSession other = new DBSession())
			{
				// Unlike AllAndDuplicates, b here is read on the other session.
				C copies = new C { retrieveInfo(session, a), retrieveInfo(other, a), retrieveInfo(other, b) };
				Assert.Equal(new[] { a, b }, removeDuplicates(copies).Select(x => x.Id));
			}
		}

		/// <summary>
		/// The ids, sorted.
		/// </summary>
		public static int[] Ids(IEnumerable<BusinessObject> objects)
		{
			// Sorted, so that results compare as sets of ids.
			return objects.Select(o => o.Id).OrderBy(i => i).ToArray();
		}

		public static void Sql(DBSession session, string sql)
		{
			session.Session.CreateSQLQuery(sql).ExecuteUpdate();
		}
	}
}
