/*
 * Reads associated assets as entities or info objects and maps between asset ids and license ids.
 * Info reads open a DataAccess per call and dispose it afterwards. The two Find...Ids methods
 * dedupe the input ids and send them to a named query in slices no larger than the configured
 * IN-clause batch size, then concatenate the returned ids. RemoveDuplicates overloads copy either
 * collection type through a hash set.
 */
using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
	public class AssociatedAssetDAO : BaseDAO<AssociatedAsset>
	{
		/// <summary>
		/// Created on the first Instance call and reused by all later callers.
		/// </summary>
		static private AssociatedAssetDAO _instance=null;

		private AssociatedAssetDAO() {}

		static public AssociatedAssetDAO Instance()
		{
			if(_instance==null)
			{
				_instance=new AssociatedAssetDAO();
			}
			return _instance;
		}

		public AssociatedAsset Convert(DBSession session, AssociatedAssetInfo info)
		{
			// Only the Id of the info is read, so the entity lookup depends on that one key.
			return this.Retrieve(session, info.Id);
		}

		// Info
		public AssociatedAssetInfo RetrieveInfo(DBSession session, object id)
		{
			// Nulls are rejected before a DataAccess is opened, so no disposable is created for
			// bad input.
			if(session==null){throw new System.ArgumentNullException("session");}
			if(id==null){throw new System.ArgumentNullException("id");}

			AssociatedAssetInfo myRetVal=null;

			// The DataAccess lives only for this lookup. The cast fails if the stored object is
			// not an AssociatedAssetInfo.
			using(BrariVan.Core.DataAccess.DataAccess access=DataAccessFactory.GetInstance())
			{
				myRetVal=(AssociatedAssetInfo)access.RetrieveObject(session,typeof(AssociatedAssetInfo),id);
			}
			return myRetVal;
		}

        public AssociatedAssetCollection GetAll(DBSession session)
        {
            return new AssociatedAssetCollection(Retrieve(session, null));
        }

		// All Infos
		public AssociatedAssetInfoCollection GetAllInfos(DBSession session)
		{
			AssociatedAssetInfoCollection myRetVal=null;

			using(BrariVan.Core.DataAccess.DataAccess access=DataAccessFactory.GetInstance())
			{
				// RetrieveObjects gets only the info type, and its list is wrapped as returned.
				myRetVal=new AssociatedAssetInfoCollection(access.RetrieveObjects(session,typeof(AssociatedAssetInfo)));
			}
			return myRetVal;
		}


        public IdCollection FindLicenseIdsAssociatedWithAssets(DBSession session, IdCollection ids)
        {
            System.Collections.ArrayList myParameters = new System.Collections.ArrayList();
            // The parameter is created once and added to the list. Each batch then replaces its
            // Value, so every Find call reuses the same list and sees only the current slice.
            NamedParameter idsParameter = new NamedParameter("ids", ids);
            myParameters.Add(idsParameter);

            // Ids are made unique before batching, so a repeated input id is sent at most once. An
            // empty input skips the loop and returns an empty collection.
            IdCollection uniqueIds = ids.GetUniqueValues();
            IdCollection theIds = new IdCollection();

            int start = 0;
            // The batch size is read from configuration on each call. With 250 unique ids and a
            // size of 100, the slices are 100, 100 and 50, starting at 0, 100 and 200.
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            while (start < uniqueIds.Count)
            {
                // The last slice is cut to whatever remains, so GetRange never reads past the end
                // of uniqueIds.
                int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - start);
                System.Collections.Generic.List<int> batchList = uniqueIds.GetRange(start, thisBatchSize);

                idsParameter.Value = batchList;
                // The named query runs once per slice, so the number of database calls is the
                // unique count divided by the batch size, rounded up.
                IList batchRetVal = Find(session, "AssociatedAsset.FindLicenseIdsAssociatedWithAssets", myParameters);

                // move this portion of the ids that have been read from db
                // to the entire collection of retrieved ids:
                if (batchRetVal != null)
                {
                    for (int i = 0; i < batchRetVal.Count; i++)
                    {
                        // Each row is unboxed to int, which needs the query to return integer
                        // values. Results are appended as they come, with no dedupe across
                        // batches.
                        theIds.Add((int)batchRetVal[i]);
                    }
                }

                // Moving start by the slice just used ends the loop exactly when every unique id
                // has been sent.
                start += thisBatchSize;
            }

            return theIds;
        }
	
		public IdCollection FindAssetIdsAssociatedWithLicenseIds(DBSession session, IdCollection ids)
        {
            System.Collections.ArrayList myParameters = new System.Collections.ArrayList();
            // This uses the same batching as the method above, run the other way: license ids go
            // in and asset ids come out, through
            // "AssociatedAsset.FindAssetIdsAssociatedWithLicenseIds".
            NamedParameter idsParameter = new NamedParameter("ids", ids);
            myParameters.Add(idsParameter);

            IdCollection uniqueIds = ids.GetUniqueValues();
            IdCollection theIds = new IdCollection();

            int start = 0;
            int batchSize = BrariVan.Core.DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            while (start < uniqueIds.Count)
            {
                int thisBatchSize = Math.Min(batchSize, uniqueIds.Count - start);
                // The slice is taken from the deduplicated ids, not the raw input, so it has the
                // same bounds as the first method.
                System.Collections.Generic.List<int> batchList = uniqueIds.GetRange(start, thisBatchSize);

                idsParameter.Value = batchList;
                IList batchRetVal = Find(session, "AssociatedAsset.FindAssetIdsAssociatedWithLicenseIds", myParameters);

                // move this portion of the ids that have been read from db
                // to the entire collection of retrieved ids:
                if (batchRetVal != null)
                {
                    for (int i = 0; i < batchRetVal.Count; i++)
                    {
                        // Rows are unboxed to int and appended in query order. An id returned by
                        // several batches appears once per batch.
                        theIds.Add((int)batchRetVal[i]);
                    }
                }

                start += thisBatchSize;
            }

            return theIds;
		}

		public AssociatedAssetCollection RemoveDuplicates(AssociatedAssetCollection collection)
		{
			// The set keeps one of each group of assets that are equal by Equals and GetHashCode.
			// Output order follows the set.
			HashedSet set=new HashedSet(collection);
			AssociatedAssetCollection tempCollection=new AssociatedAssetCollection();
			foreach(AssociatedAsset t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}


		public AssociatedAssetInfoCollection RemoveDuplicates(AssociatedAssetInfoCollection collection)
		{
			// Works the same way for info objects, with equality defined by AssociatedAssetInfo.
			HashedSet set=new HashedSet(collection);
			AssociatedAssetInfoCollection tempCollection=new AssociatedAssetInfoCollection();
			foreach(AssociatedAssetInfo t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}

        public override string ToString()
        {
            return "AssociatedAssetDAO";
        }
    }
}
