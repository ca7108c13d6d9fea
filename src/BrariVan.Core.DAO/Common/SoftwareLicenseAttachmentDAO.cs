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
	///	SoftwareLicenseAttachmentDAO class implementation.
	/// </summary>
	public class SoftwareLicenseAttachmentDAO:BaseDAO<SoftwareLicenseAttachment>
	{

		private static SoftwareLicenseAttachmentDAO _instance;

		private SoftwareLicenseAttachmentDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="SoftwareLicenseAttachmentDAO"/>.
		/// </summary>
		public static SoftwareLicenseAttachmentDAO Instance()
		{
			// The first call creates the instance and later calls return that same one; the
			// constructor is private.
			if (_instance == null) 
			{
				_instance = new SoftwareLicenseAttachmentDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="SoftwareLicenseAttachment"/>object(s) from the database.
		/// </summary>
		public SoftwareLicenseAttachmentCollection GetAll(DBSession session)
		{
			// A null id is passed to Retrieve, and the returned objects are wrapped in a new typed
			// collection.
			return new SoftwareLicenseAttachmentCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="SoftwareLicenseAttachmentCollection"/>
		/// </summary>
		public SoftwareLicenseAttachmentCollection RemoveDuplicates(SoftwareLicenseAttachmentCollection collection) 
		{
			// Duplicates are decided by the elements' Equals and GetHashCode, and the returned
			// order is the set's, not the caller's.
			Set set = new HashedSet(collection);
			SoftwareLicenseAttachmentCollection newCollection = new SoftwareLicenseAttachmentCollection();
			foreach (SoftwareLicenseAttachment softwarelicenseattachment in set)
			{
				newCollection.Add(softwarelicenseattachment);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "SoftwareLicenseAttachmentDAO";
		}
	}
}
