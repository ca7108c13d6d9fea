/*
 * Reads Message objects through one lazily created shared instance. It returns the list from the
 * inherited Retrieve and can collapse equal messages in a collection.
 */
using Iesi.Collections;

using BrariVan.Core.BOM.Notification;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Notification {
    public class MessageDAO : BaseDAO<Message> {
        private MessageDAO() {
        }

        private static MessageDAO _instance;

        public static MessageDAO Instance() {
            if (_instance == null) {
                _instance = new MessageDAO();
            }
            return _instance;
        }

        public MessageCollection GetAll(DBSession session) {
            return new MessageCollection(base.Retrieve(session, null));
        }

        public MessageCollection RemoveDuplicates(MessageCollection collection) {
			// Messages that compare equal through Equals and GetHashCode are reduced to one, in
			// the set's order.
			HashedSet set = new HashedSet(collection);
            MessageCollection filteredCollection = new MessageCollection();

            foreach (Message instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "MessageDAO";
        }
    }
}
