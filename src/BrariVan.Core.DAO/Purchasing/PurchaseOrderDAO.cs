/*
 * Reads purchase orders as full PurchaseOrder entities or as PurchaseOrderInfo objects. Callers
 * use one shared instance from Instance. Info reads open a DataAccess from DataAccessFactory and
 * dispose it before returning. GetPurchaseOrderByNumber wraps a named query's results. The
 * RemoveDuplicates overloads return new collections with equal elements collapsed.
 */
using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Purchasing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Purchasing
{
	/// <summary>
	/// This class derives from LockableDAO, not BaseDAO, but it still uses the same Retrieve and
	/// Find calls as its sibling DAOs.
	/// </summary>
	public class PurchaseOrderDAO : LockableDAO<PurchaseOrder>
	{
		static private PurchaseOrderDAO _instance = null;

		private PurchaseOrderDAO() {}

		static public PurchaseOrderDAO Instance()
		{
			if(_instance == null)
			{
				_instance = new PurchaseOrderDAO();
			}
			return _instance;
		}

		public PurchaseOrder Convert(DBSession session, PurchaseOrderInfo info)
		{
			// The full entity is looked up by the info's Id, so an info and its entity share one
			// id.
			return this.Retrieve(session, info.Id);
		}

		// Info
		public PurchaseOrderInfo RetrieveInfo(DBSession session, object id)
		{
			// A null session or id throws ArgumentNullException before any data access is opened.
			if(session==null){throw new System.ArgumentNullException("session");}
			if(id==null){throw new System.ArgumentNullException("id");}

			PurchaseOrderInfo myRetVal=null;

			// The DataAccess is disposed on leaving the block, and only the cast result escapes. A
			// null result passes through unchanged.
			using(BrariVan.Core.DataAccess.DataAccess access=DataAccessFactory.GetInstance())
			{
				myRetVal=(PurchaseOrderInfo)access.RetrieveObject(session,typeof(PurchaseOrderInfo),id);
			}
			return myRetVal;
		}
		
		// All
		public PurchaseOrderCollection GetAll(DBSession session)
		{
			return new PurchaseOrderCollection(this.Retrieve(session, null));
		}

		// All Infos
		public PurchaseOrderInfoCollection GetAllInfos(DBSession session)
		{
			PurchaseOrderInfoCollection myRetVal=null;

			using(BrariVan.Core.DataAccess.DataAccess access=DataAccessFactory.GetInstance())
			{
				myRetVal= new PurchaseOrderInfoCollection(access.RetrieveObjects(session, typeof(PurchaseOrderInfo)));
			}
			return myRetVal;
		}

        public PurchaseOrderCollection GetPurchaseOrderByNumber(DBSession session, string purchaseOrderNumber)
        {
            ArrayList parameters=new ArrayList();

            NamedParameter purchaseOrderNumberParam = new NamedParameter("purchaseOrderNumber", purchaseOrderNumber, NHibernate.NHibernateUtil.String);
            parameters.Add(purchaseOrderNumberParam);

            // The method returns a collection, not a single order, because Find can match several
            // rows for one number. The number is bound as a string.
            return new PurchaseOrderCollection(Find(session, "PurchaseOrder.GetPurchaseOrderByNumber", parameters));
        }


		public PurchaseOrderCollection RemoveDuplicates(PurchaseOrderCollection collection)
		{
			// The set keeps one of each group of orders that are equal by Equals and GetHashCode.
			// Its order follows the hash set.
			HashedSet set=new HashedSet(collection);
			PurchaseOrderCollection tempCollection=new PurchaseOrderCollection();
			foreach(PurchaseOrder t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}


		public PurchaseOrderInfoCollection RemoveDuplicates(PurchaseOrderInfoCollection collection)
		{
			// Works the same way for info objects, with equality defined by PurchaseOrderInfo.
			HashedSet set=new HashedSet(collection);
			PurchaseOrderInfoCollection tempCollection=new PurchaseOrderInfoCollection();
			foreach(PurchaseOrderInfo t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}

        public override string ToString()
        {
            return "PurchaseOrderDAO";
        }
	}
}
