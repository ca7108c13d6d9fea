/*
 * Reads work order templates through the inherited Retrieve and a data access object from
 * DataAccessFactory, behind a single lazily created instance, and offers in-memory duplicate
 * removal for template collections. RetrieveInfo and GetAllInfos each open their own data access
 * object and dispose it before returning.
 */
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

using Iesi.Collections;

namespace BrariVan.Core.DAO.HelpDesk
{
	/// <summary>
	/// Data Access Object for WorkOrderTemplate.
	/// </summary>
	public class WorkOrderTemplateDAO : LockableDAO<WorkOrderTemplate>
	{
		#region Singleton pattern implementation

		private static WorkOrderTemplateDAO _instance;
        
		// Private constructor restricts instantiation from outside
		private WorkOrderTemplateDAO()
		{
		}

		/// <summary>
		/// The first call creates the instance; later calls return the same one.
		/// </summary>
		public static WorkOrderTemplateDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new WorkOrderTemplateDAO();
			}

			return _instance;
		}

		#endregion

		/// <summary>
		/// A null info throws NullReferenceException when Id is read.
		/// </summary>
		public WorkOrderTemplate Convert(DBSession session, WorkOrderTemplateInfo info)
		{
			return Retrieve(session, info.Id);
		}

		public WorkOrderTemplateInfo RetrieveInfo(DBSession session, object id)
		{
			// Arguments are checked before any data access object is opened.
			if (session == null)
			{
				throw new System.ArgumentNullException("session");
			}

			if (id == null)
			{
				throw new System.ArgumentNullException("id");
			}

			WorkOrderTemplateInfo retVal = null;

			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				retVal = (WorkOrderTemplateInfo)da.RetrieveObject(session, typeof(WorkOrderTemplateInfo), id);
			}

			return retVal;
		}
        
		/// <summary>
		/// Passes null as the second argument of the inherited Retrieve and wraps the list it
		/// returns.
		/// </summary>
		public WorkOrderTemplateCollection GetAll(DBSession session)
		{
			return new WorkOrderTemplateCollection(base.Retrieve(session, null));
		}

		public WorkOrderTemplateInfoCollection GetAllInfos(DBSession session)
		{
			WorkOrderTemplateInfoCollection returns = null;

			using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				returns = new WorkOrderTemplateInfoCollection(da.RetrieveObjects(session, typeof(WorkOrderTemplateInfo)));
			}

			return returns;
		}

		/// <summary>
		/// Equality comes from the templates' Equals and GetHashCode through HashedSet; result
		/// order follows the set, not the input.
		/// </summary>
		public WorkOrderTemplateCollection RemoveDuplicates(WorkOrderTemplateCollection collection)
		{
			HashedSet uniques = new HashedSet(collection);
			WorkOrderTemplateCollection retVal = new WorkOrderTemplateCollection();
            foreach (WorkOrderTemplate entity in uniques)
                retVal.Add(entity);

			return retVal;
		}

		public WorkOrderTemplateInfoCollection RemoveDuplicates(WorkOrderTemplateInfoCollection collection)
		{
			HashedSet uniques = new HashedSet(collection);
			WorkOrderTemplateInfoCollection retVal = new WorkOrderTemplateInfoCollection();
            foreach (WorkOrderTemplateInfo entity in uniques)
                retVal.Add(entity);

			return retVal;
		}

		public override string ToString()
		{
			return "WorkOrderTemplateDAO";
		}
	}
}
