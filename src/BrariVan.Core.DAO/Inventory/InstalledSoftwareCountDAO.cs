/*
 * Gives shared access to InstalledSoftwareCount records. One lazily created DAO from Instance()
 * wraps the base Retrieve result in a typed collection, and RemoveDuplicates rebuilds such a
 * collection without repeated entries.
 */
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Inventory
{
    public class InstalledSoftwareCountDAO : BaseDAO<InstalledSoftwareCount>
    {
        private static InstalledSoftwareCountDAO _instance = null;

        private InstalledSoftwareCountDAO() : base() { }

        /// <summary>
        /// Created on the first call; every later call returns that same object.
        /// </summary>
        public static InstalledSoftwareCountDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new InstalledSoftwareCountDAO();
            }
            return _instance;
        }

        public InstalledSoftwareCountCollection GetAll(DBSession session)
        {
            // Passes null as the second argument of the base Retrieve and wraps the list.
            return new InstalledSoftwareCountCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Builds a new collection from a HashedSet, so entries that InstalledSoftwareCount
        /// equality treats as the same appear once; the order follows the set.
        /// </summary>
        public InstalledSoftwareCountCollection RemoveDuplicates(InstalledSoftwareCountCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            InstalledSoftwareCountCollection newCollection = new InstalledSoftwareCountCollection();
            foreach (InstalledSoftwareCount obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "InstalledSoftwareCountDAO";
        }
    }
}
