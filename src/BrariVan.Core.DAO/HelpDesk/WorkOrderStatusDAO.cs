using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using NHibernate;

namespace BrariVan.Core.DAO.HelpDesk
{
	/// <summary>
	/// Summary description for WorkOrderStatusDAO.
	/// </summary>
	public class WorkOrderStatusDAO : BaseDAO<WorkOrderStatus>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		private WorkOrderStatusDAO()
		{
		}

		/// <summary>
		/// Shared instance, created on the first call to Instance().
		/// </summary>
		private static WorkOrderStatusDAO _instance;

		/// <summary>
		/// Instance
		/// </summary>
		/// <returns></returns>
		public static WorkOrderStatusDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new WorkOrderStatusDAO();
			}
			return _instance;
		}

		/// <summary>
		/// Convert database object to business object
		/// </summary>
		/// <param name="session">DB session</param>
		/// <param name="info">WorkOrderStatus info object</param>
		/// <returns></returns>
		public WorkOrderStatus Convert(DBSession session, WorkOrderStatusInfo info)
		{
			// Reloads the full entity by the info object's Id. A null info throws
			// NullReferenceException.
			return Retrieve(session, info.Id);
		}

		/// <summary>
		/// Get entity
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="id">Entity Id</param>
		/// <returns>Entity</returns>
		public WorkOrderStatusInfo RetrieveInfo(DBSession session, object id)
		{
			// Both arguments are checked before a data access helper is opened, so a null fails
			// with ArgumentNullException naming that argument.
			if (null == session)
			{
				throw new ArgumentNullException("session");
			}

			if (null == id)
			{
				throw new ArgumentNullException("id");
			}

			WorkOrderStatusInfo info;
			// The helper is disposed when the block ends, and the info is read before that.
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				 info = (WorkOrderStatusInfo)da.RetrieveObject(session, typeof(WorkOrderStatusInfo), id);
			}

			return info;
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public WorkOrderStatusCollection GetAll(DBSession session)
		{
			return new WorkOrderStatusCollection(this.Retrieve(session, null));
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public WorkOrderStatusInfoCollection GetAllInfos(DBSession session)
		{
			WorkOrderStatusInfoCollection collection;
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				collection = new WorkOrderStatusInfoCollection(da.RetrieveObjects(session, typeof(WorkOrderStatusInfo)));
			}
			return collection;
		}

		/// <summary>
		/// Find all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="name">Entity Name</param>
		/// <returns>Entities</returns>
		public WorkOrderStatusCollection FindByName(DBSession session, string name)
		{
			ArrayList parameters = new ArrayList();

			// The parameter type is given explicitly instead of being inferred from the value.
			NamedParameter nameParameter = new NamedParameter("name", name, NHibernateUtil.String);
			parameters.Add(nameParameter);

			return new WorkOrderStatusCollection(this.Find(session, "WorkOrderStatus.FindByName", parameters));
		}

		/// <summary>
		/// Get the closed status
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entity</returns>
		public WorkOrderStatus GetClosedStatus(DBSession session)
		{
			ArrayList parameters = new ArrayList();

			// Get returns a single entity from the named query. The list is empty because the
			// query takes no parameters.
			return this.Get(session, "WorkOrderStatus.GetClosedStatus", parameters);
		}

		/// <summary>
		/// Get the open status
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entity</returns>
		public WorkOrderStatus GetOpenStatus(DBSession session)
		{
			ArrayList parameters = new ArrayList();

			return this.Get(session, "WorkOrderStatus.GetOpenStatus", parameters);
		}

		/// <summary>
		/// Find all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public WorkOrderStatusCollection GetAllChoosable(DBSession session)
		{
			ArrayList parameters = new ArrayList();

			return new WorkOrderStatusCollection(this.Find(session, "WorkOrderStatus.GetAllChoosable", parameters));
		}

		/// <summary>
		/// Find all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public WorkOrderStatusInfoCollection GetAllChoosableInfos(DBSession session)
		{
			ArrayList parameters = new ArrayList();

			// The named query must yield WorkOrderStatusInfo objects, because the info collection
			// is built straight from its results.
			return new WorkOrderStatusInfoCollection(this.Find(session, "WorkOrderStatus.GetAllChoosableInfos", parameters));
		}

		/// <summary>
		/// Find all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public WorkOrderStatusCollection GetAllParentable(DBSession session)
		{
			ArrayList parameters = new ArrayList();

			return new WorkOrderStatusCollection(this.Find(session, "WorkOrderStatus.GetAllParentable", parameters));
		}

		/// <summary>
		/// Remove duplicate entities from collection
		/// </summary>
		/// <param name="collection">Original entities collection</param>
		/// <returns>New collection without duplicates</returns>
		public WorkOrderStatusCollection RemoveDuplicates(WorkOrderStatusCollection collection)
		{
			// One of each object is kept by Equals/GetHashCode. The order follows the set, not the
			// input.
			HashedSet set = new HashedSet(collection);

			WorkOrderStatusCollection unduplicated = new WorkOrderStatusCollection();
			foreach (WorkOrderStatus entity in set)
			{
				unduplicated.Add(entity);
			}

			return unduplicated;
		}

		/// <summary>
		/// Remove duplicate entities from collection
		/// </summary>
		/// <param name="collection">Original entities collection</param>
		/// <returns>New collection without duplicates</returns>
		public WorkOrderStatusInfoCollection RemoveDuplicates(WorkOrderStatusInfoCollection collection)
		{
			// The info collection has its own overload because it is a different type from the
			// entity collection.
			HashedSet set = new HashedSet(collection);

			WorkOrderStatusInfoCollection unduplicated = new WorkOrderStatusInfoCollection();
			foreach (WorkOrderStatusInfo entity in set)
			{
				unduplicated.Add(entity);
			}

			return unduplicated;
		}

		public override string ToString()
		{
			return "WorkOrderStatusDAO";
		}
	}
}
