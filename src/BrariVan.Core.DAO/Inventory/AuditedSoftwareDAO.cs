/*
 * Provides data access for AuditedSoftware entities and AuditedSoftwareInfo summaries through one
 * shared instance over BaseDAO<AuditedSoftware>. Entity reads and named queries go through the
 * base Retrieve and Find methods on a caller-owned DBSession. Summary reads open a DataAccess from
 * DataAccessFactory only for the length of one call. Program id lookups drop repeated ids and
 * query in slices of the configured SQLInClauseBatchSize. Count methods return the first element
 * of a named query's result as an int.
 */
using System;
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditedSoftwareDAO : BaseDAO<AuditedSoftware>
    {
        #region Singleton

        private static AuditedSoftwareDAO _instance;
        private AuditedSoftwareDAO()
        {
        }

        /// <summary>
        /// Creates the DAO on the first call; every later call returns the same object.
        /// </summary>
        public static AuditedSoftwareDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new AuditedSoftwareDAO();
            }
            return _instance;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the full entity for a summary through info.Id; passing null throws
        /// NullReferenceException.
        /// </summary>
        public AuditedSoftware Convert(DBSession session, AuditedSoftwareInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Checks both arguments first, so a null gives ArgumentNullException before any DataAccess
        /// is created.
        /// </summary>
        public AuditedSoftwareInfo RetrieveInfo(DBSession session, object id)
        {
            if (session == null) throw new ArgumentNullException("session");
            if (id == null) throw new ArgumentNullException("id");

            AuditedSoftwareInfo retval;
            // Disposing ends the DataAccess at the close of the block; the session itself is left
            // to the caller.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // A null result comes back as null, and an object of another type throws
                // InvalidCastException.
                retval = (AuditedSoftwareInfo)dataAccess.RetrieveObject(session, typeof(AuditedSoftwareInfo), id);
            }

            return retval;
        }

        public AuditedSoftwareCollection GetAll(DBSession session)
        {
            // The base Retrieve receives a null second argument, and its list is wrapped as a
            // typed collection.
            return new AuditedSoftwareCollection(base.Retrieve(session, null));
        }

        public AuditedSoftwareInfoCollection GetAllInfos(DBSession session)
        {
            AuditedSoftwareInfoCollection collection;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // The raw list is wrapped before the DataAccess is disposed.
                IList list = dataAccess.RetrieveObjects(session, typeof(AuditedSoftwareInfo));

                collection = new AuditedSoftwareInfoCollection(list);
            }

            return collection;
        }

        /// <summary>
        /// Runs "AuditedSoftware.GetByProgramIds" once per slice of unique ids and joins all rows
        /// into one collection. With 150 unique ids and a batch size of 100, two queries run, with
        /// 100 and 50 ids. Empty input runs no query and returns an empty collection.
        /// </summary>
        public AuditedSoftwareCollection GetByProgramIds(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            // Holds the full list at first; each loop pass replaces its Value with the current
            // slice before Find runs.
            NamedParameter idsParameter = new NamedParameter("ids", ids);
            parameters.Add(idsParameter);

            // Repeats are dropped so each id is queried once.
            IdCollection uniqueIdentifiers = ids.GetUniqueValues();

            AuditedSoftwareCollection matches = new AuditedSoftwareCollection();

            int i = 0;
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;

            // Process in batches from config file
            while (i < uniqueIdentifiers.Count)
            {
                // The smaller of the batch size and what remains; with 150 ids the second pass
                // takes 150 - 100 = 50.
                int count = Math.Min(batchSize, uniqueIdentifiers.Count - i);
                var range = uniqueIdentifiers.GetRange(i, count);

                // The same parameter object stays in the parameters list, so this assignment alone
                // changes what Find sends.
                idsParameter.Value = range;

                IList filtered = base.Find(session, "AuditedSoftware.GetByProgramIds", parameters);
                foreach (AuditedSoftware item in filtered)
                    matches.Add(item);

                i += count;
            }

            return matches;
        }

        /// <summary>
        /// Same slicing and joining as GetByProgramIds, but against
        /// "AuditedSoftware.GetActiveByProgramIds".
        /// </summary>
        public AuditedSoftwareCollection GetActiveByProgramIds(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter idsParameter = new NamedParameter("ids", ids);
            parameters.Add(idsParameter);

            IdCollection uniqueIdentifiers = ids.GetUniqueValues();

            AuditedSoftwareCollection matches = new AuditedSoftwareCollection();

            int i = 0;
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;

            // Process in batches from config file
            while (i < uniqueIdentifiers.Count)
            {
                int count = Math.Min(batchSize, uniqueIdentifiers.Count - i);
                var range = uniqueIdentifiers.GetRange(i, count);

                idsParameter.Value = range;

                IList filtered = base.Find(session, "AuditedSoftware.GetActiveByProgramIds", parameters);
                foreach (AuditedSoftware item in filtered)
                    matches.Add(item);

                i += count;
            }

            return matches;
        }

        /// <summary>
        /// Expects the named query to return the count as its first element, converted with
        /// Convert.ToInt32.
        /// </summary>
        public int GetLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            ArrayList parameters = new ArrayList();
            // Bound by the name "programId", which must match the query's placeholder.
            NamedParameter programid = new NamedParameter("programId", programId);
            parameters.Add(programid);
            IList list = base.Find(session, "AuditedSoftware.GetLicensedProgramInstallationsCount", parameters);
            // A null first element converts to 0, while an empty list fails on the index.
            return System.Convert.ToInt32(list[0]);
        }


        /// <summary>
        /// Same steps as the licensed count, against
        /// "AuditedSoftware.GetUnLicensedProgramInstallationsCount".
        /// </summary>
        public int GetUnLicensedProgramInstallationsCount(DBSession session, int programId)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter programid = new NamedParameter("programId", programId);
            parameters.Add(programid);
            IList list = base.Find(session, "AuditedSoftware.GetUnLicensedProgramInstallationsCount", parameters);
            return System.Convert.ToInt32(list[0]);
        }
        #endregion

        #region Hibernate Specific

        /// <summary>
        /// Keeps one entity per Equals/GetHashCode match, so [p, q, p] yields p and q; order
        /// follows the hash set, and the input is unchanged.
        /// </summary>
        public AuditedSoftwareCollection RemoveDuplicates(AuditedSoftwareCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditedSoftwareCollection retval = new AuditedSoftwareCollection();
            foreach (AuditedSoftware entity in set)
            {
                retval.Add(entity);
            }

            return retval;
        }

        /// <summary>
        /// Same hash-set pass for the summary type.
        /// </summary>
        public AuditedSoftwareInfoCollection RemoveDuplicates(AuditedSoftwareInfoCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditedSoftwareInfoCollection retval = new AuditedSoftwareInfoCollection();
            foreach (AuditedSoftwareInfo info in set)
            {
                retval.Add(info);
            }

            return retval;
        }

        #endregion

        #region object Member Overrides

        public override string ToString()
        {
            return "AuditedSoftwareDAO";
        }

        #endregion
    }
}
