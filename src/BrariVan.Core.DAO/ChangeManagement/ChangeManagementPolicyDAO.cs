/*
 * Gives access to change management policies through one shared instance built on BaseDAO's
 * Retrieve and Find. Callers get the object from Instance() and pass a DBSession to each query
 * method. GetAll and FindAllEnabledChangeManagementPolicies read from the database and wrap the
 * results in a typed collection. RemoveDuplicates works only on a collection already loaded and
 * does not query.
 */
namespace BrariVan.Core.DAO.ChangeManagement
{
    using System;
	using System.Collections;
	
	using BrariVan_BOM_ChangeManagement = BrariVan.Core.BOM.ChangeManagement;
	using BrariVan_Framework_ErrorHandling = BrariVan.Framework.ErrorHandling;
	using BrariVan_DAO = BrariVan.Core.DAO;
	using BrariVan_DataAccess = BrariVan.Core.DataAccess;
	using BrariVan_BOM_Inventory = BrariVan.Core.BOM.Inventory;

    /// <summary>
    /// Summary description for ChangeManagementPolicy.
    /// </summary>
    public class ChangeManagementPolicyDAO : BaseDAO<BrariVan_BOM_ChangeManagement.ChangeManagementPolicy>
    {

        /// <summary>
        /// Holds the single instance, created on the first call to Instance and returned on every
        /// later call.
        /// </summary>
        private static ChangeManagementPolicyDAO _instance;

        /// <summary>
        /// Private, so instances come only through Instance.
        /// </summary>
        private ChangeManagementPolicyDAO()
        {
        }

        /// <summary>
        /// A Singleton
        /// </summary>
        public static ChangeManagementPolicyDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new ChangeManagementPolicyDAO();
            }
            return _instance;
        }
        
        /// <summary>
        /// Finds all policies, both enabled and disabled
        /// </summary>
        public BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection GetAll(BrariVan_DataAccess.DBSession session)
        {            
            // A null id is passed in place of a key, and the returned list is wrapped in a typed
            // collection.
            return new BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Returns a collection of enabled change management policies
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection FindAllEnabledChangeManagementPolicies(BrariVan_DataAccess.DBSession session)
        {
            // The named query takes no parameters, but Find is still given an empty list.
            ArrayList parameters = new ArrayList();

            // The string must match a query name that Find can resolve, so renaming it breaks this
            // lookup.
            return new BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection(Find(session, "ChangeManagementPolicy.FindAllEnabledChangeManagementPolicies", parameters));
        }

        /// <summary>
        /// Performs a hash based removal of duplicates on an ChangeManagementPolicyCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection collection)
        {
            // The set keeps one element of each group that is equal by Equals and GetHashCode, so
            // a policy listed twice comes back once, and input order may not be kept.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.ChangeManagementPolicyCollection();
            
            foreach (BrariVan_BOM_ChangeManagement.ChangeManagementPolicy objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);                
            }
            return nonDuplicateCollection;
        }

        /// <summary>
        /// Returns a fixed label, not any policy data.
        /// </summary>
        public override String ToString()
        {
            return "ChangeManagementPolicyDAO";
        }

    }

}
