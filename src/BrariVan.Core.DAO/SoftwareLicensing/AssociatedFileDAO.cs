/*
 * Loads associated-file entities and their lighter info objects through one shared instance. It
 * can load one by id, load them all, or run named queries. For an id-list lookup, the ids are
 * deduplicated and sent in batches whose size comes from configuration, so each query's IN list
 * stays within that limit. Results from each batch are added to one collection. The
 * RemoveDuplicates overloads collapse equal items through a hash set.
 */
using System;
using System.Collections;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SoftwareLicensing;
using Iesi.Collections;
using System.Collections.Generic;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
  //---------------------------------------------------------------------------
  public class AssociatedFileDAO : BaseDAO<AssociatedFile>
  {
    //= INSTANCE =================
    private static AssociatedFileDAO _instance;
    //= CONSTRUCTORS ==============
    private AssociatedFileDAO() { }
    //= INSTANCE ==================
    public static AssociatedFileDAO Instance()
    {
      // The instance is created on the first call and reused after that; the private constructor
      // leaves this accessor as the only way to get it.
      if (null == _instance) _instance = new AssociatedFileDAO();
      return _instance;
    }

    //= METHODS ==================
    public AssociatedFile Convert(DBSession session, AssociatedFileInfo info)
    {
      // Reloads the full entity using the info's Id, so info must not be null.
      return this.Retrieve(session, info.Id);
    }
    public AssociatedFileInfo RetrieveInfo(DBSession session, object id)
    {
			// Both arguments are checked before any data access is opened.
			if (null == session)
				throw new ArgumentNullException("session");
			if (null == id)
				throw new ArgumentNullException("id");
			// The using block disposes the data access even though the result is returned from
			// inside it.
			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				return (AssociatedFileInfo)dataAccess.RetrieveObject(session, typeof(AssociatedFileInfo), id);
			}
    }
    public AssociatedFileCollection GetAll(DBSession session)
    {
      return new AssociatedFileCollection(this.Retrieve(session, null));
    }
    public AssociatedFileInfoCollection GetAllInfos(DBSession session)
    {      
      using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
      {
        return new AssociatedFileInfoCollection(dataAccess.RetrieveObjects(session, typeof(AssociatedFileInfo)));
      }
    }
    public AssociatedFileCollection FindFilesFromIdsThatAreAlreadyAssociated(DBSession session, IdCollection ids)
    {
      ArrayList parameters = new ArrayList();
      NamedParameter idsParam = new NamedParameter("ids", ids);
      parameters.Add(idsParam);
      // The batches walk the deduplicated ids, so an id listed twice is queried once. An empty
      // collection skips the loop and returns an empty result.
      IdCollection uniqueIds = ids.GetUniqueValues();

      AssociatedFileCollection results = new AssociatedFileCollection();

      int curIndex = 0;
      int max = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
      while (curIndex < uniqueIds.Count)
      {
        // Example: with a batch size of 100 and 250 unique ids, the loop sends 100, then 100, then
        // 50 ids.
        int count = Math.Min(max, uniqueIds.Count - curIndex);
        List<int> range = uniqueIds.GetRange(curIndex, count);

        // parameters holds this same NamedParameter, so replacing its Value changes what the next
        // Find call sees without rebuilding the list.
        idsParam.Value = range;

        IList currResults = this.Find(session, "AssociatedFile.FindFilesFromIdsThatAreAlreadyAssociated", parameters);

        foreach(AssociatedFile af in currResults)
          results.Add(af);

        curIndex += count;
      }
      return results;
    }
    public SoftwareTitleCollection FindTitles(DBSession session, int fileId)
    {
      ArrayList parameters = new ArrayList();
      NamedParameter fileIdParam = new NamedParameter("fileId", fileId);
      parameters.Add(fileIdParam);
      // The "fileId" name must match the parameter used by the named query.
      return new SoftwareTitleCollection(this.Find(session, "AssociatedFile.FindTitlesForFileId", parameters));
    }
    public AssociatedFileCollection RemoveDuplicates(AssociatedFileCollection collection)
    {
      // Equality comes from the elements' Equals and GetHashCode. The output follows the set's
      // enumeration order, which need not match the input order.
      HashedSet set = new HashedSet(collection);
      AssociatedFileCollection results = new AssociatedFileCollection();
      foreach(AssociatedFile af in set)
      {
        results.Add(af);
      }
      return results;
    }
    public AssociatedFileInfoCollection RemoveDuplicates(AssociatedFileInfoCollection collection)
    {
      HashedSet set = new HashedSet(collection);
      AssociatedFileInfoCollection results = new AssociatedFileInfoCollection();
      foreach (AssociatedFileInfo af in set)
      {
        results.Add(af);
      }
      return results;
    }
    public override string ToString()
		{
			return "AssociatedFileDAO";
    }

  }
}
