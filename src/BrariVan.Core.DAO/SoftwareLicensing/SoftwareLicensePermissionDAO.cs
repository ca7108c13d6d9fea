using System;
using System.Collections;
using System.Collections.Generic;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using NHibernate;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// A data access object for the SoftwareLicensePermission class.
    /// </summary>
    public class SoftwareLicensePermissionDAO : BaseDAO<SoftwareLicensePermission>
    {
        #region Fields

        /// <summary>
        /// Holds the one shared instance handed out by Instance(). It is created on the first
        /// request and then kept for the life of the process.
        /// </summary>
        private static SoftwareLicensePermissionDAO _instance;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Private so that callers can obtain the object only through Instance().
        /// </summary>
        private SoftwareLicensePermissionDAO() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Retrieves all SoftwareLicensePermission objects from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicensePermissionCollection"/> containing all SoftwareLicensePermission objects in the database, or an empty
        /// collection if there are no SoftwareLicensePermissions in the database.
        /// </returns>
        public SoftwareLicensePermissionCollection GetAll(BrariVan.Core.DataAccess.DBSession session)
        {
            // The null goes to the inherited Retrieve in place of an id, and the returned list is
            // wrapped in a new collection.
            return new SoftwareLicensePermissionCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Finds all the permissions for the given list of software license ids.
        /// </summary>
        /// <param name="session">
        /// The active database session to use for the query.
        /// </param>
        /// <param name="ids">
        /// An id collection containing the list of ids to use for the query.
        /// </param>
        /// <returns>
        /// A collection containing the permissions for the given ids.
        /// </returns>
        /// <remarks>
        /// The distinct ids are queried in batches of the configured SQL IN clause batch size.
        /// </remarks>
        public SoftwareLicensePermissionCollection GetPermissionsForIds(BrariVan.Core.DataAccess.DBSession session, IdCollection ids)
        {
            ArrayList queryParameters = new ArrayList();
            // This one parameter object stays in the list, and only its Value is replaced before
            // each batch's query.
            NamedParameter param = new NamedParameter("ids", ids);
            queryParameters.Add(param);

            // ids must not be null. With no distinct ids, no query runs and an empty collection is
            // returned.
            IdCollection distinctIds = ids.GetUniqueValues();

            SoftwareLicensePermissionCollection permissions = new SoftwareLicensePermissionCollection();
            int startIndex = 0;
            // The batch size must be at least 1, or startIndex never advances. Example: 2,500 ids
            // with a size of 1,000 give three queries, with 1,000, 1,000 and 500 ids.
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            int batchLength;
            while (startIndex < distinctIds.Count)
            {
                batchLength = Math.Min(batchSize, distinctIds.Count - startIndex);
                List<int> batch = distinctIds.GetRange(startIndex, batchLength);

                param.Value = batch;
                IList tempPermissions = Find(session, "SoftwareLicensePermission.GetPermissionsForIds", queryParameters);
                // This loop has no null check, so Find must return a list for every batch.
                // Permissions from all batches are appended without de-duplication.
                foreach (SoftwareLicensePermission tempPermission in tempPermissions)
                {
                    permissions.Add(tempPermission);
                }

                startIndex = startIndex + batchLength;
            }

            return permissions;
        }

        /// <summary>
        /// Removes all duplicated items (by their primary key) from the given collection and returns them as a new collection.
        /// </summary>
        /// <param name="collection">
        /// The collection to have its duplicated items removed.
        /// </param>
        /// <returns>
        /// A new collection with any and all duplicated items removed from it.
        /// </returns>
        public SoftwareLicensePermissionCollection RemoveDuplicates(SoftwareLicensePermissionCollection collection)
        {
            // Equals and GetHashCode of SoftwareLicensePermission decide which items are
            // duplicates. The output order follows the set, not the input.
            Iesi.Collections.HashedSet hashCollection = new Iesi.Collections.HashedSet(collection);
            SoftwareLicensePermissionCollection result = new SoftwareLicensePermissionCollection();
            foreach (SoftwareLicensePermission item in hashCollection)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Returns a String containing a string representation of the SoftwareLicensePermissionDAO object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> containing a string representation of the SoftwareLicensePermissionDAO object.
        /// </returns>
        public override string ToString()
        {
            return "SoftwareLicensePermissionDAO";
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets an instance of the SoftwareLicensePermissionDAO class.
        /// </summary>
        /// <returns>
        /// A <see cref="SoftwareLicensePermissionDAO"/> containing an instance of the SoftwareLicensePermissionDAO class.
        /// </returns>
        public static SoftwareLicensePermissionDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new SoftwareLicensePermissionDAO();
            }

            return _instance;
        }

        #endregion Properties
    }
}
