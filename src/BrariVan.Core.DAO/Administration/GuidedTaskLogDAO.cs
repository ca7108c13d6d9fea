/*
 * Data access for GuidedTaskLog records, built on BaseDAO. Each query wraps the IList it gets back
 * in a GuidedTaskLogCollection. The technician lookups send one named parameter through
 * BaseDAO.Find. RemoveDuplicates is a separate step callers can apply to any such collection.
 */
using System.Collections;
using Iesi.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
	public class GuidedTaskLogDAO : BaseDAO<GuidedTaskLog>
	{
		#region singleton pattern

		private static GuidedTaskLogDAO _instance;

		private GuidedTaskLogDAO()
		{
		}

		/// <summary>
		/// Lazily creates the single shared instance on the first call, and every later call
		/// returns that same object.
		/// </summary>
		public static GuidedTaskLogDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new GuidedTaskLogDAO();
			}
			return _instance;
		}

		#endregion

		public GuidedTaskLogCollection GetAll(DBSession session)
		{
			// The null literal binds to the IList overload of Retrieve, not the object-id
			// overload, because IList is the more specific type. So this lists every GuidedTaskLog
			// with no parameters or orders, rather than throwing ArgumentNullException for a null
			// id.
			IList guidedTaskLogs = Retrieve(session, null);

			return new GuidedTaskLogCollection(guidedTaskLogs);
		}

		/// <summary>
		/// Sends technicianId as the only named parameter. It differs from GetAllByTechnicianId
		/// only in the name of the named query it runs.
		/// </summary>
		public GuidedTaskLogCollection GetByTechnicianId(DBSession session, int technicianId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter technicianIdParam = new NamedParameter("technicianId", technicianId);

			parameters.Add(technicianIdParam);

			IList guidedTaskLogs = Find(session, "GuidedTaskLog.GetByTechnicianId", parameters);

			return new GuidedTaskLogCollection(guidedTaskLogs);
		}

		public GuidedTaskLogCollection GetAllByTechnicianId(DBSession session, int technicianId)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter technicianIdParam = new NamedParameter("technicianId", technicianId);

			parameters.Add(technicianIdParam);

			IList guidedTaskLogs = Find(session, "GuidedTaskLog.GetAllByTechnicianId", parameters);

			return new GuidedTaskLogCollection(guidedTaskLogs);
		}

		public GuidedTaskLogCollection RemoveDuplicates(GuidedTaskLogCollection collection)
		{
			// Collapses items that the HashedSet considers equal, using their Equals and
			// GetHashCode. The result follows the set's enumeration order, which need not match
			// the input order.
			HashedSet hs = new HashedSet(collection);

			GuidedTaskLogCollection uniqueCollection = new GuidedTaskLogCollection();

			foreach (GuidedTaskLog o in hs)
			{
				uniqueCollection.Add(o);
			}

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "GuidedTaskLogDAO";
		}
	}
}
