using System;

using Iesi.Collections;

using BrariVan.Core.BOM.Rules;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Rules
{
    /// <summary>
    /// Data access for rule actions. The type is fully qualified because the System namespace is
    /// also imported.
    /// </summary>
    public class ActionDAO : BaseDAO<BrariVan.Core.BOM.Rules.Action>
    {
        private static ActionDAO _instance;

        private ActionDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static ActionDAO Instance()
        {
            // The DAO is created on the first call and then reused. The constructor is private.
            if (_instance == null)
                _instance = new ActionDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all actions
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public ActionCollection GetAll(DBSession session)
        {
            // Wraps the result of the base Retrieve, called with a null argument, in a typed
            // collection.
            return new ActionCollection(Retrieve(session, null));
        }
        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public ActionCollection RemoveDuplicates(ActionCollection collection)
        {
            // Equals and GetHashCode on the actions decide what counts as a duplicate. The output
            // order is the set's.
            HashedSet set = new HashedSet(collection);

            ActionCollection nc = new ActionCollection();

            foreach (BrariVan.Core.BOM.Rules.Action n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "ActionDAO";
        }
    }
}
