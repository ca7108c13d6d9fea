/*
 * Checks the resource-management DAOs against a live database. Each test first calls
 * TestSupport.AllAndDuplicates with a factory for new rows, then uses the ids it returns to run
 * exact lookups, by name or by library and culture.
 */
using System.Linq;
using BrariVan.Core.BOM.ResourceManagement;
using BrariVan.Core.DAO.ResourceManagement;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class ResourceManagementDAOTests
	{
		[Fact]
		public void Resources()
		{
			ResourceDAO dao = ResourceDAO.Instance();
			TestSupport.AllAndDuplicates(dao, () => new Resource(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void ResourceValues()
		{
			ResourceValueDAO dao = ResourceValueDAO.Instance();
			TestSupport.AllAndDuplicates(dao, () => new ResourceValue(), dao.GetAll, dao.RemoveDuplicates);
		}

		[Fact]
		public void ResourceLibraryByName()
		{
			ResourceLibraryDAO dao = ResourceLibraryDAO.Instance();
			int[] ids = TestSupport.AllAndDuplicates(dao, () => new ResourceLibrary { Name = TestSupport.Unique("library") }, dao.GetAll, dao.RemoveDuplicates);
			using (DBSession session = new DBSession())
			{
				// ids[1] is the second created row. Its name plus "x" must not match, so the name
				// lookup is exact, not a prefix search.
				string name = dao.Retrieve(session, ids[1]).Name;
				Assert.Equal(ids[1], dao.Get(session, name).Id);
				Assert.Throws<ObjectNotFoundException>(() => dao.Get(session, name + "x"));
			}
		}

		[Fact]
		public void ResourceSetByLibraryAndCulture()
		{
			ResourceSetDAO dao = ResourceSetDAO.Instance();
			string library = TestSupport.Unique("library");
			int[] ids = TestSupport.AllAndDuplicates(dao, () => new ResourceSet { ResourceLibraryName = library, CultureName = "en-US" }, dao.GetAll, dao.RemoveDuplicates);
			using (DBSession session = new DBSession())
			{
				int french = (int)dao.Create(session, new ResourceSet { ResourceLibraryName = library, CultureName = "fr-FR" });
				dao.Create(session, new ResourceSet { ResourceLibraryName = library + "x", CultureName = "fr-FR" });
				Assert.Equal(french, dao.Get(session, library, "fr-FR").Id);
				// Every factory row shares library and en-US, so that pair is expected to match
				// several rows. The fr-FR row filed under library + "x" must not be confused with
				// the one under library.
				Assert.Throws<MultipleObjectsFoundException>(() => dao.Get(session, library, "en-US"));
				Assert.Throws<ObjectNotFoundException>(() => dao.Get(session, library, "de-DE"));
			}
		}
	}
}
