using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Iesi.Collections;
using NHibernate;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.DataAccess;
using DA = BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;

namespace BrariVan.Core.DAO.HelpDesk {
	/// <summary>
	///	WorkOrderTypeDAO class implementation.
	/// </summary>
	public class WorkOrderTypeDAO:BaseDAO<WorkOrderType>
	{

		/// <summary>
		/// Shared instance, created on the first call to Instance().
		/// </summary>
		private static WorkOrderTypeDAO _instance;

		private WorkOrderTypeDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="WorkOrderTypeDAO"/>.
		/// </summary>
		public static WorkOrderTypeDAO Instance()
		{
			if (_instance == null) 
			{
				_instance = new WorkOrderTypeDAO();
			}
			return _instance;
		}

		/// <summary>
		/// Convert a WorkOrderType BOM Information object into a WorkOrderType
		/// </summary>
		public WorkOrderType Convert(DBSession session, WorkOrderTypeInfo info) 
		{
			// Reloads the full entity by the info object's Id. A null info throws
			// NullReferenceException.
			return Retrieve(session, info.Id);
		}

		/// <summary>
		///	Retrieve a WorkOrderType Information Object.
		/// </summary>
		public WorkOrderTypeInfo RetrieveInfo(DBSession session, object id) 
		{
			// Null arguments fail with ArgumentNullException before any helper is opened.
			if (session == null)
			{
				throw new ArgumentNullException("session");
			}
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			WorkOrderTypeInfo info;
			using (DA.DataAccess daoHelper = DataAccessFactory.GetInstance())
			{
				info = (WorkOrderTypeInfo) daoHelper.RetrieveObject(session, typeof(WorkOrderTypeInfo), id);
			}
			return info;
		}

		/// <summary>
		/// Returns all the <see cref="WorkOrderType"/>object(s) from the database.
		/// </summary>
		public WorkOrderTypeCollection GetAll(DBSession session)
		{
			return new WorkOrderTypeCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Returns all the Information objects.
		/// </summary>
		public WorkOrderTypeInfoCollection GetAllInfos(DBSession session)
		{
			// Returning from inside the using block still disposes the helper, and the collection
			// is built before that happens.
			using (DA.DataAccess daoHelper = DataAccessFactory.GetInstance())
			{
				return new WorkOrderTypeInfoCollection(daoHelper.RetrieveObjects(session, typeof(WorkOrderTypeInfo)));
			}
		}

        /// <summary>
        /// Returns all Work Order Types.
        /// </summary>
        public WorkOrderTypeCollection GetAllTypes(DBSession session) {
            ArrayList parameters = new ArrayList();
            return new WorkOrderTypeCollection(Find(session, "WorkOrderType.GetAllTypes", parameters));
        }

        /// <summary>
        /// Returns all matching Work Order Type Information objects.
        /// </summary>
        public WorkOrderTypeInfoCollection FindTypeInfos(DBSession session, IList ids) {
            ArrayList parameters = new ArrayList();
            // The whole list goes into one query and is not split by SQLInClauseBatchSize here.
            NamedParameter idsParameter = new NamedParameter("ids", ids);
            parameters.Add(idsParameter);            
            return new WorkOrderTypeInfoCollection(Find(session, "WorkOrderType.FindTypeInfos", parameters));
        }

        /// <summary>
        /// Retrieve all the objects which are Sub Types (meaning they have a non-null parent)
        /// </summary>
        public IList GetAllSubTypes(DBSession session)
        {
            // Results come back as a plain IList, not a typed collection.
            ArrayList parameters = new ArrayList();
            return Find(session, "WorkOrderType.GetAllSubTypes", parameters);
        }
        /// <summary>
        /// Retrieve all the objects which are Categories (meaning they are children of a Type)
        /// </summary>
        public IList GetAllCategories(DBSession session) {
            ArrayList parameters = new ArrayList();
            return Find(session, "WorkOrderType.GetAllCategories", parameters);
        }


        /// <summary>
        /// Retrieves all the matching objects based on name and parent(can be null).
        /// </summary>
        public WorkOrderTypeCollection FindByNameAndParent(DBSession session, String name, Object parent) {
            ArrayList parameters = new ArrayList();
            NamedParameter nameParameter = new NamedParameter("name", name, NHibernateUtil.String);
            parameters.Add(nameParameter);
            // The parent is passed without an explicit type, and per the summary it may be null.
            NamedParameter parentParameter = new NamedParameter("parent", parent);
            parameters.Add(parentParameter);

            return new WorkOrderTypeCollection(Find(session, "WorkOrderType.FindByNameAndParent", parameters));
        }

        /// <summary>
        /// Retrieves the object matching the name.
        /// </summary>
        public WorkOrderType GetByName(DBSession session, String name) {
            ArrayList parameters = new ArrayList();
            // Returns a single WorkOrderType through Get rather than a collection.
            NamedParameter nameParameter = new NamedParameter("name", name, NHibernateUtil.String);
            parameters.Add(nameParameter);
            return Get(session, "WorkOrderType.GetByName", parameters);
        }

        /// <summary>
        /// Retrieves all the matching objects based on name with null parent.
        /// </summary>
        public WorkOrderTypeCollection FindByNameAndNullParent(DBSession session, String name) {
            // The null-parent case has its own named query instead of going through
            // FindByNameAndParent.
            ArrayList parameters = new ArrayList();
            NamedParameter nameParameter = new NamedParameter("name", name, NHibernateUtil.String);
            parameters.Add(nameParameter);
            return new WorkOrderTypeCollection(Find(session, "WorkOrderType.FindByNameAndNullParent", parameters));
        }        

		/// <summary>
		/// Remove duplicate objects from the <see cref="WorkOrderTypeCollection"/>
		/// </summary>
		public WorkOrderTypeCollection RemoveDuplicates(WorkOrderTypeCollection collection) 
		{
			// One of each object is kept by Equals/GetHashCode. The order follows the set, not the
			// input.
			Set set = new HashedSet(collection);
			WorkOrderTypeCollection newCollection = new WorkOrderTypeCollection();
			foreach (WorkOrderType workordertype in set)
			{
				newCollection.Add(workordertype);
			}
			return newCollection;
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="WorkOrderTypeInfoCollection"/>
		/// </summary>
		public WorkOrderTypeInfoCollection RemoveDuplicates(WorkOrderTypeInfoCollection collection) 
		{
			// Same as the entity overload, for the info collection type.
			Set set = new HashedSet(collection);
			WorkOrderTypeInfoCollection newCollection = new WorkOrderTypeInfoCollection();
			foreach (WorkOrderTypeInfo workordertypeinfo in set)
			{
				newCollection.Add(workordertypeinfo);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "WorkOrderTypeDAO";
		}
	}
}
