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
    /// A class representing a DAO (Data Access Object) for table/view ResourceValue
    /// </summary>
	public class ResourceValueDAO : BaseDAO<ResourceValue> 
	{
		/// <summary>
		/// One shared instance serves every caller; the private constructor stops any other
		/// instance from being made.
		/// </summary>
		private static ResourceValueDAO _instance;
		
		/// <summary>
		/// Constructor of ResourceValueDAO
		/// </summary>
		private ResourceValueDAO()
		{			
		}
		
		/// <summary>
		/// Returns an reference to the singleton instance of ResourceValueDAO
		/// </summary>
		public static ResourceValueDAO Instance()
		{				
			// Created on the first call and returned unchanged on every later call.
			if(_instance == null)
			{
				_instance = new ResourceValueDAO();	
			}
			return _instance;
		}
		
			
		/// <summary>
		/// Returns All ResourceValue
		/// </summary>
		public ResourceValueCollection  GetAll(DBSession session)
		{
			
			return new ResourceValueCollection(Retrieve(session, null));  
		}
		
		
		
		/// <summary>
        /// Removes Duplicates from a collection of ResourceValue
        /// </summary> 
        public ResourceValueCollection RemoveDuplicates(ResourceValueCollection collection)
        {
            // Duplicates are decided by ResourceValue's Equals and GetHashCode, not by position.
            ISet set = new HashedSet(collection);
            ResourceValueCollection resultCollection = new ResourceValueCollection();
            // Input order is not kept; an empty input gives an empty collection.
            foreach (ResourceValue item in set)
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
			return "ResourceValueDAO";
		}
		#endregion //ToString
	}
}
