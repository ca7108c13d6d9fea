/*
 * Reads ContentElementGroup objects and their ContentElementGroupInfo form through one shared
 * instance. Full objects come from the inherited Retrieve, and info objects come through a
 * DataAccess from DataAccessFactory that is disposed after each read. There are two routes to all
 * info objects: GetAllInfos reads them through DataAccess, and FindAllInfos runs the named query
 * ContentElementGroup.FindAllInfos. Convert and RemoveDuplicates move between and filter these
 * collections.
 */
using System;
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Notification;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Notification {
	public class ContentElementGroupDAO : BaseDAO<ContentElementGroup> {
        private ContentElementGroupDAO() {
        }

        private static ContentElementGroupDAO _instance;

        public static ContentElementGroupDAO Instance() {
            if (_instance == null) {
                _instance = new ContentElementGroupDAO();
            }
            return _instance;
        }

        /// <summary>
        /// Only info.Id is used; the full group is loaded again through Retrieve, and a null info
        /// throws NullReferenceException.
        /// </summary>
        public ContentElementGroup Convert(DBSession session, ContentElementGroupInfo info) {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// A null session or id throws ArgumentNullException before any DataAccess is created.
        /// </summary>
        public ContentElementGroupInfo RetrieveInfo(DBSession session, object id) {
            if (session == null) {
                throw new ArgumentNullException("session");
            }
            if (id == null) {
                throw new ArgumentNullException("id");
            }
            ContentElementGroupInfo info;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                info = (ContentElementGroupInfo)dataAccess.RetrieveObject(session, typeof(ContentElementGroupInfo), id);
            }
            return info;
        }

        public ContentElementGroupCollection GetAll(DBSession session) {
            return new ContentElementGroupCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Reads through a fresh DataAccess, which is disposed before the collection is returned.
        /// </summary>
        public ContentElementGroupInfoCollection GetAllInfos(DBSession session) {
            ContentElementGroupInfoCollection infos;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                infos = new ContentElementGroupInfoCollection(dataAccess.RetrieveObjects(session, typeof(ContentElementGroupInfo)));
            }
            return infos;
        }

        /// <summary>
        /// Goes through the inherited Find and a named query with no parameters rather than through
        /// DataAccess, so its rows are whatever that query selects.
        /// </summary>
        public ContentElementGroupInfoCollection FindAllInfos(DBSession session) {
            ArrayList parameterList = new ArrayList();
            return new ContentElementGroupInfoCollection(Find(session, "ContentElementGroup.FindAllInfos", parameterList));
        }

        public ContentElementGroupCollection RemoveDuplicates(ContentElementGroupCollection collection) {
			// Equal groups, judged by Equals and GetHashCode, are collapsed to one, and the input
			// order is not kept.
			HashedSet set = new HashedSet(collection);
            ContentElementGroupCollection filteredCollection = new ContentElementGroupCollection();

            foreach (ContentElementGroup instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public ContentElementGroupInfoCollection RemoveDuplicates(ContentElementGroupInfoCollection collection) {
			// Filters info objects the same way, relying on ContentElementGroupInfo's own
			// equality.
			HashedSet set = new HashedSet(collection);
            ContentElementGroupInfoCollection filteredCollection = new ContentElementGroupInfoCollection();

            foreach (ContentElementGroupInfo instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "ContentElementGroupDAO";
        }
    }
}
