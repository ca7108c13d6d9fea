/*
 * Gives the program one shared access point for Technician data: attached Technician objects,
 * lighter TechnicianInfo objects, and integer counts. Most lookups follow one pattern: build an
 * ArrayList of NamedParameter values, then hand a named query to the base Find (many results) or
 * Get (one result), and wrap the list in a typed collection. Looking up by a list of ids splits
 * the unique ids into slices sized by configuration and merges the results. Callers get the object
 * from Instance() and supply an open DBSession on each call; the DAO holds no per-call state.
 */
using System;
using System.Collections;
using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.DAO.Administration
{
	public class TechnicianDAO : BaseDAO<Technician>
	{

		#region Singleton

		/// <summary>
		/// Created on the first call to Instance and reused on every later call. The private
		/// constructor leaves Instance as the only way to get one.
		/// </summary>
		private static TechnicianDAO _instance;

		private TechnicianDAO() 
		{ 
		}

		public static TechnicianDAO Instance()
		{
			if(_instance == null)
				_instance = new TechnicianDAO();

			return _instance;
		}

		#endregion

		#region Converting between Info and Core/Attached Object

		/// <summary>
		/// Only info.Id is used, to look the object up again through the base Retrieve. A null info
		/// throws NullReferenceException.
		/// </summary>
		public Technician Convert(DBSession session, TechnicianInfo info)
		{
			// return an Attached object
			return this.Retrieve(session, info.Id);
		}

		#endregion

		#region Retrieving CoreObjects

		public TechnicianInfo RetrieveInfo(DBSession session, object id)
		{
			if(session == null)
				throw new ArgumentNullException("session");
			if(id == null)
				throw new ArgumentNullException("id");

			TechnicianInfo info;
			// A new DataAccess is created for each call and disposed once the object has been
			// read. The cast throws InvalidCastException if a different type is returned.
			using(DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				info = (TechnicianInfo) dataAccess.RetrieveObject(session, typeof(TechnicianInfo), id);
			}

			return info;
		}

		public TechnicianCollection GetAll(DBSession session)
		{
			return new TechnicianCollection(this.Retrieve(session, null));
		}

		public TechnicianInfoCollection GetAllInfos(DBSession session)
		{
			TechnicianInfoCollection infos;
			using(DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				infos = new TechnicianInfoCollection(dataAccess.RetrieveObjects(session, typeof(TechnicianInfo)));
			}

			return infos;
		}

		#endregion

		#region Find By Methods

		public TechnicianInfoCollection FindInfosByName(DBSession session, string name)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return new TechnicianInfoCollection(this.Find(session, "Technician.FindInfosByName", parameters));
		}

		/// <summary>
		/// Expects exactly one match. No rows raises ObjectNotFoundException. Two rows, for
		/// example, raise MultipleObjectsFoundException carrying the count 2. Only a single row is
		/// cast and returned.
		/// </summary>
		public TechnicianInfo GetInfoByLogin(DBSession session, string login)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("login", login, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			IList results = this.Find(session, "Technician.GetInfoByLogin", parameters);
			if(results.Count == 0)
				throw new ObjectNotFoundException(DataAccessErrorCode.NoObjectFoundError, results.Count);

			if(results.Count > 1)
				throw new MultipleObjectsFoundException(DataAccessErrorCode.ExpectedSingleReturnedObjectError, results.Count);
			
			return (TechnicianInfo)results[0];
		}

		/// <summary>
		/// Unlike GetAllByName, which returns every match as a collection, this passes the named
		/// query to the base Get, whose return type is a single Technician.
		/// </summary>
		public Technician GetByName(DBSession session, string name)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return this.Get(session, "Technician.GetByName", parameters);
		}

		public TechnicianCollection GetAllByName(DBSession session, string name)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return new TechnicianCollection(this.Find(session, "Technician.GetAllByName", parameters));
		}

		public Technician GetByLogin(DBSession session, string login)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("login", login, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return this.Get(session, "Technician.GetByLogin", parameters);
		}

		public TechnicianCollection GetAllByLogin(DBSession session, string login)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("login", login, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return new TechnicianCollection(this.Find(session, "Technician.GetAllByLogin", parameters));
		}

		public TechnicianCollection GetByDepartment(DBSession session, string department)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("department", department, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return new TechnicianCollection(this.Find(session, "Technician.GetByDepartment", parameters));
		}


		/// <summary>
		/// Reads the first element of the query's result list as the count. Convert.ToInt32 turns
		/// the numeric type the query returns into an int.
		/// </summary>
		public int GetLicensedCount(DBSession session, LicenseTypeValue licenseTypeValue)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("licenseTypeValue", licenseTypeValue);
			parameters.Add(param1);

			IList list = this.Find(session, "Technician.GetLicensedCount", parameters);
			int count = System.Convert.ToInt32(list[0]);
			return count;
		}

		/// <summary>
		/// Same approach as GetLicensedCount, filtered by two named parameters. The named query has
		/// to declare both technicianId and licenseTypeValue.
		/// </summary>
		public int GetTechnicianLicensedCount(DBSession session, int technicianId, LicenseTypeValue licenseTypeValue)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("technicianId", technicianId);
			parameters.Add(param1);

			NamedParameter param2 = new NamedParameter("licenseTypeValue", licenseTypeValue);
			parameters.Add(param2);

			IList list = this.Find(session, "Technician.GetTechnicianLicensedCount", parameters);
			int count = System.Convert.ToInt32(list[0]);
			return count;
		}

		public TechnicianCollection GetAllTechniciansWithEmail(DBSession session)
		{
			// No filter values are needed, so an empty parameter list is passed and the selection
			// rests entirely on the named query.
			ArrayList parameters = new ArrayList();

			return new TechnicianCollection(this.Find(session, "Technician.GetAllTechniciansWithEmail", parameters));
		}

		#endregion

		#region Get By IdCollection

		/// <summary>
		/// Loads technicians for a list of ids in slices, so that each query's IN list stays within
		/// the configured SQLInClauseBatchSize. The results of every slice are appended to one
		/// collection.
		/// </summary>
		public TechnicianCollection Get(DBSession session, IdCollection ids)
		{
			ArrayList parameters = new ArrayList();
			// This parameter object stays in the list for the whole loop, and only its Value is
			// replaced for each slice. Each Find therefore sees the current slice rather than the
			// full ids collection.
			NamedParameter param = new NamedParameter("ids", ids);
			parameters.Add(param);

			// Duplicates are removed first, so no id is fetched twice. With no ids the loop never
			// runs and an empty collection is returned.
			IdCollection collUniqueIds = ids.GetUniqueValues();
			TechnicianCollection technicians = new TechnicianCollection();

			int nCurrentIndex = 0;
			// With 250 unique ids and a batch size of 100, the slices are 100, 100 and 50 ids,
			// because Math.Min caps the last slice at what remains. That makes three Find calls.
			int nLoadSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
			while(nCurrentIndex < collUniqueIds.Count)
			{
				int nSize = Math.Min(nLoadSize, collUniqueIds.Count - nCurrentIndex);
				System.Collections.Generic.List<int> portion = collUniqueIds.GetRange(nCurrentIndex, nSize);

				param.Value = portion;
				IList results = this.Find(session, "Technician.GetByIds", parameters);
				foreach(Technician technician in results)
					technicians.Add(technician);

				nCurrentIndex += nSize;
			}
			return technicians;
		}

		#endregion

		#region Get By Ldap Methods

		public Technician GetBySID(DBSession session, string sid)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("sid", sid, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return this.Get(session, "Technician.GetBySID", parameters);
		}		

		public Technician GetByDomainUser(DBSession session, string domainUser)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("domainUser", domainUser, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return this.Get(session, "Technician.GetByDomainUser", parameters);
		}		

		#endregion

		#region Find By Ldap Methods

		public TechnicianCollection FindBySID(DBSession session, string sid)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("sid", sid, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return new TechnicianCollection(this.Find(session, "Technician.FindBySID", parameters));
		}		

		/// <summary>
		/// The parameter here is named domainuser, in lower case, while GetByDomainUser uses
		/// domainUser. Each name must match the one declared in its own named query.
		/// </summary>
		public TechnicianCollection FindByDomainUser(DBSession session, string domainuser)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("domainuser", domainuser, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return new TechnicianCollection(this.Find(session, "Technician.FindByDomainUser", parameters));
		}		

		#endregion


		#region Remove Duplicates

		/// <summary>
		/// Equality is decided by the items' Equals and GetHashCode inside the HashedSet. The
		/// returned order follows the set's enumeration, which need not match the input.
		/// </summary>
		public TechnicianCollection RemoveDuplicates(TechnicianCollection collection)
		{
			HashedSet col = new HashedSet(collection);
			TechnicianCollection col2 = new TechnicianCollection();
			foreach(Technician technician in col)
				col2.Add(technician);
			
			return col2;
		}

		/// <summary>
		/// Same approach as the Technician overload, applied to TechnicianInfo items.
		/// </summary>
		public TechnicianInfoCollection RemoveDuplicates(TechnicianInfoCollection collection)
		{
			HashedSet col = new HashedSet(collection);
			TechnicianInfoCollection col2 = new TechnicianInfoCollection();
			foreach(TechnicianInfo technicianInfo in col)
				col2.Add(technicianInfo);
			
			return col2;
		}

		#endregion

		public override string ToString()
		{
			return "TechnicianDAO";
		}

	}
}
