/*
 * Provides data access for Department entities and their lighter DepartmentInfo records, built on
 * BaseDAO<Department>. Callers get the one shared instance from Instance() and pass an open
 * DBSession to every method. Full entities come from the inherited Retrieve and Find helpers,
 * while info records are read through a short-lived accessor from DataAccessFactory.
 */
using System.Collections;
using Iesi.Collections;

using NHibernate;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM;

namespace BrariVan.Core.DAO.Administration
{
	public class DepartmentDAO : BaseDAO<Department>
	{
		/// <summary>
		/// Stays null until the first call to Instance() creates the shared object.
		/// </summary>
		private static DepartmentDAO _instance;

		private DepartmentDAO()
		{
		}

		public static DepartmentDAO Instance()
		{
			return _instance ?? (_instance = new DepartmentDAO());
		}

		public Department Convert(DBSession session, DepartmentInfo info)
		{
			// Loads the full entity by the info's Id, so the info must not be null or reading
			// info.Id throws NullReferenceException.
			return Retrieve(session, info.Id);
		}

		public DepartmentInfo RetrieveInfo(DBSession session, object id)
		{
			if (session == null)
			{
				throw new System.ArgumentNullException(nameof(session));
			}

			if (id == null)
			{
				throw new System.ArgumentNullException(nameof(id));
			}

			// The using block disposes the accessor when the method exits, even if RetrieveObject
			// throws.
			using (var dataAccessor = DataAccessFactory.GetInstance())
			{
				return (DepartmentInfo)dataAccessor.RetrieveObject(session, typeof(DepartmentInfo), id);
			}
		}

		public DepartmentCollection GetAll(DBSession session)
		{
			return new DepartmentCollection(Retrieve(session, null));
		}

		public DepartmentInfoCollection GetAllInfos(DBSession session)
		{
			using (var dataAccess = DataAccessFactory.GetInstance())
			{
				return new DepartmentInfoCollection(dataAccess.RetrieveObjects(session, typeof(DepartmentInfo)));
			}
		}

		public DepartmentCollection GetDepartmentsByName(DBSession session, string name)
		{
			var parameters = new ArrayList();
			// The value is bound under the parameter name "name" with NHibernate's string type;
			// the name must match the one the query uses.
			var parameter = new NamedParameter("name", name, NHibernateUtil.String);
			parameters.Add(parameter);

			return new DepartmentCollection(Find(session, "Department.GetDepartmentsByName", parameters));
		}
		
		public DepartmentCollection GetDepartmentsByNumber(DBSession session, string number)
		{
			var parameters = new ArrayList();
			var parameter = new NamedParameter("number", number, NHibernateUtil.String);
			parameters.Add(parameter);

			return new DepartmentCollection(Find(session, "Department.GetDepartmentsByNumber", parameters));
		}

		public DepartmentCollection RemoveDuplicates(DepartmentCollection collection)
		{
			// Elements count as duplicates by their Equals and GetHashCode, so [A, B, A] gives A
			// and B; the output follows the set's enumeration order, which can differ from the
			// input.
			var set = new HashedSet(collection);
			var result = new DepartmentCollection();
			foreach (Department department in set)
			{
				result.Add(department);
			}
			return result;
		}

		public DepartmentInfoCollection RemoveDuplicates(DepartmentInfoCollection collection)
		{
			var set = new HashedSet(collection);
			var result = new DepartmentInfoCollection();
			foreach (DepartmentInfo department in set)
			{
				result.Add(department);
			}
			return result;
		}

		public override string ToString()
		{
			return "DepartmentDAO";
		}
	}
}
