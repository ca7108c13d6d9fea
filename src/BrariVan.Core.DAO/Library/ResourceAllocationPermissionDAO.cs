/*
 * Loads ResourceAllocationPermission objects, either all of them or those for a given set of ids,
 * through one shared instance. The id lookup sends only distinct ids, in slices no larger than the
 * configured SQL IN clause batch size. It runs the named query
 * ResourceAllocationPermission.GetForIds once per slice and appends each slice's rows to a single
 * collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Library;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Library {
    public class ResourceAllocationPermissionDAO : BaseDAO<ResourceAllocationPermission> {
        private ResourceAllocationPermissionDAO() {
        }

        /// <summary>
        /// Filled on the first Instance call and reused afterwards.
        /// </summary>
        private static ResourceAllocationPermissionDAO _instance;

        public static ResourceAllocationPermissionDAO Instance() {
            if (_instance == null) {
                _instance = new ResourceAllocationPermissionDAO();
            }
            return _instance;
        }

        public ResourceAllocationPermissionCollection GetAll(DBSession session) {
            return new ResourceAllocationPermissionCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// An empty id set runs no query and returns an empty collection. For example, 2500
        /// distinct ids with a batch size of 1000 give slices of 1000, 1000 and 500, moving start
        /// to 1000, 2000 and 2500.
        /// </summary>
        public ResourceAllocationPermissionCollection Get(DBSession session, IdCollection ids) {
            ArrayList parameterList = new ArrayList();

            // The same parameter object stays in parameterList for every query. Its Value starts
            // as the full id collection but is replaced with the current slice before each Find.
            NamedParameter idsParam = new NamedParameter("ids", ids);
            parameterList.Add(idsParam);

            IdCollection uniqueIds = ids.GetUniqueValues();
            ResourceAllocationPermissionCollection permissions = new ResourceAllocationPermissionCollection();

            int start = 0;
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize; 
            
            while (start < uniqueIds.Count) {
                // Takes a full batch except on the last pass. There it takes only what is left, so
                // GetRange never reads past the end.
                int count = Math.Min(batchSize, uniqueIds.Count - start);
                List<int> partialUniqueIds = uniqueIds.GetRange(start, count);

                idsParam.Value = partialUniqueIds;
                IList resultPermissions = Find(session, "ResourceAllocationPermission.GetForIds", parameterList);

                foreach (ResourceAllocationPermission resultPermission in resultPermissions) {
                    permissions.Add(resultPermission);
                }

                start += count;
            }
            return permissions;
        }

        public ResourceAllocationPermissionCollection RemoveDuplicates(ResourceAllocationPermissionCollection collection) {
			// Duplicates are judged by the elements' Equals and GetHashCode, and the input order
			// is not kept.
			HashedSet set = new HashedSet(collection);
            ResourceAllocationPermissionCollection filteredCollection = new ResourceAllocationPermissionCollection();

            foreach (ResourceAllocationPermission instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "ResourceAllocationPermissionDAO";
        }
    }
}
