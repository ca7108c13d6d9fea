using System;
using System.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using NHibernate;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// A data access object for the Publisher class.
    /// </summary>
    public class PublisherDAO : BaseDAO<Publisher>
    {
        #region Fields

        /// <summary>
        /// Holds the one shared instance handed out by Instance(). It is created on the first
        /// request and then kept for the life of the process.
        /// </summary>
        private static PublisherDAO _instance;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Private so that callers can obtain the object only through Instance().
        /// </summary>
        private PublisherDAO() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Converts a PublisherInfo object to the corresponding Publisher object.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="info">
        /// A <see cref="PublisherInfo"/> containing the PublisherInfo object to be converted to a Publisher object.
        /// </param>
        /// <returns>
        /// A <see cref="Publisher"/> containing the Publisher object corresponding to the specified PublisherInfo object.
        /// </returns>
        public Publisher Convert(BrariVan.Core.DataAccess.DBSession session, PublisherInfo info)
        {
            // info must not be null, because its Id is read before any lookup. The entity is
            // loaded again by that id; the info's other fields are not used.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Retrieves the PublisherInfo object with the specified Id property value from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <param name="id">
        /// An <see cref="System.Object"/> containing the Id property value of the PublisherInfo object to be retrieved.
        /// </param>
        /// <returns>
        /// A <see cref="PublisherInfo"/> containing the PublisherInfo object with the specified Id property value, or <b>null</b> if no object
        /// exists with the specified Id property value.
        /// </returns>
        public PublisherInfo RetrieveInfo(BrariVan.Core.DataAccess.DBSession session, object id)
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

            // The using block disposes the DataAccess after the return value has been computed.
            // The cast gives null when RetrieveObject returns null, and throws
            // InvalidCastException if it returns an object of another type.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess =  BrariVan.Core.DataAccess.DataAccessFactory.GetInstance())
            {
                return (PublisherInfo) dataAccess.RetrieveObject(session, typeof(PublisherInfo), id);
            }
        }

        /// <summary>
        /// Retrieves all Publisher objects from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <returns>
        /// A <see cref="PublisherCollection"/> containing all Publisher objects in the database, or an empty collection if there are no Publishers
        /// in the database.
        /// </returns>
        public PublisherCollection GetAll(BrariVan.Core.DataAccess.DBSession session)
        {
            // The null goes to the inherited Retrieve in place of an id. The list it returns is
            // wrapped in a new collection.
            return new PublisherCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Retrieves all PublisherInfo objects from the database.
        /// </summary>
        /// <param name="session">
        /// A <see cref="Session"/> containing an open database session.
        /// </param>
        /// <returns>
        /// A <see cref="PublisherInfoCollection"/> containing all PublisherInfo objects in the database, or an empty collection if there are no
        /// Publishers in the database.
        /// </returns>
        public PublisherInfoCollection GetAllInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            // The collection is constructed inside the using block, so the DataAccess has not yet
            // been disposed while RetrieveObjects' result is wrapped.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = BrariVan.Core.DataAccess.DataAccessFactory.GetInstance())
            {
                return new PublisherInfoCollection(dataAccess.RetrieveObjects(session, typeof(PublisherInfo)));
            }
        }

        /// <summary>
        /// Retrieves all publisher infos in the database.
        /// </summary>
        /// <returns>
        /// A collection containing all publisher info objects in the database.
        /// </returns>
        public PublisherInfoCollection GetAllPublisherInfos(BrariVan.Core.DataAccess.DBSession session)
        {
            // The named query takes no parameters, so an empty list is passed.
            ArrayList queryParameters = new ArrayList();
            return new PublisherInfoCollection(Find(session, "Publisher.GetAllPublisherInfos", queryParameters));
        }

        /// <summary>
        /// Retrieves all publishers in the database.
        /// </summary>
        /// <returns>
        /// A collection containing all publisher objects in the database.
        /// </returns>
        public PublisherCollection GetAllPublishers(BrariVan.Core.DataAccess.DBSession session)
        {
            ArrayList queryParameters = new ArrayList();
            return new PublisherCollection(Find(session, "Publisher.GetAllPublishers", queryParameters));
        }

        /// <summary>
        /// Finds publishers whose name matches the value of the name parameter.
        /// </summary>
        /// <param name="session">
        /// The active database session to use for the query.
        /// </param>
        /// <param name="name">
        /// A string containing the value to use for searching the names of publishers.
        /// </param>
        /// <returns>
        /// A collection containing all publishers whose name matches the search criteria.
        /// </returns>
        public PublisherCollection FindPublishersByName(BrariVan.Core.DataAccess.DBSession session, string name)
        {
            ArrayList queryParameters = new ArrayList();
            // "name" must match the parameter name used in the named query. The explicit String
            // type lets the parameter bind even when name is null.
            NamedParameter param = new NamedParameter("name", name, NHibernateUtil.String);
            queryParameters.Add(param);
            return new PublisherCollection(Find(session, "Publisher.FindPublishersByName", queryParameters));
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
        public PublisherCollection RemoveDuplicates(PublisherCollection collection)
        {
            // The set keeps one item for each group that Equals and GetHashCode treat as equal, so
            // the item type's own equality decides what counts as a duplicate. An empty input
            // gives an empty new collection.
            Iesi.Collections.HashedSet hashCollection = new Iesi.Collections.HashedSet(collection);
            PublisherCollection result = new PublisherCollection();
            // Items come out in the set's enumeration order, which need not match the input order.
            foreach (Publisher item in hashCollection)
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
        public PublisherInfoCollection RemoveDuplicates(PublisherInfoCollection collection)
        {
            // Same rules as the Publisher overload: item equality decides duplicates, and the
            // output order follows the set, not the input.
            Iesi.Collections.HashedSet hashCollection = new Iesi.Collections.HashedSet(collection);
            PublisherInfoCollection result = new PublisherInfoCollection();
            foreach (PublisherInfo item in hashCollection)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Returns a String containing a string representation of the PublisherDAO object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> containing a string representation of the PublisherDAO object.
        /// </returns>
        public override string ToString()
        {
            return "PublisherDAO";
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets an instance of the PublisherDAO class.
        /// </summary>
        /// <returns>
        /// A <see cref="PublisherDAO"/> containing an instance of the PublisherDAO class.
        /// </returns>
        public static PublisherDAO Instance()
        {
            // Only the first call constructs the object; every later call returns that same
            // instance.
            if (_instance == null)
            {
                _instance = new PublisherDAO();
            }

            return _instance;
        }

        #endregion Properties
    }
}
