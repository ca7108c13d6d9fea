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
    /// encapsulates all the methods for data access of the software license type
    /// </summary>
    public class SoftwareLicenseTypeDAO : BaseDAO<SoftwareLicenseType>
    {
        #region Constructors

        // private to support the singleton pattern
        private SoftwareLicenseTypeDAO()
        {
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Holds the one instance handed out by Instance(). It is null until Instance() is first
        /// called.
        /// </summary>
        private static SoftwareLicenseTypeDAO _instance;

        /// <summary>
        /// Returns the singleton SoftwareLicenseTypeDAO instance
        /// </summary>
        /// <returns>The singleton SoftwareLicenseTypeDAO instance</returns>
        public static SoftwareLicenseTypeDAO Instance()
        {
            // The instance is created lazily on the first call, and the same object is returned
            // afterwards.
            if (_instance == null)
            {
                _instance = new SoftwareLicenseTypeDAO();
            }
            return _instance;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Given a software license type info, retrieve the correct software license type
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="info">The license type info</param>
        /// <returns>The correct software license type</returns>
        public SoftwareLicenseType Convert(DBSession session, SoftwareLicenseTypeInfo info)
        {
            // Only info.Id drives the lookup. Passing a null info throws NullReferenceException,
            // because Id is read without a check.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Given a session and an id, retrieve the correspoding software license type info
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="id">The id</param>
        /// <returns>The correct software license type info</returns>
        public SoftwareLicenseTypeInfo RetrieveInfo(DBSession session, object id)
        {
            // Arguments are validated before a data access object is obtained, so invalid calls
            // acquire nothing.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            SoftwareLicenseTypeInfo info;
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // Disposal of the data access object is guaranteed by the using block, even when
                // the retrieval or the cast throws. A result of the wrong type fails the cast with
                // InvalidCastException.
                info = (SoftwareLicenseTypeInfo) da.RetrieveObject(session, typeof (SoftwareLicenseTypeInfo), id);
            }
            return info;
        }

        /// <summary>Gets all the software license types in the database. </summary>
        /// <param name="session">The database session</param>
        /// <returns> The SoftwareLicenseType objects.</returns>
        public SoftwareLicenseTypeCollection GetAll(DBSession session)
        {
            return new SoftwareLicenseTypeCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Gets all of the software license type infos in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <returns>All of the software license type infos in the database </returns>
        public SoftwareLicenseTypeInfoCollection GetAllInfos(DBSession session)
        {
            SoftwareLicenseTypeInfoCollection infos;
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // The collection is built inside the using block, while the data access object is
                // still undisposed.
                infos = new SoftwareLicenseTypeInfoCollection(da.RetrieveObjects(session, typeof (SoftwareLicenseTypeInfo)));
            }
            return infos;
        }

        /// <summary> 
        /// Gets all of the software license type infos in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <returns>All of the software license type infos in the database </returns>
        public SoftwareLicenseTypeInfoCollection GetAllSoftwareLicenseTypeInfos(DBSession session)
        {
            // An empty list, not null, is passed because the named query has no parameters.
            ArrayList parameters = new ArrayList();

            return new SoftwareLicenseTypeInfoCollection(Find(session, "SoftwareLicenseType.GetAllSoftwareLicenseTypeInfos", parameters));
        }

        /// <summary>
        /// Gets all software license types in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        ///<returns>all software license types in the database </returns>
        public SoftwareLicenseTypeCollection GetAllSoftwareLicenseTypes(DBSession session)
        {
            ArrayList parameters = new ArrayList();

            // The query name must match a named query in the mappings exactly.
            return new SoftwareLicenseTypeCollection(Find(session, "SoftwareLicenseType.GetAllSoftwareLicenseTypes", parameters));
        }

        /// <summary>
        /// Gets the software license types in the database with the given name
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="name">The name we want to search for</param>
        /// <returns>all software license types in the database with the name</returns>
        public SoftwareLicenseTypeCollection FindSoftwareLicenseTypesByName(DBSession session, String name)
        {
            ArrayList parameters = new ArrayList();
            // The parameter name must equal the placeholder in the named query. The value is typed
            // as an NHibernate string.
            NamedParameter paramName = new NamedParameter("name", name, NHibernateUtil.String);
            parameters.Add(paramName);

            return new SoftwareLicenseTypeCollection(Find(session, "SoftwareLicenseType.FindSoftwareLicenseTypesByName", parameters));
        }
        
        /// <summary>
        /// Removes any duplicates from the collection of license types, comparing by reference equality
        /// </summary>
        /// <param name="collection">The collection of license types to be filtered</param>
        /// <returns>A collection of license types with no duplicates by reference</returns>
        public SoftwareLicenseTypeCollection RemoveDuplicates(SoftwareLicenseTypeCollection collection)
        {
            // Duplicates are collapsed by the elements' Equals and GetHashCode, keeping one of
            // each. An empty input gives an empty result.
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseTypeCollection result = new SoftwareLicenseTypeCollection();
            // The output order is the set's enumeration order, which need not match the input
            // order.
            foreach (SoftwareLicenseType type in set)
            {
                result.Add(type);
            }
            return result;
        }

        /// <summary>
        /// Removes any duplicates from the collection of software license type infos, comparing by reference equality
        /// </summary>
        /// <param name="collection">The collection of software license type infos to be filtered</param>
        /// <returns>A collection of software license type infos with no duplicates by reference</returns>
        public SoftwareLicenseTypeInfoCollection RemoveDuplicates(SoftwareLicenseTypeInfoCollection collection)
        {
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseTypeInfoCollection result = new SoftwareLicenseTypeInfoCollection();
            // As in the entity overload, the output follows the set's order, not the input's.
            foreach (SoftwareLicenseTypeInfo info in set)
            {
                result.Add(info);
            }
            return result;
        }
        /// <summary>
        /// Debug string for the SoftwareLicenseTypeDAO
        /// 
        /// </summary>
        /// <returns>The debug string</returns>
        public override String ToString()
        {
            return "SoftwareLicenseTypeDAO";
        }

        #endregion
    }
}
