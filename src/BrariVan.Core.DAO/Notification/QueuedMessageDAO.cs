/*
 * Gives access to stored queued messages through one shared instance. Callers get it from
 * Instance, pass their own DBSession to GetAll, which wraps the base Retrieve result in a typed
 * collection, and may pass any collection to RemoveDuplicates.
 */
using NHibernate;
using Iesi.Collections;
using BrariVan.Core.BOM.Notification;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Notification
{
    public class QueuedMessageDAO : BaseDAO<QueuedMessage>
    {
        /// <summary>
        /// Created on the first call to Instance and returned by every later call.
        /// </summary>
        private static QueuedMessageDAO _instance;

        private QueuedMessageDAO()
        {
        }

        public static QueuedMessageDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new QueuedMessageDAO();
            }
            return _instance;
        }

        public QueuedMessageCollection GetAll(DBSession session)
        {
            return new QueuedMessageCollection(base.Retrieve(session, null));
        }

        public QueuedMessageCollection RemoveDuplicates(QueuedMessageCollection collection)
        {
            // Equality comes from QueuedMessage's Equals and GetHashCode, so [a, b, a] gives two
            // messages, in the set's enumeration order rather than the input order.
            HashedSet set = new HashedSet(collection);
            QueuedMessageCollection distinctMessages = new QueuedMessageCollection();
            foreach (QueuedMessage message in set)
            {
                distinctMessages.Add(message);
            }
            return distinctMessages;
        }

        public override string ToString()
        {
            return "QueuedMessageDAO";
        }
    }
}
