/*
 * Serves AssetPermission records through one shared DAO. Get turns an id list into repeated runs
 * of the "AssetPermission.GetForIds" named query, each over at most the configured batch size of
 * distinct ids, and gathers all results into one collection. GetAll and RemoveDuplicates follow
 * the same pattern as the other DAOs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Inventory
{
	/// <summary>
	/// Data Access Object for AssetPermission.
	/// </summary>
	public class AssetPermissionDAO : BaseDAO<AssetPermission>
	{
		private static AssetPermissionDAO _instance = null;

		private AssetPermissionDAO() : base() { }

		public static AssetPermissionDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new AssetPermissionDAO();
			}
			return _instance;
		}

        public AssetPermissionCollection GetAll(DBSession session)
        {
            return new AssetPermissionCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Repeated ids are dropped before batching. For example, 2,500 distinct ids with a batch
        /// size of 1,000 run three queries over 1,000, 1,000 and 500 ids, while indx moves 0,
        /// 1,000, 2,000, 2,500. An empty list runs no query and returns an empty collection.
        /// </summary>
        public AssetPermissionCollection Get(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            // One parameter object is reused for every batch; its Value is replaced with each
            // subset before the query runs.
            NamedParameter param = new NamedParameter("ids", ids);
            parameters.Add(param);

            IdCollection uniqueIds = ids.GetUniqueValues();

            AssetPermissionCollection assetPermissionColl = new AssetPermissionCollection();

            int indx = 0;
            // Read from configuration on every call, so a changed setting applies to the next
            // call.
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            while (indx < uniqueIds.Count)
            {
                // get subset of ids
                int elements = Math.Min(batchSize, (uniqueIds.Count - indx));
                List<int> subsetIds = uniqueIds.GetRange(indx, elements);

                // get corresponding asset permissions batch by id
                param.Value = subsetIds;
                // Results are appended in batch order.
                IList assetPermissions = base.Find(session, "AssetPermission.GetForIds", parameters);
 
                foreach (AssetPermission assetPermission in assetPermissions)
                {
                    assetPermissionColl.Add(assetPermission);
                }

                // Advances by the length actually taken, so a shorter last batch ends the loop
                // exactly at Count.
                indx += elements;
            }

            return assetPermissionColl;
        }

        public AssetPermissionCollection RemoveDuplicates(AssetPermissionCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            AssetPermissionCollection newCollection = new AssetPermissionCollection();
            foreach (AssetPermission obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "AssetPermissionDAO";
        }
    }
}
