using System;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.ChangeManagement;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.ChangeManagement
{
    /// <summary>
    /// Data access for request-for-change statuses. It serves both full BOM objects and lighter
    /// info objects, and callers share one instance obtained through Instance().
    /// </summary>
    public class RequestForChangeStatusDAO : BaseDAO<RequestForChangeStatus>
    {
        private static RequestForChangeStatusDAO _instance;

        private RequestForChangeStatusDAO()
        {
        }

        /// <summary>
        /// Instance method which always return the same DAO instance.
        /// </summary>
        /// <returns></returns>
        public static RequestForChangeStatusDAO Instance()
        {
            // The DAO is created on the first call and reused after that. The constructor is
            // private, so this is the only way to get one.
            if (_instance == null)
                _instance = new RequestForChangeStatusDAO();
            return _instance;
        }

        /// <summary>
        /// Takes a Info object and converts it into a BOM object.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public RequestForChangeStatus Convert(DBSession session, RequestForChangeStatusInfo info)
        {
            // Only the Id of the info object is used; its other fields are ignored and the BOM
            // object is loaded again by that Id. A null info throws NullReferenceException here.
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Retrieve Info
        /// </summary>
        /// <param name="session"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public RequestForChangeStatusInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess instance is created, so bad input
            // never opens one.
            if (session == null)
                throw new ArgumentNullException("session");
            if (id == null)
                throw new ArgumentNullException("id");

            RequestForChangeStatusInfo info;

            // The DataAccess instance is disposed as soon as the lookup returns. The result is
            // held in a local so it outlives the using block.
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // A null result passes through the cast unchanged. An object of any other type
                // throws InvalidCastException.
                info = (RequestForChangeStatusInfo)da.RetrieveObject(session, typeof(RequestForChangeStatusInfo), id);
            }

            return info;
        }

        /// <summary>
        /// GetAll - Get all maybe too bulky
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public RequestForChangeStatusCollection GetAll(DBSession session)
        {
            return new RequestForChangeStatusCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// GetAllInfos - Get all status info objects.
        ///  </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public RequestForChangeStatusInfoCollection GetAllInfos(DBSession session)
        {
            RequestForChangeStatusInfoCollection collection;
            using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // Every info row is loaded in one call, with no filter or paging.
                collection =
                    new RequestForChangeStatusInfoCollection(da.RetrieveObjects(session, typeof(RequestForChangeStatusInfo)));
            }
            return collection;
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public RequestForChangeStatusCollection RemoveDuplicates(RequestForChangeStatusCollection collection)
        {
            // Duplicates are decided by the elements' Equals and GetHashCode, so two separately
            // loaded objects count as one only if those say they match. The result follows the
            // set's order, not the input's. An empty input gives an empty collection.
            HashedSet set = new HashedSet(collection);

            RequestForChangeStatusCollection nc = new RequestForChangeStatusCollection();

            foreach (RequestForChangeStatus n in set)
                nc.Add(n);

            return nc;
        }

        /// <summary>
        /// Returns a new collection holding each distinct object of the
        /// input collection once.
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public RequestForChangeStatusInfoCollection RemoveDuplicates(RequestForChangeStatusInfoCollection collection)
        {
            // This works the same way for info objects. The input collection is left unchanged and
            // a new one is returned.
            HashedSet set = new HashedSet(collection);

            RequestForChangeStatusInfoCollection nc = new RequestForChangeStatusInfoCollection();

            foreach (RequestForChangeStatusInfo n in set)
                nc.Add(n);

            return nc;
        }

        public override string ToString()
        {
            return "RequestForChangeStatusDAO";
        }
    }
}
