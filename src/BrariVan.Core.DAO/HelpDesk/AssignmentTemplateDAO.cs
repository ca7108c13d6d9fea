/*
 * Loads assignment templates and their Info counterparts through one lazily created shared
 * instance. Full entities come from the inherited Retrieve and Find of LockableDAO. Each Info
 * lookup opens its own DataAccess from DataAccessFactory and disposes it when the call returns.
 * Queries keyed by an incident template id bind one named parameter to a named query, and the two
 * count methods read the scalar from the first row. The RemoveDuplicates overloads work in memory
 * and never touch a session.
 */
using System;

using System.Collections;

using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using Iesi.Collections;
namespace BrariVan.Core.DAO.HelpDesk
{
	public  class AssignmentTemplateDAO: LockableDAO<AssignmentTemplate>
	{
		/// <summary>
		/// Set on the first Instance call and reused by every later call.
		/// </summary>
		private static AssignmentTemplateDAO _instance;
		private AssignmentTemplateDAO()
		{
		}

		/// <summary>
		/// Builds the instance on first use; the private constructor leaves this as the only way to
		/// get one.
		/// </summary>
		public static AssignmentTemplateDAO Instance()
		{
			if  (AssignmentTemplateDAO._instance == null)
				AssignmentTemplateDAO._instance = new AssignmentTemplateDAO();
			return AssignmentTemplateDAO._instance;
		}
	
		/// <summary>
		/// Reloads the full entity by the Info's Id, so a null info throws before any query runs.
		/// </summary>
		public AssignmentTemplate Convert(DBSession session, AssignmentTemplateInfo info)
		{
			return this.Retrieve(session, info.Id);
		}
	
		/// <summary>
		/// Both arguments are checked before a DataAccess is opened, and the loaded object is cast
		/// to the Info type.
		/// </summary>
		public AssignmentTemplateInfo RetrieveInfo(DBSession session, object id)
		{
			if  (session == null)
				throw new ArgumentNullException("session");
	
			if  (id == null)
				throw new ArgumentNullException("id");
	
			AssignmentTemplateInfo ret;
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
				ret = (AssignmentTemplateInfo)da.RetrieveObject(session, 
					typeof(AssignmentTemplateInfo), id);
	
			return ret;
		}

		public AssignmentTemplateCollection GetAll(DBSession session)
		{
			return new AssignmentTemplateCollection(this.Retrieve(session, null));
		}
		
		public AssignmentTemplateInfoCollection GetAllInfos(DBSession session)
		{
			AssignmentTemplateInfoCollection ret;
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
				ret = new AssignmentTemplateInfoCollection(da.RetrieveObjects(session, typeof(AssignmentTemplateInfo)));
	
			return ret;
		}


		/// <summary>
		/// The parameter name must match the one declared in the named query.
		/// </summary>
		public AssignmentTemplateCollection FindAllAssignmentTemplates(DBSession session, int incidentTemplateId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter param_incidentTemplateId = new NamedParameter("incidentTemplateId", incidentTemplateId);
			parameters.Add(param_incidentTemplateId);

			return new AssignmentTemplateCollection(this.Find(session, "AssignmentTemplate.FindAllForIncidentTemplate", parameters));
		}		

		public int GetAssignmentTemplateCount(DBSession session, int incidentTemplateId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter param_incidentTemplateId = new NamedParameter("incidentTemplateId", incidentTemplateId);
			parameters.Add(param_incidentTemplateId);

			// The named query must return at least one row, because the count is read from element
			// 0 and converted; an empty result fails on the index.
			IList counts = this.Find(session, "AssignmentTemplate.GetAssignmentTemplateCount", parameters);
			return System.Convert.ToInt32(counts[0]);
		}

		public int GetOpenAssignmentTemplateCount(DBSession session, int incidentTemplateId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter param_incidentTemplateId = new NamedParameter("incidentTemplateId", incidentTemplateId);
			parameters.Add(param_incidentTemplateId);

			IList counts = this.Find(session, "AssignmentTemplate.GetOpenAssignmentTemplateCount", parameters);
			return System.Convert.ToInt32(counts[0]);
		}

		public AssignmentTemplateCollection RemoveDuplicates(AssignmentTemplateCollection collection)
		{
			// Duplicates are judged by each template's Equals and GetHashCode, and the rebuilt
			// collection follows set enumeration order rather than input order.
			HashedSet unique = new HashedSet(collection);
			AssignmentTemplateCollection newCollection = new AssignmentTemplateCollection();
			foreach (AssignmentTemplate obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}

		public AssignmentTemplateInfoCollection RemoveDuplicates(AssignmentTemplateInfoCollection collection)
		{
			HashedSet unique = new HashedSet(collection);
			AssignmentTemplateInfoCollection newCollection = new AssignmentTemplateInfoCollection();
			foreach (AssignmentTemplateInfo obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}

		public override string ToString()
		{
			return "AssignmentTemplateDAO";
		}		
	}
}
