namespace BrariVan.Core.DAO.HelpDesk
{
	#region Imports
	using System.Collections;

	using Iesi.Collections;

	using BrariVan.Core.DataAccess;
	using BrariVan.Core.BOM;
	using BrariVan.Core.BOM.HelpDesk;
	using BrariVan.Framework.ErrorHandling;
	#endregion

	/// <summary>
	/// Class to handle data access for <see cref="WorkOrderLifecycleState"/>.
	/// </summary>
	public class WorkOrderLifecycleStateDAO : BaseDAO<WorkOrderLifecycleState>
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="WorkOrderLifecycleStateDAO"/> class.
		/// </summary>
		private WorkOrderLifecycleStateDAO()
		{
		}

		#endregion


		#region Singleton

		/// <summary>
		/// Holds the one shared instance, created on the first Instance() call and reused after
		/// that.
		/// </summary>
		private static WorkOrderLifecycleStateDAO _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns></returns>
		public static WorkOrderLifecycleStateDAO Instance( )
		{
			if (_instance == null)
			{
				_instance = new WorkOrderLifecycleStateDAO( );
			}
			return _instance;
		}
		#endregion


		#region Methods

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public WorkOrderLifecycleStateCollection GetAll(DBSession session)
		{
			// Passes null as the id to the base Retrieve and wraps the result in a fresh
			// collection on each call.
			return new WorkOrderLifecycleStateCollection(Retrieve(session, null));
		}


		/// <summary>
		/// Finds those work order states qualifying for candidacy for monitoring
		/// </summary>
		/// <param name="session"></param>
		/// <returns></returns>
		public WorkOrderLifecycleStateCollection FindMonitoringCandidates(DBSession session)
		{
			// The list stays empty, so the named query runs with no parameters bound. The key
			// passed to Find must match a mapped query name.
			ArrayList namedParameters = new ArrayList( );
			return new WorkOrderLifecycleStateCollection(Find(session, "WorkOrderLifecycleState.FindMonitoringCandidates", namedParameters));
		}


		/// <summary>
		/// Remove duplicates in a provided collection
		/// </summary>
		/// <param name="collection">The collection</param>
		/// <returns>The set</returns>
		public WorkOrderLifecycleStateCollection RemoveDuplicates(WorkOrderLifecycleStateCollection collection)
		{
			// Create a hash set to absorb the collection passed in
			HashedSet set = new HashedSet(collection);

			// Drop this set into a new collection on its way out
			WorkOrderLifecycleStateCollection newCollection = new WorkOrderLifecycleStateCollection();
			// The states' Equals and GetHashCode decide what counts as a duplicate. The output
			// follows the set's enumeration order, which need not match the input order.
			foreach (WorkOrderLifecycleState item in set) newCollection.Add(item);
			return newCollection;
		}


		#region Utilities

		/// <summary>
		/// Override the ToString to return most meaningful description.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			return "WorkOrderLifecycleStateDAO";
		}
		#endregion

		#endregion
	}
}
