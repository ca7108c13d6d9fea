using System;
using System.Linq;
using Iesi.Collections;
using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;

namespace BrariVan.Core.DAO.Common {
	/// <summary>
	///	PurchaseOrderAttachmentDAO class implementation.
	/// </summary>
	public class PurchaseOrderAttachmentDAO:BaseDAO<PurchaseOrderAttachment>
	{

		private static PurchaseOrderAttachmentDAO _instance;

		private PurchaseOrderAttachmentDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="PurchaseOrderAttachmentDAO"/>.
		/// </summary>
		public static PurchaseOrderAttachmentDAO Instance()
		{
			// The instance is made on the first call and the same one is returned on every later
			// call.
			if (_instance == null) 
			{
				_instance = new PurchaseOrderAttachmentDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="PurchaseOrderAttachment"/>object(s) from the database.
		/// </summary>
		public PurchaseOrderAttachmentCollection GetAll(DBSession session)
		{
			// Retrieve is passed a null id; the returned objects are wrapped in a new typed
			// collection.
			return new PurchaseOrderAttachmentCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="PurchaseOrderAttachmentCollection"/>
		/// </summary>
		public PurchaseOrderAttachmentCollection RemoveDuplicates(PurchaseOrderAttachmentCollection collection) 
		{
			// Duplicates are found through the elements' Equals and GetHashCode; the new
			// collection takes the set's order, not the input order.
			Set set = new HashedSet(collection);
			PurchaseOrderAttachmentCollection newCollection = new PurchaseOrderAttachmentCollection();
			foreach (PurchaseOrderAttachment purchaseorderattachment in set)
			{
				newCollection.Add(purchaseorderattachment);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "PurchaseOrderAttachmentDAO";
		}
	}
}
