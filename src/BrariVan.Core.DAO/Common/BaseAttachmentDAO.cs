using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Iesi.Collections;
using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.Common;

namespace BrariVan.Core.DAO.Common {
	/// <summary>
	///	BaseAttachmentDAO class implementation.
	/// </summary>
	public class BaseAttachmentDAO:BaseDAO<BaseAttachment>
	{

		private static BaseAttachmentDAO _instance;

		private BaseAttachmentDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="BaseAttachmentDAO"/>.
		/// </summary>
		public static BaseAttachmentDAO Instance()
		{
			// Built on the first call and then reused; since the constructor is private, every
			// caller shares this one object.
			if (_instance == null) 
			{
				_instance = new BaseAttachmentDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="BaseAttachment"/>object(s) from the database.
		/// </summary>
        public BaseAttachmentCollection GetAll(DBSession session)
		{
			// Retrieve gets a null id, and what it returns is copied into a new
			// BaseAttachmentCollection.
			return new BaseAttachmentCollection(Retrieve(session, null));
		}

        /// <summary>
        /// Retrieves all the matching objects based on the ownerTypeId, ownerId
        /// </summary>
        public IList FindAttachments(DBSession session, int ownerTypeId, int ownerId) {
            // These parameter names must match the ones declared in the named query
            // "BaseAttachment.FindAttachments" that Find runs.
            ArrayList parameters = new ArrayList();
            NamedParameter ownerTypeIdParameter = new NamedParameter("ownerTypeId", ownerTypeId);
            parameters.Add(ownerTypeIdParameter);
            NamedParameter ownerIdParameter = new NamedParameter("ownerId", ownerId);
            parameters.Add(ownerIdParameter);
            // This returns the untyped IList from Find as it is, not a BaseAttachmentCollection
            // like GetAll does.
            return Find(session, "BaseAttachment.FindAttachments", parameters);
        }

		/// <summary>
		/// Remove duplicate objects from the <see cref="BaseAttachmentCollection"/>
		/// </summary>
        public BaseAttachmentCollection RemoveDuplicates(BaseAttachmentCollection collection) 
		{
			// Equal elements, by their Equals and GetHashCode, collapse to one; the input is left
			// as it was and an empty input gives an empty result.
			Set set = new HashedSet(collection);
			BaseAttachmentCollection newCollection = new BaseAttachmentCollection();
			foreach (BaseAttachment baseattachment in set)
			{
				newCollection.Add(baseattachment);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "BaseAttachmentDAO";
		}
	}
}
