/*
 * Gives shared access to AssetState records. Instance() lazily creates one DAO, GetAll wraps the
 * base Retrieve result in an AssetStateCollection, and RemoveDuplicates rebuilds a collection with
 * repeated states collapsed.
 */
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetStateDAO : BaseDAO<AssetState>
    {
        private static AssetStateDAO _instance = null;

        private AssetStateDAO() : base() { }

        /// <summary>
        /// Created on the first call; later calls return the same object.
        /// </summary>
        public static AssetStateDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new AssetStateDAO();
            }
            return _instance;
        }

        public AssetStateCollection GetAll(DBSession session)
        {
            return new AssetStateCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Duplicates are judged by AssetState's Equals and GetHashCode through a HashedSet; the
        /// output order follows the set.
        /// </summary>
        public AssetStateCollection RemoveDuplicates(AssetStateCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            AssetStateCollection newCollection = new AssetStateCollection();
            foreach (AssetState obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "AssetStateDAO";
        }
    }
}
