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
	/// Summary description for SolutionDAO.
	/// </summary>
	public class SolutionDAO : LockableDAO<Solution>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		private SolutionDAO()
		{
		}

		private static SolutionDAO _instance;

		/// <summary>
		/// Instance
		/// </summary>
		/// <returns></returns>
		public static SolutionDAO Instance()
		{
			// Created lazily on the first call; later calls return the same object.
			if (_instance == null)
			{
				_instance = new SolutionDAO();
			}
			return _instance;
		}

		/// <summary>
		/// Convert database object to business object
		/// </summary>
		/// <param name="session">DB session</param>
		/// <param name="info">Solution info object</param>
		/// <returns></returns>
		public Solution Convert(DBSession session, SolutionInfo info)
		{
			// Only info.Id is used, so a null info fails here. The solution is reloaded through
			// the session.
			return Retrieve(session, info.Id);
		}

		/// <summary>
		/// Get entity
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="id">Entity Id</param>
		/// <returns>Entity</returns>
		public SolutionInfo RetrieveInfo(DBSession session, object id)
		{
			if (null == session)
			{
				throw new ArgumentNullException("session");
			}

			if (null == id)
			{
				throw new ArgumentNullException("id");
			}

			SolutionInfo info;
			// The DataAccess is disposed on leaving the block, and the info already read is
			// returned.
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				 info = (SolutionInfo)da.RetrieveObject(session, typeof(SolutionInfo), id);
			}

			return info;
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public SolutionCollection GetAll(DBSession session)
		{
			return new SolutionCollection(this.Retrieve(session, null));
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public SolutionInfoCollection GetAllInfos(DBSession session)
		{
			SolutionInfoCollection collection;
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				collection = new SolutionInfoCollection(da.RetrieveObjects(session, typeof(SolutionInfo)));
			}
			return collection;
		}

		/// <summary>
		/// Gets a count of all solutions that would need to get updated during 
		/// a ISolution state update.
		/// </summary>
		/// <param name="session"></param>
		/// <param name="topicId"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public int GetSolutionCountForStateUpdate(DBSession session, int topicId, int state)
		{
			ArrayList parameters = new ArrayList();

			// Both parameter names, topicId and state, must match those used inside the named
			// query.
			NamedParameter topicIdParameter = new NamedParameter("topicId", topicId);
			parameters.Add(topicIdParameter);

			NamedParameter stateParameter = new NamedParameter("state", state);
			parameters.Add(stateParameter);

			// The query must return one row holding the count. An empty result makes list[0]
			// throw.
			IList list = this.Find(session, "Solution.GetSolutionCountForStateUpdate", parameters);

			// Any numeric count type is converted to int; for example, a 64-bit 12 becomes 12. A
			// count beyond the int range throws OverflowException.
			return System.Convert.ToInt32(list[0]);
		}

		/// <summary>
		/// Remove duplicate entities from collection
		/// </summary>
		/// <param name="collection">Original entities collection</param>
		/// <returns>New collection without duplicates</returns>
		public SolutionCollection RemoveDuplicates(SolutionCollection collection)
		{
			// Solution equality decides what counts as a duplicate, and the input order is not
			// kept.
			HashedSet set = new HashedSet(collection);

			SolutionCollection unduplicated = new SolutionCollection();
			foreach (Solution entity in set)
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
		public SolutionInfoCollection RemoveDuplicates(SolutionInfoCollection collection)
		{
			// Same for SolutionInfo, using its own equality.
			HashedSet set = new HashedSet(collection);

			SolutionInfoCollection unduplicated = new SolutionInfoCollection();
			foreach (SolutionInfo entity in set)
			{
				unduplicated.Add(entity);
			}

			return unduplicated;
		}

		public override string ToString()
		{
			return "SolutionDAO";
		}
	}
}
