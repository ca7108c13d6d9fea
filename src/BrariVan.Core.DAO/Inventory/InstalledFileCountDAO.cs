/*
 * Gives shared access to InstalledFileCount records. One lazily created DAO from Instance() wraps
 * the base Retrieve result in a typed collection, and RemoveDuplicates rebuilds such a collection
 * without repeated entries.
 */
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Inventory
{
    public class InstalledFileCountDAO : BaseDAO<InstalledFileCount>
    {
        private static InstalledFileCountDAO _instance = null;

        private InstalledFileCountDAO() : base() { }

        /// <summary>
        /// Created on the first call and reused afterward.
        /// </summary>
        public static InstalledFileCountDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new InstalledFileCountDAO();
            }
            return _instance;
        }

        public InstalledFileCountCollection GetAll(DBSession session)
        {
            // Passes null as the second argument of the base Retrieve.
            return new InstalledFileCountCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Builds a new collection from a HashedSet, so equal entries appear once; the input is
        /// unchanged and the order follows the set.
        /// </summary>
        public InstalledFileCountCollection RemoveDuplicates(InstalledFileCountCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            InstalledFileCountCollection newCollection = new InstalledFileCountCollection();
            foreach (InstalledFileCount obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "InstalledFileCountDAO";
        }
    }
}
