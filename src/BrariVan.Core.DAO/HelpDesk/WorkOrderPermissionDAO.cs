/*
 * Loads work order permissions through one lazily created shared instance built on BaseDAO. Get
 * fetches permissions for a list of ids: it drops repeats, runs a named query once per configured
 * batch size and appends each batch's rows to one collection. RemoveDuplicates filters a
 * collection in memory.
 */
using System;
using System.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using Iesi.Collections;
namespace BrariVan.Core.DAO.HelpDesk
{
	public  class WorkOrderPermissionDAO: BaseDAO<WorkOrderPermission>
	{
		private static WorkOrderPermissionDAO _instance;
		private WorkOrderPermissionDAO()
		{
		}

		public static WorkOrderPermissionDAO Instance()
		{
			if  (WorkOrderPermissionDAO._instance == null)
				WorkOrderPermissionDAO._instance = new WorkOrderPermissionDAO();
			return WorkOrderPermissionDAO._instance;
		}

		public WorkOrderPermissionCollection GetAll(DBSession session)
		{
			return new WorkOrderPermissionCollection(this.Retrieve(session, null));
		}

		public WorkOrderPermissionCollection Get(DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			// Created once; each pass of the loop below swaps in the current batch as its Value.
			NamedParameter param_ids = new NamedParameter("ids", ids);
			parameters.Add(param_ids);
			// Remove duplicate id values to improve performance on queries
			IdCollection uniqueIds = ids.GetUniqueValues();

			WorkOrderPermissionCollection allWorkOrderPermissions = new WorkOrderPermissionCollection();

			int start=0;
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			// Example: 7 unique ids with a batch size of 3 give queries for 3, 3 and 1 ids. No ids
			// means no query and an empty result.
			while (start < uniqueIds.Count)
			{
				int currentQueryCount = Math.Min(batchSize, uniqueIds.Count - start);
				System.Collections.Generic.List<int> currentValues = uniqueIds.GetRange(start, currentQueryCount);
				param_ids.Value = currentValues;

				IList queriedobjs = this.Find(session, "WorkOrderPermission.GetForIds", parameters);
                foreach (WorkOrderPermission obj in queriedobjs)
                {
                    allWorkOrderPermissions.Add(obj);
                }

				start += currentQueryCount;
			}
			return allWorkOrderPermissions;
		}
		public WorkOrderPermissionCollection RemoveDuplicates(WorkOrderPermissionCollection collection)
		{
			// Equality comes from each permission's Equals and GetHashCode, and the input order is
			// not kept.
			HashedSet unique = new HashedSet(collection);
			WorkOrderPermissionCollection newCollection = new WorkOrderPermissionCollection();
			foreach (WorkOrderPermission obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}
		public override string ToString()
		{
			return "WorkOrderPermissionDAO";
		}		
	}
}
