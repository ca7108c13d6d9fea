/*
 * Integration tests of the user, technician, licence type, department, department number and
 * guided task log DAOs. Each test builds a few rows whose fields overlap in planned ways, so every
 * finder has a known expected set, and Ids sorts so results compare regardless of query order.
 * Most tests open a second DBSession and end with AssertDeduplicates, where the middle element is
 * the same row read on that other session. The lock test treats two DBSessions as two client
 * sessions, since each keeps its own connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DAO.Administration;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class AdministrationUserTests
	{
		/// <summary>
		/// Sorting makes comparisons independent of query order; a repeated object would still show
		/// as a repeated id.
		/// </summary>
		private static int[] Ids(IEnumerable<BusinessObject> objects)
		{
			return objects.Select(o => o.Id).OrderBy(i => i).ToArray();
		}

		private static int[] Ids(params BusinessObject[] objects)
		{
			return Ids((IEnumerable<BusinessObject>)objects);
		}

		/// <summary>
		/// Expects the middle element, the same row as first, to be dropped and first and other
		/// kept in order. new() lets the list be built by collection initializer; type arguments
		/// are explicit because dao.RemoveDuplicates is overloaded for full and Info collections.
		/// </summary>
		private static void AssertDeduplicates<T, C>(Func<C, C> removeDuplicates, T first, T copy, T other)
			where C : BOMCollection<T>, new()
		{
			Assert.Equal(new[] { first, other }, removeDuplicates(new C { first, copy, other }));
		}

		/// <summary>
		/// Callers read department.Id afterwards, so Create is relied on to set the id on the
		/// object.
		/// </summary>
		private static Department NewDepartment(DBSession session, string name, string number)
		{
			Department department = new Department { Name = name, Number = number };
			DepartmentDAO.Instance().Create(session, department);
			return department;
		}

		[Fact]
		public void UserLookUpsPickTheRightUsers()
		{
			UserDAO dao = UserDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string p = TestSupport.Unique("user");
				Department dept = NewDepartment(session, p, "1");
				// Taken first so the later check needs only the increase of one, whatever rows
				// other tests left.
				int licensedBefore = dao.GetLicensedCount(session);
				// a and b share email, Login, SID and DomainUser but differ in names and
				// department (b's is named p + "x"); c shares only a's department, and only a is
				// licensed.
				User a = new User { FullName = p + "a", DisplayName = p + "a", EmailAddress = p + "@a", Login = p, SID = p, DomainUser = "D\\" + p, Department = dept, IsLicensed = true };
				User b = new User { FullName = p + "b", DisplayName = p + "b", EmailAddress = p + "@a", Login = p, SID = p, DomainUser = "D\\" + p, Department = NewDepartment(session, p + "x", "1") };
				User c = new User { FullName = p + "c", DisplayName = p + "c", EmailAddress = p + "@c", Login = p + "c", SID = p + "c", DomainUser = "D\\" + p + "c", Department = dept };
				foreach (User u in new[] { a, b, c })
				{
					dao.Create(session, u);
				}

				Assert.Equal(a, dao.GetByFullName(session, p + "a"));
				// No full name equals p exactly, so GetByFullName throws instead of taking a
				// prefix match.
				Assert.Throws<ObjectNotFoundException>(() => dao.GetByFullName(session, p));
				Assert.Equal(Ids(a, b), Ids(dao.FindByEmailAddress(session, p + "@a")));
				// b matches by display name and c by email, so either condition suffices.
				Assert.Equal(Ids(b, c), Ids(dao.FindByDisplayNameOrEmailAddress(session, p + "b", p + "@c")));
				Assert.Equal(c, dao.GetBySID(session, p + "c"));
				Assert.Throws<MultipleObjectsFoundException>(() => dao.GetBySID(session, p));
				Assert.Equal(Ids(a, b), Ids(dao.FindBySID(session, p)));
				Assert.Equal(c, dao.GetByLogin(session, p + "c"));
				Assert.Equal(Ids(a, b), Ids(dao.GetAllByLogin(session, p)));
				// Given the department name p; b's department, named p + "x", is excluded.
				Assert.Equal(Ids(a, c), Ids(dao.GetByDepartment(session, p)));
				Assert.Equal(licensedBefore + 1, dao.GetLicensedCount(session));
				Assert.Equal(c, dao.GetByDomainUser(session, "D\\" + p + "c"));
				Assert.Equal(Ids(a, b), Ids(dao.FindByDomainUser(session, "D\\" + p)));
				// Four ids with a.Id twice must give three users, one per distinct id.
				InBatchesOfTwo(() => Assert.Equal(Ids(a, b, c), Ids(dao.Get(session, new IdCollection { c.Id, a.Id, b.Id, a.Id }))));

				UserInfo info = dao.RetrieveInfo(session, a.Id);
				Assert.Equal(p + "a", info.FullName);
				Assert.Equal(a, dao.Convert(session, info));
				Assert.Contains(dao.GetAllInfos(session), i => i.Id == c.Id);
				Assert.Contains(dao.GetAll(session), u => u.Id == c.Id);
				AssertDeduplicates<User, UserCollection>(dao.RemoveDuplicates, a, dao.Retrieve(other, a.Id), b);
				AssertDeduplicates<UserInfo, UserInfoCollection>(dao.RemoveDuplicates, info, dao.RetrieveInfo(other, a.Id), dao.RetrieveInfo(session, b.Id));
			}
		}

		[Fact]
		public void UserLockIsRefusedToAnotherClientSession()
		{
			UserDAO dao = UserDAO.Instance();
			using (DBSession first = new DBSession())
			using (DBSession second = new DBSession())
			{
				// Each DBSession keeps one connection for its life, so the names set here stay
				// tied to first and second.
				TestSupport.OpenClientSession(first, "FIRST");
				TestSupport.OpenClientSession(second, "SECOND");
				int id = (int)dao.Create(first, new User { FullName = TestSupport.Unique("locked") });

				// The second lock on the same row is refused, and seen then reports the holder's
				// name.
				Assert.True(dao.Lock(first, dao.Retrieve(first, id)));
				User seen = dao.Retrieve(second, id);
				Assert.False(dao.Lock(second, seen));
				Assert.Equal("FIRST", seen.LockedBy);
			}
		}

		[Fact]
		public void TechnicianLookUpsPickTheRightTechnicians()
		{
			TechnicianDAO dao = TechnicianDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string p = TestSupport.Unique("tech");
				Department dept = NewDepartment(session, p, "1");
				LicenseType named = new LicenseType { Value = LicenseTypeValue.Named };
				LicenseType concurrent = new LicenseType { Value = LicenseTypeValue.Concurrent };
				session.Session.Save(named);
				session.Session.Save(concurrent);
				// a and c hold named licences and b a concurrent one, so the named count rises by
				// 2.
				int namedBefore = dao.GetLicensedCount(session, LicenseTypeValue.Named);
				// a and b share Name, Login, SID and DomainUser; b has no email, no department and
				// a concurrent licence; c has an empty email.
				Technician a = new Technician { Name = p, Login = p, EmailAddress = p + "@a", SID = p, DomainUser = "D\\" + p, Department = dept, LicenseType = named };
				Technician b = new Technician { Name = p, Login = p, SID = p, DomainUser = "D\\" + p, LicenseType = concurrent };
				Technician c = new Technician { Name = p + "c", Login = p + "c", EmailAddress = "", SID = p + "c", DomainUser = "D\\" + p + "c", Department = dept, LicenseType = named };
				foreach (Technician t in new[] { a, b, c })
				{
					dao.Create(session, t);
				}

				Assert.Equal(Ids(a, b), Ids(dao.FindInfosByName(session, p)));
				Assert.Equal(c.Id, dao.GetInfoByLogin(session, p + "c").Id);
				Assert.Throws<MultipleObjectsFoundException>(() => dao.GetInfoByLogin(session, p));
				Assert.Throws<ObjectNotFoundException>(() => dao.GetInfoByLogin(session, p + "none"));
				Assert.Equal(c, dao.GetByName(session, p + "c"));
				Assert.Equal(Ids(a, b), Ids(dao.GetAllByName(session, p)));
				Assert.Equal(c, dao.GetByLogin(session, p + "c"));
				Assert.Equal(Ids(a, b), Ids(dao.GetAllByLogin(session, p)));
				Assert.Equal(Ids(a, c), Ids(dao.GetByDepartment(session, p)));
				Assert.Equal(namedBefore + 2, dao.GetLicensedCount(session, LicenseTypeValue.Named));
				// a's licence is named, giving 1; b's is concurrent, giving 0.
				Assert.Equal(1, dao.GetTechnicianLicensedCount(session, a.Id, LicenseTypeValue.Named));
				Assert.Equal(0, dao.GetTechnicianLicensedCount(session, b.Id, LicenseTypeValue.Named));
				TechnicianCollection withEmail = dao.GetAllTechniciansWithEmail(session);
				// b has no email and c an empty one; both are left out, so an empty string counts
				// as none.
				Assert.Contains(a, withEmail);
				Assert.DoesNotContain(b, withEmail);
				Assert.DoesNotContain(c, withEmail);
				InBatchesOfTwo(() => Assert.Equal(Ids(a, b, c), Ids(dao.Get(session, new IdCollection { c.Id, a.Id, b.Id, a.Id }))));
				Assert.Equal(c, dao.GetBySID(session, p + "c"));
				Assert.Equal(Ids(a, b), Ids(dao.FindBySID(session, p)));
				Assert.Equal(c, dao.GetByDomainUser(session, "D\\" + p + "c"));
				Assert.Equal(Ids(a, b), Ids(dao.FindByDomainUser(session, "D\\" + p)));

				TechnicianInfo info = dao.RetrieveInfo(session, a.Id);
				Assert.Equal(p, info.Login);
				Assert.Equal(a, dao.Convert(session, info));
				Assert.Contains(dao.GetAllInfos(session), i => i.Id == c.Id);
				Assert.Contains(c, dao.GetAll(session));
				AssertDeduplicates<Technician, TechnicianCollection>(dao.RemoveDuplicates, a, dao.Retrieve(other, a.Id), b);
				AssertDeduplicates<TechnicianInfo, TechnicianInfoCollection>(dao.RemoveDuplicates, info, dao.RetrieveInfo(other, a.Id), dao.RetrieveInfo(session, b.Id));
			}
		}

		[Fact]
		public void LicenseTypeIsFoundByValue()
		{
			LicenseTypeDAO dao = LicenseTypeDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			using (session.Session.BeginTransaction())
			{
				// Licence types are one row per value: hide the other tests' rows until the rollback.
				TestSupport.Sql(session, "update LicenseType set Value = 0");
				LicenseType named = new LicenseType { Value = LicenseTypeValue.Named };
				LicenseType concurrent = new LicenseType { Value = LicenseTypeValue.Concurrent };
				// Created inside the transaction, so other cannot read these rows.
				dao.Create(session, named);
				dao.Create(session, concurrent);

				Assert.Equal(named, dao.GetLicenseTypeByValue(session, LicenseTypeValue.Named));
				Assert.Equal(concurrent, dao.GetLicenseTypeByValue(session, LicenseTypeValue.Concurrent));

				LicenseTypeInfo info = dao.RetrieveInfo(session, named.Id);
				Assert.Equal(LicenseTypeValue.Named, info.Value);
				Assert.Equal(named, dao.Convert(session, info));
				Assert.Contains(dao.GetAllInfos(session), i => i.Id == concurrent.Id);
				Assert.Contains(concurrent, dao.GetAll(session));
				// Made on other, outside the transaction, so both sessions can read it; done after
				// the lookups by value so those saw a single Named row.
				int committed = (int)dao.Create(other, new LicenseType { Value = LicenseTypeValue.Named });
				AssertDeduplicates<LicenseType, LicenseTypeCollection>(dao.RemoveDuplicates, dao.Retrieve(session, committed), dao.Retrieve(other, committed), named);
				AssertDeduplicates<LicenseTypeInfo, LicenseTypeInfoCollection>(dao.RemoveDuplicates, dao.RetrieveInfo(session, committed), dao.RetrieveInfo(other, committed), info);
			}
		}

		[Fact]
		public void DepartmentsAreFoundByNameAndNumber()
		{
			DepartmentDAO dao = DepartmentDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string p = TestSupport.Unique("dept");
				// a and b share a name, a and c a number, so each finder expects a different pair.
				Department a = NewDepartment(session, p, p + "1");
				Department b = NewDepartment(session, p, p + "2");
				Department c = NewDepartment(session, p + "x", p + "1");

				Assert.Equal(Ids(a, b), Ids(dao.GetDepartmentsByName(session, p)));
				Assert.Equal(Ids(a, c), Ids(dao.GetDepartmentsByNumber(session, p + "1")));

				DepartmentInfo info = dao.RetrieveInfo(session, a.Id);
				Assert.Equal(p + "1", info.Number);
				Assert.Equal(a, dao.Convert(session, info));
				Assert.Contains(dao.GetAllInfos(session), i => i.Id == c.Id);
				Assert.Contains(c, dao.GetAll(session));
				AssertDeduplicates<Department, DepartmentCollection>(dao.RemoveDuplicates, a, dao.Retrieve(other, a.Id), b);
				AssertDeduplicates<DepartmentInfo, DepartmentInfoCollection>(dao.RemoveDuplicates, info, dao.RetrieveInfo(other, a.Id), dao.RetrieveInfo(session, b.Id));
			}
		}

		[Fact]
		public void DepartmentNumbersAreFoundByNumber()
		{
			DepartmentNumberDAO dao = DepartmentNumberDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				string p = TestSupport.Unique("num");
				// c's number extends p, so FindByNumber returning only a and b shows an exact
				// match.
				DepartmentNumber a = new DepartmentNumber { Number = p };
				DepartmentNumber b = new DepartmentNumber { Number = p };
				DepartmentNumber c = new DepartmentNumber { Number = p + "x" };
				foreach (DepartmentNumber n in new[] { a, b, c })
				{
					dao.Create(session, n);
				}

				Assert.Equal(Ids(a, b), Ids(dao.FindByNumber(session, p)));
				Assert.Equal(c, dao.Get(session, p + "x"));

				DepartmentNumberInfo info = dao.RetrieveInfo(session, a.Id);
				Assert.Equal(p, info.Number);
				Assert.Equal(a, dao.Convert(session, info));
				Assert.Contains(dao.GetAllInfos(session), i => i.Id == c.Id);
				Assert.Contains(c, dao.GetAll(session));
				AssertDeduplicates<DepartmentNumber, DepartmentNumberCollection>(dao.RemoveDuplicates, a, dao.Retrieve(other, a.Id), b);
				AssertDeduplicates<DepartmentNumberInfo, DepartmentNumberInfoCollection>(dao.RemoveDuplicates, info, dao.RetrieveInfo(other, a.Id), dao.RetrieveInfo(session, b.Id));
			}
		}

		[Fact]
		public void GuidedTaskLogsOfATechnicianWithAndWithoutTheSharedOnes()
		{
			GuidedTaskLogDAO dao = GuidedTaskLogDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				Technician tech = new Technician();
				Technician otherTech = new Technician();
				TechnicianDAO.Instance().Create(session, tech);
				TechnicianDAO.Instance().Create(session, otherTech);
				// own belongs to tech, others to otherTech, and shared has no technician.
				GuidedTaskLog own = new GuidedTaskLog { Technician = tech };
				GuidedTaskLog others = new GuidedTaskLog { Technician = otherTech };
				GuidedTaskLog shared = new GuidedTaskLog();
				foreach (GuidedTaskLog log in new[] { own, others, shared })
				{
					dao.Create(session, log);
				}

				// GetAllByTechnicianId adds logs with no technician to the technician's own, but
				// not other technicians' logs.
				Assert.Equal(Ids(own), Ids(dao.GetByTechnicianId(session, tech.Id)));
				GuidedTaskLogCollection all = dao.GetAllByTechnicianId(session, tech.Id);
				Assert.Contains(own, all);
				Assert.Contains(shared, all);
				Assert.DoesNotContain(others, all);
				Assert.Contains(others, dao.GetAll(session));
				AssertDeduplicates<GuidedTaskLog, GuidedTaskLogCollection>(dao.RemoveDuplicates, own, dao.Retrieve(other, own.Id), shared);
			}
		}
	}
}
