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
    /// A data access object for the SoftwareLicense class.
    /// </summary>
    public class SoftwareLicenseDAO : BaseDAO<SoftwareLicense>
    {
        #region Fields

        /// <summary>
        /// Holds the one shared instance handed out by Instance(). It is created on the first
        /// request and then kept for the life of the process.
        /// </summary>
        private static SoftwareLicenseDAO _instance;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Private so that callers can obtain the object only through Instance().
        /// </summary>
        private SoftwareLicenseDAO() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a SoftwareLicenseInfo object to the corresponding SoftwareLicense object.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="info">
        /// A <see cref="SoftwareLicenseInfo"/> containing the SoftwareLicenseInfo object to be converted to a SoftwareLicense object.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicense"/> containing the SoftwareLicense object corresponding to the specified SoftwareLicenseInfo object.
        /// </returns>
        public SoftwareLicense Convert(BrariVan.Core.DataAccess.DBSession session, SoftwareLicenseInfo info)
        {
            // info must not be null, because its Id is read before any lookup. The license is
            // loaded again by that id.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Retrieves the SoftwareLicenseInfo object with the specified Id property value from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="id">
        /// An <see cref="System.Object"/> containing the Id property value of the SoftwareLicenseInfo object to be retrieved.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseInfo"/> containing the SoftwareLicenseInfo object with the specified Id property value, or <b>null</b> if
        /// no object exists with the specified Id property value.
        /// </returns>
        public SoftwareLicenseInfo RetrieveInfo(BrariVan.Core.DataAccess.DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess is obtained, so a rejected call never
            // creates one.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The DataAccess is disposed once the return value is computed. A null result casts to
            // null, and an object of another type throws InvalidCastException.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess =  BrariVan.Core.DataAccess.DataAccessFactory.GetInstance())
            {
                return (SoftwareLicenseInfo) dataAccess.RetrieveObject(session, typeof(SoftwareLicenseInfo), id);
            }
        }

        /// <summary>
        /// Retrieves all SoftwareLicense objects from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseCollection"/> containing all SoftwareLicense objects in the database, or an empty collection if there are
        /// no SoftwareLicenses in the database.
        /// </returns>
        public SoftwareLicenseCollection GetAll(BrariVan.Core.DataAccess.DBSession session)
        {
            // The null goes to the inherited Retrieve in place of an id, and the returned list is
            // wrapped in a new collection.
            return new SoftwareLicenseCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Retrieves all SoftwareLicenseInfo objects from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseInfoCollection"/> containing all SoftwareLicenseInfo objects in the database, or an empty collection if
        /// there are no SoftwareLicenses in the database.
        /// </returns>
        public SoftwareLicenseInfoCollection GetAllInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            // The collection is constructed before the using block disposes the DataAccess.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = BrariVan.Core.DataAccess.DataAccessFactory.GetInstance())
            {
                return new SoftwareLicenseInfoCollection(dataAccess.RetrieveObjects(session, typeof(SoftwareLicenseInfo)));
            }
        }

        /// <summary>
        /// Finds the expired SoftwareLicenses in the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="expirationDate">
        /// A System.DateTime? object containing the expiration date to use in the query.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseCollection"/> containing the expired SWLs in the database, or an empty collection if there are none.
        /// </returns>
        public SoftwareLicenseCollection FindExpiredSoftwareLicenses(BrariVan.Core.DataAccess.DBSession session, DateTime? expirationDate)
        {
            ArrayList queryParameters = new ArrayList();
            // The explicit DateTime type lets a null expirationDate still bind. The parameter name
            // must match the one in the named query.
            NamedParameter param = new NamedParameter("expirationDate", expirationDate, NHibernateUtil.DateTime);
            queryParameters.Add(param);
            return new SoftwareLicenseCollection(Find(session, "SoftwareLicense.FindExpiredLicenses", queryParameters));
        }

        /// <summary>
        /// Finds the SoftwareLicenses in the database expiring between the specified dates.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="expirationDateStart">
        /// A System.DateTime? object containing the lower bound expiration date to use in the query.
        /// </param>
        /// <param name="expirationDateEnd">
        /// A System.DateTime? object containing the upper bound expiration date to use in the query.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseCollection"/> containing the expiring SWLs in the database, or an empty collection if there are none.
        /// </returns>
        public SoftwareLicenseCollection FindExpiringSoftwareLicenses(BrariVan.Core.DataAccess.DBSession session, DateTime? expirationDateStart, DateTime? expirationDateEnd)
        {
            ArrayList queryParameters = new ArrayList();
            // Both bounds are added under the names the named query expects. Each may be null,
            // because the type is given explicitly.
            NamedParameter param1 = new NamedParameter("expirationDateStart", expirationDateStart, NHibernateUtil.DateTime);
            queryParameters.Add(param1);
            NamedParameter param2 = new NamedParameter("expirationDateEnd", expirationDateEnd, NHibernateUtil.DateTime);
            queryParameters.Add(param2);
            return new SoftwareLicenseCollection(Find(session, "SoftwareLicense.FindExpiringLicenses", queryParameters));
        }

        /// <summary>
        /// Finds the SoftwareLicenses in the database with the specified PO number.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="purchaseOrderNumber">
        /// A System.String containing the PO number to search the database with.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseCollection"/> containing the SWLs in the database whose PO number matches the one specified, or an empty
        /// collection if there are none.
        /// </returns>
        public SoftwareLicenseCollection FindByPurchaseOrderNumber(BrariVan.Core.DataAccess.DBSession session, string purchaseOrderNumber)
        {
            ArrayList queryParameters = new ArrayList();
            // The parameter name must match the one in the named query. The String type lets a
            // null number still bind.
            NamedParameter param = new NamedParameter("purchaseOrderNumber", purchaseOrderNumber, NHibernateUtil.String);
            queryParameters.Add(param);
            return new SoftwareLicenseCollection(Find(session, "SoftwareLicense.FindByPurchaseOrderNumber", queryParameters));
        }

        /// <summary>
        /// Finds all the SoftwareTitle IDs for the given list of SoftwareLicense IDs.
        /// </summary>
        /// <param name="session">
        /// The active database session to use for the query.
        /// </param>
        /// <param name="ids">
        /// An id collection containing the list of SoftwareLicense IDs to use for the query.
        /// </param>
        /// <returns>
        /// An id collection containing all the SoftwareTitle IDs for the given list of SoftwareLicense IDs.
        /// </returns>
        /// <remarks>
        /// The distinct ids are queried in batches of the configured SQL IN clause batch size.
        /// </remarks>
        public IdCollection FindSoftwareTitleIdsForLicenseIds(BrariVan.Core.DataAccess.DBSession session, IdCollection ids)
        {
            ArrayList queryParameters = new ArrayList();
            // The list holds this one parameter object, and only its Value is changed between
            // batches. Find therefore always sees the current batch, and the initial ids value is
            // replaced before any query runs.
            NamedParameter param = new NamedParameter("ids", ids);
            queryParameters.Add(param);

            // ids must not be null. Batches are cut from the result of GetUniqueValues, not from
            // ids itself, so every index below refers to distinctIds.
            IdCollection distinctIds = ids.GetUniqueValues();

            IdCollection titleIds = new IdCollection();
            int startIndex = 0;
            // The batch size must be at least 1. With 0, batchLength stays 0, startIndex never
            // advances and the loop does not end.
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            int batchLength;
            // With no distinct ids, no query runs and an empty collection is returned.
            while (startIndex < distinctIds.Count)
            {
                // The last batch is shortened so GetRange never reads past the end. Example: for
                // 2,500 distinct ids and a batch size of 1,000, three queries run, with 1,000,
                // 1,000 and 500 ids.
                batchLength = Math.Min(batchSize, distinctIds.Count - startIndex);
                List<int> batch = distinctIds.GetRange(startIndex, batchLength);

                // Value has to be set before Find, or the query would run with the previous batch.
                param.Value = batch;
                IList tempTitleIds = Find(session, "SoftwareLicense.FindSoftwareTitleIdsForLicenseIds", queryParameters);
                // A null result from a batch is skipped, and the loop moves on to the next batch.
                if (tempTitleIds != null)
                {
                    for (int i = 0; i < tempTitleIds.Count; i++)
                    {
                        // The unboxing cast requires each returned value to be a boxed int; any
                        // other numeric type throws InvalidCastException. Results from all batches
                        // are appended as they arrive and are not de-duplicated here.
                        titleIds.Add((int) tempTitleIds[i]);
                    }
                }

                startIndex = startIndex + batchLength;
            }

            return titleIds;
        }

        /// <summary>
        /// Finds all the SoftwareLicense IDs for the given list of SoftwareTitle IDs.
        /// </summary>
        /// <param name="session">
        /// The active database session to use for the query.
        /// </param>
        /// <param name="ids">
        /// An id collection containing the list of SoftwareTitle IDs to use for the query.
        /// </param>
        /// <returns>
        /// An id collection containing all the SoftwareLicense IDs for the given list of SoftwareTitle IDs.
        /// </returns>
        /// <remarks>
        /// The distinct ids are queried in batches of the configured SQL IN clause batch size.
        /// </remarks>
        public IdCollection FindLicenseIdsForSoftwareTitles(BrariVan.Core.DataAccess.DBSession session, IdCollection ids)
        {
            ArrayList queryParameters = new ArrayList();
            // The same parameter object is reused for every batch; only its Value changes before
            // each Find.
            NamedParameter param = new NamedParameter("ids", ids);
            queryParameters.Add(param);

            // ids must not be null. Indexes below refer to the GetUniqueValues result, and an
            // empty result means no query runs.
            IdCollection distinctIds = ids.GetUniqueValues();

            IdCollection licenseIds = new IdCollection();
            int startIndex = 0;
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            int batchLength;
            while (startIndex < distinctIds.Count)
            {
                // Example: 2,500 distinct ids with a batch size of 1,000 run three queries, with
                // 1,000, 1,000 and 500 ids. The batch size must be at least 1, or startIndex never
                // advances.
                batchLength = Math.Min(batchSize, distinctIds.Count - startIndex);
                List<int> batch = distinctIds.GetRange(startIndex, batchLength);

                param.Value = batch;
                IList tempLicenseIds = Find(session, "SoftwareLicense.FindLicenseIdsForSoftwareTitles", queryParameters);
                if (tempLicenseIds != null)
                {
                    for (int i = 0; i < tempLicenseIds.Count; i++)
                    {
                        // Each value must be a boxed int for the unboxing cast. License ids from
                        // all batches are appended without de-duplication.
                        licenseIds.Add((int) tempLicenseIds[i]);
                    }
                }

                startIndex = startIndex + batchLength;
            }

            return licenseIds;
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
        public SoftwareLicenseCollection RemoveDuplicates(SoftwareLicenseCollection collection)
        {
            // Equals and GetHashCode of SoftwareLicense decide which items are duplicates. The
            // output order follows the set's enumeration, not the input.
            Iesi.Collections.HashedSet hashCollection = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseCollection result = new SoftwareLicenseCollection();
            foreach (SoftwareLicense item in hashCollection)
            {
                result.Add(item);
            }

            return result;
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
        public SoftwareLicenseInfoCollection RemoveDuplicates(SoftwareLicenseInfoCollection collection)
        {
            // Same rules as the SoftwareLicense overload: item equality decides duplicates, and
            // the set decides the order.
            Iesi.Collections.HashedSet hashCollection = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseInfoCollection result = new SoftwareLicenseInfoCollection();
            foreach (SoftwareLicenseInfo item in hashCollection)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Returns a String containing a string representation of the SoftwareLicenseDAO object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> containing a string representation of the SoftwareLicenseDAO object.
        /// </returns>
        public override string ToString()
        {
            return "SoftwareLicenseDAO";
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets an instance of the SoftwareLicenseDAO class.
        /// </summary>
        /// <returns>
        /// A <see cref="SoftwareLicenseDAO"/> containing an instance of the SoftwareLicenseDAO class.
        /// </returns>
        public static SoftwareLicenseDAO Instance()
        {
            // Only the first call constructs the object; every later call returns that same
            // instance.
            if (_instance == null)
            {
                _instance = new SoftwareLicenseDAO();
            }

            return _instance;
        }

        #endregion Properties
    }
}
