namespace BrariVan.Core.DAO.Inventory
{
    using System;
    using System.Collections;

    using Iesi.Collections;

    using NHibernate;

    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Enums;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM.Inventory;
    using BrariVan.Core.DataAccess;

    /// <summary>A singleton implementation of a DAO for InstalledSoftware objects.</summary>
    public class InstalledSoftwareDAO : BaseDAO<InstalledSoftware>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static InstalledSoftwareDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private InstalledSoftwareDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static InstalledSoftwareDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new InstalledSoftwareDAO();
            }
        
            return _instance;
        }

        #region Convert

        /// <summary>
        /// Loads the full InstalledSoftware that matches the info's Id. A null info throws
        /// NullReferenceException before any query runs.
        /// </summary>
        public InstalledSoftware Convert(DBSession session, InstalledSoftwareInfo info)
        {
            return Retrieve(session, info.Id);
        }
        #endregion

        #region RetrieveInfo

        /// <summary>
        /// Returns the InstalledSoftwareInfo object with the given ID.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="id">The ID.</param>
        /// <returns>The object with the given ID, or null if it doesn't exist.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public InstalledSoftwareInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess is obtained, so bad input never opens
            // one.
            if (session == null)
            {
                throw new System.ArgumentNullException("session");
            }

            if (id == null)
            {
                throw new System.ArgumentNullException("id");
            }

            InstalledSoftwareInfo o = null;

            // The DataAccess is disposed at the end of the block; o keeps the retrieved object, or
            // null, for the return.
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                o = (InstalledSoftwareInfo)dataAccess.RetrieveObject(session, typeof(InstalledSoftwareInfo), id);
            }

            return o;
        }
        #endregion

        #region GetAll

        /// <summary>
        /// Return all InstalledSoftware objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of InstalledSoftware objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public InstalledSoftwareCollection GetAll(DBSession session)
        {
            return new InstalledSoftwareCollection(base.Retrieve(session, null));
        }
        #endregion

        #region GetAllInfos

        /// <summary>
        /// Return all InstalledSoftwareInfo objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of InstalledSoftwareInfo objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public InstalledSoftwareInfoCollection GetAllInfos(DBSession session)
        {
            InstalledSoftwareInfoCollection o = null;

            // The collection is built while the DataAccess is still open.
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                o = new InstalledSoftwareInfoCollection(dataAccess.RetrieveObjects(session, typeof(InstalledSoftwareInfo)));
            }

            return o;
        }
        #endregion

        #region Get (by IDs)

        /// <summary>
        /// Retrieves the installed software of the given ids.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="ids">A list of installed software IDs.</param>
        /// <returns>A collection of InstalledSoftware.</returns>
        public InstalledSoftwareCollection Get(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            // The parameter object is shared with the list; replacing its Value per batch below is
            // what changes each query.
            NamedParameter param = new NamedParameter("ids", ids);
            parameters.Add(param);

            // Removing duplicates first means each id is queried only once, even if ids repeats an
            // id.
            IdCollection uniqueIds = ids.GetUniqueValues();

            InstalledSoftwareCollection installedSoftware = new InstalledSoftwareCollection();

            int count = 0;
            // Each query gets at most this many ids. For example, 1200 unique ids with a batch
            // size of 500 run as 500, 500 and 200.
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            // An empty id list skips the loop and returns an empty collection without running a
            // query.
            while (count < uniqueIds.Count)
            {
                int takeCount = Math.Min(batchSize, uniqueIds.Count - count);
                System.Collections.Generic.List<int> batch = uniqueIds.GetRange(count, takeCount);
                param.Value = batch;
                IList result = Find(session, "InstalledSoftware.GetByIds", parameters);

                foreach (InstalledSoftware item in result)
                {
                    installedSoftware.Add(item);
                }
                // Advancing by takeCount, not batchSize, makes the final partial batch end the
                // loop exactly.
                count += takeCount;
            }

            return installedSoftware;
        }
        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate installedSoftware objects (based on id).
        /// NOTE: This won't work correctly for installedSoftware objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of installedSoftware objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public InstalledSoftwareCollection RemoveDuplicates(InstalledSoftwareCollection collection)
        {
            // Equality of the objects decides what counts as a duplicate; the result does not keep
            // the input order.
            HashedSet set = new HashedSet(collection);
            InstalledSoftwareCollection newCo = new InstalledSoftwareCollection();
            foreach (InstalledSoftware o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }

        /// <summary>
        /// Removes duplicate installedSoftware objects (based on id).
        /// NOTE: This won't work correctly for installedSoftware objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of installedSoftware objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public InstalledSoftwareInfoCollection RemoveDuplicates(InstalledSoftwareInfoCollection collection)
        {
            // The same rule applies to the Info objects: their own Equals and GetHashCode decide
            // duplicates.
            HashedSet set = new HashedSet(collection);
            InstalledSoftwareInfoCollection newCo = new InstalledSoftwareInfoCollection();
            foreach (InstalledSoftwareInfo o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "InstalledSoftwareDAO";
        }
    }
}
