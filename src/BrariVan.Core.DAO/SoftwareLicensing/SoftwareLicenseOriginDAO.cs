using System;
using System.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// A data access object for the SoftwareLicenseOrigin class.
    /// </summary>
    public class SoftwareLicenseOriginDAO : BaseDAO<SoftwareLicenseOrigin>
    {
        #region Fields

        /// <summary>
        /// Holds the one shared instance handed out by Instance(). It is created on the first
        /// request and then kept for the life of the process.
        /// </summary>
        private static SoftwareLicenseOriginDAO _instance;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Private so that callers can obtain the object only through Instance().
        /// </summary>
        private SoftwareLicenseOriginDAO() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a SoftwareLicenseOriginInfo object to the corresponding SoftwareLicenseOrigin object.
        /// </summary>
        /// <param name="info">
        /// A <see cref="SoftwareLicenseOriginInfo"/> containing the SoftwareLicenseOriginInfo object to be converted to a SoftwareLicenseOrigin object.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseOrigin"/> containing the SoftwareLicenseOrigin object corresponding to the specified
        /// SoftwareLicenseOriginInfo object.
        /// </returns>
        public SoftwareLicenseOrigin Convert(BrariVan.Core.DataAccess.DBSession session, SoftwareLicenseOriginInfo info)
        {
            // info must not be null, because its Id is read first. The origin is loaded again by
            // that id.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Retrieves the SoftwareLicenseOriginInfo object with the specified Id property value from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="id">
        /// An <see cref="System.Object"/> containing the Id property value of the SoftwareLicenseOriginInfo object to be retrieved.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseOriginInfo"/> containing the SoftwareLicenseOriginInfo object with the specified Id property value, or
        /// <b>null</b> if no object exists with the specified Id property value.
        /// </returns>
        public SoftwareLicenseOriginInfo RetrieveInfo(BrariVan.Core.DataAccess.DBSession session, object id)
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

            // The DataAccess is disposed after the return value is computed. A null result casts
            // to null, and an object of another type throws InvalidCastException.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess =  BrariVan.Core.DataAccess.DataAccessFactory.GetInstance())
            {
                return (SoftwareLicenseOriginInfo) dataAccess.RetrieveObject(session, typeof(SoftwareLicenseOriginInfo), id);
            }
        }

        /// <summary>
        /// Retrieves all SoftwareLicenseOrigin objects from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseOriginCollection"/> containing all SoftwareLicenseOrigin objects in the database, or an empty collection
        /// if there are no SoftwareLicenseOrigins in the database.
        /// </returns>
        public SoftwareLicenseOriginCollection GetAll(BrariVan.Core.DataAccess.DBSession session)
        {
            // The null goes to the inherited Retrieve in place of an id, and the returned list is
            // wrapped in a new collection.
            return new SoftwareLicenseOriginCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Retrieves all SoftwareLicenseOriginInfo objects from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <returns>
        /// A <see cref="SoftwareLicenseOriginInfoCollection"/> containing all SoftwareLicenseOriginInfo objects in the database, or an empty
        /// collection if there are no SoftwareLicenseOrigins in the database.
        /// </returns>
        public SoftwareLicenseOriginInfoCollection GetAllInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            // The collection is constructed before the using block disposes the DataAccess.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = BrariVan.Core.DataAccess.DataAccessFactory.GetInstance())
            {
                return new SoftwareLicenseOriginInfoCollection(dataAccess.RetrieveObjects(session, typeof(SoftwareLicenseOriginInfo)));
            }
        }

        /// <summary>
        /// Retrieves all software license origin infos in the database.
        /// </summary>
        /// <returns>
        /// A collection containing all software license origin info objects in the database.
        /// </returns>
        public SoftwareLicenseOriginInfoCollection GetAllSoftwareLicenseOriginInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            // The named query takes no parameters, so an empty list is passed.
            ArrayList queryParameters = new ArrayList();
            return new SoftwareLicenseOriginInfoCollection(Find(session, "SoftwareLicenseOrigin.GetAllSoftwareLicenseOriginInfos", queryParameters));
        }

        /// <summary>
        /// Retrieves all software license origins in the database.
        /// </summary>
        /// <returns>
        /// A collection containing all software license origin objects in the database.
        /// </returns>
        public SoftwareLicenseOriginCollection GetAllSoftwareLicenseOrigins(BrariVan.Core.DataAccess.DBSession session)
        {
            // The named query takes no parameters, so an empty list is passed.
            ArrayList queryParameters = new ArrayList();
            return new SoftwareLicenseOriginCollection(Find(session, "SoftwareLicenseOrigin.GetAllSoftwareLicenseOrigins", queryParameters));
        }

        /// <summary>
        /// Retrieves the SoftwareLicenseOrigin object which is the default.
        /// </summary>
        /// <returns>
        /// A <see cref="SoftwareLicenseOrigin"/> containing the SoftwareLicenseOrigin object which is the default.
        /// </returns>
        public SoftwareLicenseOrigin GetDefault(BrariVan.Core.DataAccess.DBSession session)
        {
            ArrayList queryParameters = new ArrayList();
            // Uses the single-result Get rather than Find, so one origin is returned instead of a
            // list. The named query decides which origin is the default.
            return Get(session, "SoftwareLicenseOrigin.GetDefault", queryParameters);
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
        public SoftwareLicenseOriginCollection RemoveDuplicates(SoftwareLicenseOriginCollection collection)
        {
            // Equals and GetHashCode of SoftwareLicenseOrigin decide which items are duplicates.
            // An empty input gives an empty new collection, and the output order follows the set.
            Iesi.Collections.HashedSet hashCollection = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseOriginCollection result = new SoftwareLicenseOriginCollection();
            foreach (SoftwareLicenseOrigin item in hashCollection)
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
        public SoftwareLicenseOriginInfoCollection RemoveDuplicates(SoftwareLicenseOriginInfoCollection collection)
        {
            // Same rules as the SoftwareLicenseOrigin overload: item equality decides duplicates,
            // and the set decides the order.
            Iesi.Collections.HashedSet hashCollection = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseOriginInfoCollection result = new SoftwareLicenseOriginInfoCollection();
            foreach (SoftwareLicenseOriginInfo item in hashCollection)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Returns a String containing a string representation of the SoftwareLicenseOriginDAO object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> containing a string representation of the SoftwareLicenseOriginDAO object.
        /// </returns>
        public override string ToString()
        {
            return "SoftwareLicenseOriginDAO";
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets an instance of the SoftwareLicenseOriginDAO class.
        /// </summary>
        /// <returns>
        /// A <see cref="SoftwareLicenseOriginDAO"/> containing an instance of the SoftwareLicenseOriginDAO class.
        /// </returns>
        public static SoftwareLicenseOriginDAO Instance()
        {
            // Only the first call constructs the object; every later call returns that same
            // instance.
            if (_instance == null)
            {
                _instance = new SoftwareLicenseOriginDAO();
            }

            return _instance;
        }

        #endregion Properties
    }
}
