/*
 * Loads work order auto log entries through one lazily created shared instance built on BaseDAO.
 * Entries are fetched either all at once or by work order id through a named query, and
 * RemoveDuplicates filters a collection in memory.
 */
using System.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using Iesi.Collections;
namespace BrariVan.Core.DAO.HelpDesk
{
	public  class WorkOrderAutoLogEntryDAO: BaseDAO<WorkOrderAutoLogEntry>
	{
		private static WorkOrderAutoLogEntryDAO _instance;
		private WorkOrderAutoLogEntryDAO()
		{
		}

		public static WorkOrderAutoLogEntryDAO Instance()
		{
			if  (WorkOrderAutoLogEntryDAO._instance == null)
				WorkOrderAutoLogEntryDAO._instance = new WorkOrderAutoLogEntryDAO();
			return WorkOrderAutoLogEntryDAO._instance;
		}

		public WorkOrderAutoLogEntryCollection GetAll(DBSession session)
		{
			return new WorkOrderAutoLogEntryCollection(this.Retrieve(session, null));
		}

		/// <summary>
		/// Wraps the named query's results in AutoLogEntryCollection, not in
		/// WorkOrderAutoLogEntryCollection as GetAll does.
		/// </summary>
		public AutoLogEntryCollection GetByWorkOrderId(DBSession session, int workOrderId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter param_workOrderId = new NamedParameter("workOrderId", workOrderId);
			parameters.Add(param_workOrderId);
			return new AutoLogEntryCollection(this.Find(session, "WorkOrderAutoLogEntry.GetByWorkOrderId", parameters));
		}

		public WorkOrderAutoLogEntryCollection RemoveDuplicates(WorkOrderAutoLogEntryCollection collection)
		{
			// Duplicates are judged by Equals and GetHashCode, and the input order is not kept.
			HashedSet unique = new HashedSet(collection);
			WorkOrderAutoLogEntryCollection newCollection = new WorkOrderAutoLogEntryCollection();
			foreach (WorkOrderAutoLogEntry obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}

		public override string ToString()
		{
			return "WorkOrderAutoLogEntryDAO";
		}		
	}
}
