/*
 * Data-access singleton for assets that hands out both Asset entities and AssetInfo records. Most
 * lookups build a list of named parameters, run a named query through the inherited Find or Get,
 * and wrap the rows in a typed collection. The AssetInfo loaders instead go through a DataAccess
 * object taken from DataAccessFactory and disposed after each call. The two system-type lookups
 * split their id list into batches of a configured size and join the per-batch results, and the
 * count methods read a scalar from the first result row.
 */
using System;

using NHibernate;
using NHibernate.Type;

using System.Collections;
using System.Collections.Generic;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

using Iesi.Collections;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetDAO : LockableDAO<Asset>
    {
        #region Constructor / Singleton Instance

        private static AssetDAO _instance;
        private AssetDAO() { }
        /// <summary>
        /// Builds the one shared instance on the first call and returns that same object
        /// afterwards; the private constructor keeps other code from creating more.
        /// </summary>
        public static AssetDAO Instance()
        {
            if(_instance == null)
            {
                _instance = new AssetDAO();
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Loads the full Asset for the id carried by info through the inherited Retrieve; a null
        /// info throws NullReferenceException on the Id access.
        /// </summary>
        public Asset Convert(DBSession session, AssetInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Reads an AssetInfo by id through a DataAccess instance, since the inherited Retrieve
        /// yields Asset entities.
        /// </summary>
        public AssetInfo RetrieveInfo(DBSession session, object id)
        {
            #region Parameter Validation
            // Both arguments are checked before any DataAccess is created, so a null fails at once
            // with an ArgumentNullException naming the argument.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }
            #endregion

            AssetInfo info;
            // The using block disposes the DataAccess once the object is read; the untyped result
            // is then cast to AssetInfo.
            using (DataAccess.DataAccess da = DataAccess.DataAccessFactory.GetInstance())
            {
                info = (AssetInfo) da.RetrieveObject(session, typeof(AssetInfo), id);
            }
            return info;
        }

        public AssetCollection GetAll(DBSession session)
        {
            return new AssetCollection(Retrieve(session, null));
        }

        public AssetInfoCollection GetAllInfos(DBSession session)
        {
            AssetInfoCollection coll;
            using(DataAccess.DataAccess da = DataAccess.DataAccessFactory.GetInstance())
            {
                coll = new AssetInfoCollection(da.RetrieveObjects(session, typeof(AssetInfo)));
            }
            return coll;
        }

        /// <summary>
        /// Runs the named query with no parameters and returns a single Asset through the inherited
        /// Get.
        /// </summary>
        public Asset GetUnassigned(DBSession session)
        {
            ArrayList parms = new ArrayList();
            return Get(session, "Asset.GetUnassigned", parms);
        }

        public AssetInfoCollection FindInfosByName(DBSession session, string name)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("name", name);
            parms.Add(p1);
            return new AssetInfoCollection(Find(session, "Asset.FindInfosByName", parms));
        }


        /// <summary>
        /// Both values are bound by name, so these names must match the parameters in the named
        /// query; the categorization is bound as the enum value itself.
        /// </summary>
        public AuditedFileCollection GetFiles(DBSession session, int assetId, SoftwareStatusCategorization softwareStatusCategorization)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("assetId", assetId);
            parms.Add(p1);
            NamedParameter p2 = new NamedParameter("softwareStatusCategorization", softwareStatusCategorization);
            parms.Add(p2);
            return new AuditedFileCollection(Find(session, "Asset.GetFilesBySoftwareStatusCategorization", parms));
        }

        public AssetCollection GetAllByFileId(DBSession session, int fileId)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("fileId", fileId);
            parms.Add(p1);

            return new AssetCollection(Find(session, "Asset.GetAllByFileId", parms));
        }

        public AssetInfoCollection GetInfos(DBSession session, AssetInfoIdCollection ids)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("ids", ids);
            parms.Add(p1);
            return new AssetInfoCollection(Find(session, "Asset.GetInfosForIds", parms));
        }

        public AssetInfoCollection GetInfos(DBSession session, User user)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("user", user);
            parms.Add(p1);
            return new AssetInfoCollection(Find(session, "Asset.GetInfosForUser", parms));
        }

        public int GetAssetCountForUser(DBSession session, User user)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("user", user);
            parms.Add(p1);
            // The count is taken from the first element of the result list. System.Convert is
            // spelled out because a bare Convert would resolve to this class's own Convert method.
            IList results = Find(session, "Asset.GetAssetCountForUser", parms);
            return System.Convert.ToInt32(results[0]);
        }

        public AssetCollection GetIgnored(DBSession session)
        {
            ArrayList parms = new ArrayList();
            return new AssetCollection(Find(session, "Asset.GetIgnored", parms));
        }


        public AssetCollection GetMissing(DBSession session, DateTime missingDate)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("missingDate", missingDate);
            parms.Add(p1);
            return new AssetCollection(Find(session, "Asset.GetMissing", parms));
        }

        public AssetCollection GetAssociatedAssets(DBSession session, User user)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("user", user);
            parms.Add(p1);
            return new AssetCollection(Find(session, "Asset.GetAssociatedAssets", parms));
        }

        // Get all assets (ids) that are "computers"

        public IList GetAllComputerAssetIds(DBSession session)
        {
            // Returns the raw query result as an untyped IList, with no collection wrapper.
            ArrayList parms = new ArrayList();
            return Find(session, "Asset.GetAllComputerAssetIds", parms);

        }

        public int GetRemoteControlLicensedCount(DBSession session)
        {
            ArrayList parms = new ArrayList();
            IList results = Find(session, "Asset.GetRemoteControlLicensedCount", parms);
            return System.Convert.ToInt32(results[0]);
        }

        /// <summary>
        /// Collects ids from the named query for the given ids, splitting the input so that no
        /// single query binds more ids than the configured SQLInClauseBatchSize.
        /// </summary>
        public IdCollection FindNotSystemTypeChangeableAssetsForAssetList(DBSession session,
                                                                                IdCollection ids)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("ids", ids);
            parms.Add(p1);

            // batch up the due to hibernate/sqlserver 1000 item limit on query IN parameters
            IdCollection cleanedIds = ids.GetUniqueValues();
            IdCollection retVal = new IdCollection();
            int index = 0;
            int batchSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            // Walks the unique ids in slices. With 2500 ids and a batch size of 1000, amount is
            // 1000, then 1000, then 500, giving three queries; an empty list runs no query and
            // returns an empty collection.
            while (index < cleanedIds.Count)
            {
                int amount = Math.Min(batchSize, cleanedIds.Count - index);
                List<int> subIds = cleanedIds.GetRange(index, amount);
                // p1 is the same object held in parms, so setting its Value rebinds the ids for
                // this batch; the full list given to the constructor is never sent.
                p1.Value = subIds;

                IList subRet = Find(session, "Asset.FindNotSystemTypeChangeableAssetsForAssetList", parms);
                // A null result is skipped; every row is cast straight to int, so the query must
                // return integer ids.
                if (subRet != null)
                {
                    for (int i = 0; i < subRet.Count; i++)
                    {
                        retVal.Add((int)subRet[i]);
                    }
                }

                index += amount;
            }

            return retVal;
        }

        /// <summary>
        /// Batches the same way as FindNotSystemTypeChangeableAssetsForAssetList; systemTypeId is
        /// bound once and stays the same across every batch, while only the ids parameter changes.
        /// </summary>
        public IdCollection FindAssetsWithSystemTypeToChangeForAssetList(DBSession session,
                                                                                IdCollection ids,
                                                                                int systemTypeId)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("ids", ids);
            parms.Add(p1);
            NamedParameter p2 = new NamedParameter("systemTypeId", systemTypeId);
            parms.Add(p2);

            // batch up the due to hibernate/sqlserver 1000 item limit on query IN parameters
            IdCollection cleanedIds = ids.GetUniqueValues();
            IdCollection retVal = new IdCollection();
            int index = 0;
            int batchSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            while (index < cleanedIds.Count)
            {
                int amount = Math.Min(batchSize, cleanedIds.Count - index);
                List<int> subIds = cleanedIds.GetRange(index, amount);
                p1.Value = subIds;

                IList subRet = Find(session, "Asset.FindAssetsWithSystemTypeToChangeForAssetList", parms);
                if (subRet != null)
                {
                    for (int i = 0; i < subRet.Count; i++)
                    {
                        retVal.Add((int)subRet[i]);
                    }
                }

                index += amount;
            }

            return retVal;
        }

        /// <summary>
        /// Keeps one copy of each asset that is equal by Equals and GetHashCode; the result order
        /// comes from the hash set, not the input.
        /// </summary>
        public AssetCollection RemoveDuplicates(AssetCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            AssetCollection retCollection = new AssetCollection();
            foreach (Asset asset in hashSet)
            {
                retCollection.Add(asset);
            }

            return retCollection;
        }

        public AssetInfoCollection RemoveDuplicates(AssetInfoCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            AssetInfoCollection retCollection = new AssetInfoCollection();
            foreach (AssetInfo asset in hashSet)
            {
                retCollection.Add(asset);
            }

            return retCollection;
        }

        public override string ToString()
        {
            return "AssetDAO";
        }
    }
}
