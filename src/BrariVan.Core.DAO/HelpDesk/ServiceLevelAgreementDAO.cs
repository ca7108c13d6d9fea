using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Core.DataAccess;
using NHibernate;

namespace BrariVan.Core.DAO.HelpDesk
{
	/// <summary>
	/// Summary description for ServiceLevelAgreementDAO.
	/// </summary>
	public class ServiceLevelAgreementDAO : BaseDAO<ServiceLevelAgreement>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		private ServiceLevelAgreementDAO()
		{
		}

		private static ServiceLevelAgreementDAO _instance;

		/// <summary>
		/// Instance
		/// </summary>
		/// <returns></returns>
		public static ServiceLevelAgreementDAO Instance()
		{
			// Created lazily on the first call; later calls return the same object.
			if (_instance == null)
			{
				_instance = new ServiceLevelAgreementDAO();
			}
			return _instance;
		}

		/// <summary>
		/// Convert database object to business object
		/// </summary>
		/// <param name="session">DB session</param>
		/// <param name="info">ServiceLevelAgreement info object</param>
		/// <returns></returns>
		public ServiceLevelAgreement Convert(DBSession session, ServiceLevelAgreementInfo info)
		{
			// Only info.Id is read, so info must not be null. The agreement is reloaded through
			// the session.
			return Retrieve(session, info.Id);
		}

		/// <summary>
		/// Get entity
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="id">Entity Id</param>
		/// <returns>Entity</returns>
		public ServiceLevelAgreementInfo RetrieveInfo(DBSession session, object id)
		{
			if (null == session)
			{
				throw new ArgumentNullException("session");
			}

			if (null == id)
			{
				throw new ArgumentNullException("id");
			}

			ServiceLevelAgreementInfo info;
			// The DataAccess is disposed when the block ends, after the info has been fetched.
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				 info = (ServiceLevelAgreementInfo)da.RetrieveObject(session, typeof(ServiceLevelAgreementInfo), id);
			}

			return info;
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public ServiceLevelAgreementCollection GetAll(DBSession session)
		{
			return new ServiceLevelAgreementCollection(this.Retrieve(session, null));
		}

		/// <summary>
		/// Get all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <returns>Entities</returns>
		public ServiceLevelAgreementInfoCollection GetAllInfos(DBSession session)
		{
			ServiceLevelAgreementInfoCollection collection;
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				collection = new ServiceLevelAgreementInfoCollection(da.RetrieveObjects(session, typeof(ServiceLevelAgreementInfo)));
			}
			return collection;
		}

		/// <summary>
		/// Find all entities
		/// </summary>
		/// <param name="session">Database session</param>
		/// <param name="slaName">Entity slaName</param>
		/// <returns>Entities</returns>
		public ServiceLevelAgreementCollection FindByName(DBSession session, string slaName)
		{
			ArrayList parameters = new ArrayList();

			// The name is bound with an explicit NHibernate string type rather than one inferred
			// from slaName. The parameter name must match the one in
			// "ServiceLevelAgreement.FindByName".
			NamedParameter slaNameParameter = new NamedParameter("slaName", slaName, NHibernateUtil.String);
			parameters.Add(slaNameParameter);

			return new ServiceLevelAgreementCollection(this.Find(session, "ServiceLevelAgreement.FindByName", parameters));
		}

		/// <summary>
		/// Remove duplicate entities from collection
		/// </summary>
		/// <param name="collection">Original entities collection</param>
		/// <returns>New collection without duplicates</returns>
		public ServiceLevelAgreementCollection RemoveDuplicates(ServiceLevelAgreementCollection collection)
		{
			// ServiceLevelAgreement equality decides which entries collapse together. The result
			// is a new collection whose order need not match the input.
			HashedSet set = new HashedSet(collection);

			ServiceLevelAgreementCollection unduplicated = new ServiceLevelAgreementCollection();
			foreach (ServiceLevelAgreement entity in set)
			{
				unduplicated.Add(entity);
			}

			return unduplicated;
		}

		/// <summary>
		/// Remove duplicate entities from collection
		/// </summary>
		/// <param name="collection">Original entities collection</param>
		/// <returns>New collection without duplicates</returns>
		public ServiceLevelAgreementInfoCollection RemoveDuplicates(ServiceLevelAgreementInfoCollection collection)
		{
			// Same for info objects, compared by their own Equals and GetHashCode.
			HashedSet set = new HashedSet(collection);

			ServiceLevelAgreementInfoCollection unduplicated = new ServiceLevelAgreementInfoCollection();
			foreach (ServiceLevelAgreementInfo entity in set)
			{
				unduplicated.Add(entity);
			}

			return unduplicated;
		}

		public override string ToString()
		{
			return "ServiceLevelAgreementDAO";
		}
	}
}
