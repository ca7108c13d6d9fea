/*
 * Serves Policy entities and PolicyInfo records through one lazily created shared instance. The
 * entity and info sides have matching queries: a default policy, all public policies, and lookups
 * by name, and the entity side can also look a policy up by id. Entity lookups rely on the
 * inherited Get and Find helpers. The single-info lookups call Find and then check the count
 * themselves, throwing unless exactly one record comes back. Both overloads of RemoveDuplicates
 * rebuild a collection with repeated elements removed.
 */
using System.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
	public class PolicyDAO : BaseDAO<Policy>
	{
		/// <summary>
		/// Null until Instance() first runs, then reused for the life of the process.
		/// </summary>
		private static PolicyDAO _instance;

		private PolicyDAO()
		{
		}

		#region Singleton

		public static PolicyDAO Instance()
		{
			return _instance ?? (_instance = new PolicyDAO());
		}

		#endregion Singleton

		public Policy Convert(DBSession session, PolicyInfo info)
		{
			// Looks the full Policy up by the info's Id, so info must be non-null.
			return Retrieve(session, info.Id);
		}

		public PolicyInfo RetrieveInfo(DBSession session, object id)
		{
			// The guards run before DataAccessFactory is asked for an accessor.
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
				return (PolicyInfo)dataAccessor.RetrieveObject(session, typeof(PolicyInfo), id);
			}
		}

		public PolicyCollection GetAll(DBSession session)
		{
			return new PolicyCollection(Retrieve(session, null));
		}

		public PolicyInfoCollection GetAllInfos(DBSession session)
		{
			using (var dataAccess = DataAccessFactory.GetInstance())
			{
				return new PolicyInfoCollection(dataAccess.RetrieveObjects(session, typeof(PolicyInfo)));
			}
		}

		public Policy GetDefault(DBSession session)
		{
			// The default query takes no parameters, but the inherited Get still receives a list,
			// so an empty one is passed.
			var parameters = new ArrayList();
			return Get(session, "Policy.GetDefault", parameters);
		}

		public Policy GetById(DBSession session, int id)
		{
			var parameters = new ArrayList();
			// The int id is bound without an explicit NHibernate type, unlike the string name
			// lookups.
			var parameter = new NamedParameter("id", id);
			parameters.Add(parameter);

			return Get(session, "Policy.GetById", parameters);
		}

		public Policy Get(DBSession session, string name)
		{
			var parameters = new ArrayList();
			// Binds "name" as an NHibernate string, matching the name parameter of
			// Policy.GetByName.
			var parameter = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			return Get(session, "Policy.GetByName", parameters);
		}

		/// <summary>
		/// Gets all public policies.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <returns>PolicyCollection</returns>
		public PolicyCollection GetAllPublic(DBSession session)
		{
			// The public-policy query takes no arguments, so the parameter list stays empty.
			var parameters = new ArrayList();
			return new PolicyCollection(Find(session, "Policy.GetAllPublic", parameters));
		}

		/// <summary>
		/// Gets the policies by name.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="name">The name.</param>
		/// <returns>PolicyCollection</returns>
		public PolicyCollection GetPoliciesByName(DBSession session, string name)
		{
			var parameters = new ArrayList();
			// Uses Find rather than Get, so several policies can match a name and all are
			// returned.
			var parameter = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			return new PolicyCollection(Find(session, "Policy.GetPoliciesByName", parameters));
		}

		public PolicyInfo GetDefaultInfo(DBSession session)
		{
			var parameters = new ArrayList();
			// Find returns every match, and the checks below allow only one: three default rows
			// raise MultipleObjectsFoundException with 3, and none raises ObjectNotFoundException
			// with 0.
			var result = Find(session, "PolicyInfo.GetDefault", parameters);

			if (result.Count == 0)
			{
				throw new ObjectNotFoundException(DataAccessErrorCode.NoObjectFoundError, result.Count);
			}

			if (result.Count > 1)
			{
				throw new MultipleObjectsFoundException(DataAccessErrorCode.ExpectedSingleReturnedObjectError, result.Count);
			}

			// Reached only when Count is 1, so index 0 is the single match; the cast throws if the
			// query returns another type.
			return (PolicyInfo)result[0];
		}

		public PolicyInfo GetInfo(DBSession session, string name)
		{
			var parameters = new ArrayList();
			var parameter = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			// Applies the same one-match rule as GetDefaultInfo to a name lookup, so a name shared
			// by two policies raises MultipleObjectsFoundException.
			var result = Find(session, "PolicyInfo.GetByName", parameters);

			if (result.Count == 0)
			{
				throw new ObjectNotFoundException(DataAccessErrorCode.NoObjectFoundError, result.Count);
			}

			if (result.Count > 1)
			{
				throw new MultipleObjectsFoundException(DataAccessErrorCode.ExpectedSingleReturnedObjectError, result.Count);
			}

			return (PolicyInfo)result[0];
		}

		/// <summary>
		/// Gets all public policy infos.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <returns>PolicyInfoCollection</returns>
		public PolicyInfoCollection GetAllPublicInfos(DBSession session)
		{
			var parameters = new ArrayList();
			// Uses the PolicyInfo counterpart of the entity query key, so the result holds info
			// records rather than full policies.
			return new PolicyInfoCollection(Find(session, "PolicyInfo.GetAllPublic", parameters));
		}

		/// <summary>
		/// Gets the policy infos by name.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="name">The name.</param>
		/// <returns>PolicyInfoCollection</returns>
		public PolicyInfoCollection GetPolicyInfosByName(DBSession session, string name)
		{
			var parameters = new ArrayList();
			var parameter = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(parameter);

			// Returns every info record the query matches for the name, with no count check,
			// unlike GetInfo.
			return new PolicyInfoCollection(Find(session, "PolicyInfo.GetPoliciesByName", parameters));
		}

		public PolicyCollection RemoveDuplicates(PolicyCollection collection)
		{
			// Policies equal by Equals and GetHashCode are kept once, and the result follows the
			// set's order, not the input's.
			var set = new Iesi.Collections.HashedSet(collection);
			var result = new PolicyCollection();
			foreach (Policy policy in set)
			{
				result.Add(policy);
			}
			return result;
		}

		public PolicyInfoCollection RemoveDuplicates(PolicyInfoCollection collection)
		{
			var set = new Iesi.Collections.HashedSet(collection);
			// Applies the same duplicate removal to info records, using PolicyInfo equality.
			var result = new PolicyInfoCollection();
			foreach (PolicyInfo policyInfo in set)
			{
				result.Add(policyInfo);
			}
			return result;
		}

		public override string ToString()
		{
			return "PolicyDAO";
		}
	}
}
