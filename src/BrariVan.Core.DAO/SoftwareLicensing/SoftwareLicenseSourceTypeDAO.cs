#region Imports

using System;
using System.Collections;
using NHibernate;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;

#endregion

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// encapsulates all the methods for data access of the software license source type
    /// </summary>
    public class SoftwareLicenseSourceTypeDAO : BaseDAO<SoftwareLicenseSourceType>
    {
        #region Constructors

        // private to support the singleton pattern
        private SoftwareLicenseSourceTypeDAO()
        {
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Holds the one instance handed out by Instance(). It stays null until the first call.
        /// </summary>
        private static SoftwareLicenseSourceTypeDAO _instance;

        /// <summary>
        /// Returns the singleton SoftwareLicenseSourceTypeDAO instance
        /// </summary>
        /// <returns>The singleton SoftwareLicenseSourceTypeDAO instance</returns>
        public static SoftwareLicenseSourceTypeDAO Instance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_instance == null)
            {
                _instance = new SoftwareLicenseSourceTypeDAO();
            }
            return _instance;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Given a software license source type info, retrieve the correct software license source type
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="info">The source type info</param>
        /// <returns>The correct software license source type</returns>
        public SoftwareLicenseSourceType Convert(DBSession session, SoftwareLicenseSourceTypeInfo info)
        {
            // Only the Id of info is used, and its other fields play no part. A null info throws
            // NullReferenceException here because Id is read without a check.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Given a session and an id, retrieve the correspoding software license source type info
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="id">The id</param>
        /// <returns>The correct software license source type info</returns>
        public SoftwareLicenseSourceTypeInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before any data access object is created, so a bad call
            // opens nothing.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            SoftwareLicenseSourceTypeInfo info;
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // The using block disposes the data access object even if the retrieval or the
                // cast throws. A non-null result of another type makes the cast throw
                // InvalidCastException.
                info = (SoftwareLicenseSourceTypeInfo) da.RetrieveObject(session, typeof (SoftwareLicenseSourceTypeInfo), id);
            }
            return info;
        }

        /// <summary>Gets all the software license source type in the database. </summary>
        /// <param name="session">The database session</param>
        /// <returns> The SoftwareLicenseSourceType objects.</returns>
        public SoftwareLicenseSourceTypeCollection GetAll(DBSession session)
        {
            return new SoftwareLicenseSourceTypeCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Gets all of the software license source type infos in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <returns>All of the software license source type infos in the database </returns>
        public SoftwareLicenseSourceTypeInfoCollection GetAllInfos(DBSession session)
        {
            SoftwareLicenseSourceTypeInfoCollection infos;
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // The collection is constructed inside the using block, before the data access
                // object is disposed.
                infos = new SoftwareLicenseSourceTypeInfoCollection(da.RetrieveObjects(session, typeof (SoftwareLicenseSourceTypeInfo)));
            }
            return infos;
        }

        /// <summary> 
        /// Gets all of the software license source type infos in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <returns>All of the software license source type infos in the database </returns>
        public SoftwareLicenseSourceTypeInfoCollection GetAllSoftwareLicenseSourceTypeInfos(DBSession session)
        {
            // The named query takes no parameters, so an empty list is passed rather than null.
            ArrayList parameters = new ArrayList();

            // This string must match a named query defined in the mappings, character for
            // character.
            return new SoftwareLicenseSourceTypeInfoCollection(Find(session, "SoftwareLicenseSourceType.GetAllSoftwareLicenseSourceTypeInfos", parameters));
        }

        /// <summary>
        /// Gets all software license source types in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        ///<returns>all software license source types in the database </returns>
        public SoftwareLicenseSourceTypeCollection GetAllSoftwareLicenseSourceTypes(DBSession session)
        {
            ArrayList parameters = new ArrayList();

            return new SoftwareLicenseSourceTypeCollection(Find(session, "SoftwareLicenseSourceType.GetAllSoftwareLicenseSourceTypes", parameters));
        }

        /// <summary>
        /// Gets the software license source types in the database with the given name
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="name">The name we want to search for</param>
        /// <returns>all software license source types in the database with the name</returns>
        public SoftwareLicenseSourceTypeCollection FindSoftwareLicenseSourceTypesByName(DBSession session, String name)
        {
            ArrayList parameters = new ArrayList();
            // "name" must match the placeholder in the named query. The value is bound with the
            // NHibernate string type.
            NamedParameter paramName = new NamedParameter("name", name, NHibernateUtil.String);
            parameters.Add(paramName);

            return new SoftwareLicenseSourceTypeCollection(Find(session, "SoftwareLicenseSourceType.FindSoftwareLicenseSourceTypesByName", parameters));
        }
        
        /// <summary>
        /// Removes any duplicates from the collection of source types, comparing by reference equality
        /// </summary>
        /// <param name="collection">The collection of source types to be filtered</param>
        /// <returns>A collection of source types with no duplicates by reference</returns>
        public SoftwareLicenseSourceTypeCollection RemoveDuplicates(SoftwareLicenseSourceTypeCollection collection)
        {
            // The set keeps one element for each group of equal elements, as decided by their
            // Equals and GetHashCode. An empty collection gives an empty result.
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseSourceTypeCollection result = new SoftwareLicenseSourceTypeCollection();
            // Elements come out in the set's enumeration order, not the input order, so callers
            // must not rely on the original ordering.
            foreach (SoftwareLicenseSourceType type in set)
            {
                result.Add(type);
            }
            return result;
        }

        /// <summary>
        /// Removes any duplicates from the collection of software license source types, comparing by reference equality
        /// </summary>
        /// <param name="collection">The collection of software license source types to be filtered</param>
        /// <returns>A collection of software license source types with no duplicates by reference</returns>
        public SoftwareLicenseSourceTypeInfoCollection RemoveDuplicates(SoftwareLicenseSourceTypeInfoCollection collection)
        {
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseSourceTypeInfoCollection result = new SoftwareLicenseSourceTypeInfoCollection();
            // Same rules as the entity overload: equality comes from Equals and GetHashCode, and
            // the output order is the set's, not the input's.
            foreach (SoftwareLicenseSourceTypeInfo info in set)
            {
                result.Add(info);
            }
            return result;
        }
        /// <summary>
        /// Debug string for the SoftwareLicenseSourceTypeDAO
        /// 
        /// </summary>
        /// <returns>The debug string</returns>
        public override String ToString()
        {
            // A fixed name that does not depend on any state.
            return "SoftwareLicenseSourceTypeDAO";
        }

        #endregion
    }
}
