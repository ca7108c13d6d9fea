/*
 * Handles storage lookups for Location entities and LocationInfo records behind a single lazily
 * built instance. Entities come from the inherited Retrieve, Get and Find helpers, while info
 * records use an accessor from DataAccessFactory that is disposed after each call. Name lookups
 * come in two forms: Get expects one matching location, and FindByName returns a collection.
 */
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM;

namespace BrariVan.Core.DAO.Administration
{
	public class LocationDAO : BaseDAO<Location>
	{
		private static LocationDAO _instance;

		private LocationDAO()
		{
		}

		public static LocationDAO Instance()
		{
			return _instance ?? (_instance = new LocationDAO());
		}

		public Location Convert(DBSession session, LocationInfo info)
		{
			// The info's Id selects the full entity, so a null info throws NullReferenceException
			// at info.Id.
			return Retrieve(session, info.Id);
		}

		public LocationInfo RetrieveInfo(DBSession session, object id)
		{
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
				// The cast throws InvalidCastException if the accessor returns another type, and a
				// null result passes through as null.
				return (LocationInfo)dataAccessor.RetrieveObject(session, typeof(LocationInfo), id);
			}
		}

		public LocationCollection GetAll(DBSession session)
		{
			return new LocationCollection(Retrieve(session, null));
		}

		public LocationInfoCollection GetAllInfos(DBSession session)
		{
			using (var dataAccess = DataAccessFactory.GetInstance())
			{
				return new LocationInfoCollection(dataAccess.RetrieveObjects(session, typeof(LocationInfo)));
			}
		}

		public Location Get(DBSession session, string name)
		{
			var parameters = new ArrayList();
			// Each query has its own parameter name, "name" here and "locationName" in FindByName,
			// and each must match the query it is passed to.
			var parameter = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			// Calls the inherited Get overload that takes a query key and a parameter list, not
			// this method.
			return Get(session, "Location.GetByName", parameters);
		}

		/// <summary>
		/// Finds locations by name.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="locationName">The location name.</param>
		/// <returns>LocationCollection</returns>
		public LocationCollection FindByName(DBSession session, string locationName)
		{
			var parameters = new ArrayList();
			var parameter = new NamedParameter("locationName", locationName, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			return new LocationCollection(Find(session, "Location.FindByName", parameters));
		}

		public LocationCollection RemoveDuplicates(LocationCollection collection)
		{
			// Two Location objects that are equal by Equals and GetHashCode collapse into one, so
			// three entries with two equal ones give two.
			var set = new HashedSet(collection);
			var result = new LocationCollection();
			foreach (Location location in set)
			{
				result.Add(location);
			}
			return result;
		}

		public LocationInfoCollection RemoveDuplicates(LocationInfoCollection collection)
		{
			var set = new HashedSet(collection);
			// The list is rebuilt in the set's enumeration order, so callers should not rely on
			// the input order being kept.
			var result = new LocationInfoCollection();
			foreach (LocationInfo locationInfo in set)
			{
				result.Add(locationInfo);
			}
			return result;
		}

		public override string ToString()
		{
			return "LocationDAO";
		}
	}
}
