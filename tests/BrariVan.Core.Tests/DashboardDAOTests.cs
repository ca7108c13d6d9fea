using System;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Dashboard;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	/// <summary>
	/// GetAll and RemoveDuplicates of a DAO: saves two records, finds both, and drops a second copy of the first.
	/// </summary>
	public static class GetAllCheck
	{
		public static int[] Run<T, C>(BaseDAO<T> dao, Func<T> make, Func<DBSession, C> getAll, Func<C, C> removeDuplicates)
			where T : BusinessObject
			where C : BOMCollection<T>, new()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				int id = (int)dao.Create(session, make());
				int otherId = (int)dao.Create(session, make());
				Assert.Contains(id, getAll(session).Select(x => x.Id));
				Assert.Contains(otherId, getAll(other).Select(x => x.Id));
				C copies = new C { dao.Retrieve(session, id), dao.Retrieve(other, id), dao.Retrieve(session, otherId) };
				Assert.Equal(new[] { id, otherId }, removeDuplicates(copies).Select(x => x.Id));
				return new[] { id, otherId };
			}
		}
	}

	public class DashboardDAOTests
	{
		[Fact]
		public void TimeIntervals()
		{
			TimeIntervalDAO dao = TimeIntervalDAO.Instance();
			GetAllCheck.Run(dao, () => new TimeInterval(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void Measures()
		{
			MeasureDAO dao = MeasureDAO.Instance();
			GetAllCheck.Run(dao, () => new Measure(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void Dimensions()
		{
			DimensionDAO dao = DimensionDAO.Instance();
			GetAllCheck.Run(dao, () => new Dimension(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void DashboardViewDefinitions()
		{
			DashboardViewDefinitionDAO dao = DashboardViewDefinitionDAO.Instance();
			GetAllCheck.Run(dao, () => new DashboardViewDefinition(), dao.GetAll, dao.RemoveDuplicates);
		}
	}
}
