namespace BrariVan.Core.DAO.ChangeManagement
{
    using System;
	
	using BrariVan_DAO = BrariVan.Core.DAO;
	using BrariVan_BOM_ChangeManagement = BrariVan.Core.BOM.ChangeManagement;
	using BrariVan_Framework_ErrorHandling = BrariVan.Framework.ErrorHandling;
	using BrariVan_DataAccess = BrariVan.Core.DataAccess;
	using BrariVan_BOM_Inventory = BrariVan.Core.BOM.Inventory;

    /// <summary>
    /// Summary description for DecisionNote.
    /// </summary>
    public class DecisionNoteDAO : BaseDAO<BrariVan_BOM_ChangeManagement.DecisionNote>
    {

        /// <summary>
        /// Holds the one shared instance; it stays null until Instance is first called.
        /// </summary>
        private static DecisionNoteDAO _instance;

        /// <summary>
        /// Private, so the only way to get this DAO is Instance.
        /// </summary>
        private DecisionNoteDAO()
        {
        }

        /// <summary>
        /// A Singleton
        /// </summary>
        public static DecisionNoteDAO Instance()
        {
            // Created on first use and reused on every later call.
            if (_instance == null)
            {
                _instance = new DecisionNoteDAO();
            }
            return _instance;
        }
        
        
        /// <summary>
        /// Finds all entries in the database and returns objecct collections complete with all children.
        /// </summary>
        /// <remarks>
        /// Be sure to check the returned collection count, if this method returns an empty collection, 
        /// it means that no items were found in the database. Always check the values of DecisionNote and it's
        /// children.
        /// </remarks>
        /// <exception cref="System.ArgumentException">Thrown when the DBSession is null</exception>
        /// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Thrown when a BOM exception happens during the retrieval.</exception>
        /// <param name="session">a valid database connection</param>
        public BrariVan_BOM_ChangeManagement.DecisionNoteCollection GetAll(BrariVan_DataAccess.DBSession session)
        {            
            // Null is passed in place of an id; the session is not checked here.
            return new BrariVan_BOM_ChangeManagement.DecisionNoteCollection(Retrieve(session, null));
        }

        
        /// <summary>
        /// Performs a hash based removal of duplicates on an DecisionNoteCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.DecisionNoteCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.DecisionNoteCollection collection)
        {
            // Equality comes from DecisionNote's Equals and GetHashCode. For example, [a, b, a']
            // with a equal to a' gives two items. Input order is not kept.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.DecisionNoteCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.DecisionNoteCollection();
            
            foreach (BrariVan_BOM_ChangeManagement.DecisionNote objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);                
            }
            return nonDuplicateCollection;
        }

        public override String ToString()
        {
            // Fixed string; it does not follow a rename of the class.
            return "DecisionNoteDAO";
        }        
    }
}
