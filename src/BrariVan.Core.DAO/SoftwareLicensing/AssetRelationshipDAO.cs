/*
 * Gives asset relationships through one shared instance. GetAll wraps the base Retrieve result,
 * and RemoveDuplicates returns a copy with equal relationships collapsed.
 */
using Iesi.Collections;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.SoftwareLicensing;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
	public class AssetRelationshipDAO : BaseDAO<AssetRelationship>
	{
		/// <summary>
		/// Lazily set by Instance and then shared.
		/// </summary>
		static private AssetRelationshipDAO _instance=null;

		private AssetRelationshipDAO()
		{
		}

		static public AssetRelationshipDAO Instance()
		{
			if(_instance==null)
			{
				_instance=new AssetRelationshipDAO();
			}
			return _instance;
		}

        public AssetRelationshipCollection GetAll(DBSession session)
        {
            return new AssetRelationshipCollection(base.Retrieve(session, null));
        }

		public AssetRelationshipCollection RemoveDuplicates(AssetRelationshipCollection collection)
		{
			// For [r1, r2, r1] the result holds r1 and r2 once each, in the set's order.
			HashedSet set=new HashedSet(collection);
			AssetRelationshipCollection tempCollection=new AssetRelationshipCollection();
			foreach(AssetRelationship t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}

        public override string ToString()
        {
            return "AssetRelationshipDAO";
        }
	}
}
