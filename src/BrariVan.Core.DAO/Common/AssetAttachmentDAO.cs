using System;
using System.Linq;
using Iesi.Collections;
using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

namespace BrariVan.Core.DAO.Common {
	/// <summary>
	///	AssetAttachmentDAO class implementation.
	/// </summary>
	public class AssetAttachmentDAO:BaseDAO<AssetAttachment>
	{

		private static AssetAttachmentDAO _instance;

		private AssetAttachmentDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="AssetAttachmentDAO"/>.
		/// </summary>
		public static AssetAttachmentDAO Instance()
		{
			// Created on the first call and reused after that; the private constructor leaves this
			// as the only way to get an instance.
			if (_instance == null) 
			{
				_instance = new AssetAttachmentDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="AssetAttachment"/>object(s) from the database.
		/// </summary>
		public AssetAttachmentCollection GetAll(DBSession session)
		{
			// Retrieve is called with a null id here, and its result is wrapped in a new typed
			// collection.
			return new AssetAttachmentCollection(Retrieve(session, null));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="AssetAttachmentCollection"/>
		/// </summary>
		public AssetAttachmentCollection RemoveDuplicates(AssetAttachmentCollection collection) 
		{
			// Duplicates are judged by the elements' Equals and GetHashCode, and the result
			// follows the set's order rather than the input's.
			Set set = new HashedSet(collection);
			AssetAttachmentCollection newCollection = new AssetAttachmentCollection();
			foreach (AssetAttachment assetattachment in set)
			{
				newCollection.Add(assetattachment);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "AssetAttachmentDAO";
		}
	}
}
