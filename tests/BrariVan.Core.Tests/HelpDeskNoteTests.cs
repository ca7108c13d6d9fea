/*
 * Checks the help-desk DAOs for work order notes and their categories, lifecycle states,
 * schedules, service level agreements, solutions with their states and locks, and e-mail monitor
 * addresses. Records are saved through the statically imported TestSupport.Save. Each test holds a
 * second DBSession, so RemoveDuplicates gets the same row as two separate objects and must keep
 * one. For notes and categories, the base DAO must see every subtype while each subtype DAO sees
 * only its own rows. The other queries filter by id list, queued message, work order status,
 * enabled flag, name, topic and state, or e-mail address.
 */
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.BOM.Notification;
using BrariVan.Core.DAO.HelpDesk;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class HelpDeskNoteTests
	{
		[Fact]
		public void NotesByIdsQueuedAndKind()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				Incident incident = Save(session, new Incident());
				// Only the technician and e-mail notes get a QueuedMessage; the resolution and
				// issue notes have none, which is what GetQueuedMessageNotes is tested on.
				TechnicianWorkOrderNote tech = Save(session, new TechnicianWorkOrderNote { WorkOrder = incident, QueuedMessage = Save(session, new QueuedMessage()) });
				ResolutionWorkOrderNote resolution = Save(session, new ResolutionWorkOrderNote { WorkOrder = incident });
				IssueDescriptionWorkOrderNote issue = Save(session, new IssueDescriptionWorkOrderNote { WorkOrder = incident });
				EmailMessageWorkOrderNote email = Save(session, new EmailMessageWorkOrderNote { WorkOrder = incident, QueuedMessage = Save(session, new QueuedMessage()) });

				WorkOrderNoteDAO dao = WorkOrderNoteDAO.Instance();
				InBatchesOfTwo(() =>
				{
					// The id list also holds the incident's id, which must not add a note; the
					// issue note's id is left out and so must not appear. Results are sorted
					// because Get's order isn't checked.
					Assert.Equal(new[] { tech.Id, resolution.Id, email.Id },
						dao.Get(session, new IdCollection { tech.Id, resolution.Id, email.Id, incident.Id }).Select(n => n.Id).OrderBy(i => i));
				});
				// Must include the two notes with a queued message and leave out the resolution
				// note, which has none.
				WorkOrderNoteCollection queued = dao.GetQueuedMessageNotes(session);
				Assert.Contains(queued, n => n.Id == tech.Id);
				Assert.Contains(queued, n => n.Id == email.Id);
				Assert.DoesNotContain(queued, n => n.Id == resolution.Id);
				// The base note DAO's GetAll includes subtype rows such as the issue description
				// note.
				Assert.Contains(dao.GetAll(session), n => n.Id == issue.Id);
				// The same note loaded in two sessions counts once.
				Assert.Single(dao.RemoveDuplicates(new WorkOrderNoteCollection { tech, dao.Retrieve(other, tech.Id) }));

				// Each subtype DAO below must find its own kind of note and leave out a note of
				// another kind.
				TechnicianWorkOrderNoteDAO techDao = TechnicianWorkOrderNoteDAO.Instance();
				Assert.Contains(techDao.GetAll(session), n => n.Id == tech.Id);
				Assert.DoesNotContain(techDao.GetAll(session), n => n.Id == resolution.Id);
				Assert.Single(techDao.RemoveDuplicates(new TechnicianWorkOrderNoteCollection { tech, techDao.Retrieve(other, tech.Id) }));
				ResolutionWorkOrderNoteDAO resolutionDao = ResolutionWorkOrderNoteDAO.Instance();
				Assert.Contains(resolutionDao.GetAll(session), n => n.Id == resolution.Id);
				Assert.DoesNotContain(resolutionDao.GetAll(session), n => n.Id == tech.Id);
				Assert.Single(resolutionDao.RemoveDuplicates(new ResolutionWorkOrderNoteCollection { resolution, resolutionDao.Retrieve(other, resolution.Id) }));
				IssueDescriptionWorkOrderNoteDAO issueDao = IssueDescriptionWorkOrderNoteDAO.Instance();
				Assert.Contains(issueDao.GetAll(session), n => n.Id == issue.Id);
				Assert.DoesNotContain(issueDao.GetAll(session), n => n.Id == email.Id);
				Assert.Single(issueDao.RemoveDuplicates(new IssueDescriptionWorkOrderNoteCollection { issue, issueDao.Retrieve(other, issue.Id) }));
				EmailMessageWorkOrderNoteDAO emailDao = EmailMessageWorkOrderNoteDAO.Instance();
				Assert.Contains(emailDao.GetAll(session), n => n.Id == email.Id);
				Assert.DoesNotContain(emailDao.GetAll(session), n => n.Id == issue.Id);
				Assert.Single(emailDao.RemoveDuplicates(new EmailMessageWorkOrderNoteCollection { email, emailDao.Retrieve(other, email.Id) }));
			}
		}

		[Fact]
		public void NoteCategoriesByName()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string name = TestSupport.Unique("category");
				// The same name is used for four category kinds, and a technician category with a
				// suffixed name acts as a decoy for exact matching.
				WorkOrderNoteCategory plain = Save(session, new WorkOrderNoteCategory { Name = name });
				TechnicianWorkOrderNoteCategory tech = Save(session, new TechnicianWorkOrderNoteCategory { Name = name });
				ResolutionWorkOrderNoteCategory resolution = Save(session, new ResolutionWorkOrderNoteCategory { Name = name });
				IssueDescriptionWorkOrderNoteCategory issue = Save(session, new IssueDescriptionWorkOrderNoteCategory { Name = name });
				Save(session, new TechnicianWorkOrderNoteCategory { Name = name + "x" });

				WorkOrderNoteCategoryDAO dao = WorkOrderNoteCategoryDAO.Instance();
				// The base finder returns all four kinds with that name; each subtype finder
				// returns only its own kind and skips the suffixed decoy.
				Assert.Equal(new[] { plain.Id, tech.Id, resolution.Id, issue.Id }, dao.FindWorkOrderNoteCategoriesByName(session, name).Select(c => c.Id).OrderBy(i => i));
				Assert.Equal(new[] { tech.Id }, dao.FindTechnicianWorkOrderNoteCategoriesByName(session, name).Select(c => c.Id));
				Assert.Equal(new[] { resolution.Id }, dao.FindResolutionWorkOrderNoteCategoriesByName(session, name).Select(c => c.Id));
				Assert.Equal(new[] { issue.Id }, dao.FindIssueDescriptionWorkOrderNoteCategoriesByName(session, name).Select(c => c.Id));
				Assert.Contains(dao.GetAll(session), c => c.Id == issue.Id);
				Assert.Contains(dao.GetAllInfos(session), c => c.Id == plain.Id && c.Name == name);
				WorkOrderNoteCategoryInfo info = dao.RetrieveInfo(session, tech.Id);
				// Retrieving a technician category's info through the base DAO gives the
				// technician subtype of the info class.
				Assert.IsType<TechnicianWorkOrderNoteCategoryInfo>(info);
				// Convert gives back the very object already saved in this session, not a new
				// copy.
				Assert.Same(tech, dao.Convert(session, info));
				Assert.Single(dao.RemoveDuplicates(new WorkOrderNoteCategoryCollection { tech, dao.Retrieve(other, tech.Id) }));
				Assert.Single(dao.RemoveDuplicates(new WorkOrderNoteCategoryInfoCollection { info, dao.RetrieveInfo(other, tech.Id) }));

				// Each subtype category DAO below must find its own kind by name, leave out other
				// kinds from GetAll and GetAllInfos, convert its info back to the saved object,
				// and drop a second copy.
				TechnicianWorkOrderNoteCategoryDAO techDao = TechnicianWorkOrderNoteCategoryDAO.Instance();
				Assert.Equal(new[] { tech.Id }, techDao.FindTechnicianWorkOrderNoteCategoriesByName(session, name).Select(c => c.Id));
				Assert.DoesNotContain(techDao.GetAll(session), c => c.Id == plain.Id);
				Assert.DoesNotContain(techDao.GetAllInfos(session), c => c.Id == resolution.Id);
				TechnicianWorkOrderNoteCategoryInfo techInfo = techDao.RetrieveInfo(session, tech.Id);
				Assert.Same(tech, techDao.Convert(session, techInfo));
				Assert.Single(techDao.RemoveDuplicates(new TechnicianWorkOrderNoteCategoryCollection { tech, techDao.Retrieve(other, tech.Id) }));
				Assert.Single(techDao.RemoveDuplicates(new TechnicianWorkOrderNoteCategoryInfoCollection { techInfo, techDao.RetrieveInfo(other, tech.Id) }));

				ResolutionWorkOrderNoteCategoryDAO resolutionDao = ResolutionWorkOrderNoteCategoryDAO.Instance();
				Assert.Equal(new[] { resolution.Id }, resolutionDao.FindResolutionWorkOrderNoteCategoriesByName(session, name).Select(c => c.Id));
				Assert.DoesNotContain(resolutionDao.GetAll(session), c => c.Id == tech.Id);
				Assert.Contains(resolutionDao.GetAllInfos(session), c => c.Id == resolution.Id);
				ResolutionWorkOrderNoteCategoryInfo resolutionInfo = resolutionDao.RetrieveInfo(session, resolution.Id);
				Assert.Same(resolution, resolutionDao.Convert(session, resolutionInfo));
				Assert.Single(resolutionDao.RemoveDuplicates(new ResolutionWorkOrderNoteCategoryCollection { resolution, resolutionDao.Retrieve(other, resolution.Id) }));
				Assert.Single(resolutionDao.RemoveDuplicates(new ResolutionWorkOrderNoteCategoryInfoCollection { resolutionInfo, resolutionDao.RetrieveInfo(other, resolution.Id) }));

				IssueDescriptionWorkOrderNoteCategoryDAO issueDao = IssueDescriptionWorkOrderNoteCategoryDAO.Instance();
				Assert.Equal(new[] { issue.Id }, issueDao.FindIssueDescriptionWorkOrderNoteCategoriesByName(session, name).Select(c => c.Id));
				Assert.DoesNotContain(issueDao.GetAll(session), c => c.Id == tech.Id);
				Assert.Contains(issueDao.GetAllInfos(session), c => c.Id == issue.Id);
				IssueDescriptionWorkOrderNoteCategoryInfo issueInfo = issueDao.RetrieveInfo(session, issue.Id);
				Assert.Same(issue, issueDao.Convert(session, issueInfo));
				Assert.Single(issueDao.RemoveDuplicates(new IssueDescriptionWorkOrderNoteCategoryCollection { issue, issueDao.Retrieve(other, issue.Id) }));
				Assert.Single(issueDao.RemoveDuplicates(new IssueDescriptionWorkOrderNoteCategoryInfoCollection { issueInfo, issueDao.RetrieveInfo(other, issue.Id) }));
			}
		}

		[Fact]
		public void LifecycleStatesOfOpenWorkOrdersAreMonitored()
		{
			WorkOrderLifecycleStateDAO dao = WorkOrderLifecycleStateDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// Root is called with true for the status of the work order that must drop out of
				// the candidates, and with false for the one that must stay.
				WorkOrderStatus closed = HelpDeskWorkOrderTests.Root(session, true);
				WorkOrderStatus open = HelpDeskWorkOrderTests.Root(session, false);
				// Three states: one whose work order has no status, one with the open status and
				// one with the closed status.
				WorkOrderLifecycleState noStatus = Save(session, new WorkOrderLifecycleState { WorkOrder = Save(session, new Incident()) });
				WorkOrderLifecycleState opened = Save(session, new WorkOrderLifecycleState { WorkOrder = Save(session, new Incident { Status = open }) });
				WorkOrderLifecycleState done = Save(session, new WorkOrderLifecycleState { WorkOrder = Save(session, new Incident { Status = closed }) });

				// The candidates include states whose work order has no status or the open status,
				// and exclude the one with the closed status, although GetAll still returns it.
				WorkOrderLifecycleStateCollection candidates = dao.FindMonitoringCandidates(session);
				Assert.Contains(candidates, s => s.Id == noStatus.Id);
				Assert.Contains(candidates, s => s.Id == opened.Id);
				Assert.DoesNotContain(candidates, s => s.Id == done.Id);
				Assert.Contains(dao.GetAll(session), s => s.Id == done.Id);
				Assert.Single(dao.RemoveDuplicates(new WorkOrderLifecycleStateCollection { done, dao.Retrieve(other, done.Id) }));
			}
		}

		[Fact]
		public void EnabledSchedules()
		{
			WorkOrderScheduleDAO dao = WorkOrderScheduleDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				WorkOrderSchedule on = Save(session, new WorkOrderSchedule { Enabled = true });
				// Saved without setting Enabled, so the check below requires a new schedule to
				// count as not enabled.
				WorkOrderSchedule off = Save(session, new WorkOrderSchedule());
				Assert.Contains(dao.GetAllEnabledSchedules(session), s => s.Id == on.Id);
				Assert.DoesNotContain(dao.GetAllEnabledSchedules(session), s => s.Id == off.Id);
				Assert.Contains(dao.GetAll(session), s => s.Id == off.Id);
				Assert.Single(dao.RemoveDuplicates(new WorkOrderScheduleCollection { on, dao.Retrieve(other, on.Id) }));
			}
		}

		[Fact]
		public void ServiceLevelAgreementsByName()
		{
			ServiceLevelAgreementDAO dao = ServiceLevelAgreementDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string name = TestSupport.Unique("sla");
				ServiceLevelAgreement sla = Save(session, new ServiceLevelAgreement { Name = name });
				Save(session, new ServiceLevelAgreement { Name = name + "x" });
				Assert.Equal(new[] { sla.Id }, dao.FindByName(session, name).Select(a => a.Id));
				Assert.Contains(dao.GetAll(session), a => a.Id == sla.Id);
				Assert.Contains(dao.GetAllInfos(session), a => a.Id == sla.Id && a.Name == name);
				ServiceLevelAgreementInfo info = dao.RetrieveInfo(session, sla.Id);
				Assert.Same(sla, dao.Convert(session, info));
				Assert.Single(dao.RemoveDuplicates(new ServiceLevelAgreementCollection { sla, dao.Retrieve(other, sla.Id) }));
				Assert.Single(dao.RemoveDuplicates(new ServiceLevelAgreementInfoCollection { info, dao.RetrieveInfo(other, sla.Id) }));
			}
		}

		[Fact]
		public void SolutionsToUpdateAndLocks()
		{
			SolutionDAO dao = SolutionDAO.Instance();
			SolutionStateDAO states = SolutionStateDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// The two sessions are opened as different clients; the name given here is what a
				// lock records in LockedBy.
				TestSupport.OpenClientSession(session, "FIRST");
				TestSupport.OpenClientSession(other, "SECOND");
				SolutionState draft = Save(session, new SolutionState { Name = "draft" });
				SolutionState published = Save(session, new SolutionState { Name = "published" });
				// A random topic keeps earlier runs' solutions out of the counts; topic + 1 holds
				// a solution that must not be counted.
				int topic = new System.Random().Next(100000, int.MaxValue);
				Solution s1 = Save(session, new Solution { TopicId = topic, State = draft });
				Save(session, new Solution { TopicId = topic, State = published });
				Save(session, new Solution { TopicId = topic });
				Save(session, new Solution { TopicId = topic + 1, State = draft });

				// The topic holds draft, published and no-state solutions. Passing published.Id
				// leaves out the published one, giving 2; with -1 no state is left out, giving 3.
				Assert.Equal(2, dao.GetSolutionCountForStateUpdate(session, topic, published.Id));
				Assert.Equal(3, dao.GetSolutionCountForStateUpdate(session, topic, -1));
				Assert.Contains(dao.GetAll(session), s => s.Id == s1.Id);
				Assert.Contains(dao.GetAllInfos(session), s => s.Id == s1.Id);
				SolutionInfo info = dao.RetrieveInfo(session, s1.Id);
				Assert.Same(s1, dao.Convert(session, info));
				Assert.Single(dao.RemoveDuplicates(new SolutionCollection { s1, dao.Retrieve(other, s1.Id) }));
				Assert.Single(dao.RemoveDuplicates(new SolutionInfoCollection { info, dao.RetrieveInfo(other, s1.Id) }));

				bool bySelf;
				// The first session takes the lock; the second session's attempt fails, and
				// reading through the second session shows LockedBy as the first client's name.
				Assert.True(dao.Lock(session, s1.Id, out bySelf));
				Assert.False(dao.Lock(other, s1.Id, out bySelf));
				Assert.Equal("FIRST", dao.Retrieve(other, s1.Id).LockedBy);

				// The solution state DAO gets the same GetAll and RemoveDuplicates checks.
				Assert.Contains(states.GetAll(session), s => s.Id == draft.Id);
				Assert.Single(states.RemoveDuplicates(new SolutionStateCollection { draft, states.Retrieve(other, draft.Id) }));
			}
		}

		[Fact]
		public void EmailMonitorAddressesByAddressAndName()
		{
			EmailMonitorAddressDAO dao = EmailMonitorAddressDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string name = TestSupport.Unique("mail");
				// The two addresses differ only in domain and in the display-name suffix, so both
				// finders must match exactly.
				EmailMonitorAddress address = Save(session, new EmailMonitorAddress { EmailAddress = name + "@example.com", DisplayName = name });
				EmailMonitorAddress second = Save(session, new EmailMonitorAddress { EmailAddress = name + "@example.org", DisplayName = name + "x" });
				Assert.Equal(new[] { address.Id }, dao.FindByEmailAddress(session, name + "@example.com").Select(a => a.Id));
				Assert.Equal(new[] { second.Id }, dao.FindByDisplayName(session, name + "x").Select(a => a.Id));
				Assert.Contains(dao.GetAll(session), a => a.Id == second.Id);
				// The info form carries the display name, so it can be checked without loading the
				// full record.
				Assert.Contains(dao.GetAllInfos(session), a => a.Id == address.Id && a.DisplayName == name);
				EmailMonitorAddressInfo info = dao.RetrieveInfo(session, address.Id);
				Assert.Same(address, dao.Convert(session, info));
				Assert.Single(dao.RemoveDuplicates(new EmailMonitorAddressCollection { address, dao.Retrieve(other, address.Id) }));
				Assert.Single(dao.RemoveDuplicates(new EmailMonitorAddressInfoCollection { info, dao.RetrieveInfo(other, address.Id) }));
			}
		}
	}
}
