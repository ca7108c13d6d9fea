/*
 * Loads incident templates and their Info counterparts through one lazily created shared instance.
 * Besides single and whole-table lookups, Find takes a list of ids, drops repeats and runs a named
 * query once per batch. The batch size comes from configuration, and the results of all batches
 * are concatenated into one collection. The RemoveDuplicates overloads work in memory only.
 */
using System;

using System.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using Iesi.Collections;
	
namespace BrariVan.Core.DAO.HelpDesk
{
	public  class IncidentTemplateDAO: LockableDAO<IncidentTemplate>
	{
		private static IncidentTemplateDAO _instance;
		private IncidentTemplateDAO()
		{
		}

		public static IncidentTemplateDAO Instance()
		{
			if  (IncidentTemplateDAO._instance == null)
				IncidentTemplateDAO._instance = new IncidentTemplateDAO();
			return IncidentTemplateDAO._instance;
		}
	
		/// <summary>
		/// Reloads the full entity by the Info's Id through the inherited Retrieve.
		/// </summary>
		public IncidentTemplate Convert(DBSession session, IncidentTemplateInfo info)
		{
			return this.Retrieve(session, info.Id);
		}
	
		public IncidentTemplateInfo RetrieveInfo(DBSession session, object id)
		{
			if  (session == null)
				throw new ArgumentNullException("session");
	
			if  (id == null)
				throw new ArgumentNullException("id");
	
			IncidentTemplateInfo ret;
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
				ret = (IncidentTemplateInfo)da.RetrieveObject(session, 
					typeof(IncidentTemplateInfo), id);
	
			return ret;
		}

		public IncidentTemplateCollection GetAll(DBSession session)
		{
			return new IncidentTemplateCollection(this.Retrieve(session, null));
		}
		
		public IncidentTemplateInfoCollection GetAllInfos(DBSession session)
		{
			IncidentTemplateInfoCollection ret;
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
				ret = new IncidentTemplateInfoCollection(da.RetrieveObjects(session, typeof(IncidentTemplateInfo)));
	
			return ret;
		}

		public IncidentTemplateCollection Find (DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			// The parameter object is created and added to the list once. Only its Value is
			// replaced per batch, so every query reuses the same list.
			NamedParameter param_ids = new NamedParameter("ids", ids);
			parameters.Add(param_ids);
			// Remove duplicate id values to improve performance on queries
			IdCollection uniqueIds = ids.GetUniqueValues();
			IncidentTemplateCollection allIncidentTemplates= new IncidentTemplateCollection();

			int start=0;
			// Must be positive; with zero the loop below would never advance start.
			int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			// Example: 250 unique ids with a batch size of 100 give queries for 100, 100 and 50
			// ids. An empty id list runs no query and returns an empty collection.
			while (start < uniqueIds.Count)
			{
				// Takes either a full batch or whatever remains at the end of the list.
				int currentQueryCount = Math.Min(batchSize, uniqueIds.Count - start);
				System.Collections.Generic.List<int> currentValues = uniqueIds.GetRange(start, currentQueryCount);
				param_ids.Value = currentValues;

				IList retrievedObjects = this.Find(session, "IncidentTemplate.FindByIds", parameters);
				foreach (IncidentTemplate incidentTemplate in retrievedObjects)
				{
					allIncidentTemplates.Add(incidentTemplate);
				}
				start += currentQueryCount;
			}
			return allIncidentTemplates;
		}
		public IncidentTemplateCollection RemoveDuplicates(IncidentTemplateCollection collection)
		{
			// Duplicates are judged by each object's Equals and GetHashCode, and the input order
			// is not kept.
			HashedSet unique = new HashedSet(collection);
			IncidentTemplateCollection newCollection = new IncidentTemplateCollection();
			foreach (IncidentTemplate obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}

		public IncidentTemplateInfoCollection RemoveDuplicates(IncidentTemplateInfoCollection collection)
		{
			HashedSet unique = new HashedSet(collection);
			IncidentTemplateInfoCollection newCollection = new IncidentTemplateInfoCollection();
			foreach (IncidentTemplateInfo obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}

		public override string ToString()
		{
			return "IncidentTemplateDAO";
		}		
	}
}
