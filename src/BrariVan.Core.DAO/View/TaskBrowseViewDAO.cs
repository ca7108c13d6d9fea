namespace BrariVan.Core.DAO.View
{
	#region Using Directives
		
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
    using BrariVan.Core.DataAccess;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.View;
    using BrariVan.Framework.ErrorHandling;
    using BrariVan.Utility.Common;
    using NHibernate;
    using Iesi.Collections;
	#endregion // Using Directives
	
	
    /// <summary>
    /// A class representing a DAO (Data Access Object) for view TaskBrowseView
    /// </summary>
	public class TaskBrowseViewDAO : BaseDAO<TaskBrowseView> 
	{
		/// <summary>
		/// One shared instance serves every caller; the private constructor stops any other
		/// instance from being made.
		/// </summary>
		private static TaskBrowseViewDAO _instance;
		
		/// <summary>
		/// Constructor of TaskBrowseViewDAO
		/// </summary>
		private TaskBrowseViewDAO()
		{			
		}
		
		/// <summary>
		/// Returns an reference to the singleton instance of TaskBrowseViewDAO
		/// </summary>
		public static TaskBrowseViewDAO Instance()
		{				
			// Created on the first call and returned unchanged on every later call.
			if(_instance == null)
			{
				_instance = new TaskBrowseViewDAO();	
			}
			return _instance;
		}
		
			
		/// <summary>
		/// Returns All TaskBrowseView
		/// </summary>
		public TaskBrowseViewCollection  GetAll(DBSession session)
		{
			
			return new TaskBrowseViewCollection(Retrieve(session, null));  
		}
		
		/// <summary>
		/// Returns the total number of items for TaskBrowseView
		/// </summary>
		public int GetCount(DBSession session)
		{
			ArrayList parameters = new ArrayList();
			
			// The count query takes no parameters; only its first result is read.
			IList results = Find(session, "TaskBrowseView.GetCount", parameters);
			
			// Convert.ToInt32 accepts whatever numeric type the query returns and gives 0 for
			// null. A count above int.MaxValue throws OverflowException.
			return Convert.ToInt32(results[0]);
		}
		
		
		/// <summary>
        /// Removes Duplicates from a collection of TaskBrowseView
        /// </summary> 
        public TaskBrowseViewCollection RemoveDuplicates(TaskBrowseViewCollection collection)
        {
            // Duplicates are decided by TaskBrowseView's Equals and GetHashCode.
            ISet set = new HashedSet(collection);
            TaskBrowseViewCollection resultCollection = new TaskBrowseViewCollection();
            // Input order is not kept; an empty input gives an empty collection.
            foreach (TaskBrowseView item in set)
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
			return "TaskBrowseViewDAO";
		}
		#endregion //ToString
	}
}
