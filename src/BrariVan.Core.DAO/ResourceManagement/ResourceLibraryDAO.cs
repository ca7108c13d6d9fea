namespace BrariVan.Core.DAO.ResourceManagement
{
	#region Using Directives
		
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
    using BrariVan.Core.DataAccess;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.ResourceManagement;
    using BrariVan.Framework.ErrorHandling;
    using BrariVan.Utility.Common;
    using NHibernate;
    using NHibernate.Type;
    using Iesi.Collections;
	#endregion // Using Directives

	
    /// <summary>
    /// A class representing a DAO (Data Access Object) for table/view ResourceLibrary
    /// </summary>
	public class ResourceLibraryDAO : BaseDAO<ResourceLibrary> 
	{
		/// <summary>
		/// One shared instance serves every caller; the private constructor stops any other
		/// instance from being made.
		/// </summary>
		private static ResourceLibraryDAO _instance;
		
		/// <summary>
		/// Constructor of ResourceLibraryDAO
		/// </summary>
		private ResourceLibraryDAO()
		{			
		}
		
		/// <summary>
		/// Returns an reference to the singleton instance of ResourceLibraryDAO
		/// </summary>
		public static ResourceLibraryDAO Instance()
		{				
			// Created on the first call and returned unchanged on every later call.
			if(_instance == null)
			{
				_instance = new ResourceLibraryDAO();	
			}
			return _instance;
		}
		
			
		/// <summary>
		/// Returns All ResourceLibrary
		/// </summary>
		public ResourceLibraryCollection  GetAll(DBSession session)
		{
			
			return new ResourceLibraryCollection(Retrieve(session, null));  
		}
		
		
		/// <summary>
		/// Returns the record ResourceLibrary
		/// where
		/// ResourceLibrary.Name = name
		/// </summary>
		public ResourceLibrary Get(DBSession session, string name)
		{
			ArrayList parameters = new ArrayList();
				// "name" must match the placeholder in the ResourceLibrary.GetByName query. The
				// type is stated as a string rather than taken from the value.
				NamedParameter nameParameter = new NamedParameter("name", name, NHibernateUtil.String);
    			parameters.Add(nameParameter);
    				
    
    		// Resolves to the base Get overload that takes a query name and a parameter list, not
    		// to this method.
    		return Get(session, "ResourceLibrary.GetByName", parameters);	
			
		}
		
		
		/// <summary>
        /// Removes Duplicates from a collection of ResourceLibrary
        /// </summary> 
        public ResourceLibraryCollection RemoveDuplicates(ResourceLibraryCollection collection)
        {
            // Duplicates are decided by ResourceLibrary's Equals and GetHashCode.
            ISet set = new HashedSet(collection);
            ResourceLibraryCollection resultCollection = new ResourceLibraryCollection();
            // Input order is not kept; an empty input gives an empty collection.
            foreach (ResourceLibrary item in set)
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
			return "ResourceLibraryDAO";
		}
		#endregion //ToString
	}
}
