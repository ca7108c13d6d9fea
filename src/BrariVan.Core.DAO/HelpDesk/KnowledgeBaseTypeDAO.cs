using System;
using System.Linq;
using Iesi.Collections;
using NHibernate;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;

using DA = BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.DAO.HelpDesk {
	/// <summary>
	///	KnowledgeBaseTypeDAO class implementation.
	/// </summary>
	public class KnowledgeBaseTypeDAO:LockableDAO<KnowledgeBaseType>
	{

		private static KnowledgeBaseTypeDAO _instance;

		private KnowledgeBaseTypeDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="KnowledgeBaseTypeDAO"/>.
		/// </summary>
		public static KnowledgeBaseTypeDAO Instance()
		{
			// Created on the first call and shared afterwards; the private constructor prevents
			// any other instance.
			if (_instance == null) 
			{
				_instance = new KnowledgeBaseTypeDAO();
			}
			return _instance;
		}

		/// <summary>
		/// Convert a KnowledgeBaseType BOM Information object into a KnowledgeBaseType
		/// </summary>
		public KnowledgeBaseType Convert(DBSession session, KnowledgeBaseTypeInfo info) 
		{
			// The full entity is loaded again using the info's Id. A null info throws
			// NullReferenceException before any lookup is made.
			return Retrieve(session, info.Id);
		}

		/// <summary>
		///	Retrieve a KnowledgeBaseType Information Object.
		/// </summary>
		public KnowledgeBaseTypeInfo RetrieveInfo(DBSession session, object id) 
		{
			// Both arguments are checked before a data access helper is acquired, so bad input
			// never opens one.
			if (session == null)
			{
				throw new ArgumentNullException("session");
			}
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			KnowledgeBaseTypeInfo info;
			// The using block disposes the helper even when RetrieveObject throws.
			using (DA.DataAccess daoHelper = DataAccessFactory.GetInstance())
			{
				// The cast throws InvalidCastException if an object of another type comes back; a
				// null result passes through and is returned.
				info = (KnowledgeBaseTypeInfo) daoHelper.RetrieveObject(session, typeof(KnowledgeBaseTypeInfo), id);
			}
			return info;
		}
		
		/// <summary>
		/// Returns all the <see cref="KnowledgeBaseType"/>object(s) from the database.
		/// </summary>
		public KnowledgeBaseTypeCollection GetAll(DBSession session)
		{
			return new KnowledgeBaseTypeCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Returns all the Information objects.
		/// </summary>
		public KnowledgeBaseTypeInfoCollection GetAllInfos(DBSession session)
		{
			using (DA.DataAccess daoHelper = DataAccessFactory.GetInstance())
			{
				// The collection is built before the using block ends, so the helper is disposed
				// only after the objects have been read.
				return new KnowledgeBaseTypeInfoCollection(daoHelper.RetrieveObjects(session, typeof(KnowledgeBaseTypeInfo)));
			}
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="KnowledgeBaseTypeCollection"/>
		/// </summary>
		public KnowledgeBaseTypeCollection RemoveDuplicates(KnowledgeBaseTypeCollection collection) 
		{
			// Duplicates are found by KnowledgeBaseType's Equals and GetHashCode, and the output
			// takes the set's order, not the input's.
			Set set = new HashedSet(collection);
			KnowledgeBaseTypeCollection newCollection = new KnowledgeBaseTypeCollection();
			foreach (KnowledgeBaseType knowledgebasetype in set)
			{
				newCollection.Add(knowledgebasetype);
			}
			return newCollection;
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="KnowledgeBaseTypeInfoCollection"/>
		/// </summary>
		public KnowledgeBaseTypeInfoCollection RemoveDuplicates(KnowledgeBaseTypeInfoCollection collection) 
		{
			// This applies the same rule as the entity overload to info objects, so equality here
			// depends on KnowledgeBaseTypeInfo's Equals and GetHashCode.
			Set set = new HashedSet(collection);
			KnowledgeBaseTypeInfoCollection newCollection = new KnowledgeBaseTypeInfoCollection();
			foreach (KnowledgeBaseTypeInfo knowledgebasetypeinfo in set)
			{
				newCollection.Add(knowledgebasetypeinfo);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "KnowledgeBaseTypeDAO";
		}
	}
}
