/*
 * Tests the notification DAOs: queued messages, messages, templates, content elements and content
 * element groups. Each test creates rows and checks GetAll and RemoveDuplicates across two
 * sessions. The template and content element tests add lookups by name and recipient type, by
 * subject or body availability, and by group.
 */
using System.Linq;
using BrariVan.Core.BOM.Notification;
using BrariVan.Core.DAO.Notification;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class NotificationDAOTests
	{
		[Fact]
		public void QueuedMessagesGetAllAndRemoveDuplicates()
		{
			QueuedMessageDAO dao = QueuedMessageDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				int id = (int)dao.Create(session, new QueuedMessage());
				int otherId = (int)dao.Create(session, new QueuedMessage());
				Assert.Contains(dao.GetAll(session), m => m.Id == id);
				QueuedMessageCollection messages = new QueuedMessageCollection
					{ dao.Retrieve(session, id), dao.Retrieve(other, id), dao.Retrieve(other, otherId) };
				Assert.Equal(new[] { id, otherId }, dao.RemoveDuplicates(messages).Select(m => m.Id));
			}
		}

		[Fact]
		public void MessagesGetAllAndRemoveDuplicates()
		{
			MessageDAO dao = MessageDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				int id = (int)dao.Create(session, new Message());
				int otherId = (int)dao.Create(session, new Message());
				Assert.Contains(dao.GetAll(session), m => m.Id == id);
				MessageCollection messages = new MessageCollection
					{ dao.Retrieve(session, id), dao.Retrieve(other, id), dao.Retrieve(other, otherId) };
				Assert.Equal(new[] { id, otherId }, dao.RemoveDuplicates(messages).Select(m => m.Id));
			}
		}

		[Fact]
		public void GetTemplatePicksNameAndRecipientType()
		{
			TemplateDAO dao = TemplateDAO.Instance();
			string name = TestSupport.Unique("template");
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				int id = (int)dao.Create(session, new Template { Name = name, RecipientType = 2 });
				int otherId = (int)dao.Create(session, new Template { Name = name, RecipientType = 1 });
				// The same name with recipient types 2 and 1, plus a longer name with type 2,
				// means GetTemplate must match both the exact name and the type.
				dao.Create(session, new Template { Name = name + "x", RecipientType = 2 });

				Assert.Equal(id, dao.GetTemplate(session, name, 2).Id);
				Assert.Equal(otherId, dao.GetTemplate(session, name, 1).Id);
				// No template under name has recipient type 3, so the lookup throws instead of
				// returning a result.
				Assert.Throws<ObjectNotFoundException>(() => dao.GetTemplate(session, name, 3));
				Assert.Contains(dao.GetAll(session), t => t.Id == id);
				TemplateCollection templates = new TemplateCollection
					{ dao.Retrieve(session, id), dao.Retrieve(other, id), dao.Retrieve(other, otherId) };
				Assert.Equal(new[] { id, otherId }, dao.RemoveDuplicates(templates).Select(t => t.Id));
			}
		}

		[Fact]
		public void ContentElementsAvailableForSubjectOrBody()
		{
			ContentElementDAO dao = ContentElementDAO.Instance();
			ContentElementGroupDAO groupDao = ContentElementGroupDAO.Instance();
			string name = TestSupport.Unique("element");
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				ContentElementGroup group = new ContentElementGroup { Name = name };
				ContentElementGroup otherGroup = new ContentElementGroup { Name = name + "2" };
				groupDao.Create(session, group);
				groupDao.Create(session, otherGroup);
				int subject = (int)dao.Create(session, new ContentElement { Name = name + "s", AvailableForSubject = true, ContentElementGroup = group });
				int body = (int)dao.Create(session, new ContentElement { Name = name + "b", AvailableForBody = true, ContentElementGroup = group });
				int both = (int)dao.Create(session, new ContentElement { Name = name + "sb", AvailableForSubject = true, AvailableForBody = true, ContentElementGroup = otherGroup });
				// The four elements cover each flag case: subject and body in group, both in
				// otherGroup, and neither in group with no flag set.
				int neither = (int)dao.Create(session, new ContentElement { Name = name + "n", ContentElementGroup = group });

				// Within group only subject is available for the subject line, because both sits
				// in otherGroup and neither has no flag.
				Assert.Equal(new[] { subject }, dao.FindContentElementInfosAvailableForSubjectByGroup(session, group.Id).Select(i => i.Id));
				Assert.Equal(new[] { body }, dao.FindContentElementInfosAvailableForBodyByGroup(session, group.Id).Select(i => i.Id));
				int[] forSubject = dao.FindContentElementInfosAvailableForSubject(session).Select(i => i.Id).ToArray();
				int[] forBody = dao.FindContentElementInfosAvailableForBody(session).Select(i => i.Id).ToArray();
				// The global lists also hold rows from elsewhere, so each is intersected with the
				// four new ids. Intersect keeps the order of the found list, so subject must come
				// before both.
				Assert.Equal(new[] { subject, both }, forSubject.Intersect(new[] { subject, body, both, neither }));
				Assert.Equal(new[] { body, both }, forBody.Intersect(new[] { subject, body, both, neither }));

				ContentElementInfo info = dao.RetrieveInfo(session, subject);
				Assert.Equal(name + "s", info.Name);
				Assert.Contains(dao.GetAllInfos(session), i => i.Id == neither);
				// GetAllInfos and GetAll still include neither, so the availability flags do not
				// filter these calls.
				Assert.Contains(dao.GetAll(session), e => e.Id == neither);
				Assert.Equal(name + "s", dao.Convert(session, info).Name);
				ContentElementCollection elements = new ContentElementCollection
					{ dao.Retrieve(session, subject), dao.Retrieve(other, subject), dao.Retrieve(other, body) };
				Assert.Equal(new[] { subject, body }, dao.RemoveDuplicates(elements).Select(e => e.Id));
				ContentElementInfoCollection infos = new ContentElementInfoCollection
					{ info, dao.RetrieveInfo(other, subject), dao.RetrieveInfo(other, body) };
				Assert.Equal(new[] { subject, body }, dao.RemoveDuplicates(infos).Select(i => i.Id));
			}
		}

		[Fact]
		public void ContentElementGroupInfos()
		{
			ContentElementGroupDAO dao = ContentElementGroupDAO.Instance();
			string name = TestSupport.Unique("group");
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// second is created first and has the later name ending in b; first is created
				// after it with the name ending in a. The expected order first, second therefore
				// follows the names, not the order of creation.
				int second = (int)dao.Create(session, new ContentElementGroup { Name = name + "b" });
				int first = (int)dao.Create(session, new ContentElementGroup { Name = name + "a" });

				Assert.Equal(new[] { first, second }, dao.FindAllInfos(session).Select(i => i.Id).Intersect(new[] { first, second }));
				Assert.Contains(dao.GetAllInfos(session), i => i.Id == first);
				Assert.Contains(dao.GetAll(session), g => g.Id == first);
				ContentElementGroupInfo info = dao.RetrieveInfo(session, first);
				Assert.Equal(name + "a", dao.Convert(session, info).Name);
				ContentElementGroupCollection groups = new ContentElementGroupCollection
					{ dao.Retrieve(session, first), dao.Retrieve(other, first), dao.Retrieve(other, second) };
				Assert.Equal(new[] { first, second }, dao.RemoveDuplicates(groups).Select(g => g.Id));
				ContentElementGroupInfoCollection infos = new ContentElementGroupInfoCollection
					{ info, dao.RetrieveInfo(other, first), dao.RetrieveInfo(other, second) };
				Assert.Equal(new[] { first, second }, dao.RemoveDuplicates(infos).Select(i => i.Id));
			}
		}
	}
}
