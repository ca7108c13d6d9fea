/*
 * Tests record locking through KnowledgeBaseTypeDAO. A lock belongs to the client session opened
 * on a DBSession and is refused to other sessions until the holder unlocks it. A session with no
 * client session cannot lock at all. BatchLock and BatchUnlock report the ids that failed, with a
 * batch size of two. When the database refuses the update, the calls give false or failed ids, not
 * an exception.
 */
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO.HelpDesk;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class LockableDAOTests
	{
		private static readonly KnowledgeBaseTypeDAO Dao = KnowledgeBaseTypeDAO.Instance();

		/// <summary>
		/// Creates count types with unique names in one session and returns their ids in the order
		/// they were created.
		/// </summary>
		private static IdCollection CreateTypes(DBSession session, int count)
		{
			IdCollection ids = new IdCollection();
			for (int i = 0; i < count; i++)
			{
				ids.Add((int)Dao.Create(session, new KnowledgeBaseType { Name = TestSupport.Unique("locked") }));
			}
			return ids;
		}

		[Fact]
		public void ClientSessionIsTheUserSessionSavedOnTheDBSession()
		{
			using (DBSession plain = new DBSession())
			using (DBSession client = new DBSession())
			{
				int id = TestSupport.OpenClientSession(client, "ALICE").Id;

				// The client session id and the name given to OpenClientSession are read back from
				// the DBSession. A session without a client session gives null for both.
				Assert.Equal(id, Dao.GetCurrentClientSessionId(client));
				Assert.Equal("ALICE", Dao.GetCurrentCompFlag(client));
				Assert.Null(Dao.GetCurrentClientSessionId(plain));
				Assert.Null(Dao.GetCurrentCompFlag(plain));
			}
		}

		[Fact]
		public void LocksAreHeldByOneClientSessionUntilUnlocked()
		{
			using (DBSession first = new DBSession())
			using (DBSession second = new DBSession())
			{
				TestSupport.OpenClientSession(first, "FIRST");
				TestSupport.OpenClientSession(second, "SECOND");
				int id = CreateTypes(first, 1)[0];

				KnowledgeBaseType locked = Dao.Retrieve(first, id, true);
				// A new lock reports WasLocked and IsCurrentlyLocked but not
				// WasAlreadyLockedBySelf. Locking the same id again from first succeeds with
				// bySelf set.
				Assert.True(locked.WasLocked && locked.IsCurrentlyLocked && !locked.WasAlreadyLockedBySelf);
				Assert.Equal("FIRST", locked.LockedBy);
				Assert.True(Dao.IsLockedByCurrentUser(first, locked));

				bool bySelf;
				Assert.True(Dao.Lock(first, id, out bySelf));
				Assert.True(bySelf);

				KnowledgeBaseType seen = Dao.Retrieve(second, id);
				Assert.False(Dao.Lock(second, seen));
				Assert.Equal("FIRST", seen.LockedBy);
				// seen names FIRST as the holder, but IsCurrentlyLocked stays false because that
				// flag is true only on the holder's copy. second can neither lock nor unlock the
				// record.
				Assert.False(seen.IsCurrentlyLocked);
				Assert.False(Dao.IsLockedByCurrentUser(second, seen));
				Assert.False(Dao.Unlock(second, seen));

				Assert.True(Dao.Unlock(first, locked));
				Assert.Null(locked.LockedBy);
				// Once first unlocks, the same seen object that was refused before can be locked
				// by second.
				Assert.True(Dao.Lock(second, seen));
				Assert.Equal("SECOND", seen.LockedBy);
			}
		}

		[Fact]
		public void WithoutClientSessionNothingLocks()
		{
			using (DBSession session = new DBSession())
			{
				int id = CreateTypes(session, 1)[0];
				bool bySelf;
				Assert.False(Dao.Lock(session, id, out bySelf));
				Assert.False(Dao.Retrieve(session, id, true).IsCurrentlyLocked);
			}
		}

		[Fact]
		public void WithoutClientSessionARecordHeldByAnotherIsRefused()
		{
			using (DBSession holder = new DBSession())
			using (DBSession plain = new DBSession())
			{
				TestSupport.OpenClientSession(holder, "HOLDER");
				int id = CreateTypes(holder, 1)[0];
				Assert.True(Dao.Lock(holder, Dao.Retrieve(holder, id)));

				bool bySelf;
				Assert.False(Dao.Lock(plain, id, out bySelf));
				Assert.False(Dao.Lock(plain, Dao.Retrieve(plain, id)));
				Assert.False(Dao.Retrieve(plain, id, true).IsCurrentlyLocked);
				// BatchLock returns the ids it could not lock, here the one held by HOLDER.
				Assert.Equal(new[] { id }, Dao.BatchLock(plain, new IdCollection { id }));
			}
		}

		[Fact]
		public void BatchLockAndUnlockGoInBatches()
		{
			InBatchesOfTwo(() =>
			{
				using (DBSession first = new DBSession())
				using (DBSession second = new DBSession())
				{
					TestSupport.OpenClientSession(first, "FIRST");
					TestSupport.OpenClientSession(second, "SECOND");
					// Five ids under a batch size of two are split into three batches of 2, 2 and
					// 1.
					IdCollection ids = CreateTypes(first, 5);

					IdCollection failed;
					Dao.BatchLock(first, ids, out failed);
					Assert.Empty(failed);
					Assert.All(ids, id => Assert.Equal("FIRST", Dao.Retrieve(second, id).LockedBy));

					Dao.BatchLock(second, ids, out failed);
					// Every id fails for second. failed is sorted before comparing, so the check
					// relies on ids already being in ascending order as created.
					Assert.Equal(ids, failed.OrderBy(i => i));
					// When second unlocks rows it does not hold, both ids are reported as failed.
					Assert.Equal(new[] { ids[3], ids[4] }, Dao.BatchUnlock(second, new IdCollection { ids[3], ids[4] }).OrderBy(i => i));

					Dao.BatchUnlock(first, new IdCollection(ids.Take(4)), out failed);
					Assert.Empty(failed);
					Assert.Empty(Dao.BatchUnlock(first, new IdCollection { ids[4] }));
					Assert.All(ids, id => Assert.Null(Dao.Retrieve(second, id).LockedBy));

					Assert.Empty(Dao.BatchLock(second, ids));
					Assert.All(ids, id => Assert.Equal("SECOND", Dao.Retrieve(first, id).LockedBy));
				}
			});
		}

		[Fact]
		public void LockRefusedByTheDatabaseReturnsFalse()
		{
			using (DBSession session = new DBSession())
			{
				TestSupport.OpenClientSession(session, "REFUSED");
				IdCollection ids = CreateTypes(session, 2);
				// Revoking update on the table from brarivan makes the lock writes fail. Lock then
				// returns false and BatchLock lists every id as failed. The finally block grants
				// the right back so later tests can write to the table again.
				TestSupport.Sql(session, "revoke update on KnowledgeBaseType from brarivan");
				try
				{
					bool bySelf;
					Assert.False(Dao.Lock(session, ids[0], out bySelf));
					Assert.Equal(ids, Dao.BatchLock(session, ids).OrderBy(i => i));
				}
				finally
				{
					TestSupport.Sql(session, "grant update on KnowledgeBaseType to brarivan");
				}
			}
		}
	}
}
