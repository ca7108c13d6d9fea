/*
 * Checks KnowledgeBaseTypeDAO's info reads, the Convert round trip back to a full object, and
 * RemoveDuplicates over both full objects and info objects read through two sessions.
 */
using System.Linq;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO.HelpDesk;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class KnowledgeBaseTypeDAOTests
	{
		[Fact]
		public void InfosConvertAndDuplicates()
		{
			KnowledgeBaseTypeDAO dao = KnowledgeBaseTypeDAO.Instance();
			using (DBSession session = new DBSession())
			{
				string name = TestSupport.Unique("kb");
				int id = (int)dao.Create(session, new KnowledgeBaseType { Name = name });
				int otherId = (int)dao.Create(session, new KnowledgeBaseType { Name = name + "2" });

				KnowledgeBaseTypeInfo info = dao.RetrieveInfo(session, id);
				Assert.Equal(name, info.Name);
				Assert.Single(dao.GetAllInfos(session), i => i.Id == id && i.Name == name);
				Assert.Equal(name, dao.Convert(session, info).Name);

				using (DBSession other = new DBSession())
				{
					// The two copies of id come from different sessions, so they are separate
					// objects. RemoveDuplicates keeps the first one per Id and keeps input order,
					// giving id and then otherId.
					KnowledgeBaseTypeCollection types = new KnowledgeBaseTypeCollection
						{ dao.Retrieve(session, id), dao.Retrieve(other, id), dao.Retrieve(session, otherId) };
					Assert.Equal(new[] { id, otherId }, dao.RemoveDuplicates(types).Select(t => t.Id));

					KnowledgeBaseTypeInfoCollection infos = new KnowledgeBaseTypeInfoCollection
						{ info, dao.RetrieveInfo(other, id), dao.RetrieveInfo(other, otherId) };
					Assert.Equal(new[] { id, otherId }, dao.RemoveDuplicates(infos).Select(t => t.Id));
				}
			}
		}
	}
}
