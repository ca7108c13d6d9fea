/*
 * Serves ApplicationServiceInstallation records through one shared DAO from Instance(). GetAll
 * wraps the base Retrieve result, GetAllByAssetId runs a named query filtered by an asset id, and
 * RemoveDuplicates collapses repeated entries in a collection.
 */
using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Inventory
{
	/// <summary>
	/// Data Access Object for ApplicationServiceInstallations.
	/// </summary>
	public class ApplicationServiceInstallationDAO : BaseDAO<ApplicationServiceInstallation>
	{
		private static ApplicationServiceInstallationDAO _instance = null;

		private ApplicationServiceInstallationDAO() : base() { }

		/// <summary>
		/// Created lazily on the first call and reused for every later call.
		/// </summary>
		public static ApplicationServiceInstallationDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new ApplicationServiceInstallationDAO();
			}
			return _instance;
		}

        public ApplicationServiceInstallationCollection GetAll(DBSession session)
        {
            // Passes null as the second argument of the base Retrieve and wraps the returned list.
            return new ApplicationServiceInstallationCollection(base.Retrieve(session, null));
        }

        public ApplicationServiceInstallationCollection GetAllByAssetId(DBSession session, int assetId)
        {
            ArrayList parameters = new ArrayList();
            // Uses the two-argument NamedParameter form with no explicit NHibernate type; an int
            // cannot be null, so a value is always bound. The name "assetId" must match the
            // placeholder in "ApplicationServiceInstallation.GetAllByAssetId".
            NamedParameter param = new NamedParameter("assetId", assetId);
            parameters.Add(param);

            return new ApplicationServiceInstallationCollection(base.Find(session, "ApplicationServiceInstallation.GetAllByAssetId", parameters));
        }

        /// <summary>
        /// Builds a new collection from a HashedSet, so entries that the element type's Equals and
        /// GetHashCode treat as equal appear once; the order follows the set.
        /// </summary>
        public ApplicationServiceInstallationCollection RemoveDuplicates(ApplicationServiceInstallationCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            ApplicationServiceInstallationCollection newCollection = new ApplicationServiceInstallationCollection();
            foreach (ApplicationServiceInstallation obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "ApplicationServiceInstallationDAO";
        }
    }
}
