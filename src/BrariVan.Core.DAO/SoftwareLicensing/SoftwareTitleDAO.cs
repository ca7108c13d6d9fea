#region Imports
using System;
using System.Collections;

using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
#endregion

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Data access for SoftwareTitle. It derives from LockableDAO, unlike the other DAOs here,
    /// which derive from BaseDAO.
    /// </summary>
    public class SoftwareTitleDAO : LockableDAO<SoftwareTitle>
    {
        #region Constructors

        // private to support the singleton pattern
        private SoftwareTitleDAO()
        {
        }

        #endregion

        #region Static Methods
        private static SoftwareTitleDAO _instance;

        /// <summary>
        /// Returns the singleton SoftwareTitleDAO instance
        /// </summary>
        /// <returns>The singleton SoftwareTitleDAO instance</returns>
        public static SoftwareTitleDAO Instance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_instance == null)
            {
                _instance = new SoftwareTitleDAO();
            }
            return _instance;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Given a software title info, retrieve the correct software title
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="info">The software title info</param>
        /// <returns>The correct software title</returns>
        public SoftwareTitle Convert(DBSession session, SoftwareTitleInfo info)
        {
            // info must not be null, because its Id is read without a check.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Given a session and an id, retrieve the correspoding software title info
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="id">The id</param>
        /// <returns>The correct software title info</returns>
        public SoftwareTitleInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess is opened.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            SoftwareTitleInfo info;
            // The using block disposes the DataAccess even if RetrieveObject throws.
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                info = (SoftwareTitleInfo)da.RetrieveObject(session, typeof(SoftwareTitleInfo), id);
            }
            return info;
        }

        /// <summary>Gets all the software title in the database. </summary>
        /// <returns> The software title objects.</returns>
        public SoftwareTitleCollection GetAll(DBSession session)
        {
            return new SoftwareTitleCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Gets all of the software title infos in the database.
        /// </summary>
        ///<returns>All of the software title infos in the database </returns>
        public SoftwareTitleInfoCollection GetAllInfos(DBSession session)
        {
            SoftwareTitleInfoCollection infos;
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                infos = new SoftwareTitleInfoCollection(da.RetrieveObjects(session, typeof(SoftwareTitleInfo)));
            }
            return infos;
        }

        /// <summary>
        /// Gets all the software titles in the database whose name(not display name) is the same as the given name.
        /// </summary>
        /// <param name="titleName">The name of the title.</param>
        /// <returns>All the software titles in the database</returns>
        public SoftwareTitleCollection FindAllByName(DBSession session, String titleName)
        {
            ArrayList parameters = new ArrayList();
            // The parameter type is stated as a string, so the binding does not depend on the
            // runtime value of titleName.
            NamedParameter paramTitle = new NamedParameter("titleName", titleName, NHibernateUtil.String);
            parameters.Add(paramTitle);

            return new SoftwareTitleCollection(Find(session, "SoftwareTitle.FindAllByName", parameters));
        }

        /// <summary>
        /// Gets all the software title infos in the database where the status is Active.
        /// </summary>
        /// <param name="session">The session</param>
        /// <returns>ll the software titles in the database with status set as Active</returns>
        public SoftwareTitleInfoCollection FindAllActiveInfos(DBSession session)
        {
            ArrayList parameters = new ArrayList();
            // The active-status filter lives in the named query, which takes no parameters.
            return new SoftwareTitleInfoCollection(Find(session, "SoftwareTitle.FindAllActiveInfos", parameters));
        }

        /// <summary>
        /// Gets all the software titles in the database that have incompliance licenses 
        /// that exceed their authorized equipment, or in other words, to find all the software titles with a 
        /// listing equipment count that exceeds their total incompliance license count.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <returns>all the software titles in the database that are overused</returns>
        public SoftwareTitleCollection FindOverUsedSoftwareTitles(DBSession session)
        {
            ArrayList parameters = new ArrayList();
            // The comparison of equipment count against in-compliance license count is done by the
            // named query, which takes no parameters.
            return new SoftwareTitleCollection(Find(session, "SoftwareTitle.FindOverUsedTitles", parameters));
        }

        /// <summary>
        /// Gets all the software titles in the database that have incompliance licenses 
        /// where the usage meets the critical percentage. 
        /// 
        /// For example, if the criticalPercentage is 80%, only the titles whose usage are same or more critical(>=80) would be returned.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="criticalPercentage">The critical percentage</param>
        /// <returns>all the software titles in the database</returns>
        public SoftwareTitleCollection FindCriticalUsageSoftwareTitles(DBSession session, int criticalPercentage)
        {
            ArrayList parameters = new ArrayList();

             // The percentage is a whole number, so 80 means 80 percent. Per the summary, titles
             // at 80 or above are returned.
             NamedParameter paramPercent = new NamedParameter("criticalPercentage", criticalPercentage);
            parameters.Add(paramPercent);

            return new SoftwareTitleCollection(Find(session, "SoftwareTitle.FindCriticalUsageTitles", parameters));
        }

        /// <summary>
        /// Given the given set of ids, retrieves all of the corresponding software title info
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="ids">The set of ids</param>
        /// <returns>The list of corresponding software title infos</returns>
        public SoftwareTitleInfoCollection GetInfosForIds(DBSession session, IdCollection ids)
        {
             ArrayList parameters = new ArrayList();
             // Unlike GetPermissionsForIds, the whole id collection goes into a single query. It
             // is not batched, and duplicate ids are passed as given.
             NamedParameter paramIds = new NamedParameter("ids", ids);
             parameters.Add(paramIds);
            return new SoftwareTitleInfoCollection(Find(session, "SoftwareTitle.GetInfosForIds", parameters));
        }

         /// <summary>
        /// Removes any duplicates from the collection of software titles, comparing by reference equality
         /// </summary>
         /// <param name="collection">The collection of software titles to be filtered</param>
         /// <returns>A collection of software titles with no duplicates by reference</returns>
        public SoftwareTitleCollection RemoveDuplicates(SoftwareTitleCollection collection)
        {
            // Equality here is whatever SoftwareTitle's Equals and GetHashCode define. The result
            // order follows the set, not the input.
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareTitleCollection result = new SoftwareTitleCollection();
            foreach (SoftwareTitle title in set)
            {
                result.Add(title);
            }
            return result;
         }

        /// <summary>
        /// Removes any duplicates from the collection of software title infos, comparing by reference equality
        /// </summary>
        /// <param name="collection">The collection of software title infos to be filtered</param>
        /// <returns>A collection of software title infos with no duplicates by reference</returns>
        public SoftwareTitleInfoCollection RemoveDuplicates(SoftwareTitleInfoCollection collection)
        {
            // Same approach as the title overload, using SoftwareTitleInfo's Equals and
            // GetHashCode.
            Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
            SoftwareTitleInfoCollection result = new SoftwareTitleInfoCollection();
            foreach (SoftwareTitleInfo info in set)
            {
                result.Add(info);
            }
            return result;
        }
        #endregion

        public override string ToString()
        {
            return "SoftwareTitleDAO";
        }
    }
}
