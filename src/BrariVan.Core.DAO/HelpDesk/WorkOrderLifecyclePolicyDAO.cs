using System;
using System.Collections;
using System.Linq;
using Iesi.Collections;
using NHibernate;

using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.HelpDesk;

using DA = BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.DAO.HelpDesk {
	/// <summary>
	///	WorkOrderLifecyclePolicyDAO class implementation.
	/// </summary>
	public class WorkOrderLifecyclePolicyDAO:BaseDAO<WorkOrderLifecyclePolicy>
	{

		private static WorkOrderLifecyclePolicyDAO _instance;

		private WorkOrderLifecyclePolicyDAO()
		{
			//Intentionally Empty
		}

		/// <summary>
		///	Returns the singleton instance for <see cref="WorkOrderLifecyclePolicyDAO"/>.
		/// </summary>
		public static WorkOrderLifecyclePolicyDAO Instance()
		{
			// Built on the first call and reused afterwards; the private constructor makes this
			// the only way to obtain the object.
			if (_instance == null) 
			{
				_instance = new WorkOrderLifecyclePolicyDAO();
			}
			return _instance;
		}		
		
		/// <summary>
		/// Returns all the <see cref="WorkOrderLifecyclePolicy"/>object(s) from the database.
		/// </summary>
		public WorkOrderLifecyclePolicyCollection GetAll(DBSession session)
		{
			return new WorkOrderLifecyclePolicyCollection(Retrieve(session, null));
		}
		
    	/// <summary>
        /// Retrieves all the matching objects based on the serviceLevelAgreementId
		/// </summary>
		public WorkOrderLifecyclePolicyCollection FindWorkOrderLifecyclePoliciesByServiceLevelAgreementId(DBSession session, Int32 serviceLevelAgreementId) {
			// The parameter name must match the one declared in the named query given to Find; the
			// id is passed through without any check.
			ArrayList parameters = new ArrayList();
			NamedParameter serviceLevelAgreementIdParameter = new NamedParameter("serviceLevelAgreementId", serviceLevelAgreementId);
			parameters.Add(serviceLevelAgreementIdParameter);
			// Wrapping the result gives callers the same collection type that GetAll returns.
			return new WorkOrderLifecyclePolicyCollection(Find(session,"WorkOrderLifecyclePolicy.FindWorkOrderLifecyclePoliciesByServiceLevelAgreementId", parameters));
		}

		/// <summary>
		/// Remove duplicate objects from the <see cref="WorkOrderLifecyclePolicyCollection"/>
		/// </summary>
		public WorkOrderLifecyclePolicyCollection RemoveDuplicates(WorkOrderLifecyclePolicyCollection collection) 
		{
			// Equal policies, by Equals and GetHashCode, are kept once. The input is not changed,
			// and an empty input returns an empty collection.
			Set set = new HashedSet(collection);
			WorkOrderLifecyclePolicyCollection newCollection = new WorkOrderLifecyclePolicyCollection();
			foreach (WorkOrderLifecyclePolicy workorderlifecyclepolicy in set)
			{
				newCollection.Add(workorderlifecyclepolicy);
			}
			return newCollection;
		}

		public override String ToString()	{
			return "WorkOrderLifecyclePolicyDAO";
		}
	}
}
