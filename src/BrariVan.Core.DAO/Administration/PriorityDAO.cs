/*
 * Gives the program one shared access point for Priority data: attached Priority objects come
 * through the generic BaseDAO methods, and PriorityInfo objects through a DataAccess opened for
 * each call. It also offers a name lookup through a named query and helpers that drop duplicate
 * entries from either collection type. Callers get the object from Instance() and pass an open
 * DBSession to every method. The DAO keeps no session or results between calls.
 */
using System;
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
	public class PriorityDAO : BaseDAO<Priority>
	{

		#region Singleton

		/// <summary>
		/// Created on the first call to Instance and reused on every later call. The private
		/// constructor leaves Instance as the only way to get one.
		/// </summary>
		private static PriorityDAO _instance;

		private PriorityDAO() 
		{ 
		}

		public static PriorityDAO Instance()
		{
			if(_instance == null)
				_instance = new PriorityDAO();

			return _instance;
		}

		#endregion

		#region Converting between Info and Core/Attached Object

		/// <summary>
		/// Only info.Id is used, to look the object up again through the base Retrieve. A null info
		/// throws NullReferenceException when Id is read.
		/// </summary>
		public Priority Convert(DBSession session, PriorityInfo info)
		{
			// return an Attached object
			return this.Retrieve(session, info.Id);
		}

		#endregion

		#region Retrieving CoreObjects

		public PriorityInfo RetrieveInfo(DBSession session, object id)
		{
			if(session == null)
				throw new ArgumentNullException("session");
			if(id == null)
				throw new ArgumentNullException("id");

			PriorityInfo info;
			// A new DataAccess is created for each call and disposed when the using block ends,
			// after the read. The cast throws InvalidCastException if anything other than a
			// PriorityInfo is returned.
			using(DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				info = (PriorityInfo) dataAccess.RetrieveObject(session, typeof(PriorityInfo), id);
			}

			return info;
		}

		public PriorityCollection GetAll(DBSession session)
		{
			return new PriorityCollection(this.Retrieve(session, null));
		}

		public PriorityInfoCollection GetAllInfos(DBSession session)
		{
			PriorityInfoCollection infos;
			using(DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				infos = new PriorityInfoCollection(dataAccess.RetrieveObjects(session, typeof(PriorityInfo)));
			}

			return infos;
		}

		#endregion

		#region Find By Methods

		public PriorityCollection FindByName(DBSession session, string priorityName)
		{
			ArrayList parameters = new ArrayList();

			NamedParameter param1 = new NamedParameter("priorityName", priorityName, NHibernate.NHibernateUtil.String);
			parameters.Add(param1);

			return new PriorityCollection(this.Find(session, "Priority.FindByName", parameters));
		}

		#endregion

		#region Remove Duplicates

		/// <summary>
		/// Equality is decided by the items' Equals and GetHashCode inside the HashedSet. The
		/// result follows the set's enumeration order, which need not match the input order.
		/// </summary>
		public PriorityCollection RemoveDuplicates(PriorityCollection collection)
		{
			HashedSet col = new HashedSet(collection);
			PriorityCollection col2 = new PriorityCollection();
			foreach(Priority priority in col)
				col2.Add(priority);
			
			return col2;
		}

		public PriorityInfoCollection RemoveDuplicates(PriorityInfoCollection collection)
		{
			HashedSet col = new HashedSet(collection);
			PriorityInfoCollection col2 = new PriorityInfoCollection();
			foreach(PriorityInfo priorityInfo in col)
				col2.Add(priorityInfo);
			
			return col2;
		}

		#endregion

		public override string ToString()
		{
			return "PriorityDAO";
		}
	}
}
