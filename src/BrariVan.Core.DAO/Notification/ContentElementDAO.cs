/*
 * Reads ContentElement objects and their ContentElementInfo form through one shared instance. Full
 * objects come from the inherited Retrieve, and single or all info objects come from a DataAccess
 * that is disposed after each read. Four named queries return the info objects available for a
 * subject or a body, each either across all groups or limited to one contentElementGroupId.
 * Convert and the two RemoveDuplicates overloads move between and clean up these collections.
 */
using System;
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Notification;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Notification {
	public class ContentElementDAO : BaseDAO<ContentElement> {
        private ContentElementDAO() {
        }

        private static ContentElementDAO _instance;

        public static ContentElementDAO Instance() {
            if (_instance == null) {
                _instance = new ContentElementDAO();
            }
            return _instance;
        }

        /// <summary>
        /// Reloads the full object for info.Id through Retrieve, and a null info throws
        /// NullReferenceException.
        /// </summary>
        public ContentElement Convert(DBSession session, ContentElementInfo info) {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// The null checks run before the DataAccess is opened, so bad arguments throw
        /// ArgumentNullException without touching the data layer.
        /// </summary>
        public ContentElementInfo RetrieveInfo(DBSession session, object id) {
            if (session == null) {
                throw new ArgumentNullException("session");
            }
            if (id == null) {
                throw new ArgumentNullException("id");
            }
            ContentElementInfo info;
            // The using block disposes the DataAccess once the object is read, and the cast then
            // fixes the returned type.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                info = (ContentElementInfo)dataAccess.RetrieveObject(session, typeof(ContentElementInfo), id);
            }
            return info;
        }

        public ContentElementCollection GetAll(DBSession session) {
            return new ContentElementCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Reads every ContentElementInfo through a fresh DataAccess instead of the inherited
        /// Retrieve that GetAll uses.
        /// </summary>
        public ContentElementInfoCollection GetAllInfos(DBSession session) {
            ContentElementInfoCollection infos;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance()) {
                infos = new ContentElementInfoCollection(dataAccess.RetrieveObjects(session, typeof(ContentElementInfo)));
            }
            return infos;
        }

        /// <summary>
        /// Passes the group id as the named parameter contentElementGroupId. The by-group variant
        /// narrows the same subject listing that the parameterless method below returns.
        /// </summary>
        public ContentElementInfoCollection FindContentElementInfosAvailableForSubjectByGroup(DBSession session, int contentElementGroupId) {
            ArrayList parameterList = new ArrayList();

            NamedParameter contentElementGroupIdParam = new NamedParameter("contentElementGroupId", contentElementGroupId);
            parameterList.Add(contentElementGroupIdParam);
            return new ContentElementInfoCollection(Find(session, "ContentElement.FindContentElementInfosAvailableForSubjectByGroup", parameterList));
        }

        /// <summary>
        /// Runs its named query with an empty parameter list, so there is no group filter.
        /// </summary>
        public ContentElementInfoCollection FindContentElementInfosAvailableForSubject(DBSession session) {
            ArrayList parameterList = new ArrayList();
            return new ContentElementInfoCollection(Find(session, "ContentElement.FindContentElementInfosAvailableForSubject", parameterList));
        }

        /// <summary>
        /// Uses the same contentElementGroupId parameter as the subject variant but runs the body
        /// query.
        /// </summary>
        public ContentElementInfoCollection FindContentElementInfosAvailableForBodyByGroup(DBSession session, int contentElementGroupId) {
            ArrayList parameterList = new ArrayList();

            NamedParameter contentElementGroupIdParam = new NamedParameter("contentElementGroupId", contentElementGroupId);
            parameterList.Add(contentElementGroupIdParam);
            return new ContentElementInfoCollection(Find(session, "ContentElement.FindContentElementInfosAvailableForBodyByGroup", parameterList));
        }

        /// <summary>
        /// The body counterpart of FindContentElementInfosAvailableForSubject, with no parameters.
        /// </summary>
        public ContentElementInfoCollection FindContentElementInfosAvailableForBody(DBSession session) {
            ArrayList parameterList = new ArrayList();
            return new ContentElementInfoCollection(Find(session, "ContentElement.FindContentElementInfosAvailableForBody", parameterList));
        }

        public ContentElementCollection RemoveDuplicates(ContentElementCollection collection) {
			// Equal elements, by Equals and GetHashCode, are reduced to one. The output order
			// comes from the set, not from the input.
			HashedSet set = new HashedSet(collection);
            ContentElementCollection filteredCollection = new ContentElementCollection();

            foreach (ContentElement instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public ContentElementInfoCollection RemoveDuplicates(ContentElementInfoCollection collection) {
			// Does the same for info objects, so the result depends on how ContentElementInfo
			// defines equality.
			HashedSet set = new HashedSet(collection);
            ContentElementInfoCollection filteredCollection = new ContentElementInfoCollection();

            foreach (ContentElementInfo instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "ContentElementDAO";
        }
    }
}
