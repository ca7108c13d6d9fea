using Iesi.Collections;

using BrariVan.Core.BOM.Rules;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Rules
{
    /// <summary>
    /// Data access for policy component properties, shared through a single lazily created
    /// instance.
    /// </summary>
    public class PolicyComponentPropertyDAO : BaseDAO<PolicyComponentProperty>
    {
        private static PolicyComponentPropertyDAO _instance;

        private PolicyComponentPropertyDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static PolicyComponentPropertyDAO Instance()
        {
            // The DAO is created on the first call and then reused. The constructor is private.
            if (_instance == null)
                _instance = new PolicyComponentPropertyDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all instances of the model object.
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public PolicyComponentPropertyCollection GetAll(DBSession session)
        {
            // Wraps the result of the base Retrieve, called with a null argument, in a typed
            // collection.
            return new PolicyComponentPropertyCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public PolicyComponentPropertyCollection RemoveDuplicates(PolicyComponentPropertyCollection collection)
        {
            // Equals and GetHashCode on the properties decide what counts as a duplicate. The
            // output order is the set's, and the input is left unchanged.
            HashedSet set = new HashedSet(collection);

            PolicyComponentPropertyCollection nc = new PolicyComponentPropertyCollection();

            foreach (PolicyComponentProperty n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "PolicyComponentPropertyDAO";
        }
    }
}
