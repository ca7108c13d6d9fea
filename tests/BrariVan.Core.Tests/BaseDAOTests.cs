/*
 * Checks the shared DAO operations through KnowledgeBaseTypeDAO and UserSessionDAO against the
 * database. It covers create, retrieve, update and delete with their Pre/Post events, retrieval
 * after a second session deletes a row, criteria retrieval with ordering and paging, and
 * named-query Find/Get with their not-found and several-found exceptions. Each test opens its own
 * DBSession in a using block. Names from TestSupport.Unique keep rows left by other tests or runs
 * out of the filtered assertions. The DAO instance is one static field, so handlers one test
 * attaches must come off again before other tests use it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Administration;
using BrariVan.Core.DAO.HelpDesk;
using BrariVan.Core.DataAccess;
using NHibernate.Criterion;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class BaseDAOTests
	{
		/// <summary>
		/// Shared by every test in the class, so event handlers attached to it stay attached until
		/// removed.
		/// </summary>
		private static readonly KnowledgeBaseTypeDAO Dao = KnowledgeBaseTypeDAO.Instance();

		[Fact]
		public void CreateRetrieveUpdateDeleteFireTheirEvents()
		{
			// Records the order in which the handlers fire; PreCreate adds the entity's name so
			// the assertion can tell which of the three creating calls raised it.
			List<string> events = new List<string>();
			CreatingEventHandler preCreate = (s, e) => events.Add("PreCreate " + ((KnowledgeBaseType)e.Object).Name);
			CreatedEventHandler postCreate = (s, e) => events.Add("PostCreate");
			UpdatingEventHandler preUpdate = (s, e) => events.Add("PreUpdate");
			UpdatedEventHandler postUpdate = (s, e) => events.Add("PostUpdate");
			DeletingEventHandler preDelete = (s, e) => events.Add("PreDelete");
			DeletedEventHandler postDelete = (s, e) => events.Add("PostDelete");
			Dao.PreCreate += preCreate; Dao.PostCreate += postCreate;
			Dao.PreUpdate += preUpdate; Dao.PostUpdate += postUpdate;
			Dao.PreDelete += preDelete; Dao.PostDelete += postDelete;
			// The handlers are removed in finally so a failed assertion can't leave them on the
			// shared Dao, where later tests would keep appending to this list.
			try
			{
				int id;
				KnowledgeBaseType loaded, persisted;
				using (DBSession session = new DBSession())
				{
					// Create, CreateAndLoad and Persist are all creating calls; each must raise
					// PreCreate then PostCreate, giving six entries in order. Create returns the
					// new key as an object, hence the int cast.
					id = (int)Dao.Create(session, new KnowledgeBaseType { Name = "Hardware" });
					loaded = Dao.CreateAndLoad(session, new KnowledgeBaseType { Name = "Software" });
					persisted = new KnowledgeBaseType { Name = "Network" };
					Dao.Persist(session, persisted);
				}
				Assert.Equal(new[] { "PreCreate Hardware", "PostCreate", "PreCreate Software", "PostCreate", "PreCreate Network", "PostCreate" }, events);
				// Checked after the session is disposed: Persist must have filled in Id on the
				// object passed to it, and CreateAndLoad returns an object with its Id set.
				Assert.True(id > 0 && loaded.Id > 0 && persisted.Id > 0);

				// A fresh session, so the values read here come from the database and not from the
				// first session's objects.
				using (DBSession session = new DBSession())
				{
					KnowledgeBaseType read = Dao.Retrieve(session, id);
					Assert.Equal("Hardware", read.Name);
					Assert.Equal("Software", Dao.Retrieve(session, loaded.Id).Name);
					read.Name = "Hardware faults";
					// Cleared after the creating calls so only the update and delete events below
					// are compared.
					events.Clear();
					Dao.Update(session, read);
					Dao.Delete(session, Dao.Retrieve(session, persisted.Id));
					Assert.Equal(new[] { "PreUpdate", "PostUpdate", "PreDelete", "PostDelete" }, events);
				}
				// A third session confirms the renamed row was stored and that Retrieve of a
				// deleted id gives null rather than throwing.
				using (DBSession session = new DBSession())
				{
					Assert.Equal("Hardware faults", Dao.Retrieve(session, id).Name);
					Assert.Null(Dao.Retrieve(session, persisted.Id));
				}
			}
			finally
			{
				Dao.PreCreate -= preCreate; Dao.PostCreate -= postCreate;
				Dao.PreUpdate -= preUpdate; Dao.PostUpdate -= postUpdate;
				Dao.PreDelete -= preDelete; Dao.PostDelete -= postDelete;
			}
		}

		[Fact]
		public void RetrieveAfterAnotherSessionDeletedTheRowReturnsNull()
		{
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// The row is created and later deleted through other, while session only reads it.
				int id = (int)Dao.Create(other, new KnowledgeBaseType { Name = TestSupport.Unique("deleted") });
				KnowledgeBaseType read = Dao.Retrieve(session, id);
				Assert.NotNull(Dao.RetrieveInfo(session, id));
				Dao.Delete(other, Dao.Retrieve(other, id));

				// Although session already holds read, Retrieve and RetrieveInfo must both give
				// null once the row is gone, and read must no longer be in the NHibernate session.
				Assert.Null(Dao.Retrieve(session, id));
				Assert.Null(Dao.RetrieveInfo(session, id));
				Assert.False(session.Session.Contains(read));
			}
		}

		[Fact]
		public void RetrieveTakesCriteriaOrdersAndPages()
		{
			// Only this test's five names start with the unique prefix, so the Like criterion
			// matches exactly these rows.
			string prefix = TestSupport.Unique("paged");
			using (DBSession session = new DBSession())
			{
				foreach (string name in new[] { "c", "a", "e", "b", "d" })
				{
					Dao.Create(session, new KnowledgeBaseType { Name = prefix + name });
				}
				// Contains the prefix but doesn't start with it: the Like criterion skips it,
				// while the GetAll count below includes it, giving 6 rather than 5.
				Dao.Create(session, new KnowledgeBaseType { Name = "other" + prefix });

				IList criteria = new ArrayList { Restrictions.Like("Name", prefix + "%") };
				IList orders = new ArrayList { Order.Desc("Name") };
				// Descending names give e, d, c, b, a; with both paging arguments 2 the call skips
				// two rows and returns two, so the page is c, b.
				IList page2 = Dao.Retrieve(session, criteria, orders, 2, 2);
				Assert.Equal(new[] { prefix + "c", prefix + "b" }, page2.Cast<KnowledgeBaseType>().Select(k => k.Name));
				// Paging arguments of 0, 0 return all five matches, so zero means no paging limit.
				Assert.Equal(5, Dao.Retrieve(session, criteria, orders, 0, 0).Count);
				Assert.Equal(5, Dao.Retrieve(session, criteria).Count);

				KnowledgeBaseTypeCollection all = Dao.GetAll(session);
				Assert.Equal(6, all.Count(k => k.Name.Contains(prefix)));
			}
		}

		[Fact]
		public void FindAndGetRunNamedQueries()
		{
			string principal = TestSupport.Unique("principal");
			UserSessionDAO dao = UserSessionDAO.Instance();
			using (DBSession session = new DBSession())
			{
				IList parameters = new ArrayList { new NamedParameter("principalName", principal) };

				// With no matching row, Get throws ObjectNotFoundException carrying
				// NoObjectFoundError instead of returning null.
				ObjectNotFoundException notFound = Assert.Throws<ObjectNotFoundException>(() => dao.Get(session, "UserSession.FindByPrincipalName", parameters));
				Assert.Equal(DataAccessErrorCode.NoObjectFoundError, notFound.ErrorCode);

				int id = (int)dao.Create(session, new UserSession { PrincipalName = principal });
				// A principal name with a suffix must not match, so the named query compares the
				// name exactly.
				dao.Create(session, new UserSession { PrincipalName = principal + "x" });
				Assert.Equal(id, dao.Get(session, "UserSession.FindByPrincipalName", parameters).Id);

				dao.Create(session, new UserSession { PrincipalName = principal });
				Assert.Equal(2, dao.Find(session, "UserSession.FindByPrincipalName", parameters).Count);
				// After a second row with the same principal, Find returns both, while Get throws
				// MultipleObjectsFoundException whose Count is 2.
				MultipleObjectsFoundException several = Assert.Throws<MultipleObjectsFoundException>(() => dao.Get(session, "UserSession.FindByPrincipalName", parameters));
				Assert.Equal(2, several.Count);
			}
		}
	}
}
