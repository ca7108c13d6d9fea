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
    /// Summary description for ChangeReviewer.
    /// </summary>
    public class ChangeReviewerDAO : BaseDAO<BrariVan_BOM_ChangeManagement.ChangeReviewer>
    {

        /// <summary>
        /// Holds the one shared instance; it stays null until Instance is first called.
        /// </summary>
        private static ChangeReviewerDAO _instance;

        /// <summary>
        /// Private, so callers have to use Instance.
        /// </summary>
        private ChangeReviewerDAO()
        {
        }

        /// <summary>
        /// A Singleton
        /// </summary>
        public static ChangeReviewerDAO Instance()
        {
            // Created on first use; later calls return the same object.
            if (_instance == null)
            {
                _instance = new ChangeReviewerDAO();
            }
            return _instance;
        }
        
        /// <overloads>
        /// Convert from Info to entries in the database.
        /// </overloads>
        /// <summary>
        /// Convert from <see cref="BrariVan_BOM_ChangeManagement.ChangeReviewerInfo">ChangeReviewerInfo</see> to entries in the database. 
        /// </summary>
        /// <remarks>
        /// Tie up the entry in the database.
        /// </remarks>
        /// <param name="session">a valid database connection</param>
        /// <param name="info"></param>
        /// <exception cref="System.ArgumentException">
        /// Gets thrown when a error happens.
        /// </exception>
        public BrariVan_BOM_ChangeManagement.ChangeReviewer Convert(BrariVan_DataAccess.DBSession session, BrariVan_BOM_ChangeManagement.ChangeReviewerInfo info)
        {
            // Only info.Id is used; the ChangeReviewer is read again through the base class. A
            // null info throws NullReferenceException.
            return this.Retrieve(session, info.Id);
        }

        /// <summary>
        /// Convert from oid to a Info object
        /// </summary>
		/// <exception cref="System.ArgumentException">A argument is null or invalid.</exception>
		/// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Error in mapping the data from the database to the ChangeReviewerInfo object</exception>
        /// <param name="session">a valid database connection</param>
        /// <param name="id"></param>
		public BrariVan_BOM_ChangeManagement.ChangeReviewerInfo RetrieveInfo(BrariVan_DataAccess.DBSession session, object id) 
		{			
			//validation
			if (session == null)
			{
				// Arguments are checked before any DataAccess is obtained.
				throw new ArgumentNullException("session");
			}
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			// The DataAccess is disposed when the block exits, whether by return or by exception.
			using (BrariVan_DataAccess.DataAccess myAccess = BrariVan_DataAccess.DataAccessFactory.GetInstance())
			{
                // The cast throws InvalidCastException if the stored object is of another type; a
                // null result comes back as null.
                return (BrariVan_BOM_ChangeManagement.ChangeReviewerInfo)myAccess.RetrieveObject(session, typeof(BrariVan_BOM_ChangeManagement.ChangeReviewerInfo), id);
			}
		}

        /// <summary>
        /// Finds all entries in the database and returns objecct collections complete with all children.
        /// </summary>
        /// <remarks>
        /// Be sure to check the returned collection count, if this method returns an empty collection, 
        /// it means that no items were found in the database. Always check the values of ChangeReviewer and it's
        /// children.
        /// </remarks>
        /// <exception cref="System.ArgumentException">Thrown when the DBSession is null</exception>
        /// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Thrown when a BOM exception happens during the retrieval.</exception>
        /// <param name="session">a valid database connection</param>
        public BrariVan_BOM_ChangeManagement.ChangeReviewerCollection GetAll(BrariVan_DataAccess.DBSession session)
        {            
            // Null is passed in place of an id; the session is not checked here.
            return new BrariVan_BOM_ChangeManagement.ChangeReviewerCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Retrieve all the ChangeReviewerInfos
        /// </summary>        
        /// <exception cref="System.ArgumentException">A argument is null or invalid.</exception>
		/// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Error in mapping the data from the database to the ChangeReviewerInfo object</exception>
        /// <param name="session">a valid database connection</param>
        public BrariVan_BOM_ChangeManagement.ChangeReviewerInfoCollection GetAllInfos(BrariVan_DataAccess.DBSession session)
        {
            // No null check on the session here, unlike RetrieveInfo.
            using (BrariVan_DataAccess.DataAccess myAccess = BrariVan_DataAccess.DataAccessFactory.GetInstance())
            {
                return new BrariVan_BOM_ChangeManagement.ChangeReviewerInfoCollection(myAccess.RetrieveObjects(session, typeof(BrariVan_BOM_ChangeManagement.ChangeReviewerInfo)));
            }
        }

        /// <summary>
        /// Queries the database for the number of ChangePolicies which are associated to a ChangeReviewer who has a specified user_ID
        /// </summary>
        /// <param name="session"></param>
        /// <param name="userId">User ID of the ChangeReviewer</param>
        /// <returns>The number of associated <see cref="BrariVan_BOM_ChangeManagement.ChangeManagementPolicy"/>s</returns>
        public int GetPolicyCountForUser(BrariVan_DataAccess.DBSession session, int userId)
        {
            // Holds the single named parameter the count query expects.
            ArrayList parameters = new ArrayList();
            
            // The name "userId" has to match the parameter name in the named query.
            BrariVan_DataAccess.NamedParameter userIdParameter = new BrariVan_DataAccess.NamedParameter("userId", userId);
            parameters.Add(userIdParameter);

            IList counts = Find(session, "ChangeReviewer.GetPolicyCountForUser", parameters);

            // System.Convert is written out because this class's own Convert method would
            // otherwise be chosen. Only the first element is read, as the query is expected to
            // return one row holding the count. A null value gives 0, a value outside the int
            // range throws OverflowException, and an empty result throws on the index.
            return System.Convert.ToInt32(counts[0]);
        }
        
        /// <summary>
        /// Performs a hash based removal of duplicates on an ChangeReviewerCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.ChangeReviewerCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.ChangeReviewerCollection collection)
        {
            // Equality comes from ChangeReviewer's Equals and GetHashCode. For example, [a, b, a']
            // with a equal to a' gives two items. Input order is not kept.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.ChangeReviewerCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.ChangeReviewerCollection();
            
            foreach (BrariVan_BOM_ChangeManagement.ChangeReviewer objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);                
            }
            return nonDuplicateCollection;
        }

        /// <summary>
        /// Performs a hash based removal of duplicates on an ChangeReviewerInfoCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.ChangeReviewerInfoCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.ChangeReviewerInfoCollection collection)
        {
            // Same approach as above, using ChangeReviewerInfo's equality.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.ChangeReviewerInfoCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.ChangeReviewerInfoCollection();

            foreach (BrariVan_BOM_ChangeManagement.ChangeReviewerInfo objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);
            }
            return nonDuplicateCollection;
        }

        public override String ToString()
        {
            // Fixed string; it does not follow a rename of the class.
            return "ChangeReviewerDAO";
        }        
    }
}
