/*
 * Provides data access for AuditedFile entities and AuditedFileInfo summaries through one shared
 * instance over BaseDAO<AuditedFile>. Entity reads use the base Retrieve and Find methods, while
 * summary reads open a short-lived DataAccess from DataAccessFactory. Lookups by a list of file
 * ids first drop repeated ids. They then run the named query in slices no larger than the
 * configured SQLInClauseBatchSize, reusing one NamedParameter whose value is swapped for each
 * slice, and join the results. RemoveDuplicates can afterwards collapse repeated entities or
 * summaries.
 */
using System;
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditedFileDAO : BaseDAO<AuditedFile>
    {
        #region Singleton

        private static AuditedFileDAO _instance;
        private AuditedFileDAO()
        {
        }

        /// <summary>
        /// Creates the DAO on the first call and hands back that same object afterwards.
        /// </summary>
        public static AuditedFileDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new AuditedFileDAO();
            }
            return _instance;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fetches the full entity for a summary by its Id; a null info throws
        /// NullReferenceException.
        /// </summary>
        public AuditedFile Convert(DBSession session, AuditedFileInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Null session or id is rejected up front with ArgumentNullException.
        /// </summary>
        public AuditedFileInfo RetrieveInfo(DBSession session, object id)
        {
            if (session == null) throw new ArgumentNullException("session");
            if (id == null) throw new ArgumentNullException("id");

            AuditedFileInfo retval;
            // The DataAccess is disposed as the block ends; the caller's session stays open.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // A null result is returned as null, while an object of another type throws
                // InvalidCastException on this cast.
                retval = (AuditedFileInfo)dataAccess.RetrieveObject(session, typeof(AuditedFileInfo), id);
            }

            return retval;
        }

        public AuditedFileCollection GetAll(DBSession session)
        {
             // The base Retrieve gets a null second argument, and its list is wrapped as a typed
             // collection.
             return new AuditedFileCollection(base.Retrieve(session, null));
        }

        public AuditedFileInfoCollection GetAllInfos(DBSession session)
        {
            AuditedFileInfoCollection collection;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                IList list = dataAccess.RetrieveObjects(session, typeof(AuditedFileInfo));

                collection = new AuditedFileInfoCollection(list);
            }

            return collection;
        }

        /// <summary>
        /// For 250 ids with 50 repeats and a batch size of 100, the 200 unique ids are sent as two
        /// slices of 100. Each slice's rows are appended in query order. An empty ids list runs no
        /// query and returns an empty collection, and a null ids throws at GetUniqueValues.
        /// </summary>
        public AuditedFileCollection GetByFileIds(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            // Starts out holding the whole list, but is overwritten with each slice before any
            // query runs.
            NamedParameter idsParameter = new NamedParameter("ids", ids);
            parameters.Add(idsParameter);

            // Repeated ids are removed before slicing, so no id is sent in two slices.
            IdCollection uniqueIdentifiers = ids.GetUniqueValues();

            AuditedFileCollection matches = new AuditedFileCollection();

            int i = 0;
            // Read from configuration on each call, so a changed setting applies to the next
            // lookup.
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;

            // Process in batches from config file
            while (i < uniqueIdentifiers.Count)
            {
                // The last slice takes whatever is left: with 230 unique ids and a size of 100,
                // the counts are 100, 100 and 30.
                int count = Math.Min(batchSize, uniqueIdentifiers.Count - i);
                var range = uniqueIdentifiers.GetRange(i, count);

                // The parameters list holds this same object, so changing its Value is enough for
                // Find to see the current slice.
                idsParameter.Value = range;

                IList filtered = base.Find(session, "AuditedFile.GetByFileIds", parameters);
                // Results from every slice go into one collection, with no further filtering.
                foreach(AuditedFile item in filtered)
                    matches.Add(item);

                i += count;
            }

            return matches;
        }

        /// <summary>
        /// Same slicing as GetByFileIds, against the query "AuditedFile.GetActiveByFileIds".
        /// </summary>
        public AuditedFileCollection GetActiveByFileIds(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter idsParameter = new NamedParameter("ids", ids);
            parameters.Add(idsParameter);

            IdCollection uniqueIdentifiers = ids.GetUniqueValues();

            AuditedFileCollection matches = new AuditedFileCollection();

            int i = 0;
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;

            // Process in batches from config file
            while (i < uniqueIdentifiers.Count)
            {
                int count = Math.Min(batchSize, uniqueIdentifiers.Count - i);
                var range = uniqueIdentifiers.GetRange(i, count);

                idsParameter.Value = range;

                IList filtered = base.Find(session, "AuditedFile.GetActiveByFileIds", parameters);
                foreach (AuditedFile item in filtered)
                    matches.Add(item);

                i += count;
            }

            return matches;
        }
        #endregion

        #region Hibernate Specific

        /// <summary>
        /// One entity is kept per Equals/GetHashCode match, in hash-set order; the input collection
        /// is not changed.
        /// </summary>
        public AuditedFileCollection RemoveDuplicates(AuditedFileCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditedFileCollection retval = new AuditedFileCollection();
            foreach (AuditedFile entity in set)
            {
                retval.Add(entity);
            }

            return retval;
        }

        /// <summary>
        /// Same hash-set pass for AuditedFileInfo summaries.
        /// </summary>
        public AuditedFileInfoCollection RemoveDuplicates(AuditedFileInfoCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditedFileInfoCollection retval = new AuditedFileInfoCollection();
            foreach (AuditedFileInfo info in set)
            {
                retval.Add(info);
            }

            return retval;
        }

        #endregion

        #region object Member Overrides

        public override string ToString()
        {
            return "AuditedFileDAO";
        }

        #endregion
    }
}
