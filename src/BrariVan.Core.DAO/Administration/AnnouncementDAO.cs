/*
 * Reads Announcement records through one shared object built on BaseDAO<Announcement>, reached
 * with Instance(). Each method takes the caller's DBSession. Lists come from the base Retrieve or
 * from named queries run by Find, and each is wrapped in an AnnouncementCollection. One query
 * returns a count for a date window. RemoveDuplicates works in memory on a collection that is
 * already loaded and does not touch the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
    public class AnnouncementDAO : BaseDAO<Announcement>
    {
        /// <summary>
        /// The shared instance. It is null until the first call to Instance and is then reused by
        /// every later caller.
        /// </summary>
        private static AnnouncementDAO _instance;

        private AnnouncementDAO()
            : base()
        {
        }

        /// <summary>
        /// The constructor is private, so this is the only way to get the DAO. The object is
        /// created on the first call and returned unchanged afterwards.
        /// </summary>
        public static AnnouncementDAO Instance()
        {
            if (_instance == null) _instance = new AnnouncementDAO();
            return _instance;
        }

        #region Get methods

        /// <summary>
        /// Retrieve all the Announcement in database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <returns>An AnnouncementCollection</returns>
        public AnnouncementCollection GetAll(DBSession session)
        {
            // Passes null as the id and wraps whatever list the base Retrieve returns.
            return new AnnouncementCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Retrieve all the Announcement in database
        /// </summary>
        /// <param name="session">DBSession object</param>
        /// <returns>An AnnouncementCollection</returns>
        public AnnouncementCollection GetAllSorted(DBSession session)
        {
            // Left empty because the named query takes no parameters. Find still receives a list
            // rather than null.
            ArrayList parameters = new ArrayList();
            return new AnnouncementCollection(this.Find(session, "Announcement.GetAllSorted", parameters));
        }
        #endregion

        public AnnouncementCollection GetAllSelfServiceSorted(DBSession session)
        {
            ArrayList parameters = new ArrayList();
            return new AnnouncementCollection(this.Find(session, "Announcement.GetAllSelfServiceSorted", parameters));
        }

        public int GetNewAnnouncementCount(DBSession session, DateTime lastCheckDate, DateTime currentDate)
        {
            ArrayList parameters = new ArrayList();
            // Both bounds are bound by name, so their order in the list does not matter to the
            // query.
            NamedParameter param1 = new NamedParameter("lastCheckDate", lastCheckDate);
            parameters.Add(param1);
            NamedParameter param2 = new NamedParameter("currentDate", currentDate);
            parameters.Add(param2);

            IList collection;
            collection = this.Find(session, "Announcement.GetNewAnnouncementCount", parameters);

            // Expects the query to yield at least one row. The first element is converted with
            // Convert.ToInt32, so a 64-bit count such as 5L becomes 5.
            return Convert.ToInt32(collection[0]);
        }

        #region RemoveDuplicates
        public AnnouncementCollection RemoveDuplicates(AnnouncementCollection collection)
        {
            // HashedSet compares entries by their Equals and GetHashCode. For input [a, b, a] the
            // result has two items, and their order need not match the input.
            Iesi.Collections.HashedSet hsColl = new Iesi.Collections.HashedSet(collection);
            AnnouncementCollection col = new AnnouncementCollection();
            foreach (Announcement announcement in hsColl)
                col.Add(announcement);
            return col;
        }
        #endregion

        public override string ToString()
        {
            return "AnnouncementDAO";
        }
    }
}
