/*
 * Saves technicians with named and concurrent licenses and two users, opens four user sessions on
 * some of them, and checks each UserSessionDAO lookup against those sessions. idle and idleUser
 * get no session, and the logged-in lists must leave them out.
 */
using System.Linq;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DAO.Administration;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class UserSessionDAOTests
	{
		[Fact]
		public void LookUpsPickTheRightSessions()
		{
			UserSessionDAO dao = UserSessionDAO.Instance();
			using (DBSession session = new DBSession())
			{
				LicenseType named = new LicenseType { Value = LicenseTypeValue.Named };
				LicenseType concurrent = new LicenseType { Value = LicenseTypeValue.Concurrent };
				session.Session.Save(named);
				session.Session.Save(concurrent);
				Technician tech = new Technician { LicenseType = named };
				Technician tech2 = new Technician { LicenseType = concurrent };
				Technician idle = new Technician { LicenseType = named };
				User user = new User();
				User idleUser = new User();
				foreach (object o in new object[] { tech, tech2, idle, user, idleUser })
				{
					session.Session.Save(o);
				}
				session.Session.Flush();

				// The count is taken before any session exists, so rows that other tests left in
				// the shared database cancel out of the later comparison.
				int namedBefore = dao.GetTechniciansByLicenseTypeCount(session, LicenseTypeValue.Named);
				string principal = TestSupport.Unique("principal");
				// tech gets two sessions, which the lookups below must count or list only once.
				UserSession techSession = new UserSession { PrincipalName = principal, Technician = tech };
				UserSession techSession2 = new UserSession { PrincipalName = TestSupport.Unique("p"), Technician = tech };
				UserSession userSession = new UserSession { PrincipalName = principal + "u", User = user };
				UserSession otherTech = new UserSession { PrincipalName = TestSupport.Unique("p"), Technician = tech2 };
				foreach (UserSession s in new[] { techSession, techSession2, userSession, otherTech })
				{
					dao.Create(session, s);
				}

				Assert.Equal(new[] { techSession.Id, techSession2.Id }, dao.GetByTechnicianId(session, tech.Id).Select(s => s.Id));
				Assert.Equal(new[] { userSession.Id }, dao.GetByUserId(session, user.Id).Select(s => s.Id));

				TechnicianCollection loggedIn = dao.GetAllLoggedInTechnicians(session);
				// Single holds because tech has two sessions yet appears once in the logged-in
				// list.
				Assert.Single(loggedIn, t => t.Id == tech.Id);
				Assert.Contains(loggedIn, t => t.Id == tech2.Id);
				Assert.DoesNotContain(loggedIn, t => t.Id == idle.Id);
				UserCollection users = dao.GetAllLoggedInUsers(session);
				Assert.Contains(users, u => u.Id == user.Id);
				Assert.DoesNotContain(users, u => u.Id == idleUser.Id);

				// userSession's name is principal plus "u", so this shows the match is on the
				// whole name.
				Assert.Equal(new[] { techSession.Id }, dao.FindByPrincipalName(session, principal).Select(s => s.Id));
				// The name picks userSession, and the technician id picks both of tech's sessions.
				Assert.Equal(new[] { techSession.Id, techSession2.Id, userSession.Id },
					dao.FindByPrincipalNameOrTechnicianId(session, principal + "u", tech.Id).Select(s => s.Id).OrderBy(i => i));

				// The count rises by only one: tech counts once despite two sessions, and idle,
				// though named, has no session.
				Assert.Equal(namedBefore + 1, dao.GetTechniciansByLicenseTypeCount(session, LicenseTypeValue.Named));
				Assert.Equal(1, dao.GetCountById(session, userSession.Id));
				Assert.Equal(0, dao.GetCountById(session, -1));

				Assert.Equal(new[] { techSession.Id, userSession.Id },
					dao.RemoveDuplicates(new UserSessionCollection { techSession, userSession, dao.Retrieve(session, techSession.Id) }).Select(s => s.Id));
				Assert.Contains(dao.GetAll(session), s => s.Id == otherTech.Id);
			}
		}
	}
}
