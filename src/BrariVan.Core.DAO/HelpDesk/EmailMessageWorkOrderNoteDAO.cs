using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.HelpDesk
{
    /// <summary>
    /// Data access for email message work order notes, shared through a single lazily created
    /// instance.
    /// </summary>
    public class EmailMessageWorkOrderNoteDAO : BaseDAO<EmailMessageWorkOrderNote>
    {
        private static EmailMessageWorkOrderNoteDAO _instance;

        private EmailMessageWorkOrderNoteDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static EmailMessageWorkOrderNoteDAO Instance()
        {
            // The DAO is created on the first call. The private constructor makes this the only
            // source of instances.
            if (_instance == null)
                _instance = new EmailMessageWorkOrderNoteDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all email message work order notes
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public EmailMessageWorkOrderNoteCollection GetAll(DBSession session)
        {
            // Wraps the result of the base Retrieve, called with a null argument, in a typed
            // collection.
            return new EmailMessageWorkOrderNoteCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public EmailMessageWorkOrderNoteCollection RemoveDuplicates(EmailMessageWorkOrderNoteCollection collection)
        {
            // Distinctness comes from the notes' Equals and GetHashCode. The result follows the
            // set's order rather than the input's, and the input is not modified.
            HashedSet set = new HashedSet(collection);

            EmailMessageWorkOrderNoteCollection nc = new EmailMessageWorkOrderNoteCollection();

            foreach (EmailMessageWorkOrderNote n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "EmailMessageWorkOrderNoteDAO";
        }
    }
}
