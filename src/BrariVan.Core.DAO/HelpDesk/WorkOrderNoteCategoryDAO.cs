/*
 * Loads work order note categories and their Info counterparts through one lazily created shared
 * instance. Full entities come from the inherited Retrieve and Find of BaseDAO. Info objects come
 * from a DataAccess that is opened and disposed on each call. Four finders search by a description
 * string and differ only in the named query they run, each under its own prefix. All four wrap
 * their results in WorkOrderNoteCategoryCollection, and RemoveDuplicates works in memory.
 */
using System;

using System.Collections;

using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using Iesi.Collections;
namespace BrariVan.Core.DAO.HelpDesk
{
	public  class WorkOrderNoteCategoryDAO: BaseDAO<WorkOrderNoteCategory>
	{
		/// <summary>
		/// Set on the first Instance call and reused afterwards.
		/// </summary>
		private static WorkOrderNoteCategoryDAO _instance;
		private WorkOrderNoteCategoryDAO()
		{
		}

		public static WorkOrderNoteCategoryDAO Instance()
		{
			if  (WorkOrderNoteCategoryDAO._instance == null)
				WorkOrderNoteCategoryDAO._instance = new WorkOrderNoteCategoryDAO();
			return WorkOrderNoteCategoryDAO._instance;
		}
	
		/// <summary>
		/// Reloads the full entity by the Info's Id, so a null info throws before any query runs.
		/// </summary>
		public WorkOrderNoteCategory Convert(DBSession session, WorkOrderNoteCategoryInfo info)
		{
			return this.Retrieve(session, info.Id);
		}
	
		/// <summary>
		/// Session and id are checked first, so a missing argument raises ArgumentNullException
		/// before a DataAccess is opened.
		/// </summary>
		public WorkOrderNoteCategoryInfo RetrieveInfo(DBSession session, object id)
		{
			if  (session == null)
				throw new ArgumentNullException("session");
	
			if  (id == null)
				throw new ArgumentNullException("id");
	
			WorkOrderNoteCategoryInfo ret;
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
				ret = (WorkOrderNoteCategoryInfo)da.RetrieveObject(session, 
					typeof(WorkOrderNoteCategoryInfo), id);
	
			return ret;
		}

		public WorkOrderNoteCategoryCollection GetAll(DBSession session)
		{
			return new WorkOrderNoteCategoryCollection(this.Retrieve(session, null));
		}
		
		/// <summary>
		/// Opens its own DataAccess for the Info type instead of going through the inherited
		/// Retrieve that GetAll uses.
		/// </summary>
		public WorkOrderNoteCategoryInfoCollection GetAllInfos(DBSession session)
		{
			WorkOrderNoteCategoryInfoCollection ret;
			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
				ret = new WorkOrderNoteCategoryInfoCollection(da.RetrieveObjects(session, typeof(WorkOrderNoteCategoryInfo)));
	
			return ret;
		}


		public WorkOrderNoteCategoryCollection FindWorkOrderNoteCategoriesByName(DBSession session, string desc)
		{
			ArrayList parameters = new ArrayList();
			// The NHibernate String type is given explicitly, so the parameter is bound as a
			// string rather than having its type inferred from the value.
			NamedParameter param_desc = new NamedParameter("desc", desc, NHibernate.NHibernateUtil.String);
			parameters.Add(param_desc);

			return new WorkOrderNoteCategoryCollection(this.Find(session, "WorkOrderNoteCategory.FindWorkOrderNoteCategoriesByName", parameters));
		}

		/// <summary>
		/// Binds desc the same way as the finder above but runs the query registered under the
		/// ResolutionWorkOrderNoteCategory prefix.
		/// </summary>
		public WorkOrderNoteCategoryCollection FindResolutionWorkOrderNoteCategoriesByName(DBSession session, string desc)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter param_desc = new NamedParameter("desc", desc, NHibernate.NHibernateUtil.String);
			parameters.Add(param_desc);

			return new WorkOrderNoteCategoryCollection(this.Find(session, "ResolutionWorkOrderNoteCategory.FindResolutionWorkOrderNoteCategoriesByName", parameters));
		}

		/// <summary>
		/// Runs the IssueDescriptionWorkOrderNoteCategory query, and the result still comes back as
		/// a WorkOrderNoteCategoryCollection.
		/// </summary>
		public WorkOrderNoteCategoryCollection FindIssueDescriptionWorkOrderNoteCategoriesByName(DBSession session, string desc)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter param_desc = new NamedParameter("desc", desc, NHibernate.NHibernateUtil.String);
			parameters.Add(param_desc);

			return new WorkOrderNoteCategoryCollection(this.Find(session, "IssueDescriptionWorkOrderNoteCategory.FindIssueDescriptionWorkOrderNoteCategoriesByName", parameters));
		}

		/// <summary>
		/// Runs the TechnicianWorkOrderNoteCategory query with the same single desc parameter.
		/// </summary>
		public WorkOrderNoteCategoryCollection FindTechnicianWorkOrderNoteCategoriesByName(DBSession session, string desc)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter param_desc = new NamedParameter("desc", desc, NHibernate.NHibernateUtil.String);
			parameters.Add(param_desc);

			return new WorkOrderNoteCategoryCollection(this.Find(session, "TechnicianWorkOrderNoteCategory.FindTechnicianWorkOrderNoteCategoriesByName", parameters));
		}

		public WorkOrderNoteCategoryCollection RemoveDuplicates(WorkOrderNoteCategoryCollection collection)
		{
			// Duplicates are judged by each category's Equals and GetHashCode, and the input order
			// is not kept.
			HashedSet unique = new HashedSet(collection);
			WorkOrderNoteCategoryCollection newCollection = new WorkOrderNoteCategoryCollection();
			foreach (WorkOrderNoteCategory obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}

		public WorkOrderNoteCategoryInfoCollection RemoveDuplicates(WorkOrderNoteCategoryInfoCollection collection)
		{
			HashedSet unique = new HashedSet(collection);
			WorkOrderNoteCategoryInfoCollection newCollection = new WorkOrderNoteCategoryInfoCollection();
			foreach (WorkOrderNoteCategoryInfo obj in unique)
			{
				newCollection.Add(obj);
			}
			return newCollection;
		}

		public override string ToString()
		{
			return "WorkOrderNoteCategoryDAO";
		}		
	}
}
