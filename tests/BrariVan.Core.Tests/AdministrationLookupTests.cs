/*
 * Integration tests of the administration lookup DAOs, run against the database that DBSession
 * opens: each test creates its own rows through a DAO and checks that the finders return them.
 * CheckNamedLookup drives the name-keyed DAOs through dynamic calls, so one helper serves DAOs of
 * different types. Both it and the typed tests end with CheckGetAll, which checks GetAll and then
 * RemoveDuplicates. Nothing created here is deleted, so whole-table results are checked by subset
 * or intersection with the test's own ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DAO.Administration;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class AdministrationLookupTests
	{
		/// <summary>
		/// The argument is typed object so callers holding a dynamic value cast it and keep the
		/// call statically bound, getting a typed List back in the collection's order.
		/// </summary>
		private static List<int> Ids(object items)
		{
			return ((IEnumerable<BusinessObject>)items).Select(o => o.Id).ToList();
		}

		/// <summary>
		/// GetAll holds the given records, and RemoveDuplicates drops a copy of one read on another session.
		/// </summary>
		private static void CheckGetAll(dynamic dao, DBSession session, params int[] ids)
		{
			// Other tests' rows may be present, so only inclusion is checked; Assert.Subset takes
			// the superset first.
			dynamic all = dao.GetAll(session);
			Assert.Subset(new HashSet<int>(Ids((object)all)), new HashSet<int>(ids));
			int count = all.Count;
			// A separate NHibernate session gives a different instance for the row of ids[0];
			// RemoveDuplicates must still return the count taken before the add, e.g. 5 rows plus
			// the copy gives 5.
			using (DBSession other = new DBSession())
			{
				all.Add(dao.Retrieve(other, ids[0]));
				Assert.Equal(count, Ids((object)dao.RemoveDuplicates(all)).Count);
			}
		}

		/// <summary>
		/// FindByName, Get(name) if the DAO has it, GetAll, the Info calls and RemoveDuplicates of a lookup by name.
		/// </summary>
		private static void CheckNamedLookup(dynamic dao, Func<string, object> make, bool hasGet)
		{
			using (DBSession session = new DBSession())
			{
				// The exact-set assertion below holds only if no other row carries this name.
				string name = TestSupport.Unique("lookup");
				// a and b share a name and c's name extends it, so FindByName returning just a and
				// b shows the match is on the whole name, not a prefix.
				int a = (int)dao.Create(session, (dynamic)make(name));
				int b = (int)dao.Create(session, (dynamic)make(name));
				int c = (int)dao.Create(session, (dynamic)make(name + "c"));
				Assert.Equal(new[] { a, b }, Ids((object)dao.FindByName(session, name)).OrderBy(i => i));
				if (hasGet)
				{
					Assert.Equal(c, (int)dao.Get(session, name + "c").Id);
				}
				CheckGetAll(dao, session, a, b, c);

				dynamic info = dao.RetrieveInfo(session, c);
				Assert.Equal(name + "c", (string)info.Name);
				Assert.Equal(c, (int)dao.Convert(session, info).Id);
				dynamic infos = dao.GetAllInfos(session);
				Assert.Subset(new HashSet<int>(Ids((object)infos)), new HashSet<int> { a, b, c });
				int count = infos.Count;
				// The info added is already in the list, so the count must not grow.
				infos.Add(info);
				Assert.Equal(count, Ids((object)dao.RemoveDuplicates(infos)).Count);
			}
		}

		[Fact] public void Location() { CheckNamedLookup(LocationDAO.Instance(), n => new Location { Name = n }, true); }
		[Fact] public void Network() { CheckNamedLookup(NetworkDAO.Instance(), n => new Network { Name = n }, true); }
		[Fact] public void Priority() { CheckNamedLookup(PriorityDAO.Instance(), n => new Priority { Name = n }, false); }
		[Fact] public void Vendor() { CheckNamedLookup(VendorDAO.Instance(), n => new Vendor { Name = n }, true); }
		[Fact] public void UserLookup1() { CheckNamedLookup(UserLookup1DAO.Instance(), n => new UserLookup1 { Name = n }, false); }
		[Fact] public void UserLookup2() { CheckNamedLookup(UserLookup2DAO.Instance(), n => new UserLookup2 { Name = n }, false); }
		[Fact] public void UserLookup3() { CheckNamedLookup(UserLookup3DAO.Instance(), n => new UserLookup3 { Name = n }, false); }
		[Fact] public void UserLookup4() { CheckNamedLookup(UserLookup4DAO.Instance(), n => new UserLookup4 { Name = n }, false); }
		[Fact] public void UserLookup5() { CheckNamedLookup(UserLookup5DAO.Instance(), n => new UserLookup5 { Name = n }, false); }
		[Fact] public void UserLookup6() { CheckNamedLookup(UserLookup6DAO.Instance(), n => new UserLookup6 { Name = n }, false); }
		[Fact] public void UserLookup7() { CheckNamedLookup(UserLookup7DAO.Instance(), n => new UserLookup7 { Name = n }, false); }
		[Fact] public void UserLookup8() { CheckNamedLookup(UserLookup8DAO.Instance(), n => new UserLookup8 { Name = n }, false); }

		[Fact]
		public void Policy()
		{
			PolicyDAO dao = PolicyDAO.Instance();
			using (DBSession session = new DBSession())
			{
				string name = TestSupport.Unique("policy");
				// shared and hidden share a name and only shared is public; main has its own name
				// and is the public default.
				int shared = (int)dao.Create(session, new Policy { Name = name, IsPublic = true });
				int hidden = (int)dao.Create(session, new Policy { Name = name });
				int main = (int)dao.Create(session, new Policy { Name = name + "d", IsDefault = true, IsPublic = true });

				Assert.Equal(main, dao.GetDefault(session).Id);
				Assert.Equal(main, dao.GetById(session, main).Id);
				Assert.Equal(main, dao.Get(session, name + "d").Id);
				// Intersect drops other tests' public policies and keeps the result's order, hence
				// the OrderBy; hidden is absent because it is not public.
				Assert.Equal(new[] { shared, main }, Ids(dao.GetAllPublic(session)).Intersect(new[] { shared, hidden, main }).OrderBy(i => i));
				// main's name only starts with name, so it is left out.
				Assert.Equal(new[] { shared, hidden }, Ids(dao.GetPoliciesByName(session, name)).OrderBy(i => i));

				Assert.Equal(main, dao.GetDefaultInfo(session).Id);
				Assert.Equal(main, dao.GetInfo(session, name + "d").Id);
				// Two matches and no match each throw rather than giving the first row or null.
				Assert.Throws<MultipleObjectsFoundException>(() => dao.GetInfo(session, name));
				Assert.Throws<ObjectNotFoundException>(() => dao.GetInfo(session, name + "x"));
				Assert.Equal(new[] { shared, main }, Ids(dao.GetAllPublicInfos(session)).Intersect(new[] { shared, hidden, main }).OrderBy(i => i));
				Assert.Equal(new[] { shared, hidden }, Ids(dao.GetPolicyInfosByName(session, name)).OrderBy(i => i));

				CheckGetAll(dao, session, shared, hidden, main);
				PolicyInfo info = dao.RetrieveInfo(session, main);
				Assert.Equal(main, dao.Convert(session, info).Id);
				PolicyInfoCollection infos = dao.GetAllInfos(session);
				int count = infos.Count;
				infos.Add(info);
				Assert.Equal(count, dao.RemoveDuplicates(infos).Count);
			}
		}

		[Fact]
		public void Announcement()
		{
			AnnouncementDAO dao = AnnouncementDAO.Instance();
			DateTime day = new DateTime(2091, 3, 10);
			using (DBSession session = new DBSession())
			{
				// Posted two days before, one day before and one day after day; only old and
				// future are shown in self-service.
				int old = (int)dao.Create(session, new Announcement { PostedDate = day.AddDays(-2), ShowInSelfService = true });
				int recent = (int)dao.Create(session, new Announcement { PostedDate = day.AddDays(-1) });
				int future = (int)dao.Create(session, new Announcement { PostedDate = day.AddDays(1), ShowInSelfService = true });
				int[] mine = { old, recent, future };

				// Intersect keeps GetAllSorted's order, so newest-first order is itself checked.
				Assert.Equal(new[] { future, recent, old }, Ids(dao.GetAllSorted(session)).Intersect(mine));
				Assert.Equal(new[] { future, old }, Ids(dao.GetAllSelfServiceSorted(session)).Intersect(mine));
				// From day minus 36 hours to day, old (minus 48) and future (plus 24) fall outside
				// and recent (minus 24) inside, giving 1; over minus three days to plus one day
				// all three count, so a posting exactly at the upper bound is included.
				Assert.Equal(1, dao.GetNewAnnouncementCount(session, day.AddHours(-36), day));
				Assert.Equal(3, dao.GetNewAnnouncementCount(session, day.AddDays(-3), day.AddDays(1)));
				CheckGetAll(dao, session, mine);
			}
		}

		[Fact]
		public void OperatingSchedule()
		{
			OperatingScheduleDAO dao = OperatingScheduleDAO.Instance();
			using (DBSession session = new DBSession())
			{
				int other = (int)dao.Create(session, new OperatingSchedule());
				int master = (int)dao.Create(session, new OperatingSchedule { IsMaster = true });
				Assert.Equal(master, dao.GetMasterSchedule(session).Id);
				CheckGetAll(dao, session, other, master);
			}
		}

		[Fact]
		public void OperatingDay()
		{
			using (DBSession session = new DBSession())
			{
				OperatingDayDAO dao = OperatingDayDAO.Instance();
				CheckGetAll(dao, session, (int)dao.Create(session, new OperatingDay()), (int)dao.Create(session, new OperatingDay()));
			}
		}

		[Fact]
		public void ScheduledHoliday()
		{
			using (DBSession session = new DBSession())
			{
				ScheduledHolidayDAO dao = ScheduledHolidayDAO.Instance();
				CheckGetAll(dao, session, (int)dao.Create(session, new ScheduledHoliday()), (int)dao.Create(session, new ScheduledHoliday()));
			}
		}
	}
}
