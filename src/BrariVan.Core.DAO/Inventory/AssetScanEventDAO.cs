/*
 * Data-access singleton for asset scan events, offering the inherited load-all query wrapped in a
 * typed collection and an in-memory duplicate filter.
 */
using NHibernate;


using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

using Iesi.Collections;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetScanEventDAO : BaseDAO<AssetScanEvent>
    {
        #region Constructor / Singleton Instance

        private static AssetScanEventDAO _instance;
        private AssetScanEventDAO() { }
        /// <summary>
        /// Creates the shared instance on the first call, then returns that same one.
        /// </summary>
        public static AssetScanEventDAO Instance()
        {
            if(_instance == null)
            {
                _instance = new AssetScanEventDAO();
            }
            return _instance;
        }

        #endregion

        public AssetScanEventCollection GetAll(DBSession session)
        {
            return new AssetScanEventCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Passes the events through a hash set, so for [e1, e2, e1] the result holds e1 and e2, in
        /// the set's order.
        /// </summary>
        public AssetScanEventCollection RemoveDuplicates(AssetScanEventCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            AssetScanEventCollection retCollection = new AssetScanEventCollection();
            foreach (AssetScanEvent scanEvent in hashSet)
            {
                retCollection.Add(scanEvent);
            }

            return retCollection;
        }

        public override string ToString()
        {
            return "AssetScanEventDAO";
        }
    }
}
