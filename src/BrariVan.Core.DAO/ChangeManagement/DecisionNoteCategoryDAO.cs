namespace BrariVan.Core.DAO.ChangeManagement
{
    using System;
	
	using BrariVan_DAO = BrariVan.Core.DAO;
	using BrariVan_BOM_ChangeManagement = BrariVan.Core.BOM.ChangeManagement;
	using BrariVan_Framework_ErrorHandling = BrariVan.Framework.ErrorHandling;
	using BrariVan_DataAccess = BrariVan.Core.DataAccess;
	using BrariVan_BOM_Inventory = BrariVan.Core.BOM.Inventory;

    /// <summary>
    /// Summary description for DecisionNoteCategory.
    /// </summary>
    public class DecisionNoteCategoryDAO : BaseDAO<BrariVan_BOM_ChangeManagement.DecisionNoteCategory>
    {

        /// <summary>
        /// Holds the one shared instance; it stays null until Instance is first called.
        /// </summary>
        private static DecisionNoteCategoryDAO _instance;

        /// <summary>
        /// Private, so callers have to go through Instance.
        /// </summary>
        private DecisionNoteCategoryDAO()
        {
        }

        /// <summary>
        /// A Singleton
        /// </summary>
        public static DecisionNoteCategoryDAO Instance()
        {
            // Created on first use; every later call returns the same object.
            if (_instance == null)
            {
                _instance = new DecisionNoteCategoryDAO();
            }
            return _instance;
        }
        
        /// <overloads>
        /// Convert from Info to entries in the database.
        /// </overloads>
        /// <summary>
        /// Convert from <see cref="BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfo">DecisionNoteCategoryInfo</see> to entries in the database. 
        /// </summary>
        /// <remarks>
        /// Tie up the entry in the database.
        /// </remarks>
        /// <param name="session">a valid database connection</param>
        /// <param name="info"></param>
        /// <exception cref="System.ArgumentException">
        /// Gets thrown when a error happens.
        /// </exception>
        public BrariVan_BOM_ChangeManagement.DecisionNoteCategory Convert(BrariVan_DataAccess.DBSession session, BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfo info)
        {
            // Only the Id of the info is used, and the DecisionNoteCategory is read again through
            // the base class. A null info throws NullReferenceException here.
            return this.Retrieve(session, info.Id);
        }

        /// <summary>
        /// Convert from oid to a Info object
        /// </summary>
		/// <exception cref="System.ArgumentException">A argument is null or invalid.</exception>
		/// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Error in mapping the data from the database to the DecisionNoteCategoryInfo object</exception>
        /// <param name="session">a valid database connection</param>
        /// <param name="id"></param>
		public BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfo RetrieveInfo(BrariVan_DataAccess.DBSession session, object id) 
		{			
			//validation
			if (session == null)
			{
				// Both arguments are checked before a DataAccess is obtained, so bad input never
				// opens one.
				throw new ArgumentNullException("session");
			}
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			// The using block disposes the DataAccess after the return value is computed, and also
			// when RetrieveObject throws.
			using (BrariVan_DataAccess.DataAccess myAccess = BrariVan_DataAccess.DataAccessFactory.GetInstance())
			{
                // The cast throws InvalidCastException if the stored object is not a
                // DecisionNoteCategoryInfo; a null result passes through as null.
                return (BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfo)myAccess.RetrieveObject(session, typeof(BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfo), id);
			}
		}

        /// <summary>
        /// Finds all entries in the database and returns objecct collections complete with all children.
        /// </summary>
        /// <remarks>
        /// Be sure to check the returned collection count, if this method returns an empty collection, 
        /// it means that no items were found in the database. Always check the values of DecisionNoteCategory and it's
        /// children.
        /// </remarks>
        /// <exception cref="System.ArgumentException">Thrown when the DBSession is null</exception>
        /// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Thrown when a BOM exception happens during the retrieval.</exception>
        /// <param name="session">a valid database connection</param>
        public BrariVan_BOM_ChangeManagement.DecisionNoteCategoryCollection GetAll(BrariVan_DataAccess.DBSession session)
        {            
            // Null is passed in place of an id. Unlike RetrieveInfo, the session is not checked
            // here.
            return new BrariVan_BOM_ChangeManagement.DecisionNoteCategoryCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Retrieve all the DecisionNoteCategoryInfos
        /// </summary>        
        /// <exception cref="System.ArgumentException">A argument is null or invalid.</exception>
		/// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Error in mapping the data from the database to the DecisionNoteCategoryInfo object</exception>
        /// <param name="session">a valid database connection</param>
        public BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfoCollection GetAllInfos(BrariVan_DataAccess.DBSession session)
        {
            // The session is not checked here; it goes straight to RetrieveObjects.
            using (BrariVan_DataAccess.DataAccess myAccess = BrariVan_DataAccess.DataAccessFactory.GetInstance())
            {
                return new BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfoCollection(myAccess.RetrieveObjects(session, typeof(BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfo)));
            }
        }
        
        /// <summary>
        /// Performs a hash based removal of duplicates on an DecisionNoteCategoryCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.DecisionNoteCategoryCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.DecisionNoteCategoryCollection collection)
        {
            // Duplicates are found through the elements' Equals and GetHashCode, so distinct
            // objects that compare equal collapse into one. For example, [a, b, a'] with a equal
            // to a' gives two items. Input order is not kept.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.DecisionNoteCategoryCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.DecisionNoteCategoryCollection();
            
            foreach (BrariVan_BOM_ChangeManagement.DecisionNoteCategory objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);                
            }
            return nonDuplicateCollection;
        }

        /// <summary>
        /// Performs a hash based removal of duplicates on an DecisionNoteCategoryInfoCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfoCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfoCollection collection)
        {
            // Same approach as the overload above, using DecisionNoteCategoryInfo's equality.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfoCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfoCollection();

            foreach (BrariVan_BOM_ChangeManagement.DecisionNoteCategoryInfo objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);
            }
            return nonDuplicateCollection;
        }

        public override String ToString()
        {
            // Fixed string; it does not follow a rename of the class.
            return "DecisionNoteCategoryDAO";
        }        
    }
}
