using System;
using System.Collections;
using System.Collections.Generic;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.HelpDesk
{
	/// <summary>
	/// Summary description for AssignmentDAO.
	/// </summary>
	public class AssignmentDAO : LockableDAO<Assignment>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		private AssignmentDAO()
		{
		}

		private static AssignmentDAO _instance;

		/// <summary>
		/// Instance
		/// </summary>
		/// <returns></returns>
		public static AssignmentDAO Instance()
		{
			// Every caller shares the one instance created on first use; the private constructor
			// leaves this as the only way to obtain it.
			if (_instance == null)
			{
				_instance = new AssignmentDAO();
			}
			return _instance;
		}

		/// <summary>
		/// Convert database object to business object
		/// </summary>
		/// <param name="session">DB session</param>
		/// <param name="info">Assignment info object</param>
		/// <returns></returns>
		public Assignment Convert(DBSession session, AssignmentInfo info)
		{
			// Reloads the full entity by id rather than copying fields from info, so info must not
			// be null.
			return Retrieve(session, info.Id);
		}

		/// <summary>
		/// Get entity
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="id">Entity Id</param>
		/// <returns>Entity</returns>
		public AssignmentInfo RetrieveInfo(DBSession session, object id)
		{
			// Arguments are checked before any data access object is opened.
			if (null == session)
			{
				throw new ArgumentNullException("session");
			}

			if (null == id)
			{
				throw new ArgumentNullException("id");
			}

			AssignmentInfo info;
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				 // A null result passes through the cast, so callers get null rather than a cast
				 // exception.
				 info = (AssignmentInfo)da.RetrieveObject(session, typeof(AssignmentInfo), id);
			}

			return info;
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public AssignmentCollection GetAll(DBSession session)
		{
			return new AssignmentCollection(this.Retrieve(session, null));
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public AssignmentInfoCollection GetAllInfos(DBSession session)
		{
			AssignmentInfoCollection collection;
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				// The collection is built inside the using block so the rows are read before the
				// data access object is disposed.
				collection = new AssignmentInfoCollection(da.RetrieveObjects(session, typeof(AssignmentInfo)));
			}
			return collection;
		}

		/// <summary>
		/// Find all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="incidentId"></param>
		/// <returns>Entities</returns>
		public AssignmentCollection FindAll(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();

			// The name must match the parameter declared in the named query
			// "Assignment.FindAllForIncident".
			NamedParameter incidentIdParameter = new NamedParameter("incidentId", incidentId);
			parameters.Add(incidentIdParameter);

			return new AssignmentCollection(this.Find(session, "Assignment.FindAllForIncident", parameters));
		}

		/// <summary>
		/// Gets the Assignment Billing Information
		/// </summary>
		/// <param name="session"></param>
		/// <param name="incidentId"></param>
		/// <returns></returns>
		public IList GetAssignmentBillingInformation(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();

			// The name must match the parameter declared in
			// "Assignment.GetAssignmentBillingInformation".
			NamedParameter incidentIdParameter = new NamedParameter("incidentId", incidentId);
			parameters.Add(incidentIdParameter);

			return this.Find(session, "Assignment.GetAssignmentBillingInformation", parameters);
		}

		/// <summary>
		/// Find all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="incidentId"></param>
		/// <returns>Entities</returns>
		public AssignmentInfoCollection FindAllInfos(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();

			// The name must match the parameter declared in "Assignment.FindAllInfosForIncident".
			NamedParameter incidentIdParameter = new NamedParameter("incidentId", incidentId);
			parameters.Add(incidentIdParameter);

			return new AssignmentInfoCollection(this.Find(session, "Assignment.FindAllInfosForIncident", parameters));
		}

		/// <summary>
		/// Remove duplicate entities from collection
		/// </summary>
		/// <param name="collection">Original entities collection</param>
		/// <returns>New collection without duplicates</returns>
		public AssignmentCollection RemoveDuplicates(AssignmentCollection collection)
		{
			// Duplicates are decided by Assignment's Equals and GetHashCode, and the result
			// follows the set's order, which may differ from the input order.
			HashedSet set = new HashedSet(collection);

			AssignmentCollection unduplicated = new AssignmentCollection();
			foreach (Assignment entity in set)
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
		public AssignmentInfoCollection RemoveDuplicates(AssignmentInfoCollection collection)
		{
			// As in the Assignment overload, AssignmentInfo equality decides what counts as a
			// duplicate, and the input order is not kept.
			HashedSet set = new HashedSet(collection);

			AssignmentInfoCollection unduplicated = new AssignmentInfoCollection();
			foreach (AssignmentInfo entity in set)
			{
				unduplicated.Add(entity);
			}

			return unduplicated;
		}

		public override string ToString()
		{
			return "AssignmentDAO";
		}
	}
}
