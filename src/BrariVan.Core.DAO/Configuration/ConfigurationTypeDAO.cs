namespace BrariVan.Core.DAO.Configuration
{
	#region Using Directives
		
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
    using BrariVan.Core.DataAccess;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Configuration;
    using BrariVan.Framework.ErrorHandling;
    using BrariVan.Utility.Common;
    using NHibernate;
    using Iesi.Collections;
	#endregion // Using Directives
	
	
    /// <summary>
    /// A class representing a DAO (Data Access Object) for table/view ConfigurationType
    /// </summary>
	public class ConfigurationTypeDAO : BaseDAO<ConfigurationType> 
	{
		/// <summary>
		/// One shared instance serves every caller through Instance(); the private constructor
		/// stops any other instance from being made.
		/// </summary>
		private static ConfigurationTypeDAO _instance;
		
		/// <summary>
		/// Constructor of ConfigurationTypeDAO
		/// </summary>
		private ConfigurationTypeDAO()
		{			
		}
		
		/// <summary>
		/// Returns an reference to the singleton instance of ConfigurationTypeDAO
		/// </summary>
		public static ConfigurationTypeDAO Instance()
		{				
			// The instance is created on the first call, and every later call returns that same
			// object.
			if(_instance == null)
			{
				_instance = new ConfigurationTypeDAO();	
			}
			return _instance;
		}
		
			
		/// <summary>
		/// Returns All ConfigurationType
		/// </summary>
		public ConfigurationTypeCollection  GetAll(DBSession session)
		{
			
			return new ConfigurationTypeCollection(Retrieve(session, null));  
		}
		
		
		/// <summary>
        /// Returns SupportCenterType ConfigurationType
        /// </summary>
		public ConfigurationType GetSupportCenterType(DBSession session)	
		{			
            // The named query takes no parameters, so an empty list is passed. The query name must
            // match a named query known to the session.
            ArrayList parameters = new ArrayList();        
            return base.Get(session, "ConfigurationType.GetSupportCenterType", parameters);	
		}

        /// <summary>
        /// Returns MTZSupport ConfigurationType
        /// </summary>
        public ConfigurationType GetMTZSupportType(DBSession session)
        {
            // Same pattern as GetSupportCenterType: no parameters, and the lookup is by query name
            // only.
            ArrayList parameters = new ArrayList();
            return base.Get(session, "ConfigurationType.GetMTZSupportType", parameters);
        }

        /// <summary>
        /// Returns AssetDiscoveryType ConfigurationType
        /// </summary>
        public ConfigurationType GetAssetDiscoveryType(DBSession session)
        {
            ArrayList parameters = new ArrayList();
            return base.Get(session, "ConfigurationType.GetAssetDiscoveryType", parameters);
        }
		
		/// <summary>
		/// Returns SLaMType ConfigurationType
		/// </summary>
		public ConfigurationType GetSLaMType(DBSession session)	
		{			
			// Same pattern: an empty parameter list, and the query name must match exactly.
			ArrayList parameters = new ArrayList();        
			return base.Get(session, "ConfigurationType.GetSLaMType", parameters);	
		}

		/// <summary>
        /// Returns TIOptionType ConfigurationType
        /// </summary>
		public ConfigurationType GetTIOptionType(DBSession session)	
		{			
            ArrayList parameters = new ArrayList();        
            return base.Get(session, "ConfigurationType.GetTIOptionType", parameters);	
		}
		
		/// <summary>
		/// Return SelfServiceType ConfigurationType
		/// </summary>
		public ConfigurationType GetSelfServiceType(DBSession session)	
		{
			ArrayList parameters = new ArrayList();
			return base.Get(session, "ConfigurationType.GetSelfServiceType", parameters);
		}
						
		/// <summary>
        /// Removes Duplicates from a collection of ConfigurationType
        /// </summary> 
        public ConfigurationTypeCollection RemoveDuplicates(ConfigurationTypeCollection collection)
        {
            // Duplicates are decided by the items' Equals and GetHashCode. Two distinct objects
            // for the same row count as one only if those methods say so.
            ISet set = new HashedSet(collection);
            ConfigurationTypeCollection resultCollection = new ConfigurationTypeCollection();
            // The set does not keep the input order, so the result may come back in a different
            // order. An empty input gives an empty collection.
            foreach (ConfigurationType item in set)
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
			return "ConfigurationTypeDAO";
		}
		#endregion //ToString
	}
}
