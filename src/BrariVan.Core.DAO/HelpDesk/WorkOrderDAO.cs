/*
 * Reads work orders and related incident and template data through the inherited Find and Retrieve
 * and a data access object from DataAccessFactory, all behind a single lazily created instance.
 * Methods that take an IdCollection share one pattern. They take the list GetUniqueValues returns
 * and cut it into slices of SQLInClauseBatchSize ids. They point the "ids" parameter at each slice
 * in turn, run the named query once per slice and append every row to one result. Methods that
 * take an incident or template id run one named query and then wrap the rows in a typed
 * collection, unbox them to ints or read a count from the first row. The RemoveDuplicates
 * overloads work only in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

using Iesi.Collections;

namespace BrariVan.Core.DAO.HelpDesk
{
	/// <summary>
	/// Data Access Object for WorkOrder.
	/// </summary>
	public class WorkOrderDAO : LockableDAO<WorkOrder>
	{
		#region Singleton pattern implementation

		/// <summary>
		/// Holds the shared instance; it stays null until the first call to Instance.
		/// </summary>
		private static WorkOrderDAO _instance;
        
		// Private constructor restricts instantiation from outside
		private WorkOrderDAO()
		{
		}

		/// <summary>
		/// The first call creates the instance and every later call returns that same object; the
		/// constructor is private, so this is the only way to obtain one.
		/// </summary>
		public static WorkOrderDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new WorkOrderDAO();
			}

			return _instance;
		}

		#endregion

		/// <summary>
		/// Loads the full entity for a summary record by its Id through the inherited Retrieve; a
		/// null info throws NullReferenceException before any lookup.
		/// </summary>
		public WorkOrder Convert(DBSession session, WorkOrderInfo info)
		{
			return Retrieve(session, info.Id);
		}

		public WorkOrderInfo RetrieveInfo(DBSession session, object id)
		{
			// Both arguments are checked before a data access object is opened, so a null session
			// or id fails with ArgumentNullException and nothing is created.
			if (session == null)
			{
				throw new System.ArgumentNullException("session");
			}

			if (id == null)
			{
				throw new System.ArgumentNullException("id");
			}

			WorkOrderInfo retVal = null;

			// The using block disposes the data access object even if RetrieveObject throws; a
			// non-null result of another type makes the cast throw InvalidCastException.
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				retVal = (WorkOrderInfo)da.RetrieveObject(session, typeof(WorkOrderInfo), id);
			}

			return retVal;
		}
        
		/// <summary>
		/// Passes null as the second argument of the inherited Retrieve and wraps whatever list it
		/// returns in a WorkOrderCollection.
		/// </summary>
		public WorkOrderCollection GetAll(DBSession session)
		{
			return new WorkOrderCollection(base.Retrieve(session, null));
		}

		public WorkOrderInfoCollection GetAllInfos(DBSession session)
		{
			WorkOrderInfoCollection returns = null;

			// The collection is built inside the using block, while the data access object is
			// still open.
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				returns = new WorkOrderInfoCollection(da.RetrieveObjects(session, typeof(WorkOrderInfo)));
			}

			return returns;
		}

		/// <summary>
		/// Returns the ids from the given list that the named query reports for lockIdentifier,
		/// querying in batches; an empty ids list runs no query and returns an empty collection.
		/// </summary>
		public IdCollection GetUnlockableWorkOrderIds(DBSession session, IdCollection ids, string lockIdentifier)
		{
			// Both parameters go into one list that is reused for every batch; only the value of
			// idsParam changes between queries, so the lock identifier is bound unchanged each
			// time.
			ArrayList parameters = new ArrayList();
			NamedParameter idsParam = new NamedParameter("ids", ids);
			parameters.Add(idsParam);
			NamedParameter lockIdentifierParam = new NamedParameter("lockIdentifier", lockIdentifier, NHibernate.NHibernateUtil.String);
			parameters.Add(lockIdentifierParam);

			// Batches are cut from the list GetUniqueValues returns, not from ids itself.
			IdCollection uniqueIds = ids.GetUniqueValues();
			IdCollection retVals = new IdCollection();
			int startIndex = 0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while (startIndex < uniqueIds.Count)
			{
				// The last batch takes whatever remains: with a batch size of 100 and 250 ids the
				// loop queries 100, 100 and then 50 ids, and startIndex goes 0, 100, 200, 250,
				// which ends the loop.
				int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - startIndex);
				List<int> batchIds = uniqueIds.GetRange(startIndex, thisBatchSize);
				// The value must be replaced before Find runs; otherwise the query would see the
				// previous batch, or on the first pass the whole ids collection set in the
				// constructor.
				idsParam.Value = batchIds;
				// A null result from Find is skipped; each row is unboxed to int, so a row of any
				// other type throws InvalidCastException.
				IList unlockableIds = Find(session, "WorkOrder.GetUnlockableWorkOrderIds", parameters);
				if (unlockableIds != null)
				{
					for (int ii = 0; ii < unlockableIds.Count; ii++)
					{
						retVals.Add((int)unlockableIds[ii]);
					}
				}

			    startIndex += thisBatchSize;
			}

			return retVals;
		}

		/// <summary>
		/// Same batching as GetUnlockableWorkOrderIds, but with the
		/// WorkOrder.GetWorkOrderIdsLockedByUser query; rows from every batch are appended to one
		/// IdCollection in batch order.
		/// </summary>
		public IdCollection GetWorkOrderIdsLockedByUser(DBSession session, IdCollection ids, string lockIdentifier)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter idsParam = new NamedParameter("ids", ids);
			parameters.Add(idsParam);
			NamedParameter lockIdentifierParam = new NamedParameter("lockIdentifier", lockIdentifier, NHibernate.NHibernateUtil.String);
			parameters.Add(lockIdentifierParam);

			IdCollection uniqueIds = ids.GetUniqueValues();
			IdCollection retVals = new IdCollection();
			int startIndex = 0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while (startIndex < uniqueIds.Count)
			{
				int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - startIndex);
				List<int> batchIds = uniqueIds.GetRange(startIndex, thisBatchSize);
				idsParam.Value = batchIds;
				IList retIds = Find(session, "WorkOrder.GetWorkOrderIdsLockedByUser", parameters);
				if (retIds != null)
				{
					for (int ii = 0; ii < retIds.Count; ii++)
					{
						retVals.Add((int)retIds[ii]);
					}
				}

			    startIndex += thisBatchSize;
			}

			return retVals;
		}

		/// <summary>
		/// Loads WorkOrderInfo rows for the given ids in batches of SQLInClauseBatchSize; the
		/// foreach casts each row to WorkOrderInfo, so a row of another type throws
		/// InvalidCastException.
		/// </summary>
		public WorkOrderInfoCollection GetInfos(DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter idsParam = new NamedParameter("ids", ids);
			parameters.Add(idsParam);

			IdCollection uniqueIds = ids.GetUniqueValues();
			WorkOrderInfoCollection infos = new WorkOrderInfoCollection();
			int startIndex = 0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while (startIndex < uniqueIds.Count)
			{
				int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - startIndex);
				List<int> batchIds = uniqueIds.GetRange(startIndex, thisBatchSize);
				idsParam.Value = batchIds;
				IList rows = Find(session, "WorkOrder.GetInfosForIds", parameters);
				foreach (WorkOrderInfo info in rows)
				{
					infos.Add(info);
				}

			    startIndex += thisBatchSize;
			}

			return infos;
		}

		/// <summary>
		/// Binds incidentId under the name incidentId and wraps the rows of
		/// Assignment.FindAllForIncident in a WorkOrderCollection.
		/// </summary>
		public WorkOrderCollection FindAll(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("incidentId", incidentId);
			parameters.Add(parentIdParam);

			return new WorkOrderCollection(Find(session, "Assignment.FindAllForIncident", parameters));
		}

		/// <summary>
		/// Returns the query's list as it is, untyped, so callers must know the shape of its rows.
		/// </summary>
		public IList GetAssignmentBillingInformation(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("incidentId", incidentId);
			parameters.Add(parentIdParam);

			return Find(session, "Assignment.GetAssignmentBillingInformation", parameters);
		}

		/// <summary>
		/// Keyed by an incident template id rather than an incident id, and the rows are wrapped as
		/// assignment templates rather than work orders.
		/// </summary>
		public AssignmentTemplateCollection FindAllAssignmentTemplates(DBSession session, int incidentTemplateId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("incidentTemplateId", incidentTemplateId);
			parameters.Add(parentIdParam);

			return new AssignmentTemplateCollection(Find(session, "AssignmentTemplate.FindAllForIncidentTemplate", parameters));
		}

		public WorkOrderInfoCollection FindAllInfos(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("incidentId", incidentId);
			parameters.Add(parentIdParam);

			return new WorkOrderInfoCollection(Find(session, "Assignment.FindAllInfosForIncident", parameters));
		}

		/// <summary>
		/// Takes the count from the first row the query returns, so at least one row is expected;
		/// an empty list fails at rows[0].
		/// </summary>
		public int GetAssignmentsCount(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parameterIncident = new NamedParameter("incidentId", incidentId);
			parameters.Add(parameterIncident);

			IList rows = Find(session, "Incident.GetAssignmentsCount", parameters);

			// System.Convert is spelled out because inside this class the bare name Convert
			// resolves to the instance method declared above; ToInt32 accepts any numeric type the
			// query yields, so a boxed long 3 becomes 3.
			return System.Convert.ToInt32(rows[0]);
		}

		/// <summary>
		/// Same as GetAssignmentsCount, but with the Incident.GetOpenAssignmentsCount query.
		/// </summary>
		public int GetOpenAssignmentsCount(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parameterIncident = new NamedParameter("incidentId", incidentId);
			parameters.Add(parameterIncident);

			IList rows = Find(session, "Incident.GetOpenAssignmentsCount", parameters);

			return System.Convert.ToInt32(rows[0]);
		}

		public AssignmentCollection FindOpenAssignments(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("incidentId", incidentId);
			parameters.Add(parentIdParam);

			return new AssignmentCollection(Find(session, "Incident.FindOpenAssignments", parameters));
		}

		/// <summary>
		/// Count for an incident template; like the incident counts, it reads only rows[0].
		/// </summary>
		public int GetAssignmentTemplateCount(DBSession session, int incidentTemplateId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parameterIncidentTemplate = new NamedParameter("incidentTemplateId", incidentTemplateId);
			parameters.Add(parameterIncidentTemplate);

			IList rows = Find(session, "AssignmentTemplate.GetAssignmentTemplateCount", parameters);

			return System.Convert.ToInt32(rows[0]);
		}

		public int GetOpenAssignmentTemplateCount(DBSession session, int incidentTemplateId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parameterIncidentTemplate = new NamedParameter("incidentTemplateId", incidentTemplateId);
			parameters.Add(parameterIncidentTemplate);

			IList rows = Find(session, "AssignmentTemplate.GetOpenAssignmentTemplateCount", parameters);

			return System.Convert.ToInt32(rows[0]);
		}

		/// <summary>
		/// Batched like GetInfos, but rows are copied into an ArrayList without a cast, so the list
		/// holds whatever objects the query yields.
		/// </summary>
		public IList FindAssignmentsForIncidentList(DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter idsParam = new NamedParameter("ids", ids);
			parameters.Add(idsParam);

			IdCollection uniqueIds = ids.GetUniqueValues();
			ArrayList list = new ArrayList();
			int startIndex = 0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while (startIndex < uniqueIds.Count)
			{
				int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - startIndex);
				List<int> batchIds = uniqueIds.GetRange(startIndex, thisBatchSize);
				idsParam.Value = batchIds;
				IList retRows = Find(session, "WorkOrder.FindAssignmentsForIncidentList", parameters);
				if (retRows != null)
				{
					for (int ii = 0; ii < retRows.Count; ii++)
					{
						list.Add(retRows[ii]);
					}
				}

			    startIndex += thisBatchSize;
			}

            return list;
		}

		/// <summary>
		/// Same batching and untyped result as FindAssignmentsForIncidentList, using the
		/// WorkOrder.FindAssignmentsForTemplateList query.
		/// </summary>
		public IList FindAssignmentsForTemplateList(DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter idsParam = new NamedParameter("ids", ids);
			parameters.Add(idsParam);

			IdCollection uniqueIds = ids.GetUniqueValues();
			ArrayList list = new ArrayList();
			int startIndex = 0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while (startIndex < uniqueIds.Count)
			{
				int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - startIndex);
				List<int> batchIds = uniqueIds.GetRange(startIndex, thisBatchSize);
				idsParam.Value = batchIds;
				IList retRows = Find(session, "WorkOrder.FindAssignmentsForTemplateList", parameters);
				if (retRows != null)
				{
					for (int ii = 0; ii < retRows.Count; ii++)
					{
						list.Add(retRows[ii]);
					}
				}

			    startIndex += thisBatchSize;
			}

            return list;
		}

		/// <summary>
		/// Batched over the given ids like the other list methods; each row is unboxed to int as it
		/// is added.
		/// </summary>
		public IdCollection FindIncidentsForAssignmentList(DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter idsParam = new NamedParameter("ids", ids);
			parameters.Add(idsParam);

			IdCollection uniqueIds = ids.GetUniqueValues();
			IdCollection returns = new IdCollection();
			int startIndex = 0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while (startIndex < uniqueIds.Count)
			{
				int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - startIndex);
				List<int> batchIds = uniqueIds.GetRange(startIndex, thisBatchSize);
				idsParam.Value = batchIds;
				IList retRows = Find(session, "WorkOrder.FindIncidentsForAssignmentList", parameters);
				if (retRows != null)
				{
					for (int ii = 0; ii < retRows.Count; ii++)
					{
						returns.Add((int)retRows[ii]);
					}
				}

			    startIndex += thisBatchSize;
			}

			return returns;
		}

		/// <summary>
		/// Overloads the inherited Find: this one takes an IdCollection and runs
		/// WorkOrder.FindByIds per batch, while the call inside passes a query name and parameter
		/// list and so resolves to the base overload.
		/// </summary>
		public WorkOrderCollection Find(DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter idsParam = new NamedParameter("ids", ids);
			parameters.Add(idsParam);

			IdCollection uniqueIds = ids.GetUniqueValues();
			WorkOrderCollection returns = new WorkOrderCollection();
			int startIndex = 0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while (startIndex < uniqueIds.Count)
			{
				int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - startIndex);
				List<int> batchIds = uniqueIds.GetRange(startIndex, thisBatchSize);
				idsParam.Value = batchIds;
				IList rows = Find(session, "WorkOrder.FindByIds", parameters);
				foreach (WorkOrder workOrder in rows)
				{
					returns.Add(workOrder);
				}

			    startIndex += thisBatchSize;
			}

			return returns;
		}

		/// <summary>
		/// Binds the value under the name parentId and runs the query once without batching; a null
		/// result yields an empty collection.
		/// </summary>
		public IdCollection FindAllAssignmentIdsForIncident(DBSession session, int parentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("parentId", parentId);
			parameters.Add(parentIdParam);

			IdCollection ids = new IdCollection();
			IList rows = Find(session, "Incident.FindAllAssignmentIdsForIncident", parameters);
			if (rows != null)
			{
				for (int ii = 0; ii < rows.Count; ii++)
				{
					ids.Add((int)rows[ii]);
				}
			}

			return ids;
		}

		/// <summary>
		/// Same as FindAllAssignmentIdsForIncident, but with the Incident.FindOpenAssignmentIds
		/// query.
		/// </summary>
		public IdCollection FindOpenAssignmentIds(DBSession session, int parentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("parentId", parentId);
			parameters.Add(parentIdParam);

			IdCollection ids = new IdCollection();
			IList rows = Find(session, "Incident.FindOpenAssignmentIds", parameters);
			if (rows != null)
			{
				for (int ii = 0; ii < rows.Count; ii++)
				{
					ids.Add((int)rows[ii]);
				}
			}

			return ids;
		}

		/// <summary>
		/// Returns the raw untyped list from Incident.FindAssignmentSummaries.
		/// </summary>
		public IList FindAssignmentSummaries(DBSession session, int parentId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter parentIdParam = new NamedParameter("parentId", parentId);
			parameters.Add(parentIdParam);

			return Find(session, "Incident.FindAssignmentSummaries", parameters);
		}

		/// <summary>
		/// Builds an Iesi HashedSet from the collection, so duplicates are decided by the entities'
		/// Equals and GetHashCode; the output follows the set's enumeration order, which need not
		/// match the input order.
		/// </summary>
		public WorkOrderCollection RemoveDuplicates(WorkOrderCollection collection)
		{
			HashedSet uniques = new HashedSet(collection);
			WorkOrderCollection retVal = new WorkOrderCollection();
            foreach (WorkOrder entity in uniques)
                retVal.Add(entity);

			return retVal;
		}

		/// <summary>
		/// Same as the WorkOrder overload, for WorkOrderInfo records.
		/// </summary>
		public WorkOrderInfoCollection RemoveDuplicates(WorkOrderInfoCollection collection)
		{
			HashedSet uniques = new HashedSet(collection);
			WorkOrderInfoCollection retVal = new WorkOrderInfoCollection();
            foreach (WorkOrderInfo entity in uniques)
                retVal.Add(entity);

			return retVal;
		}

		public override string ToString()
		{
			return "WorkOrderDAO";
		}
	}
}
