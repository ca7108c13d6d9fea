namespace BrariVan.Core.DAO.ChangeManagement
{
    using System;
	using System.Collections;
	
	using BrariVan_DAO = BrariVan.Core.DAO;
	using BrariVan_BOM_ChangeManagement = BrariVan.Core.BOM.ChangeManagement;
	using BrariVan_Framework_ErrorHandling = BrariVan.Framework.ErrorHandling;
	using BrariVan_DataAccess = BrariVan.Core.DataAccess;
	using BrariVan_BOM_Inventory = BrariVan.Core.BOM.Inventory;

    /// <summary>
    /// Summary description for Decision.
    /// </summary>
    public class DecisionDAO : BaseDAO<BrariVan_BOM_ChangeManagement.Decision>
    {

        /// <summary>
        /// Holds the one shared instance; it stays null until Instance is first called.
        /// </summary>
        private static DecisionDAO _instance;

        /// <summary>
        /// Private, so the only way to get this DAO is Instance.
        /// </summary>
        private DecisionDAO()
        {
        }

        /// <summary>
        /// A Singleton
        /// </summary>
        public static DecisionDAO Instance()
        {
            // Created on first use and reused afterwards.
            if (_instance == null)
            {
                _instance = new DecisionDAO();
            }
            return _instance;
        }
        
        
        /// <summary>
        /// Finds all entries in the database and returns objecct collections complete with all children.
        /// </summary>
        /// <remarks>
        /// Be sure to check the returned collection count, if this method returns an empty collection, 
        /// it means that no items were found in the database. Always check the values of Decision and it's
        /// children.
        /// </remarks>
        /// <exception cref="System.ArgumentException">Thrown when the DBSession is null</exception>
        /// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Thrown when a BOM exception happens during the retrieval.</exception>
        /// <param name="session">a valid database connection</param>
        public BrariVan_BOM_ChangeManagement.DecisionCollection GetAll(BrariVan_DataAccess.DBSession session)
        {            
            // Null is passed in place of an id; the session is not checked here.
            return new BrariVan_BOM_ChangeManagement.DecisionCollection(Retrieve(session, null));
        }


        /// <summary>
        /// Queries the database for viewable decisions which are associated to a ChangeReviewer
        /// </summary>
        /// <param name="session">A database connection</param>
        /// <param name="userId">User ID of the ChangeReviewer</param>
        /// <returns>A single integer</returns>
        public int GetViewableDecisionCountForReviewer(BrariVan_DataAccess.DBSession session, int userId)
        {
            ArrayList parameters = new ArrayList();
            
            // The name "userId" has to match the parameter in the named query.
            BrariVan_DataAccess.NamedParameter userIdParameter = new BrariVan_DataAccess.NamedParameter("userId", userId);
            parameters.Add(userIdParameter);

            IList counts = Find(session, "Decision.GetViewableDecisionCountForReviewer", parameters);

            // Convert here is System.Convert, since this class declares no Convert of its own.
            // Only the first element is read; null gives 0, a value beyond the int range throws
            // OverflowException, and an empty result throws on the index.
            return Convert.ToInt32(counts[0]);
        }
        
        /// <summary>
        /// Performs a hash based removal of duplicates on an DecisionCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.DecisionCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.DecisionCollection collection)
        {
            // Equality comes from Decision's Equals and GetHashCode; input order is not kept.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.DecisionCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.DecisionCollection();
            
            foreach (BrariVan_BOM_ChangeManagement.Decision objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);                
            }
            return nonDuplicateCollection;
        }

        public override String ToString()
        {
            // Fixed string; it does not follow a rename of the class.
            return "DecisionDAO";
        }        
    }
}
