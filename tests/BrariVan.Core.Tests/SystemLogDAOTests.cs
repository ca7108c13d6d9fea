/*
 * Creates three log messages on one session and checks that the context and event-type finders,
 * GetAll and RemoveDuplicates pick out the right ones. A second session supplies separate copies
 * of the same records.
 */
using System.Linq;
using BrariVan.Core.BOM.SystemLog;
using BrariVan.Core.DAO.SystemLog;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class SystemLogDAOTests
	{
		[Fact]
		public void MessagesByContextAndEventType()
		{
			SystemLogMessageDAO dao = SystemLogMessageDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				int warning = (int)dao.Create(session, new SystemLogMessage { Context = Context.HelpDesk, EventType = EventType.Warning });
				int error = (int)dao.Create(session, new SystemLogMessage { Context = Context.HelpDesk, EventType = EventType.Error });
				int inventory = (int)dao.Create(session, new SystemLogMessage { Context = Context.Inventory, EventType = EventType.Error });
				int[] mine = { warning, error, inventory };

				// Intersect with this test's ids drops rows other tests left in the shared
				// database and keeps the query's order, so warning must come back before error.
				Assert.Equal(new[] { warning, error }, dao.FindMessagesByContext(session, Context.HelpDesk).Select(m => m.Id).Intersect(mine));
				Assert.Equal(new[] { error }, dao.FindMessagesByContextAndEventType(session, Context.HelpDesk, EventType.Error).Select(m => m.Id).Intersect(mine));
				Assert.Contains(dao.GetAll(session), m => m.Id == inventory);
				SystemLogMessageCollection messages = new SystemLogMessageCollection
					{ dao.Retrieve(session, warning), dao.Retrieve(other, warning), dao.Retrieve(other, error) };
				// The copies of warning from both sessions collapse into one, and the first
				// occurrence of each id is kept.
				Assert.Equal(new[] { warning, error }, dao.RemoveDuplicates(messages).Select(m => m.Id));
			}
		}
	}
}
