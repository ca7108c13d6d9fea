using System;
using System.Collections;
using System.Collections.Generic;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.HelpDesk
{
    /// <summary>
    /// Data access for WorkOrderNote. Callers share the single object handed out by Instance().
    /// </summary>
    public class WorkOrderNoteDAO : BaseDAO<WorkOrderNote>
    {
        private static WorkOrderNoteDAO _instance;

        private WorkOrderNoteDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static WorkOrderNoteDAO Instance()
        {
            // Created on the first call; later calls return that same object.
            if (_instance == null)
                _instance = new WorkOrderNoteDAO();
            return _instance;
        }

        /// <summary>
        /// GetAll - Get all work order notes
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public WorkOrderNoteCollection GetAll(DBSession session)
        {
            return new WorkOrderNoteCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Gets all WorkOrderNote instances in the collection which match those also contained in the input IdCollection.
        ///
        /// The method respects the user defined SQLInClauseBatchSize in order to reduce potential database performance issues. 
        /// </summary>
        /// <param name="session"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public WorkOrderNoteCollection Get(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter param = new NamedParameter("ids", ids);
            parameters.Add(param);

            // Duplicate ids are dropped before batching, so each id is queried once; ids {3, 3, 5}
            // give two unique values.
            IdCollection uniqueIds = ids.GetUniqueValues();
            WorkOrderNoteCollection collection = new WorkOrderNoteCollection();
            int index = 0;
            int batchSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;

            // Each pass sends at most batchSize ids. With 250 unique ids and a batch size of 100,
            // the slices are 0-99, 100-199 and 200-249, which makes three queries. An empty id
            // list runs no query and returns an empty collection.
            while (index < uniqueIds.Count)
            {
                int size = Math.Min(batchSize, uniqueIds.Count - index);
                List<int> subList = uniqueIds.GetRange(index, size);
                // The same NamedParameter object is reused, and its value is replaced on each
                // pass, so the parameters list always carries the current slice.
                param.Value = subList;

                IList subResult = Find(session, "WorkOrderNote.GetForIds", parameters);
                foreach (WorkOrderNote item in subResult)
                    collection.Add(item);

                index += size;
            }

            return collection;
        }

        /// <summary>
        /// Gets the queued message notes.
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public WorkOrderNoteCollection GetQueuedMessageNotes(DBSession session)
        {
            ArrayList parameters = new ArrayList();

            return new WorkOrderNoteCollection(Find(session, "WorkOrderNote.GetQueuedMessageNotes", parameters));
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public WorkOrderNoteCollection RemoveDuplicates(WorkOrderNoteCollection collection)
        {
            // HashedSet keeps one of each object by Equals/GetHashCode. The result follows the
            // set's enumeration order, not the input order.
            HashedSet set = new HashedSet(collection);

            WorkOrderNoteCollection nc = new WorkOrderNoteCollection();

            foreach (WorkOrderNote n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "WorkOrderNoteDAO";
        }
    }
}
