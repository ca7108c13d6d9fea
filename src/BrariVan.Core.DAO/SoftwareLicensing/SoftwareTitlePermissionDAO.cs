#region Imports
using System;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;
#endregion

namespace BrariVan.Core.DAO.SoftwareLicensing
{
    /// <summary>
    /// Data access for SoftwareTitlePermission. Permissions are looked up by the ids of the
    /// software titles they apply to.
    /// </summary>
    public class SoftwareTitlePermissionDAO : BaseDAO<SoftwareTitlePermission>
    {
        #region Constructors

        // private to support the singleton pattern
        private SoftwareTitlePermissionDAO()
        {
        }

        #endregion

        #region Static Methods
        private static SoftwareTitlePermissionDAO _instance;

        /// <summary>
        /// Returns the singleton SoftwareTitlePermissionDAO instance
        /// </summary>
        /// <returns>The singleton SoftwareTitlePermissionDAO instance</returns>
        public static SoftwareTitlePermissionDAO Instance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_instance == null)
            {
                _instance = new SoftwareTitlePermissionDAO();
            }
            return _instance;
        }
        #endregion

        #region Public Methods

        /// <summary>Gets all the software title's permission in the database. </summary>
        /// <returns> The software title's permission objects.</returns>
        public SoftwareTitlePermissionCollection GetAll(DBSession session)
        {
            return new SoftwareTitlePermissionCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Given the given set of ids, retrieves all of the corresponding software title's permission.
        /// </summary>
        /// <param name="session">The database session</param>
        /// <param name="ids">The set of ids</param>
        /// <returns>The list of corresponding software title's permissions</returns>
        /// <remarks>
        /// The infos the id given are the SoftwareTitle's Ids
        /// These permissions apply to the given software titles
        /// strategy implemented: break the entire list of id into smaller chunks 
        /// of the configured batch size, so the queries do not overflow the 
        /// buffer and freeze the transaction up.
        /// </remarks>
        public SoftwareTitlePermissionCollection GetPermissionsForIds(DBSession session, IdCollection ids)
        {
            //setup the query
            ArrayList parameters = new ArrayList();
            // The full id collection is only the initial value. It is replaced by each batch
            // before any query runs.
            NamedParameter paramIds = new NamedParameter("ids", ids);
            parameters.Add(paramIds);

            //handle duplicates
            IdCollection uniqueIds = ids.GetUniqueValues();

            //setup a collection to hold query results
            SoftwareTitlePermissionCollection result = new SoftwareTitlePermissionCollection();

            //from start to end of the list, do 'size' at a time
            int currentIndex = 0;
            // With 45 unique title ids and a batch size of 20, queries run for 20, 20 and 5 ids.
            // An empty id collection runs no query and returns an empty collection.
            int batchSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            while (currentIndex < uniqueIds.Count)
            {
                int sizeToGet = Math.Min(batchSize, uniqueIds.Count - currentIndex);
                System.Collections.Generic.List<int> subList = uniqueIds.GetRange(currentIndex, sizeToGet);
                paramIds.Value = subList;
                IList queryResults = Find(session, "SoftwareTitlePermission.GetPermissionsForIds", parameters);

                foreach (SoftwareTitlePermission permission in queryResults)
                {
                    result.Add(permission);
                }
                // Moving forward by the batch just sent ensures each unique id is queried exactly
                // once.
                currentIndex += sizeToGet;
            }

            return result;
         }

          /// <summary>
         /// Removes any duplicates from the collection of software title's permission, comparing by reference equality
         /// </summary>
         /// <param name="collection">The collection of software title's permission to be filtered</param>
         /// <returns>A collection of software title's permission with no duplicates by reference</returns>
        public SoftwareTitlePermissionCollection RemoveDuplicates(SoftwareTitlePermissionCollection collection)
        {
             // Equality here is whatever SoftwareTitlePermission's Equals and GetHashCode define.
             // The result order follows the set, not the input.
             Iesi.Collections.HashedSet set = new Iesi.Collections.HashedSet(collection);
             SoftwareTitlePermissionCollection result = new SoftwareTitlePermissionCollection();
             foreach (SoftwareTitlePermission permission in set)
             {
                 result.Add(permission);
             }
             return result;
         }
        #endregion

        public override string ToString()
        {
            return "SoftwareTitlePermissionDAO";
        }
    }
}
