using System;
using System.Collections;
using System.Collections.Generic;

using Iesi.Collections;

using NHibernate;
using NHibernate.Type;

using BrariVan.Core.BOM.Rules;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Rules
{
    /// <summary>
    /// Data access for rules policies, shared through a single lazily created instance. Several of
    /// its queries are also exposed by PolicyComponentDAO under the same names.
    /// </summary>
    public class RulesPolicyDAO : BaseDAO<RulesPolicy>
    {
        private static RulesPolicyDAO _instance;

        private RulesPolicyDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static RulesPolicyDAO Instance()
        {
            // The DAO is created on the first call and then reused. The constructor is private.
            if (_instance == null)
                _instance = new RulesPolicyDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all instances of the model object.
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public RulesPolicyCollection GetAll(DBSession session)
        {
            // Wraps the result of the base Retrieve, called with a null argument, in a typed
            // collection.
            return new RulesPolicyCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Find all enabled policies for a given context, e.g. RequestStatusChange.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public RulesPolicyCollection FindEnabledPoliciesByContext(
            DBSession session,
            string context)
        {
            ArrayList parameters = new ArrayList();

            // The parameter name must match the placeholder in the named query. The explicit
            // String type keeps the parameter typed even when context is null.
            NamedParameter param = new NamedParameter("context", context, NHibernateUtil.String);

            parameters.Add(param);

            return new RulesPolicyCollection(Find(session, "RulesPolicy.FindEnabledPoliciesByContext", parameters));
        }

        /// <summary>
        /// Find the policies for a given context and name.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="context"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public RulesPolicyCollection FindPoliciesByContextAndName(
            DBSession session,
            string context,
            string name)
        {
            ArrayList parameters = new ArrayList();

            NamedParameter param = new NamedParameter("context", context, NHibernateUtil.String);

            parameters.Add(param);

            // The variable is reused for the second parameter. Both entries stay in the list
            // because each one was added before the variable was reassigned.
            param = new NamedParameter("name", name, NHibernateUtil.String);

            parameters.Add(param);

            return new RulesPolicyCollection(Find(session, "RulesPolicy.FindPoliciesByContextAndName", parameters));
        }

        /// <summary>
        /// Get the last modified date for the given context.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList GetContextLastModifiedDate(
           DBSession session,
           string context)
        {
            ArrayList parameters = new ArrayList();

            NamedParameter param = new NamedParameter("context", context, NHibernateUtil.String);

            parameters.Add(param);

            // The raw result list is returned as-is, so callers must unpack the row or rows
            // themselves.
            return Find(session, "RulesPolicy.GetContextLastModifiedDate", parameters);
        }

        /// <summary>
        /// Returns the count of enabled policies which belong to a context for all categories.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public int GetCreatedPolicyCount(DBSession session, string context)
        {
            ArrayList parameters = new ArrayList();

            // No explicit type is given here, unlike the other context parameters in this class.
            NamedParameter parameter = new NamedParameter("context", context);

            parameters.Add(parameter);

            IList count = Find(session, "RulesPolicy.GetCreatedPolicyCount", parameters);

            // Only the first row is read, so an empty result throws instead of returning 0.
            // Convert.ToInt32 turns a long 12 into 12. A null value gives 0, and a value above
            // Int32.MaxValue throws OverflowException.
            return Convert.ToInt32(count[0]);
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public RulesPolicyCollection RemoveDuplicates(RulesPolicyCollection collection)
        {
            // Equals and GetHashCode on the policies decide what counts as a duplicate. The output
            // order is the set's, and an empty input gives an empty collection.
            HashedSet set = new HashedSet(collection);

            RulesPolicyCollection nc = new RulesPolicyCollection();

            foreach (RulesPolicy n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "RulesPolicyDAO";
        }
    }
}
