/*
 * Data-access singleton for asset auto-log entries. Callers get the shared instance from
 * Instance() and pass a DBSession into each query. Each query goes through the inherited Retrieve
 * or Find and comes back wrapped in a typed collection, while RemoveDuplicates works in memory
 * only.
 */
using NHibernate;

using System.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

using Iesi.Collections;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetAutoLogEntryDAO : BaseDAO<AssetAutoLogEntry>
    {
        #region Constructor / Singleton Instance

        private static AssetAutoLogEntryDAO _instance;
        private AssetAutoLogEntryDAO() { }
        public static AssetAutoLogEntryDAO Instance()
        {
            if(_instance == null)
            {
                _instance = new AssetAutoLogEntryDAO();
            }
            return _instance;
        }

        #endregion

        public AssetAutoLogEntryCollection GetAll(DBSession session)
        {
            return new AssetAutoLogEntryCollection(Retrieve(session, null));
        }

        public AutoLogEntryCollection GetByAssetId(DBSession session, int assetId)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("assetId", assetId);
            parms.Add(p1);
            return new AutoLogEntryCollection(Find(session, "AssetAutoLogEntry.GetByAssetId", parms));
        }

        /// <summary>
        /// Copies the entries through a hash set, so entries that are equal by their own Equals and
        /// GetHashCode collapse into one; for example [a, b, a] gives a and b. The output order
        /// follows the set, not the input.
        /// </summary>
        public AssetAutoLogEntryCollection RemoveDuplicates(AssetAutoLogEntryCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            AssetAutoLogEntryCollection retCollection = new AssetAutoLogEntryCollection();
            foreach (AssetAutoLogEntry assetLog in hashSet)
            {
                retCollection.Add(assetLog);
            }

            return retCollection;
        }

        public override string ToString()
        {
            return "AssetAutoLogEntryDAO";
        }
    }
}
