/*
 * PolicyComponentDAO is a singleton data access object for policy components. Each query method
 * packs its arguments as NamedParameter entries in an ArrayList and hands them, with a query name,
 * to the inherited Find, then wraps the returned list in a typed collection. Some queries are
 * named under RulesPolicy and return RulesPolicyCollection, while others return
 * PolicyComponentCollection. Callers get the one shared object through Instance.
 */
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
    public class PolicyComponentDAO : BaseDAO<PolicyComponent>
    {
        /// <summary>
        /// Holds the one shared DAO. It stays null until the first call to Instance creates it.
        /// </summary>
        private static PolicyComponentDAO _instance;

        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain a PolicyComponentDAO.
        /// </summary>
        private PolicyComponentDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static PolicyComponentDAO Instance()
        {
            if (_instance == null)
                _instance = new PolicyComponentDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all policy components
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public PolicyComponentCollection GetAll(DBSession session)
        {
            // Wraps the whole list returned by the inherited Retrieve, called with a null second
            // argument, in a PolicyComponentCollection.
            return new PolicyComponentCollection(Retrieve(session, null));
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

            // The context string is bound with an explicit NHibernate string type.
            NamedParameter param = new NamedParameter("context", context, NHibernateUtil.String);

            parameters.Add(param);

            // This DAO is typed to PolicyComponent, but this result is wrapped as a
            // RulesPolicyCollection built from the list returned by the RulesPolicy query.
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

            // Reusing the param variable is harmless, because the context parameter was already
            // added to the list and its entry stays there.
            param = new NamedParameter("name", name, NHibernateUtil.String);

            parameters.Add(param);

            return new RulesPolicyCollection(Find(session, "RulesPolicy.FindPoliciesByContextAndName", parameters));
        }

        public PolicyComponentCollection FindWorkOrderLifecyclePoliciesByServiceLevelAgreementId(
            DBSession session,
            int serviceLevelAgreementId)
        {
            ArrayList parameters = new ArrayList();
            // Unlike the string parameters in this class, this integer parameter is built without
            // an explicit NHibernate type.
            NamedParameter param = new NamedParameter("serviceLevelAgreementId", serviceLevelAgreementId);
            parameters.Add(param);

            return new PolicyComponentCollection(Find(session, "WorkOrderLifecyclePolicy.FindWorkOrderLifecyclePoliciesByServiceLevelAgreementId", parameters));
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

            // The raw list from Find is returned unwrapped, so callers must read the date out of
            // its elements themselves.
            return Find(session, "RulesPolicy.GetContextLastModifiedDate", parameters);
        }

        public PolicyComponentCollection FindEmailRequestPoliciesByName(
            DBSession session,
            string policyName)
        {
            ArrayList parameters = new ArrayList();

            NamedParameter param = new NamedParameter("policyName", policyName, NHibernateUtil.String);

            parameters.Add(param);

            return new PolicyComponentCollection(Find(session, "EmailRequestPolicy.FindEmailRequestPoliciesByName", parameters));
        }

        public PolicyComponentCollection FindAllEnabledEmailRequestPolicies(
            DBSession session)
        {
            ArrayList parameters = new ArrayList();
            // These queries take no arguments, so an empty parameter list is passed to Find.
            return new PolicyComponentCollection(Find(session, "EmailRequestPolicy.FindAllEnabledEmailRequestPolicies", parameters));
        }

        public PolicyComponentCollection FindAllEnabledChangeManagementPolicies(
             DBSession session)
        {
            ArrayList parameters = new ArrayList();
            return new PolicyComponentCollection(Find(session, "ChangeManagementPolicy.FindAllEnabledChangeManagementPolicies", parameters));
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

            // Unlike the other context parameters in this class, this one is built without
            // NHibernateUtil.String.
            NamedParameter parameter = new NamedParameter("context", context);

            parameters.Add(parameter);

            IList count = Find(session, "RulesPolicy.GetCreatedPolicyCount", parameters);

            // Only the first element of the result is read, and an empty result would make
            // count[0] throw. System.Convert turns whatever numeric type the query yields into an
            // int: a single result of 3L, for example, returns 3.
            return Convert.ToInt32(count[0]);
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public PolicyComponentCollection RemoveDuplicates(PolicyComponentCollection collection)
        {
            // Duplicates are decided by PolicyComponent's own Equals and GetHashCode. The output
            // follows the set's enumeration order, not the input order.
            HashedSet set = new HashedSet(collection);

            PolicyComponentCollection nc = new PolicyComponentCollection();

            foreach (PolicyComponent n in set)
                nc.Add(n);

            return nc;
        }

        /// <summary>
        /// Returns the fixed class name, not any state of the instance.
        /// </summary>
        public override string ToString()
        {
            return "PolicyComponentDAO";
        }
    }
}
