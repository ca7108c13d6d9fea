/*
 * Reads ResourceAllocationHistory objects and their ResourceAllocationHistoryInfo form through one
 * shared instance built on BaseDAO. Full objects go through the inherited Retrieve. Info objects
 * are read through a short-lived DataAccess from DataAccessFactory, which is disposed before each
 * method returns. Convert turns an info back into its full object by Id. RemoveDuplicates filters
 * either collection type down to one entry per equal element.
 */
using System;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Library;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Library {
    public class ResourceAllocationHistoryDAO : BaseDAO<ResourceAllocationHistory> {
        private ResourceAllocationHistoryDAO() {
        }

        /// <summary>
        /// Null until the first call to Instance, then shared by every caller for the life of the
        /// process.
        /// </summary>
        private static ResourceAllocationHistoryDAO _instance;

        public static ResourceAllocationHistoryDAO Instance() {
            if (_instance == null) {
                _instance = new ResourceAllocationHistoryDAO();
            }
            return _instance;
        }

        /// <summary>
        /// Costs a second lookup: only info.Id is used, and the full object is loaded again through
        /// Retrieve.
        /// </summary>
        public ResourceAllocationHistory Convert(DBSession session, ResourceAllocationHistoryInfo info) {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Both arguments are checked before a DataAccess is created, so a null session or id
        /// throws ArgumentNullException without opening anything.
        /// </summary>
        public ResourceAllocationHistoryInfo RetrieveInfo(DBSession session, object id) {
            if (session == null) {
                throw new ArgumentNullException("session");
            }
            if (id == null) {
                throw new ArgumentNullException("id");
            }
            ResourceAllocationHistoryInfo info;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                // The cast fails with InvalidCastException if RetrieveObject hands back an object
                // of another type.
                info = (ResourceAllocationHistoryInfo)dataAccess.RetrieveObject(session, typeof(ResourceAllocationHistoryInfo), id);
            }
            return info;
        }

        public ResourceAllocationHistoryCollection GetAll(DBSession session) {
            return new ResourceAllocationHistoryCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Unlike GetAll, this bypasses the inherited Retrieve and asks the DataAccess for every
        /// ResourceAllocationHistoryInfo in the session.
        /// </summary>
        public ResourceAllocationHistoryInfoCollection GetAllInfos(DBSession session) {
            ResourceAllocationHistoryInfoCollection infos;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                infos = new ResourceAllocationHistoryInfoCollection(dataAccess.RetrieveObjects(session, typeof(ResourceAllocationHistoryInfo)));
            }
            return infos;
        }

        public ResourceAllocationHistoryCollection RemoveDuplicates(ResourceAllocationHistoryCollection collection) {
			// Dropping equal elements depends on the elements' Equals and GetHashCode, and the
			// order of the output can differ from the input.
			HashedSet set = new HashedSet(collection);
            ResourceAllocationHistoryCollection filteredCollection = new ResourceAllocationHistoryCollection();

            foreach (ResourceAllocationHistory instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public ResourceAllocationHistoryInfoCollection RemoveDuplicates(ResourceAllocationHistoryInfoCollection collection) {
			HashedSet set = new HashedSet(collection);
            ResourceAllocationHistoryInfoCollection filteredCollection = new ResourceAllocationHistoryInfoCollection();

            foreach (ResourceAllocationHistoryInfo instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "ResourceAllocationHistoryDAO";
        }
    }
}
