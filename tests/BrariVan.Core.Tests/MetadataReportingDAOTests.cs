/*
 * Checks the metadata, metadata version and report schedule DAOs through GetAll and
 * RemoveDuplicates. It also checks two flag filters: FindAllMaintainedInCache and
 * GetAllEnabledSchedules.
 */
using System.Linq;
using BrariVan.Core.BOM.Metadata;
using BrariVan.Core.BOM.Reporting;
using BrariVan.Core.DAO.Metadata;
using BrariVan.Core.DAO.Reporting;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class MetadataReportingDAOTests
	{
		[Fact]
		public void MetadataMaintainedInCache()
		{
			MetadataDAO dao = MetadataDAO.Instance();
			int[] ids = TestSupport.AllAndDuplicates(dao, () => new BrariVan.Core.BOM.Metadata.Metadata(), dao.GetAll, dao.RemoveDuplicates);
			using (DBSession session = new DBSession())
			{
				int cached = (int)dao.Create(session, new BrariVan.Core.BOM.Metadata.Metadata { MaintainedInCache = true });
				// The extra row with MaintainedInCache set must be found, and ids[0], a default
				// instance, must not. This shows the filter reads the flag and does not return
				// every row.
				int[] found = dao.FindAllMaintainedInCache(session).Select(m => m.Id).ToArray();
				Assert.Contains(cached, found);
				Assert.DoesNotContain(ids[0], found);
			}
		}

		[Fact]
		public void MetadataVersions()
		{
			MetadataVersionDAO dao = MetadataVersionDAO.Instance();
			TestSupport.AllAndDuplicates(dao, () => new MetadataVersion(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void EnabledReportSchedules()
		{
			ReportScheduleDAO dao = ReportScheduleDAO.Instance();
			int[] ids = TestSupport.AllAndDuplicates(dao, () => new ReportSchedule(), dao.GetAll, dao.RemoveDuplicates);
			using (DBSession session = new DBSession())
			{
				int enabled = (int)dao.Create(session, new ReportSchedule { Enabled = true });
				int[] found = dao.GetAllEnabledSchedules(session).Select(s => s.Id).ToArray();
				Assert.Contains(enabled, found);
				Assert.DoesNotContain(ids[0], found);
			}
		}
	}
}
