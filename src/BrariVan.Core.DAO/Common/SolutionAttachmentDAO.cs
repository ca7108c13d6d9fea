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
	///	SolutionAttachmentDAO class implementation.
	/// </summary>
	public class SolutionAttachmentDAO:BaseDAO<SolutionAttachment>
	{

		private static SolutionAttachmentDAO _instance;

		private SolutionAttachmentDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="SolutionAttachmentDAO"/>.
		/// </summary>
		public static SolutionAttachmentDAO Instance()
		{
			// Made on the first call and reused afterwards; the private constructor means this is
			// the only source of instances.
			if (_instance == null) 
			{
				_instance = new SolutionAttachmentDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="SolutionAttachment"/>object(s) from the database.
		/// </summary>
		public SolutionAttachmentCollection GetAll(DBSession session)
		{
			// Retrieve receives a null id here, and its result goes into a new typed collection.
			return new SolutionAttachmentCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="SolutionAttachmentCollection"/>
		/// </summary>
		public SolutionAttachmentCollection RemoveDuplicates(SolutionAttachmentCollection collection) 
		{
			// Equal elements, by Equals and GetHashCode, are kept once, and the result order
			// follows the set, not the input.
			Set set = new HashedSet(collection);
			SolutionAttachmentCollection newCollection = new SolutionAttachmentCollection();
			foreach (SolutionAttachment solutionattachment in set)
			{
				newCollection.Add(solutionattachment);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "SolutionAttachmentDAO";
		}
	}
}
