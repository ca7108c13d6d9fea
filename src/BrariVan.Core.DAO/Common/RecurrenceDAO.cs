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
	///	RecurrenceDAO class implementation.
	/// </summary>
	public class RecurrenceDAO:BaseDAO<Recurrence>
	{

		private static RecurrenceDAO _instance;

		private RecurrenceDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="RecurrenceDAO"/>.
		/// </summary>
		public static RecurrenceDAO Instance()
		{
			// Created lazily on the first call and reused afterwards; the private constructor
			// blocks other instances.
			if (_instance == null) 
			{
				_instance = new RecurrenceDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="Recurrence"/>object(s) from the database.
		/// </summary>
		public RecurrenceCollection GetAll(DBSession session)
		{
			return new RecurrenceCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="RecurrenceCollection"/>
		/// </summary>
		public RecurrenceCollection RemoveDuplicates(RecurrenceCollection collection) 
		{
			// Equality comes from Recurrence's Equals and GetHashCode, and the output order
			// follows the set, not the input.
			Set set = new HashedSet(collection);
			RecurrenceCollection newCollection = new RecurrenceCollection();
			foreach (Recurrence recurrence in set)
			{
				newCollection.Add(recurrence);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "RecurrenceDAO";
		}
	}
}
