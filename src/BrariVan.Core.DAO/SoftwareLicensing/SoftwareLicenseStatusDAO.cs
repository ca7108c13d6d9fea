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
    /// encapsulates all the methods for data access of the software license status
    /// </summary>
    public class SoftwareLicenseStatusDAO : BaseDAO<SoftwareLicenseStatus>
    {
        #region Constructors

        // private to support the singleton pattern
        private SoftwareLicenseStatusDAO()
        {
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Shared instance, created on the first call to Instance().
        /// </summary>
        private static SoftwareLicenseStatusDAO _instance;

        /// <summary>
        /// Returns the singleton SoftwareLicenseStatusDAO instance
        /// </summary>
        /// <returns>The singleton SoftwareLicenseStatusDAO instance</returns>
        public static SoftwareLicenseStatusDAO Instance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_instance == null)
            {
                _instance = new SoftwareLicenseStatusDAO();
            }
            return _instance;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Given a software license status info, retrieve the correct software license status
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="info">The status info</param>
        /// <returns>The correct software license status</returns>
        public SoftwareLicenseStatus Convert(DBSession session, SoftwareLicenseStatusInfo info)
        {
            // info must not be null, because its Id is read without a check.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Given a session and an id, retrieve the correspoding software license status info
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="id">The id</param>
        /// <returns>The correct software license status info</returns>
        public SoftwareLicenseStatusInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess is opened, so a call with a null
            // argument opens nothing.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            SoftwareLicenseStatusInfo info;
            // The using block disposes the DataAccess even when RetrieveObject throws.
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                info = (SoftwareLicenseStatusInfo)da.RetrieveObject(session, typeof(SoftwareLicenseStatusInfo), id);
            }
            return info;
        }

        /// <summary>Gets all the software license statuses in the database. </summary>
        /// <param name="session">The database session</param>
        /// <returns> The SoftwareLicenseStatus objects.</returns>
        public SoftwareLicenseStatusCollection GetAll(DBSession session)
        {
            return new SoftwareLicenseStatusCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Gets all of the software license status infos in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <returns>All of the software license status infos in the database </returns>
        public SoftwareLicenseStatusInfoCollection GetAllInfos(DBSession session)
        {
            SoftwareLicenseStatusInfoCollection infos;
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // The collection is built inside the using block, while the DataAccess is still
                // open.
                infos = new SoftwareLicenseStatusInfoCollection(da.RetrieveObjects(session, typeof(SoftwareLicenseStatusInfo)));
            }
            return infos;
        }

        /// <summary> 
        /// Gets all of the software license status infos in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <returns>All of the software license status infos in the database </returns>
        public SoftwareLicenseStatusInfoCollection GetAllSoftwareLicenseStatusInfos(DBSession session)
        {
            // The named query takes no parameters, so an empty list is passed. Unlike GetAllInfos,
            // this goes through the named query rather than DataAccess.RetrieveObjects.
            ArrayList parameters = new ArrayList();

            return new SoftwareLicenseStatusInfoCollection(Find(session, "SoftwareLicenseStatus.GetAllSoftwareLicenseStatusInfos", parameters));
        }

        /// <summary>
        /// Gets all software license statuses in the database.
        /// </summary>
        /// <param name="session">The database session</param>
        ///<returns>all software license statuses in the database </returns>
        public SoftwareLicenseStatusCollection GetAllSoftwareLicenseStatus(DBSession session)
        {
            ArrayList parameters = new ArrayList();

            return new SoftwareLicenseStatusCollection(Find(session, "SoftwareLicenseStatus.GetAllSoftwareLicenseStatus", parameters));
        }

        public SoftwareLicenseStatus GetDefault(DBSession session)
        {
            ArrayList parameters = new ArrayList();

            // Get returns a single status from the named query, which takes no parameters.
            return Get(session, "SoftwareLicenseStatus.GetDefault", parameters);
        }
        
        /// <summary>
        /// Removes any duplicates from the collection of statuses, comparing by reference equality
        /// </summary>
        /// <param name="collection">The collection of statuses to be filtered</param>
        /// <returns>A collection of statuses with no duplicates by reference</returns>
        public SoftwareLicenseStatusCollection RemoveDuplicates(SoftwareLicenseStatusCollection collection)
        {
            // Equality here is whatever SoftwareLicenseStatus's Equals and GetHashCode define. The
            // result order follows the set, not the input.
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseStatusCollection result = new SoftwareLicenseStatusCollection();
            foreach (SoftwareLicenseStatus status in set)
            {
                result.Add(status);
            }
            return result;
        }

        /// <summary>
        /// Removes any duplicates from the collection of software license status infos, comparing by reference equality
        /// </summary>
        /// <param name="collection">The collection of software license status infos to be filtered</param>
        /// <returns>A collection of software license status infos with no duplicates by reference</returns>
        public SoftwareLicenseStatusInfoCollection RemoveDuplicates(SoftwareLicenseStatusInfoCollection collection)
        {
            // Same approach as the status overload, using SoftwareLicenseStatusInfo's Equals and
            // GetHashCode.
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareLicenseStatusInfoCollection result = new SoftwareLicenseStatusInfoCollection();
            foreach (SoftwareLicenseStatusInfo info in set)
            {
                result.Add(info);
            }
            return result;
        }
        /// <summary>
        /// Debug string for the SoftwareLicenseStatusDAO
        /// 
        /// </summary>
        /// <returns>The debug string</returns>
        public override String ToString()
        {
            return "SoftwareLicenseStatusDAO";
        }

        #endregion
    }
}
