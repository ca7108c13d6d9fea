namespace BrariVan.Core.DAO.ResourceManagement
{
	#region Using Directives
		
    using System;
    using System.Collections.Generic;
    
    using BrariVan.Core.DataAccess;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.ResourceManagement;
    using BrariVan.Framework.ErrorHandling;
    using BrariVan.Utility.Common;
    using NHibernate;
    using Iesi.Collections;
	#endregion // Using Directives
	
	
    /// <summary>
    /// A class representing a DAO (Data Access Object) for table/view Resource
    /// </summary>
	public class ResourceDAO : BaseDAO<Resource> 
	{
		/// <summary>
		/// One shared instance serves every caller; the private constructor stops any other
		/// instance from being made.
		/// </summary>
		private static ResourceDAO _instance;
		
		/// <summary>
		/// Constructor of ResourceDAO
		/// </summary>
		private ResourceDAO()
		{			
		}
		
		/// <summary>
		/// Returns an reference to the singleton instance of ResourceDAO
		/// </summary>
		public static ResourceDAO Instance()
		{				
			// Created on the first call and returned unchanged on every later call.
			if(_instance == null)
			{
				_instance = new ResourceDAO();	
			}
			return _instance;
		}
		
			
		/// <summary>
		/// Returns All Resource
		/// </summary>
		public ResourceCollection  GetAll(DBSession session)
		{
			
			return new ResourceCollection(Retrieve(session, null));  
		}
		
		
		
		/// <summary>
        /// Removes Duplicates from a collection of Resource
        /// </summary> 
        public ResourceCollection RemoveDuplicates(ResourceCollection collection)
        {
            // Duplicates are decided by Resource's Equals and GetHashCode, not by position in the
            // list.
            ISet set = new HashedSet(collection);
            ResourceCollection resultCollection = new ResourceCollection();
            // Input order is not kept; an empty input gives an empty collection.
            foreach (Resource item in set)
            {
                resultCollection.Add(item); 
            }
            
            return resultCollection;
        }
		#region ToString
		        /// <summary>
        /// Used for debug purpouses
        /// </summary>
        public override string ToString()
		{
			return "ResourceDAO";
		}
		#endregion //ToString
	}
}
