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
	///	WorkOrderAttachmentDAO class implementation.
	/// </summary>
	public class WorkOrderAttachmentDAO:BaseDAO<WorkOrderAttachment>
	{

		private static WorkOrderAttachmentDAO _instance;

		private WorkOrderAttachmentDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="WorkOrderAttachmentDAO"/>.
		/// </summary>
		public static WorkOrderAttachmentDAO Instance()
		{
			// The instance is created on the first call and returned unchanged on every later
			// call.
			if (_instance == null) 
			{
				_instance = new WorkOrderAttachmentDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="WorkOrderAttachment"/>object(s) from the database.
		/// </summary>
		public WorkOrderAttachmentCollection GetAll(DBSession session)
		{
			// Retrieve is called with a null id, and what it returns is copied into a new
			// WorkOrderAttachmentCollection.
			return new WorkOrderAttachmentCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="WorkOrderAttachmentCollection"/>
		/// </summary>
		public WorkOrderAttachmentCollection RemoveDuplicates(WorkOrderAttachmentCollection collection) 
		{
			// Elements are made unique through their Equals and GetHashCode; a new collection is
			// returned and the input stays untouched.
			Set set = new HashedSet(collection);
			WorkOrderAttachmentCollection newCollection = new WorkOrderAttachmentCollection();
			foreach (WorkOrderAttachment workorderattachment in set)
			{
				newCollection.Add(workorderattachment);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "WorkOrderAttachmentDAO";
		}
	}
}
