using System;
using System.Collections;
using System.Collections.Generic;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using NHibernate;

namespace BrariVan.Core.DAO.HelpDesk
{
	/// <summary>
	/// Summary description for IncidentDAO.
	/// </summary>
	public class IncidentDAO : LockableDAO<Incident>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		private IncidentDAO()
		{
		}

		private static IncidentDAO _instance;

		/// <summary>
		/// Instance
		/// </summary>
		/// <returns></returns>
		public static IncidentDAO Instance()
		{
			// Created lazily on the first call; every later call returns the same object.
			if (_instance == null)
			{
				_instance = new IncidentDAO();
			}
			return _instance;
		}

		/// <summary>
		/// Convert database object to business object
		/// </summary>
		/// <param name="session">DB session</param>
		/// <param name="info">Incident info object</param>
		/// <returns></returns>
		public Incident Convert(DBSession session, IncidentInfo info)
		{
			// Only info.Id is used, so a null info fails here before any lookup. The entity is
			// reloaded through the session.
			return Retrieve(session, info.Id);
		}

		/// <summary>
		/// Get entity
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="id">Entity Id</param>
		/// <returns>Entity</returns>
		public IncidentInfo RetrieveInfo(DBSession session, object id)
		{
			if (null == session)
			{
				throw new ArgumentNullException("session");
			}

			if (null == id)
			{
				throw new ArgumentNullException("id");
			}

			IncidentInfo info;
			// The DataAccess is disposed on leaving the block, and the info already read is
			// returned.
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				 info = (IncidentInfo)da.RetrieveObject(session, typeof(IncidentInfo), id);
			}

			return info;
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public IncidentCollection GetAll(DBSession session)
		{
			return new IncidentCollection(this.Retrieve(session, null));
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public IncidentInfoCollection GetAllInfos(DBSession session)
		{
			IncidentInfoCollection collection;
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				collection = new IncidentInfoCollection(da.RetrieveObjects(session, typeof(IncidentInfo)));
			}
			return collection;
		}

		/// <summary>
		/// Get Incident Assignments Count
		/// </summary>
		/// <param name="session"></param>
		/// <param name="incidentId"></param>
		/// <returns></returns>
		public int GetAssignmentsCount(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter incidentIdParameter = new NamedParameter("incidentId", incidentId);
			parameters.Add(incidentIdParameter);

			// The named query must yield one row holding the count. list[0] throws on an empty
			// result.
			IList list = this.Find(session, "Incident.GetAssignmentsCount", parameters);

			// Convert.ToInt32 accepts whichever numeric type the query returns; for example, a
			// 64-bit count of 3 becomes 3. A value above the int range throws OverflowException.
			return System.Convert.ToInt32(list[0]);
		}

		/// <summary>
		/// Get Incident Open Assignments Count
		/// </summary>
		/// <param name="session"></param>
		/// <param name="incidentId"></param>
		/// <returns></returns>
		public int GetOpenAssignmentsCount(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter incidentIdParameter = new NamedParameter("incidentId", incidentId);
			parameters.Add(incidentIdParameter);

			// Same single-row rule as GetAssignmentsCount.
			IList list = this.Find(session, "Incident.GetOpenAssignmentsCount", parameters);

			return System.Convert.ToInt32(list[0]);
		}

		/// <summary>
		/// Find Incident Open Assignments
		/// </summary>
		/// <param name="session"></param>
		/// <param name="incidentId"></param>
		/// <returns></returns>
		public AssignmentCollection FindOpenAssignments(DBSession session, int incidentId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter incidentIdParameter = new NamedParameter("incidentId", incidentId);
			parameters.Add(incidentIdParameter);

			return new AssignmentCollection(this.Find(session, "Incident.FindOpenAssignments", parameters));
		}

		/// <summary>
		/// Get all the assignment Ids
		/// </summary>
		/// <param name="session"></param>
		/// <param name="parentId"></param>
		/// <returns></returns>
		public IdCollection FindAllAssignmentIdsForIncident(DBSession session, int parentId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter parentIdParameter = new NamedParameter("parentId", parentId);
			parameters.Add(parentIdParameter);

			IdCollection collection = new IdCollection();
			IList list = this.Find(session, "Incident.FindAllAssignmentIdsForIncident", parameters);
			// A null result leaves the collection empty instead of failing.
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					// Each row must be a boxed int. The unboxing cast throws InvalidCastException
					// for any other numeric type, such as a long.
					collection.Add((int)list[i]);
				}
			}

			return collection;
		}

		/// <summary>
		/// Get a list of open assignment ids
		/// </summary>
		/// <param name="session"></param>
		/// <param name="parentId"></param>
		/// <returns></returns>
		public IdCollection FindOpenAssignmentIds(DBSession session, int parentId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter parentIdParameter = new NamedParameter("parentId", parentId);
			parameters.Add(parentIdParameter);

			IdCollection collection = new IdCollection();
			// Same rules as FindAllAssignmentIdsForIncident: a null result gives an empty
			// collection, and rows must be boxed ints.
			IList list = this.Find(session, "Incident.FindOpenAssignmentIds", parameters);
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					collection.Add((int)list[i]);
				}
			}
			
			return collection;
		}

		/// <summary>
		/// Get a list of assignment sumamries for the given parent id
		/// </summary>
		/// <param name="session"></param>
		/// <param name="parentId"></param>
		/// <returns></returns>
		public IList FindAssignmentSummaries(DBSession session, int parentId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter parentIdParameter = new NamedParameter("parentId", parentId);
			parameters.Add(parentIdParameter);

			// Rows are returned exactly as the query yields them, with no conversion or typing.
			return this.Find(session, "Incident.FindAssignmentSummaries", parameters);
		}

		/// <summary>
		/// Remove duplicate entities from collection
		/// </summary>
		/// <param name="collection">Original entities collection</param>
		/// <returns>New collection without duplicates</returns>
		public IncidentCollection RemoveDuplicates(IncidentCollection collection)
		{
			// Duplicates are judged by Incident's Equals and GetHashCode. The returned collection
			// is new and does not keep the input order.
			HashedSet set = new HashedSet(collection);

			IncidentCollection unduplicated = new IncidentCollection();
			foreach (Incident entity in set)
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
		public IncidentInfoCollection RemoveDuplicates(IncidentInfoCollection collection)
		{
			// Same as above for IncidentInfo, using IncidentInfo's own equality.
			HashedSet set = new HashedSet(collection);

			IncidentInfoCollection unduplicated = new IncidentInfoCollection();
			foreach (IncidentInfo entity in set)
			{
				unduplicated.Add(entity);
			}

			return unduplicated;
		}

		public override string ToString()
		{
			return "IncidentDAO";
		}
	}
}
