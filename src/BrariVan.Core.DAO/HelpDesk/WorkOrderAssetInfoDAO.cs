/*
 * Reads work order asset info records through the inherited Retrieve into a typed collection and
 * removes repeated entries from one. Instance builds the single object on first call and returns
 * it afterwards.
 */
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Framework.ErrorHandling;
using Iesi.Collections;


namespace BrariVan.Core.DAO.HelpDesk
{
	public class WorkOrderAssetInfoDAO : BaseDAO<WorkOrderAssetInfo>
	{
		private WorkOrderAssetInfoDAO ()  { }

		private static WorkOrderAssetInfoDAO _instance;

		public static WorkOrderAssetInfoDAO Instance()
		{
			if ( _instance == null )
				_instance = new WorkOrderAssetInfoDAO();

			return _instance;
		}

		public WorkOrderAssetInfoCollection GetAll(DBSession session)
		{
			// A null id is handed to the inherited Retrieve, and whatever it returns is wrapped
			// unchanged.
			return new WorkOrderAssetInfoCollection(Retrieve(session, null));
		}

		public WorkOrderAssetInfoCollection RemoveDuplicates(WorkOrderAssetInfoCollection collection)
		{
			// Records count as duplicates when Equals and GetHashCode agree, and the set does not
			// keep the input order.
			Iesi.Collections.HashedSet uniqueSet = new Iesi.Collections.HashedSet(collection);
			WorkOrderAssetInfoCollection uniqueCollection = new WorkOrderAssetInfoCollection();

			foreach(WorkOrderAssetInfo obj in uniqueSet)
				uniqueCollection.Add(obj);

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "WorkOrderAssetInfoDAO";
		}
	}

}
