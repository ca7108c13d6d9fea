/*
 * Tests the library DAOs for resource allocations, their history and their permissions. It covers
 * info reads and Convert, RemoveDuplicates across two sessions, locking between two client
 * sessions, and permission lookups by id list under a batch size of two.
 */
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Library;
using BrariVan.Core.DAO.Library;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class LibraryDAOTests
	{
		[Fact]
		public void ResourceAllocationInfos()
		{
			ResourceAllocationDAO dao = ResourceAllocationDAO.Instance();
			// AllAndDuplicates returns the ids of two new allocations. Both ids[0] and ids[1] are
			// used below, and the deduplicated info list must equal the whole array.
			int[] ids = TestSupport.AllAndDuplicates(dao, () => new ResourceAllocation(), dao.GetAll, dao.RemoveDuplicates);
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				ResourceAllocationInfo info = dao.RetrieveInfo(session, ids[0]);
				Assert.Equal(ids[0], dao.Convert(session, info).Id);
				Assert.Contains(ids[1], dao.GetAllInfos(session).Select(i => i.Id));
				ResourceAllocationInfoCollection infos = new ResourceAllocationInfoCollection { info, dao.RetrieveInfo(other, ids[0]), dao.RetrieveInfo(other, ids[1]) };
				Assert.Equal(ids, dao.RemoveDuplicates(infos).Select(i => i.Id));
			}
		}

		[Fact]
		public void ResourceAllocationLocks()
		{
			ResourceAllocationDAO dao = ResourceAllocationDAO.Instance();
			using (DBSession first = new DBSession())
			using (DBSession second = new DBSession())
			{
				TestSupport.OpenClientSession(first, "FIRST");
				TestSupport.OpenClientSession(second, "SECOND");
				int id = (int)dao.Create(first, new ResourceAllocation());
				// Retrieve with true takes the lock for FIRST's client session. The plain read in
				// second then cannot lock the record, and its copy names FIRST as the holder.
				Assert.True(dao.Retrieve(first, id, true).IsCurrentlyLocked);
				ResourceAllocation seen = dao.Retrieve(second, id);
				Assert.False(dao.Lock(second, seen));
				Assert.Equal("FIRST", seen.LockedBy);
			}
		}

		[Fact]
		public void ResourceAllocationHistoryInfos()
		{
			ResourceAllocationHistoryDAO dao = ResourceAllocationHistoryDAO.Instance();
			int[] ids = TestSupport.AllAndDuplicates(dao, () => new ResourceAllocationHistory(), dao.GetAll, dao.RemoveDuplicates);
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				ResourceAllocationHistoryInfo info = dao.RetrieveInfo(session, ids[0]);
				Assert.Equal(ids[0], dao.Convert(session, info).Id);
				Assert.Contains(ids[1], dao.GetAllInfos(session).Select(i => i.Id));
				ResourceAllocationHistoryInfoCollection infos = new ResourceAllocationHistoryInfoCollection { info, dao.RetrieveInfo(other, ids[0]), dao.RetrieveInfo(other, ids[1]) };
				Assert.Equal(ids, dao.RemoveDuplicates(infos).Select(i => i.Id));
			}
		}

		[Fact]
		public void ResourceAllocationPermissionsForIds()
		{
			ResourceAllocationPermissionDAO dao = ResourceAllocationPermissionDAO.Instance();
			InBatchesOfTwo(() =>
			{
				using (DBSession session = new DBSession())
				using (DBSession other = new DBSession())
				{
					IdCollection ids = new IdCollection();
					for (int i = 0; i < 4; i++)
					{
						ids.Add((int)ResourceAllocationDAO.Instance().Create(session, new ResourceAllocation()));
					}
					// ids[0] is asked for twice, and the answer holds one permission per distinct
					// id. Both sides are sorted before comparing because the result order is not
					// fixed.
					IdCollection asked = new IdCollection { ids[0], ids[1], ids[0], ids[3], ids[2] };
					ResourceAllocationPermissionCollection permissions = dao.Get(session, asked);
					Assert.Equal(new[] { ids[0], ids[1], ids[3], ids[2] }.OrderBy(i => i), permissions.Select(p => p.Id).OrderBy(i => i));
					Assert.Equal(new[] { ids[1] }, dao.Get(session, new IdCollection { ids[1] }).Select(p => p.Id));
					// other sees the allocations created through session.
					Assert.Contains(ids[3], dao.GetAll(other).Select(p => p.Id));

					// The first two entries are the same permission read through two sessions.
					// Only the first survives RemoveDuplicates, followed by permissions[1].
					ResourceAllocationPermissionCollection copies = new ResourceAllocationPermissionCollection { permissions[0], dao.Get(other, new IdCollection { permissions[0].Id })[0], permissions[1] };
					Assert.Equal(new[] { permissions[0].Id, permissions[1].Id }, dao.RemoveDuplicates(copies).Select(p => p.Id));
				}
			});
		}
	}
}
