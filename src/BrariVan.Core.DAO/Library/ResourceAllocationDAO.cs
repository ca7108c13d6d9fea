/*
 * Reads ResourceAllocation objects and their lighter ResourceAllocationInfo form through one
 * shared instance. Full objects come from the Retrieve inherited from LockableDAO. Info objects
 * are read through a DataAccess from DataAccessFactory, which is disposed after each call. Convert
 * links the two forms by reloading the full object for an info's Id. The RemoveDuplicates
 * overloads collapse equal entries of either kind.
 */
using System;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Library;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Library {
    public class ResourceAllocationDAO : LockableDAO<ResourceAllocation> {
        private ResourceAllocationDAO() {
        }

        /// <summary>
        /// Created by Instance on its first call and returned by every later call. The constructor
        /// is private, so Instance is the only way to get an object.
        /// </summary>
        private static ResourceAllocationDAO _instance;

        public static ResourceAllocationDAO Instance() {
            if (_instance == null) {
                _instance = new ResourceAllocationDAO();
            }
            return _instance;
        }

        /// <summary>
        /// Reloads by info.Id through the inherited Retrieve, so a null info throws
        /// NullReferenceException before any lookup runs.
        /// </summary>
        public ResourceAllocation Convert(DBSession session, ResourceAllocationInfo info) {
            return Retrieve(session, info.Id);
        }

        public ResourceAllocationInfo RetrieveInfo(DBSession session, object id) {
            if (session == null) {
                throw new ArgumentNullException("session");
            }
            if (id == null) {
                throw new ArgumentNullException("id");
            }
            ResourceAllocationInfo info;
            // The DataAccess is disposed when the block ends, after the object is read and cast
            // but before it is returned.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                info = (ResourceAllocationInfo)dataAccess.RetrieveObject(session, typeof(ResourceAllocationInfo), id);
            }
            return info;
        }

        public ResourceAllocationCollection GetAll(DBSession session) {
            // Passes null to the inherited Retrieve and wraps the list it returns in a typed
            // collection.
            return new ResourceAllocationCollection(base.Retrieve(session, null));
        }

        public ResourceAllocationInfoCollection GetAllInfos(DBSession session) {
            ResourceAllocationInfoCollection infos;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                infos = new ResourceAllocationInfoCollection(dataAccess.RetrieveObjects(session, typeof(ResourceAllocationInfo)));
            }
            return infos;
        }

        public ResourceAllocationCollection RemoveDuplicates(ResourceAllocationCollection collection) {
			// The set matches elements through their Equals and GetHashCode, so distinct objects
			// that compare equal leave only one entry. The result follows the set's enumeration
			// order, which need not match the input order.
			HashedSet set = new HashedSet(collection);
            ResourceAllocationCollection filteredCollection = new ResourceAllocationCollection();

            foreach (ResourceAllocation instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public ResourceAllocationInfoCollection RemoveDuplicates(ResourceAllocationInfoCollection collection) {
			HashedSet set = new HashedSet(collection);
            ResourceAllocationInfoCollection filteredCollection = new ResourceAllocationInfoCollection();

            foreach (ResourceAllocationInfo instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "ResourceAllocationDAO";
        }
    }
}
