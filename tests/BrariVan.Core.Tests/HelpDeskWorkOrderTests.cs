/*
 * Exercises the help-desk data-access singletons against a live database through DBSession. Most
 * tests call Make to build a fixed graph of incidents, assignments and templates, then check
 * queries, counts, info retrieval, Convert and RemoveDuplicates against the known ids. A second
 * DBSession is opened in most tests for two reasons: RemoveDuplicates then sees two distinct
 * instances of one row, and a lock taken by one client session can be seen to block the other. Ids
 * and Sorted turn objects and raw ids into ascending int arrays, so results compare regardless of
 * query order. Root makes sure the open and closed statuses exist before anything refers to them.
 */
using System;
using System.Collections;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.View;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.HelpDesk;
using BrariVan.Core.DAO.View;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	/// <summary>
	/// Tests share no fields. Assertions on whole-table lists use Contains, unique-name filters or
	/// counts taken before and after, because the database may already hold other rows.
	/// </summary>
	public class HelpDeskWorkOrderTests
	{
		/// <summary>
		/// An incident (a1 open, a2 closed, a3 open) and another (b1); an incident template (t1 open, t2 closed) and another (u1).
		/// </summary>
		private class Data
		{
			/// <summary>
			/// Inc owns A1, A2 and A3, and Inc2 owns B1. The incident-scoped queries must return
			/// Inc's three assignments and leave out B1.
			/// </summary>
			public Incident Inc, Inc2;
			public Assignment A1, A2, A3, B1;
			/// <summary>
			/// Tpl owns T1 and T2, and Tpl2 owns U1, mirroring the incident pair for the template
			/// queries.
			/// </summary>
			public IncidentTemplate Tpl, Tpl2;
			public AssignmentTemplate T1, T2, U1;
		}

		/// <summary>
		/// The open or the closed status, made if missing.
		/// </summary>
		internal static WorkOrderStatus Root(DBSession session, bool closed)
		{
			WorkOrderStatusDAO dao = WorkOrderStatusDAO.Instance();
			try
			{
				// A missing status is reported through ObjectNotFoundException rather than null,
				// so the catch below is the create path.
				return closed ? dao.GetClosedStatus(session) : dao.GetOpenStatus(session);
			}
			catch (ObjectNotFoundException)
			{
				// Only Name and IsClosed are set, so the created status has no Parent.
				// StatusLookUps relies on this when it expects exactly the two roots from
				// GetAllParentable.
				WorkOrderStatus root = new WorkOrderStatus { Name = closed ? "Closed" : "Open", IsClosed = closed };
				dao.Create(session, root);
				return root;
			}
		}

		/// <summary>
		/// The statuses are fetched first because A2, A3 and T2 reference them. The final Flush
		/// writes the pending inserts so that the DAO queries that follow on this session find the
		/// rows.
		/// </summary>
		private static Data Make(DBSession session)
		{
			WorkOrderStatus closed = Root(session, true);
			WorkOrderStatus open = Root(session, false);
			Data d = new Data();
			d.Inc = Save(session, new Incident { Summary = "inc" });
			d.Inc2 = Save(session, new Incident());
			// A1 has no Status, yet the tests count it as open alongside A3. Its LaborHours of 2
			// and BillingRate of 50 come back as the billing row checked later.
			d.A1 = Save(session, new Assignment { Parent = d.Inc, Summary = "a1", LaborHours = 2, BillingRate = 50 });
			// A2 is the only closed assignment, which makes Inc's open count 2 of 3.
			d.A2 = Save(session, new Assignment { Parent = d.Inc, Summary = "a2", Status = closed });
			d.A3 = Save(session, new Assignment { Parent = d.Inc, Summary = "a3", Status = open });
			// B1 sits under Inc2 only so that per-incident queries on Inc can be shown to exclude
			// it.
			d.B1 = Save(session, new Assignment { Parent = d.Inc2 });
			d.Tpl = Save(session, new IncidentTemplate());
			d.Tpl2 = Save(session, new IncidentTemplate());
			d.T1 = Save(session, new AssignmentTemplate { Parent = d.Tpl });
			// T2 is closed and T1 has no status, so Tpl has one open template out of two.
			d.T2 = Save(session, new AssignmentTemplate { Parent = d.Tpl, Status = closed });
			d.U1 = Save(session, new AssignmentTemplate { Parent = d.Tpl2 });
			session.Session.Flush();
			return d;
		}

		/// <summary>
		/// The ids keep their argument order and duplicates are kept.
		/// </summary>
		private static IdCollection Ids(params BusinessObject[] objects)
		{
			return new IdCollection(objects.Select(o => o.Id));
		}

		/// <summary>
		/// A BusinessObject element gives its Id, and any other element is unboxed as int, so an
		/// element of another type throws InvalidCastException. The result is ascending, which lets
		/// query results be compared without depending on their row order.
		/// </summary>
		private static int[] Sorted(IEnumerable objects)
		{
			return objects.Cast<object>().Select(o => o is BusinessObject b ? b.Id : (int)o).OrderBy(i => i).ToArray();
		}

		[Fact]
		public void WorkOrderLookUps()
		{
			WorkOrderDAO dao = WorkOrderDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				Data d = Make(session);
				// The list mixes the four assignments with the incident Inc itself, so the lock
				// queries and GetInfos must handle both kinds.
				IdCollection all = Ids(d.A1, d.A2, d.A3, d.B1, d.Inc);

				// Unique client names keep this run's locks apart from any other data in the same
				// tables.
				string flagA = TestSupport.Unique("A"), flagB = TestSupport.Unique("B");
				TestSupport.OpenClientSession(session, flagA);
				TestSupport.OpenClientSession(other, flagB);
				// Both calls must return empty. Afterwards the flagA client holds A1 and A2 and
				// the flagB client holds A3, which the lock queries below depend on.
				Assert.Empty(dao.BatchLock(session, Ids(d.A1, d.A2)));
				Assert.Empty(dao.BatchLock(other, Ids(d.A3)));

				// Every call in this block takes an IdCollection, unlike the per-incident queries
				// after it.
				InBatchesOfTwo(() =>
				{
					// Seen from flagA, only A3 is unlockable because another client holds it. B1
					// and Inc are not locked, and A1 and A2 are flagA's own, so none of these
					// appear.
					Assert.Equal(Sorted(Ids(d.A3)), Sorted(dao.GetUnlockableWorkOrderIds(session, all, flagA)));
					Assert.Equal(Sorted(Ids(d.A1, d.A2)), Sorted(dao.GetWorkOrderIdsLockedByUser(session, all, flagA)));
					Assert.Equal(Sorted(all), Sorted(dao.GetInfos(session, all)));
					Assert.Equal("a1", dao.GetInfos(session, Ids(d.A1))[0].Summary);
					// Tpl in the parent list contributes nothing, since its children T1 and T2 are
					// templates. Inc2 contributes B1.
					Assert.Equal(Sorted(Ids(d.A1, d.A2, d.A3, d.B1)),
						Sorted(dao.FindAssignmentsForIncidentList(session, Ids(d.Inc, d.Inc2, d.Tpl))));
					// This mirrors the query above: Inc in the list adds no templates, while Tpl
					// gives T1 and T2 and Tpl2 gives U1.
					Assert.Equal(Sorted(Ids(d.T1, d.T2, d.U1)),
						Sorted(dao.FindAssignmentsForTemplateList(session, Ids(d.Tpl, d.Tpl2, d.Inc))));
					// A1 and A2 both resolve to Inc, which is returned once. Inc itself given as
					// an input adds nothing.
					Assert.Equal(Sorted(Ids(d.Inc, d.Inc2)),
						Sorted(dao.FindIncidentsForAssignmentList(session, Ids(d.A1, d.A2, d.B1, d.Inc))));
					// Find returns work orders of every kind named: a template, an incident and an
					// assignment together.
					Assert.Equal(Sorted(Ids(d.Tpl, d.Inc, d.A1)), Sorted(dao.Find(session, Ids(d.Tpl, d.Inc, d.A1))));
				});

				Assert.Equal(Sorted(Ids(d.A1, d.A2, d.A3)), Sorted(dao.FindAll(session, d.Inc.Id)));
				Assert.Equal(Sorted(Ids(d.A1, d.A2, d.A3)), Sorted(dao.FindAllInfos(session, d.Inc.Id)));
				// Each billing row is an object array of id, labor hours and rate. The first row
				// is A1's, with the 2 and 50 returned as decimals.
				object[] billing = (object[])dao.GetAssignmentBillingInformation(session, d.Inc.Id)[0];
				Assert.Equal(new object[] { d.A1.Id, 2m, 50m }, billing);
				Assert.Equal(3, dao.GetAssignmentsCount(session, d.Inc.Id));
				// The open count is A1, which has no status, plus A3; A2 carries the closed
				// status.
				Assert.Equal(2, dao.GetOpenAssignmentsCount(session, d.Inc.Id));
				Assert.Equal(Sorted(Ids(d.A1, d.A3)), Sorted(dao.FindOpenAssignments(session, d.Inc.Id)));
				Assert.Equal(Sorted(Ids(d.A1, d.A2, d.A3)), Sorted(dao.FindAllAssignmentIdsForIncident(session, d.Inc.Id)));
				Assert.Equal(Sorted(Ids(d.A1, d.A3)), Sorted(dao.FindOpenAssignmentIds(session, d.Inc.Id)));
				// Summary rows are object arrays with the summary at index 1. The sequence is
				// compared as given, so the query must return a1, a2 and a3 in that order.
				Assert.Equal(new[] { "a1", "a2", "a3" }, dao.FindAssignmentSummaries(session, d.Inc.Id).Cast<object[]>().Select(r => r[1]));
				Assert.Equal(Sorted(Ids(d.T1, d.T2)), Sorted(dao.FindAllAssignmentTemplates(session, d.Tpl.Id)));
				Assert.Equal(2, dao.GetAssignmentTemplateCount(session, d.Tpl.Id));
				// T1 has no status and T2 is closed, which gives one open template.
				Assert.Equal(1, dao.GetOpenAssignmentTemplateCount(session, d.Tpl.Id));

				Assert.Contains(dao.GetAll(session), w => w.Id == d.Tpl.Id);
				Assert.Contains(dao.GetAllInfos(session), w => w.Id == d.A1.Id && w is AssignmentInfo);
				WorkOrderInfo info = dao.RetrieveInfo(session, d.Inc.Id);
				Assert.IsType<IncidentInfo>(info);
				// Convert hands back the very instance this session already holds, not a fresh
				// copy.
				Assert.Same(d.Inc, dao.Convert(session, info));
				// The copy read through other is a distinct instance with A1's Id, and
				// RemoveDuplicates drops it, so three entries become two.
				Assert.Equal(2, dao.RemoveDuplicates(new WorkOrderCollection { d.A1, dao.Retrieve(other, d.A1.Id), d.A2 }).Count);
				// Inc's info read through both sessions counts once and A1's info is kept, which
				// leaves two.
				Assert.Equal(2, dao.RemoveDuplicates(new WorkOrderInfoCollection { info, dao.RetrieveInfo(other, d.Inc.Id), dao.RetrieveInfo(other, d.A1.Id) }).Count);
			}
		}

		[Fact]
		public void IncidentAssignmentAndTemplateCalls()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				Data d = Make(session);
				IncidentDAO incidents = IncidentDAO.Instance();
				// IncidentDAO must give the same counts and ids that WorkOrderDAO gave for the
				// same incident.
				Assert.Equal(3, incidents.GetAssignmentsCount(session, d.Inc.Id));
				Assert.Equal(2, incidents.GetOpenAssignmentsCount(session, d.Inc.Id));
				Assert.Equal(Sorted(Ids(d.A1, d.A3)), Sorted(incidents.FindOpenAssignments(session, d.Inc.Id)));
				Assert.Equal(Sorted(Ids(d.A1, d.A2, d.A3)), Sorted(incidents.FindAllAssignmentIdsForIncident(session, d.Inc.Id)));
				Assert.Equal(Sorted(Ids(d.A1, d.A3)), Sorted(incidents.FindOpenAssignmentIds(session, d.Inc.Id)));
				Assert.Equal(3, incidents.FindAssignmentSummaries(session, d.Inc.Id).Count);
				Assert.Contains(incidents.GetAll(session), i => i.Id == d.Inc2.Id);
				// Incident lists include Inc2 but not assignments such as A1, although both are
				// work orders.
				Assert.DoesNotContain(incidents.GetAll(session), i => i.Id == d.A1.Id);
				Assert.DoesNotContain(incidents.GetAllInfos(session), i => i.Id == d.A1.Id);
				IncidentInfo incInfo = incidents.RetrieveInfo(session, d.Inc.Id);
				Assert.Equal("inc", incInfo.Summary);
				Assert.Same(d.Inc, incidents.Convert(session, incInfo));
				Assert.Single(incidents.RemoveDuplicates(new IncidentCollection { d.Inc, incidents.Retrieve(other, d.Inc.Id) }));
				Assert.Single(incidents.RemoveDuplicates(new IncidentInfoCollection { incInfo, incidents.RetrieveInfo(other, d.Inc.Id) }));

				AssignmentDAO assignments = AssignmentDAO.Instance();
				Assert.Equal(Sorted(Ids(d.A1, d.A2, d.A3)), Sorted(assignments.FindAll(session, d.Inc.Id)));
				Assert.Equal(Sorted(Ids(d.A1, d.A2, d.A3)), Sorted(assignments.FindAllInfos(session, d.Inc.Id)));
				// There is one billing row for each of Inc's three assignments.
				Assert.Equal(3, assignments.GetAssignmentBillingInformation(session, d.Inc.Id).Count);
				Assert.Contains(assignments.GetAll(session), a => a.Id == d.B1.Id);
				Assert.DoesNotContain(assignments.GetAllInfos(session), a => a.Id == d.Inc.Id);
				AssignmentInfo aInfo = assignments.RetrieveInfo(session, d.A1.Id);
				Assert.Same(d.A1, assignments.Convert(session, aInfo));
				Assert.Single(assignments.RemoveDuplicates(new AssignmentCollection { d.A1, assignments.Retrieve(other, d.A1.Id) }));
				Assert.Single(assignments.RemoveDuplicates(new AssignmentInfoCollection { aInfo, assignments.RetrieveInfo(other, d.A1.Id) }));

				AssignmentTemplateDAO assignmentTemplates = AssignmentTemplateDAO.Instance();
				Assert.Equal(Sorted(Ids(d.T1, d.T2)), Sorted(assignmentTemplates.FindAllAssignmentTemplates(session, d.Tpl.Id)));
				Assert.Equal(2, assignmentTemplates.GetAssignmentTemplateCount(session, d.Tpl.Id));
				Assert.Equal(1, assignmentTemplates.GetOpenAssignmentTemplateCount(session, d.Tpl.Id));
				Assert.Contains(assignmentTemplates.GetAll(session), t => t.Id == d.U1.Id);
				// The info list of assignment templates leaves out incident templates such as Tpl.
				Assert.DoesNotContain(assignmentTemplates.GetAllInfos(session), t => t.Id == d.Tpl.Id);
				AssignmentTemplateInfo atInfo = assignmentTemplates.RetrieveInfo(session, d.T1.Id);
				Assert.Same(d.T1, assignmentTemplates.Convert(session, atInfo));
				Assert.Single(assignmentTemplates.RemoveDuplicates(new AssignmentTemplateCollection { d.T1, assignmentTemplates.Retrieve(other, d.T1.Id) }));
				Assert.Single(assignmentTemplates.RemoveDuplicates(new AssignmentTemplateInfoCollection { atInfo, assignmentTemplates.RetrieveInfo(other, d.T1.Id) }));

				IncidentTemplateDAO incidentTemplates = IncidentTemplateDAO.Instance();
				// Find on the incident-template DAO keeps only incident templates, so T1 and Inc
				// in the id list are dropped.
				InBatchesOfTwo(() => Assert.Equal(Sorted(Ids(d.Tpl, d.Tpl2)),
					Sorted(incidentTemplates.Find(session, Ids(d.Tpl, d.Tpl2, d.T1, d.Inc)))));
				Assert.DoesNotContain(incidentTemplates.GetAll(session), t => t.Id == d.T1.Id);
				Assert.Contains(incidentTemplates.GetAllInfos(session), t => t.Id == d.Tpl.Id);
				IncidentTemplateInfo itInfo = incidentTemplates.RetrieveInfo(session, d.Tpl.Id);
				Assert.Same(d.Tpl, incidentTemplates.Convert(session, itInfo));
				Assert.Single(incidentTemplates.RemoveDuplicates(new IncidentTemplateCollection { d.Tpl, incidentTemplates.Retrieve(other, d.Tpl.Id) }));
				Assert.Single(incidentTemplates.RemoveDuplicates(new IncidentTemplateInfoCollection { itInfo, incidentTemplates.RetrieveInfo(other, d.Tpl.Id) }));

				WorkOrderTemplateDAO templates = WorkOrderTemplateDAO.Instance();
				// The base template DAO spans both template kinds, listing Tpl and T1, but not
				// incidents.
				WorkOrderTemplateCollection allTemplates = templates.GetAll(session);
				Assert.Contains(allTemplates, t => t.Id == d.Tpl.Id);
				Assert.Contains(allTemplates, t => t.Id == d.T1.Id);
				Assert.DoesNotContain(allTemplates, t => t.Id == d.Inc.Id);
				Assert.DoesNotContain(templates.GetAllInfos(session), t => t.Id == d.A1.Id);
				WorkOrderTemplateInfo tInfo = templates.RetrieveInfo(session, d.T1.Id);
				// RetrieveInfo on the base DAO returns the derived info type that matches the
				// stored row.
				Assert.IsType<AssignmentTemplateInfo>(tInfo);
				Assert.Same(d.T1, templates.Convert(session, tInfo));
				Assert.Single(templates.RemoveDuplicates(new WorkOrderTemplateCollection { d.T1, templates.Retrieve(other, d.T1.Id) }));
				Assert.Single(templates.RemoveDuplicates(new WorkOrderTemplateInfoCollection { tInfo, templates.RetrieveInfo(other, d.T1.Id) }));
			}
		}

		/// <summary>
		/// Locks o through first, then shows that second is refused and reads FIRST as the owner.
		/// The caller must have opened first's client session under the name FIRST. bySelf is only
		/// there for Lock's signature and is not checked.
		/// </summary>
		private static void LockedOnce<T>(LockableDAO<T> dao, DBSession first, DBSession second, T o)
			where T : LockableBusinessObject
		{
			bool bySelf;
			Assert.True(dao.Lock(first, o.Id, out bySelf));
			Assert.False(dao.Lock(second, o.Id, out bySelf));
			// The owner is read back through the other session, so it is the stored value, not
			// state held on first's instance.
			Assert.Equal("FIRST", dao.Retrieve(second, o.Id).LockedBy);
		}

		[Fact]
		public void EachKindLocks()
		{
			using (DBSession first = new DBSession())
			using (DBSession second = new DBSession())
			{
				TestSupport.OpenClientSession(first, "FIRST");
				TestSupport.OpenClientSession(second, "SECOND");
				// Make runs on first, so first is the session that holds the instances being
				// locked.
				Data d = Make(first);
				LockedOnce(IncidentDAO.Instance(), first, second, d.Inc);
				LockedOnce(AssignmentDAO.Instance(), first, second, d.A1);
				LockedOnce(IncidentTemplateDAO.Instance(), first, second, d.Tpl);
				LockedOnce(AssignmentTemplateDAO.Instance(), first, second, d.T1);
				// Here the DAO under test is the base WorkOrderTemplate DAO, given an assignment
				// template.
				LockedOnce<WorkOrderTemplate>(WorkOrderTemplateDAO.Instance(), first, second, d.U1);
			}
		}

		[Fact]
		public void StatusLookUps()
		{
			WorkOrderStatusDAO dao = WorkOrderStatusDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				WorkOrderStatus closed = Root(session, true);
				WorkOrderStatus open = Root(session, false);
				string name = TestSupport.Unique("status");
				// waiting is choosable under open, while done is closed under closed and is not
				// choosable. The choosable lists must therefore include the first and exclude the
				// second.
				WorkOrderStatus waiting = new WorkOrderStatus { Name = name, Parent = open, IsChoosable = true };
				WorkOrderStatus done = new WorkOrderStatus { Name = name + "x", Parent = closed, IsClosed = true };
				dao.Create(session, waiting);
				dao.Create(session, done);

				// The getters return the same instances Root produced in this session.
				Assert.Same(closed, dao.GetClosedStatus(session));
				Assert.Same(open, dao.GetOpenStatus(session));
				// done's name is name plus "x", so a single result shows that FindByName matches
				// whole names, not prefixes.
				Assert.Equal(new[] { waiting.Id }, dao.FindByName(session, name).Select(s => s.Id));
				Assert.Contains(dao.GetAllChoosable(session), s => s.Id == waiting.Id);
				Assert.DoesNotContain(dao.GetAllChoosable(session), s => s.Id == done.Id);
				Assert.Contains(dao.GetAllChoosableInfos(session), s => s.Id == waiting.Id && s.Name == name);
				Assert.DoesNotContain(dao.GetAllChoosableInfos(session), s => s.Id == done.Id);
				// Only the two roots are parentable; their new children are not.
				Assert.Equal(Sorted(Ids(closed, open)), Sorted(dao.GetAllParentable(session)));

				Assert.Contains(dao.GetAll(session), s => s.Id == done.Id);
				Assert.Contains(dao.GetAllInfos(session), s => s.Id == done.Id);
				WorkOrderStatusInfo info = dao.RetrieveInfo(session, waiting.Id);
				Assert.Same(waiting, dao.Convert(session, info));
				Assert.Single(dao.RemoveDuplicates(new WorkOrderStatusCollection { waiting, dao.Retrieve(other, waiting.Id) }));
				Assert.Single(dao.RemoveDuplicates(new WorkOrderStatusInfoCollection { info, dao.RetrieveInfo(other, waiting.Id) }));
			}
		}

		[Fact]
		public void TypeLookUps()
		{
			WorkOrderTypeDAO dao = WorkOrderTypeDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string name = TestSupport.Unique("type");
				WorkOrderType type = new WorkOrderType { Name = name };
				// sub reuses type's name under a parent. That makes the name alone ambiguous,
				// while name plus parent is not.
				WorkOrderType sub = new WorkOrderType { Name = name, Parent = type };
				// The hierarchy has three levels: type with no parent, sub under a type, and
				// category under a sub.
				WorkOrderType category = new WorkOrderType { Name = name + "c", Parent = sub };
				WorkOrderType type2 = new WorkOrderType { Name = name + "t" };
				foreach (WorkOrderType t in new[] { type, sub, category, type2 })
				{
					dao.Create(session, t);
				}

				// Filtering on the unique prefix keeps types from other runs out of the
				// comparison.
				Assert.Equal(Sorted(Ids(type, type2)), Sorted(dao.GetAllTypes(session).Where(t => t.Name.StartsWith(name))));
				Assert.Equal(Sorted(Ids(sub)), Sorted(dao.GetAllSubTypes(session).Cast<WorkOrderType>().Where(t => t.Name.StartsWith(name))));
				Assert.Equal(Sorted(Ids(category)), Sorted(dao.GetAllCategories(session).Cast<WorkOrderType>().Where(t => t.Name.StartsWith(name))));
				Assert.Equal(Sorted(Ids(type, category)), Sorted(dao.FindTypeInfos(session, Ids(type, category))));
				Assert.Equal(Sorted(Ids(sub)), Sorted(dao.FindByNameAndParent(session, name, type)));
				Assert.Equal(Sorted(Ids(type)), Sorted(dao.FindByNameAndNullParent(session, name)));
				Assert.Same(category, dao.GetByName(session, name + "c"));
				// GetByName throws ObjectNotFoundException when nothing matches, and
				// MultipleObjectsFoundException when type and sub share the name.
				Assert.Throws<ObjectNotFoundException>(() => dao.GetByName(session, name + "none"));
				Assert.Throws<MultipleObjectsFoundException>(() => dao.GetByName(session, name));

				Assert.Contains(dao.GetAll(session), t => t.Id == type2.Id);
				Assert.Contains(dao.GetAllInfos(session), t => t.Id == type2.Id);
				WorkOrderTypeInfo info = dao.RetrieveInfo(session, sub.Id);
				Assert.Same(sub, dao.Convert(session, info));
				Assert.Single(dao.RemoveDuplicates(new WorkOrderTypeCollection { sub, dao.Retrieve(other, sub.Id) }));
				Assert.Single(dao.RemoveDuplicates(new WorkOrderTypeInfoCollection { info, dao.RetrieveInfo(other, sub.Id) }));
			}
		}

		[Fact]
		public void TypesByNameWithNoParent()
		{
			WorkOrderTypeDAO dao = WorkOrderTypeDAO.Instance();
			using (DBSession session = new DBSession())
			{
				string name = TestSupport.Unique("root");
				WorkOrderType root = new WorkOrderType { Name = name };
				dao.Create(session, root);
				dao.Create(session, new WorkOrderType { Name = name, Parent = root });

				// A null parent matches only the top-level type and not its same-named child.
				Assert.Equal(Sorted(Ids(root)), Sorted(dao.FindByNameAndParent(session, name, null)));
			}
		}

		[Fact]
		public void PermissionsByIds()
		{
			WorkOrderPermissionDAO dao = WorkOrderPermissionDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				Data d = Make(session);
				WorkOrderPermission[] permissions = new WorkOrder[] { d.Inc, d.Inc2, d.A1, d.B1 }
					.Select(w => Save(session, new WorkOrderPermission { WorkOrder = w })).ToArray();
				session.Session.Flush();
				// Take(3) covers the permissions of Inc, Inc2 and A1. B1's permission is not
				// requested and must be absent.
				InBatchesOfTwo(() => Assert.Equal(Sorted(permissions.Take(3)), Sorted(dao.Get(session, Ids(permissions.Take(3).ToArray())))));
				Assert.Contains(dao.GetAll(session), p => p.Id == permissions[3].Id);
				Assert.Single(dao.RemoveDuplicates(new WorkOrderPermissionCollection { permissions[0], dao.Retrieve(other, permissions[0].Id) }));
			}
		}

		[Fact]
		public void AutoLogEntriesByWorkOrder()
		{
			WorkOrderAutoLogEntryDAO dao = WorkOrderAutoLogEntryDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				Incident incident = Save(session, new Incident());
				WorkOrderAutoLogEntry entry = Save(session, new WorkOrderAutoLogEntry { WorkOrder = incident });
				// This second entry, on another incident, and the asset log entry after it must
				// not appear. GetByWorkOrderId filters by work order, and GetAll by entry type.
				Save(session, new WorkOrderAutoLogEntry { WorkOrder = Save(session, new Incident()) });
				Save(session, new AssetAutoLogEntry());
				session.Session.Flush();
				Assert.Equal(new[] { entry.Id }, dao.GetByWorkOrderId(session, incident.Id).Select(e => e.Id));
				Assert.All(dao.GetAll(session), e => Assert.IsType<WorkOrderAutoLogEntry>(e));
				Assert.Single(dao.RemoveDuplicates(new WorkOrderAutoLogEntryCollection { entry, dao.Retrieve(other, entry.Id) }));
			}
		}

		[Fact]
		public void WorkOrderAssets()
		{
			WorkOrderAssetInfoDAO dao = WorkOrderAssetInfoDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				WorkOrderAssetInfo link = new WorkOrderAssetInfo { WorkOrder = Save(session, new Incident()), Asset = Save(session, new Asset()) };
				dao.Create(session, link);
				// The link must come back with the same asset reference it was created with.
				Assert.Contains(dao.GetAll(session), l => l.Id == link.Id && l.Asset.Id == link.Asset.Id);
				Assert.Single(dao.RemoveDuplicates(new WorkOrderAssetInfoCollection { link, dao.Retrieve(other, link.Id) }));
			}
		}

		[Fact]
		public void TaskBrowseViewListsWorkOrdersNotTemplates()
		{
			TaskBrowseViewDAO dao = TaskBrowseViewDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// Counting before Make lets existing rows be ignored. Make adds two incidents and
				// four assignments, six work orders in all, plus five templates, and only the six
				// may appear in the view.
				int before = dao.GetCount(session);
				Data d = Make(session);
				Assert.Equal(before + 6, dao.GetCount(session));
				TaskBrowseViewCollection all = dao.GetAll(session);
				Assert.Equal(before + 6, all.Count);
				Assert.Contains(all, v => v.Id == d.A1.Id);
				Assert.DoesNotContain(all, v => v.Id == d.Tpl.Id);
				// The view row and a Retrieve through other share A1's Id, so one remains.
				Assert.Single(dao.RemoveDuplicates(new TaskBrowseViewCollection { all.First(v => v.Id == d.A1.Id), dao.Retrieve(other, d.A1.Id) }));
			}
		}
	}
}
