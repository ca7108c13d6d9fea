/*
 * Reads purchase order line items, either as full LineItem entities through the generic base or as
 * lighter LineItemInfo objects through a DataAccess instance opened and disposed per call. Convert
 * turns an info back into its entity by id. GetAllByPurchaseOrderNumber runs a named query for one
 * order number. The RemoveDuplicates overloads copy either kind of collection through a hash set.
 */
using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Purchasing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Purchasing
{
	public class LineItemDAO : BaseDAO<LineItem>
	{
		/// <summary>
		/// Lazily created by Instance and then shared by all callers.
		/// </summary>
		static private LineItemDAO _instance = null;

		private LineItemDAO() {}

		static public LineItemDAO Instance()
		{
			if(_instance == null)
			{
				_instance = new LineItemDAO();
			}
			return _instance;
		}

		public LineItem Convert(DBSession session, LineItemInfo info)
		{
			// Only info.Id is used; a null info throws before any lookup is made.
			return this.Retrieve(session, info.Id);
		}

		// Info
		public LineItemInfo RetrieveInfo(DBSession session, object id)
		{
			// Both arguments are checked before a DataAccess is opened, so bad input never reaches
			// the factory.
			if(session==null){throw new System.ArgumentNullException("session");}
			if(id==null){throw new System.ArgumentNullException("id");}

			LineItemInfo myRetVal=null;

			// The using block disposes the DataAccess once the lookup finishes. The cast throws if
			// the stored object is not a LineItemInfo.
			using(BrariVan.Core.DataAccess.DataAccess access=DataAccessFactory.GetInstance())
			{
				myRetVal=(LineItemInfo)access.RetrieveObject(session,typeof(LineItemInfo),id);
			}
			return myRetVal;
		}

        // All
        public LineItemCollection GetAll(DBSession session)
        {
            return new LineItemCollection(base.Retrieve(session, null));
        }

		// All Infos
		public LineItemInfoCollection GetAllInfos(DBSession session)
		{
			LineItemInfoCollection myRetVal=null;

			using(BrariVan.Core.DataAccess.DataAccess access=DataAccessFactory.GetInstance())
			{
				// RetrieveObjects is given only the type, with no filter, and its list is wrapped
				// in a typed collection.
				myRetVal=new LineItemInfoCollection(access.RetrieveObjects(session,typeof(LineItemInfo)));
			}
			return myRetVal;
		}

        public LineItemCollection GetAllByPurchaseOrderNumber(DBSession session, string purchaseOrderNumber)
        {
            ArrayList parameters = new ArrayList();

            NamedParameter purchaseOrderNumberParam = new NamedParameter("purchaseOrderNumber", purchaseOrderNumber, NHibernate.NHibernateUtil.String);
            parameters.Add(purchaseOrderNumberParam);

            // Find returns a list for the named query "LineItem.GetAllByPurchaseOrderNumber". The
            // number is bound as a string.
            return new LineItemCollection(Find(session, "LineItem.GetAllByPurchaseOrderNumber", parameters));
        }

		public LineItemCollection RemoveDuplicates(LineItemCollection collection)
		{
			// Repeated items are detected by LineItem's Equals and GetHashCode. For [x, y, x] the
			// result holds two items, in set order.
			HashedSet set=new HashedSet(collection);
			LineItemCollection tempCollection=new LineItemCollection();
			foreach(LineItem t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}


		public LineItemInfoCollection RemoveDuplicates(LineItemInfoCollection collection)
		{
			HashedSet set=new HashedSet(collection);
			LineItemInfoCollection tempCollection=new LineItemInfoCollection();
			foreach(LineItemInfo t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}

        public override string ToString()
        {
            return "LineItemDAO";
        }
	}
}
