/*
 * Gives shared access to ApplicationServiceVersion records. One lazily created DAO from Instance()
 * wraps the base Retrieve result in a typed collection, and RemoveDuplicates rebuilds such a
 * collection without repeated entries.
 */
using System;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Inventory
{
	/// <summary>
	/// Data Access Object for ApplicationServiceVersions.
	/// </summary>
	public class ApplicationServiceVersionDAO : BaseDAO<ApplicationServiceVersion>
	{
		private static ApplicationServiceVersionDAO _instance = null;

		private ApplicationServiceVersionDAO() : base() { }

		/// <summary>
		/// Created on the first call and returned unchanged on every later call.
		/// </summary>
		public static ApplicationServiceVersionDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new ApplicationServiceVersionDAO();
			}
			return _instance;
		}

        public ApplicationServiceVersionCollection GetAll(DBSession session)
        {
            // Passes null as the second argument of the base Retrieve.
            return new ApplicationServiceVersionCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Deduplicates through a HashedSet using the element type's equality; the input is
        /// untouched and the output order follows the set.
        /// </summary>
        public ApplicationServiceVersionCollection RemoveDuplicates(ApplicationServiceVersionCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            ApplicationServiceVersionCollection newCollection = new ApplicationServiceVersionCollection();
            foreach (ApplicationServiceVersion obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "ApplicationServiceVersionDAO";
        }
    }
}
