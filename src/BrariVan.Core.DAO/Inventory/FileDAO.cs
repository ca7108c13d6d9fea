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

    /// <summary>A singleton implementation of a DAO for File objects.</summary>
    public class FileDAO : BaseDAO<File>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static FileDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private FileDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static FileDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new FileDAO();
            }
        
            return _instance;
        }

        #region Convert

        /// <summary>
        /// Loads the full File that matches the FileInfo's Id. A null info throws
        /// NullReferenceException before any query runs.
        /// </summary>
        public File Convert(DBSession session, FileInfo info)
        {
            return Retrieve(session, info.Id);
        }
        #endregion

        #region RetrieveInfo

        /// <summary>
        /// Returns the FileInfo object with the given ID.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="id">The ID.</param>
        /// <returns>The object with the given ID, or null if it doesn't exist.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public FileInfo RetrieveInfo(DBSession session, object id)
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

            FileInfo o = null;

            // The DataAccess is disposed when the block ends; the retrieved object is kept in o
            // and returned afterwards.
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                o = (FileInfo)dataAccess.RetrieveObject(session, typeof(FileInfo), id);
            }

            return o;
        }
        #endregion

        #region GetAll

        /// <summary>
        /// Return all File objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of File objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public FileCollection GetAll(DBSession session)
        {
            return new FileCollection(base.Retrieve(session, null));
        }
        #endregion

        #region GetAllInfos

        /// <summary>
        /// Return all FileInfo objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of FileInfo objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public FileInfoCollection GetAllInfos(DBSession session)
        {
            FileInfoCollection o = null;

            // The collection is built inside the block, while the DataAccess is still open.
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                o = new FileInfoCollection(dataAccess.RetrieveObjects(session, typeof(FileInfo)));
            }

            return o;
        }
        #endregion

        #region Get (by IDs)

        /// <summary>
        /// Retrieves the files of the given ids.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="ids">A list of file IDs.</param>
        /// <returns>A collection of Files.</returns>
        public FileCollection Get(DBSession session, IdCollection ids)
        {
            ArrayList parameters = new ArrayList();
            // The parameter is added to the list once, and its Value is replaced for each batch
            // below. The list holds this same object, so each Find sees the current batch.
            NamedParameter param = new NamedParameter("ids", ids);
            parameters.Add(param);

            // Removing duplicates first means each id is queried only once, even if ids repeats an
            // id.
            IdCollection uniqueIds = ids.GetUniqueValues();

            FileCollection files = new FileCollection();

            int count = 0;
            // Batching keeps each IN clause at or below this size. For example, a batch size of
            // 500 with 1200 unique ids gives three queries, for 500, 500 and 200 ids.
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            // An empty id list skips the loop and returns an empty collection without running a
            // query.
            while (count < uniqueIds.Count)
            {
                int takeCount = Math.Min(batchSize, uniqueIds.Count - count);
                System.Collections.Generic.List<int> batch = uniqueIds.GetRange(count, takeCount);
                param.Value = batch;
                IList result = Find(session, "File.GetByIds", parameters);

                foreach (File item in result)
                {
                    files.Add(item);
                }
                // Advancing by the number actually taken lets the last, shorter batch end the loop
                // exactly.
                count += takeCount;
            }

            return files;
        }
        #endregion

        #region GetLicensedFileInstallationsCount

        /// <summary>
        /// Returns the number of file installations found for the given file id.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="fileId">The ID of the file.</param>
        /// <returns>Returns the number of file installations found for the given file id.</returns>
        public int GetLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter param = new NamedParameter("fileId", fileId);
            parameters.Add(param);

            // The named query is expected to return one scalar row; an empty result throws when
            // result[0] is read.
            IList result = Find(session, "File.GetLicensedFileInstallationsCount", parameters);

            // Convert.ToInt32 accepts whatever numeric type the count comes back as, such as long,
            // where a direct cast from object would fail.
            return System.Convert.ToInt32(result[0]);
        }
        #endregion

        #region GetUnLicensedFileInstallationsCount

        /// <summary>
        /// Returns the number of file installations found for the given file id.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="fileId">The ID of the file.</param>
        /// <returns>Returns the number of file installations found for the given file id.</returns>
        public int GetUnLicensedFileInstallationsCount(DBSession session, int fileId)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter param = new NamedParameter("fileId", fileId);
            parameters.Add(param);

            // As with the licensed count, this expects exactly one scalar row, and an empty result
            // throws on result[0].
            IList result = Find(session, "File.GetUnLicensedFileInstallationsCount", parameters);

            return System.Convert.ToInt32(result[0]);
        }
        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate file objects (based on id).
        /// NOTE: This won't work correctly for file objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of file objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public FileCollection RemoveDuplicates(FileCollection collection)
        {
            // Equality of the File objects decides what counts as a duplicate; the result does not
            // keep the input order.
            HashedSet set = new HashedSet(collection);
            FileCollection newCo = new FileCollection();
            foreach (File o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }

        /// <summary>
        /// Removes duplicate file objects (based on id).
        /// NOTE: This won't work correctly for file objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of file objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public FileInfoCollection RemoveDuplicates(FileInfoCollection collection)
        {
            // The same rule applies to FileInfo objects: their own Equals and GetHashCode decide
            // duplicates, and the order is not kept.
            HashedSet set = new HashedSet(collection);
            FileInfoCollection newCo = new FileInfoCollection();
            foreach (FileInfo o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "FileDAO";
        }
    }
}
