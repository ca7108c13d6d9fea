/*
 * Runs one demo sequence on a single DBSession. It first opens a client session, then creates a
 * knowledge-base type, locks it, reads it back through its Info view and unlocks it.
 */
using System;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DAO.Administration;
using BrariVan.Core.DAO.HelpDesk;
using BrariVan.Core.DataAccess;

namespace QuickStart
{
	/// <summary>
	/// Opens a client session, saves a knowledge-base type, locks it and reads it back through its Info.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			using (DBSession session = new DBSession())
			{
				UserSession userSession = new UserSession { PrincipalName = "quickstart", CompFlag = "QUICKSTART" };
				// Comes before the lock, so the lock is taken for this client session and LockedBy
				// should show its CompFlag, QUICKSTART.
				UserSessionDAO.Instance().Create(session, userSession);
				Console.WriteLine("Client session {0} opened as {1}", userSession.Id, userSession.CompFlag);

				KnowledgeBaseTypeDAO dao = KnowledgeBaseTypeDAO.Instance();
				int id = (int)dao.Create(session, new KnowledgeBaseType { Name = "How-to articles" });
				Console.WriteLine("Saved knowledge-base type {0}", id);

				KnowledgeBaseType locked = dao.Retrieve(session, id, true);
				Console.WriteLine("Locked: {0}, by {1}", locked.IsCurrentlyLocked, locked.LockedBy);

				KnowledgeBaseTypeInfo info = dao.RetrieveInfo(session, id);
				Console.WriteLine("Read back: {0} \"{1}\"", info.Id, info.Name);

				dao.Unlock(session, locked);
				// Prints True only if LockedBy on the object held here is null after Unlock.
				Console.WriteLine("Unlocked: {0}", locked.LockedBy == null);
			}
		}
	}
}
