using Iesi.Collections;

using BrariVan.Core.BOM.Rules;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Rules
{
    /// <summary>
    /// Data access for rules, shared through a single lazily created instance.
    /// </summary>
    public class RuleDAO : BaseDAO<Rule>
    {
        private static RuleDAO _instance;

        private RuleDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static RuleDAO Instance()
        {
            // The DAO is created on the first call and then reused. The constructor is private.
            if (_instance == null)
                _instance = new RuleDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all rules
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public RuleCollection GetAll(DBSession session)
        {
            // Wraps the result of the base Retrieve, called with a null argument, in a typed
            // collection.
            return new RuleCollection(Retrieve(session, null));
        }
        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public RuleCollection RemoveDuplicates(RuleCollection collection)
        {
            // Equals and GetHashCode on the rules decide what counts as a duplicate. The output
            // order is the set's.
            HashedSet set = new HashedSet(collection);

            RuleCollection nc = new RuleCollection();

            foreach (Rule n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "RuleDAO";
        }
    } 
}
