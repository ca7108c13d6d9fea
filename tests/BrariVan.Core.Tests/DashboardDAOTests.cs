/*
 * Runs TestSupport.AllAndDuplicates for four dashboard DAOs. Each call passes the DAO, a factory
 * for a blank record, and the GetAll and RemoveDuplicates method groups of that same DAO instance.
 */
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
	public class DashboardDAOTests
	{
		[Fact]
		public void TimeIntervals()
		{
			TimeIntervalDAO dao = TimeIntervalDAO.Instance();
			TestSupport.AllAndDuplicates(dao, () => new TimeInterval(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void Measures()
		{
			MeasureDAO dao = MeasureDAO.Instance();
			TestSupport.AllAndDuplicates(dao, () => new Measure(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void Dimensions()
		{
			DimensionDAO dao = DimensionDAO.Instance();
			TestSupport.AllAndDuplicates(dao, () => new Dimension(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void DashboardViewDefinitions()
		{
			DashboardViewDefinitionDAO dao = DashboardViewDefinitionDAO.Instance();
			TestSupport.AllAndDuplicates(dao, () => new DashboardViewDefinition(), dao.GetAll, dao.RemoveDuplicates);
		}
	}
}
