/*
 * Loads associated-program entities and their info counterparts through a single lazily created
 * instance. Single items are fetched by id, and whole sets are wrapped into typed collections. A
 * lookup by a list of ids dedupes the ids and issues one named query per batch, using the
 * configured IN-clause size. The results are appended into one collection. Title lookups and
 * hash-set based duplicate removal round out the class.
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
  public class AssociatedProgramDAO : BaseDAO<AssociatedProgram>
  {
    //= INSTANCE =================
    private static AssociatedProgramDAO _instance;
    //= CONSTRUCTORS ==============
    private AssociatedProgramDAO() { }
    //= INSTANCE ==================
    public static AssociatedProgramDAO Instance()
    {
      // A static field holds the one instance, which is built on the first call; the constructor
      // is private, so callers go through here.
      if (null == _instance) _instance = new AssociatedProgramDAO();
      return _instance;
    }

    //= METHODS ==================
    public AssociatedProgram Convert(DBSession session, AssociatedProgramInfo info)
    {
      // Turns an info object into the full entity by fetching it with the info's Id; a null info
      // cannot be converted.
      return this.Retrieve(session, info.Id);
    }
    public AssociatedProgramInfo RetrieveInfo(DBSession session, object id)
    {
			// A null session or id throws ArgumentNullException before a data access object is
			// created.
			if (null == session)
				throw new ArgumentNullException("session");
			if (null == id)
				throw new ArgumentNullException("id");
			// The data access is disposed when the block exits, including on the early return.
			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				return (AssociatedProgramInfo)dataAccess.RetrieveObject(session, typeof(AssociatedProgramInfo), id);
			}
    }
    public AssociatedProgramCollection GetAll(DBSession session)
    {
      return new AssociatedProgramCollection(this.Retrieve(session, null));
    }
    public AssociatedProgramInfoCollection GetAllInfos(DBSession session)
    {      
      using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
      {
        return new AssociatedProgramInfoCollection(dataAccess.RetrieveObjects(session, typeof(AssociatedProgramInfo)));
      }
    }
    public AssociatedProgramCollection FindProgramsFromIdsThatAreAlreadyAssociated(DBSession session, IdCollection ids)
    {
      ArrayList parameters = new ArrayList();
      NamedParameter idsParam = new NamedParameter("ids", ids);
      parameters.Add(idsParam);
      // Duplicates are removed first so that no id is sent twice; with no ids the loop never runs
      // and the result is empty.
      IdCollection uniqueIds = ids.GetUniqueValues();

      AssociatedProgramCollection results = new AssociatedProgramCollection();

      int curIndex = 0;
      int max = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
      while (curIndex < uniqueIds.Count)
      {
        // The last batch takes only what is left. For example, a batch size of 50 and 120 unique
        // ids yields batches of 50, 50 and 20.
        int count = Math.Min(max, uniqueIds.Count - curIndex);
        List<int> range = uniqueIds.GetRange(curIndex, count);

        // The same NamedParameter object sits in parameters, so assigning Value here rebinds the
        // query for this batch.
        idsParam.Value = range;

        IList currResults = this.Find(session, "AssociatedProgram.FindProgramsFromIdsThatAreAlreadyAssociated", parameters);

        foreach(AssociatedProgram ap in currResults)
          results.Add(ap);

        curIndex += count;
      }
      return results;
    }
    public SoftwareTitleCollection FindTitles(DBSession session, int programId)
    {
      ArrayList parameters = new ArrayList();
      NamedParameter programIdParam = new NamedParameter("programId", programId);
      parameters.Add(programIdParam);
      // The named query must declare a parameter called "programId" to match the binding above.
      return new SoftwareTitleCollection(this.Find(session, "AssociatedProgram.FindTitlesForProgramId", parameters));
    }
    public AssociatedProgramCollection RemoveDuplicates(AssociatedProgramCollection collection)
    {
      // Items count as duplicates when their Equals and GetHashCode agree. The order of the
      // returned items is that of the set, not of the input.
      HashedSet set = new HashedSet(collection);
      AssociatedProgramCollection results = new AssociatedProgramCollection();
      foreach(AssociatedProgram ap in set)
      {
        results.Add(ap);
      }
      return results;
    }
    public AssociatedProgramInfoCollection RemoveDuplicates(AssociatedProgramInfoCollection collection)
    {
      HashedSet set = new HashedSet(collection);
      AssociatedProgramInfoCollection results = new AssociatedProgramInfoCollection();
      foreach (AssociatedProgramInfo ap in set)
      {
        results.Add(ap);
      }
      return results;
    }
    public override string ToString()
		{
			return "AssociatedProgramDAO";
    }
  }
}
