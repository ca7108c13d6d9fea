/*
 * Reads LicenseType entities and LicenseTypeInfo records through one lazily created shared
 * instance. Entity lookups go through the inherited Retrieve and Get helpers, and info lookups use
 * a disposable accessor from DataAccessFactory. One query looks up a single LicenseType by its
 * LicenseTypeValue.
 */
using Iesi.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
	public class LicenseTypeDAO : BaseDAO<LicenseType>
	{
		private static LicenseTypeDAO _instance;

		private LicenseTypeDAO()
		{
		}

		#region Singleton

		public static LicenseTypeDAO Instance()
		{
			// Creates the instance on the first call and returns that same object on every later
			// call.
			return _instance ?? (_instance = new LicenseTypeDAO());
		}

		#endregion Singleton

		public LicenseType Convert(DBSession session, LicenseTypeInfo info)
		{
			return Retrieve(session, info.Id);
		}

		public LicenseTypeInfo RetrieveInfo(DBSession session, object id)
		{
			// Both arguments are checked before any accessor is created, so bad input fails before
			// the data layer is reached.
			if (session == null)
			{
				throw new System.ArgumentNullException(nameof(session));
			}

			if (id == null)
			{
				throw new System.ArgumentNullException(nameof(id));
			}

			using (var dataAccessor = DataAccessFactory.GetInstance())
			{
				return (LicenseTypeInfo)dataAccessor.RetrieveObject(session, typeof(LicenseTypeInfo), id);
			}
		}

		public LicenseTypeCollection GetAll(DBSession session)
		{
			return new LicenseTypeCollection(Retrieve(session, null));
		}

		public LicenseTypeInfoCollection GetAllInfos(DBSession session)
		{
			using (var dataAccess = DataAccessFactory.GetInstance())
			{
				return new LicenseTypeInfoCollection(dataAccess.RetrieveObjects(session, typeof(LicenseTypeInfo)));
			}
		}

		public LicenseType GetLicenseTypeByValue(DBSession session, LicenseTypeValue value)
		{
			var arrayList = new System.Collections.ArrayList();
			// Unlike the name lookups in the other DAOs here, this value is passed without an
			// explicit NHibernate type.
			var parameter = new NamedParameter("value", value);
			
			arrayList.Add(parameter);

			// Get takes one entity, unlike Find, which the other lookups use when a collection is
			// expected.
			return Get(session, "LicenseType.GetLicenseTypeByValue", arrayList);
		}

		public LicenseTypeCollection RemoveDuplicates(LicenseTypeCollection collection)
		{
			// Equality decides what counts as a duplicate, and the result follows the set's order
			// rather than the input order.
			var set = new HashedSet(collection);
			var result = new LicenseTypeCollection();
			foreach (LicenseType licenseType in set)
			{
				result.Add(licenseType);
			}
			return result;
		}

		public LicenseTypeInfoCollection RemoveDuplicates(LicenseTypeInfoCollection collection)
		{
			var set = new HashedSet(collection);
			var result = new LicenseTypeInfoCollection();
			foreach (LicenseTypeInfo licenseTypeInfo in set)
			{
				result.Add(licenseTypeInfo);
			}
			return result;
		}

		public override string ToString()
		{
			return "LicenseTypeDAO";
		}
	}
}
