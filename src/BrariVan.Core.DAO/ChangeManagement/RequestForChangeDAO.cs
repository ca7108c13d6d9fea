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
    /// Summary description for RequestForChange.
    /// </summary>
    public class RequestForChangeDAO : BaseDAO<BrariVan_BOM_ChangeManagement.RequestForChange>
    {

        /// <summary>
        /// Holds the one shared instance; it stays null until Instance is first called.
        /// </summary>
        private static RequestForChangeDAO _instance;

        /// <summary>
        /// Private, so callers have to use Instance.
        /// </summary>
        private RequestForChangeDAO()
        {
        }

        /// <summary>
        /// A Singleton
        /// </summary>
        public static RequestForChangeDAO Instance()
        {
            // Created on first use and reused afterwards.
            if (_instance == null)
            {
                _instance = new RequestForChangeDAO();
            }
            return _instance;
        }
        
        /// <summary>
        /// Finds all entries in the database and returns objecct collections complete with all children.
        /// </summary>
        /// <remarks>
        /// Be sure to check the returned collection count, if this method returns an empty collection, 
        /// it means that no items were found in the database. Always check the values of RequestForChange and it's
        /// children.
        /// </remarks>
        /// <exception cref="System.ArgumentException">Thrown when the DBSession is null</exception>
        /// <exception cref="BrariVan.Framework.ErrorHandling.BOMInvalidException">Thrown when a BOM exception happens during the retrieval.</exception>
        /// <param name="session">a valid database connection</param>
        public BrariVan_BOM_ChangeManagement.RequestForChangeCollection GetAll(BrariVan_DataAccess.DBSession session)
        {            
            // Null is passed in place of an id; the session is not checked here.
            return new BrariVan_BOM_ChangeManagement.RequestForChangeCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Given a work order ID, retrieve the count of RFCs associated to it
        /// </summary>
        /// <param name="session">DB Session</param>
        /// <param name="workOrderId">Work Order ID</param>
        /// <returns>A int which indicates the number of RFCs which a WorkOrder has</returns>
        public int GetRequestForChangeCount(BrariVan_DataAccess.DBSession session, Int32 workOrderId)
        {
            ArrayList parameters = new ArrayList();

            // The name "workOrderId" has to match the parameter in the named query.
            BrariVan_DataAccess.NamedParameter workOrderIdParameter = new BrariVan_DataAccess.NamedParameter("workOrderId", workOrderId);
            parameters.Add(workOrderIdParameter);

            IList counts = this.Find(session, "RequestForChange.GetRequestForChangeCount", parameters);

            // Convert is System.Convert here, since this class has no Convert method. Only the
            // first element is read; null gives 0, a value beyond the int range throws
            // OverflowException, and an empty result throws on the index.
            return Convert.ToInt32(counts[0]);
        }

        /// <summary>
        /// Queries the database for the RFC associated to a work order 
        /// </summary>
        /// <param name="session"></param>
        /// <param name="workOrderId"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.RequestForChange GetByWorkOrderId(BrariVan_DataAccess.DBSession session, Int32 workOrderId)
        {
            ArrayList parameters = new ArrayList();

            BrariVan_DataAccess.NamedParameter workOrderIdParameter = new BrariVan_DataAccess.NamedParameter("workOrderId", workOrderId);
            parameters.Add(workOrderIdParameter);

            // Get returns a single RequestForChange, unlike Find, which returns a list.
            return this.Get(session, "RequestForChange.GetByWorkOrderId", parameters);
        }

        /// <summary>
        /// Returns objects found by ID in the array - used for WorkOrder view
        /// </summary>
        /// <param name="session"></param>
        /// <param name="ids"></param>
        /// <returns>RFC objects Array</returns>
        public System.Collections.IList FindRequestForChangesByWorkOrderIdList(BrariVan_DataAccess.DBSession session, IList ids )
        {
            ArrayList parameters = new ArrayList();

            // The whole id list is bound as one list-valued parameter named "ids".
            BrariVan_DataAccess.NamedParameter idsParameter = new BrariVan_DataAccess.NamedParameter("ids", ids);
            parameters.Add(idsParameter);

            // The query name carries the WorkOrder prefix, not RequestForChange, and has to match
            // that string exactly. The raw list is returned without being wrapped in a
            // RequestForChangeCollection.
            return this.Find(session, "WorkOrder.FindRequestForChangesByWorkOrderIdList", parameters);
        }
        
        /// <summary>
        /// Queries the database for all non terminated RFCs which have ChangeApplicationDates as their 
        /// RFCState.This is to monitor if they are still open
        /// </summary>
        /// <returns>A collection of <see cref="BrariVan_BOM_ChangeManagement.RequestForChange"/>s</returns>
        public BrariVan_BOM_ChangeManagement.RequestForChangeCollection FindMonitoringCandidates(BrariVan_DataAccess.DBSession session)
        {
            // The named query takes no parameters; an empty list is passed rather than null.
            System.Collections.ArrayList parameters = new System.Collections.ArrayList();

            return new BrariVan_BOM_ChangeManagement.RequestForChangeCollection(this.Find(session, "RequestForChange.FindMonitoringCandidates", parameters));
        }

        /// <summary>
        /// Retrieves the number of pending request for changes, given work order ID
        /// </summary>
        /// <param name="session">DB Session</param>
        /// <param name="workOrderId">work order id</param>
        /// <returns></returns>
        public int GetPendingRequestForChangeCount(BrariVan_DataAccess.DBSession session, Int32 workOrderId)
        {
            ArrayList parameters = new ArrayList();

            // The name "workOrderId" has to match the parameter in the pending-count query.
            BrariVan_DataAccess.NamedParameter workOrderIdParameter = new BrariVan_DataAccess.NamedParameter("workOrderId", workOrderId);
            parameters.Add(workOrderIdParameter);

            IList counts = this.Find(session, "RequestForChange.GetPendingRequestForChangeCount", parameters);

            // Reads only the first element, with the same conversion rules as
            // GetRequestForChangeCount: null gives 0 and an empty result throws.
            return Convert.ToInt32(counts[0]);
        }

        /// <summary>
        /// Performs a hash based removal of duplicates on an RequestForChangeCollection and returns the collection
        /// see Operator.Equals
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BrariVan_BOM_ChangeManagement.RequestForChangeCollection RemoveDuplicates(BrariVan_BOM_ChangeManagement.RequestForChangeCollection collection)
        {
            // Equality comes from RequestForChange's Equals and GetHashCode; input order is not
            // kept.
            Iesi.Collections.HashedSet hashedCollection = new Iesi.Collections.HashedSet(collection);
            BrariVan_BOM_ChangeManagement.RequestForChangeCollection nonDuplicateCollection = new BrariVan_BOM_ChangeManagement.RequestForChangeCollection();
            
            foreach (BrariVan_BOM_ChangeManagement.RequestForChange objectToAdd in hashedCollection)
            {
                nonDuplicateCollection.Add(objectToAdd);                
            }
            return nonDuplicateCollection;
        }

        

        public override String ToString()
        {
            // Fixed string; it does not follow a rename of the class.
            return "RequestForChangeDAO";
        }        
    }
}
