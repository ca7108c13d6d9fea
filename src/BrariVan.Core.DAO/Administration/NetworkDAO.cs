/*
 * Gives access to Network entities and NetworkInfo records through one shared instance that is
 * created on first use. Full entities go through the inherited Retrieve, Get and Find helpers,
 * while info records are read through a DataAccessFactory accessor that is released at the end of
 * each call. Name lookups either return one network from Get or a collection from FindByName.
 */
using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using System.Collections;

namespace BrariVan.Core.DAO.Administration
{
	public class NetworkDAO : BaseDAO<Network>
	{
		private static NetworkDAO _instance;

		private NetworkDAO()
		{
		}

		public static NetworkDAO Instance()
		{
			// The first call assigns the field, and each later call returns the stored instance.
			return _instance ?? (_instance = new NetworkDAO());
		}

		public Network Convert(DBSession session, NetworkInfo info)
		{
			// A null info throws NullReferenceException at info.Id, before any lookup.
			return Retrieve(session, info.Id);
		}

		public NetworkInfo RetrieveInfo(DBSession session, object id)
		{
			// Checking both arguments first keeps a null from reaching RetrieveObject.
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
				return (NetworkInfo)dataAccessor.RetrieveObject(session, typeof(NetworkInfo), id);
			}
		}

		public NetworkCollection GetAll(DBSession session)
		{
			return new NetworkCollection(Retrieve(session, null));
		}

		public NetworkInfoCollection GetAllInfos(DBSession session)
		{
			using (var dataAccess = DataAccessFactory.GetInstance())
			{
				return new NetworkInfoCollection(dataAccess.RetrieveObjects(session, typeof(NetworkInfo)));
			}
		}

		public Network Get(DBSession session, string name)
		{
			var parameters = new ArrayList();
			var parameter = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			// Resolves to the inherited Get overload that takes a query key, so this name lookup
			// returns one Network rather than a collection.
			return Get(session, "Network.GetByName", parameters);
		}

		/// <summary>
		/// Finds networks by name.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="networkName">Name of the network.</param>
		/// <returns>NetworkCollection</returns>
		public NetworkCollection FindByName(DBSession session, string networkName)
		{
			var parameters = new ArrayList();
			// FindByName binds "networkName" rather than "name", matching the parameter of its own
			// query.
			var parameter = new NamedParameter("networkName", networkName, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			return new NetworkCollection(Find(session, "Network.FindByName", parameters));
		}

		public NetworkCollection RemoveDuplicates(NetworkCollection collection)
		{
			// Duplicates are found by element equality; for [X, Y, X] the result holds X and Y in
			// set order.
			var set = new HashedSet(collection);
			var result = new NetworkCollection();
			foreach (Network item in set)
			{
				result.Add(item);
			}
			return result;
		}

		public NetworkInfoCollection RemoveDuplicates(NetworkInfoCollection collection)
		{
			// Same rule for info records, using NetworkInfo's own equality.
			var set = new HashedSet(collection);
			var result = new NetworkInfoCollection();
			foreach (NetworkInfo item in set)
			{
				result.Add(item);
			}
			return result;
		}

		public override string ToString()
		{
			return "NetworkDAO";
		}
	}
}
