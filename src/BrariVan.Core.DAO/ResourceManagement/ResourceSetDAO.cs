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
    /// A class representing a DAO (Data Access Object) for table/view ResourceSet
    /// </summary>
	public class ResourceSetDAO : BaseDAO<ResourceSet> 
	{
		/// <summary>
		/// One shared instance serves every caller; the private constructor stops any other
		/// instance from being made.
		/// </summary>
		private static ResourceSetDAO _instance;
		
		/// <summary>
		/// Constructor of ResourceSetDAO
		/// </summary>
		private ResourceSetDAO()
		{			
		}
		
		/// <summary>
		/// Returns an reference to the singleton instance of ResourceSetDAO
		/// </summary>
		public static ResourceSetDAO Instance()
		{				
			// Created on the first call and returned unchanged on every later call.
			if(_instance == null)
			{
				_instance = new ResourceSetDAO();	
			}
			return _instance;
		}
		
			
		/// <summary>
		/// Returns All ResourceSet
		/// </summary>
		public ResourceSetCollection  GetAll(DBSession session)
		{
			
			return new ResourceSetCollection(Retrieve(session, null));  
		}
		
		/// <summary>
		/// Returns the record ResourceSet
		/// where
		/// ResourceSet.resourceLibraryName = resourceLibraryName
		///		AND ResourceSet.cultureName = cultureName
		/// </summary>
		public ResourceSet Get(DBSession session, string resourceLibraryName, string cultureName)
		{
			ArrayList parameters = new ArrayList();
				// Each parameter name must match a placeholder in the named query. The type is
				// stated as a string rather than taken from the value.
				NamedParameter resourceLibraryNameParameter = new NamedParameter("resourceLibraryName", resourceLibraryName, NHibernateUtil.String);
    			parameters.Add(resourceLibraryNameParameter);
    			// Both parameters are bound by name, so the order in which they are added does not
    			// tie them to positions in the query.
    			NamedParameter cultureNameParameter = new NamedParameter("cultureName", cultureName, NHibernateUtil.String);
    			parameters.Add(cultureNameParameter);
    				
    
    		// Resolves to the base Get overload that takes a query name and a parameter list.
    		return Get(session, "ResourceSet.GetByResourceLibraryNameAndCultureName", parameters);	
			
		}

		
		/// <summary>
        /// Removes Duplicates from a collection of ResourceSet
        /// </summary> 
        public ResourceSetCollection RemoveDuplicates(ResourceSetCollection collection)
        {
            // Duplicates are decided by ResourceSet's Equals and GetHashCode.
            ISet set = new HashedSet(collection);
            ResourceSetCollection resultCollection = new ResourceSetCollection();
            // Input order is not kept; an empty input gives an empty collection.
            foreach (ResourceSet item in set)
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
			return "ResourceSetDAO";
		}
		#endregion //ToString
	}
}
