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
	///	ServiceLevelAgreementAttachmentDAO class implementation.
	/// </summary>
	public class ServiceLevelAgreementAttachmentDAO:BaseDAO<ServiceLevelAgreementAttachment>
	{

		private static ServiceLevelAgreementAttachmentDAO _instance;

		private ServiceLevelAgreementAttachmentDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="ServiceLevelAgreementAttachmentDAO"/>.
		/// </summary>
		public static ServiceLevelAgreementAttachmentDAO Instance()
		{
			// Created once on the first call and then shared; no other code can construct this
			// class.
			if (_instance == null) 
			{
				_instance = new ServiceLevelAgreementAttachmentDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="ServiceLevelAgreementAttachment"/>object(s) from the database.
		/// </summary>
		public ServiceLevelAgreementAttachmentCollection GetAll(DBSession session)
		{
			// Retrieve is called with a null id, and the result is copied into a new
			// ServiceLevelAgreementAttachmentCollection.
			return new ServiceLevelAgreementAttachmentCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="ServiceLevelAgreementAttachmentCollection"/>
		/// </summary>
		public ServiceLevelAgreementAttachmentCollection RemoveDuplicates(ServiceLevelAgreementAttachmentCollection collection) 
		{
			// Elements are made unique by their Equals and GetHashCode; the input is not changed,
			// and an empty input yields an empty collection.
			Set set = new HashedSet(collection);
			ServiceLevelAgreementAttachmentCollection newCollection = new ServiceLevelAgreementAttachmentCollection();
			foreach (ServiceLevelAgreementAttachment servicelevelagreementattachment in set)
			{
				newCollection.Add(servicelevelagreementattachment);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "ServiceLevelAgreementAttachmentDAO";
		}
	}
}
