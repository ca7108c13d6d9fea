/*
 * Reads product receive rules and their info objects through one shared instance. They can be
 * fetched by id, loaded all at once, or found with named queries that take a product id or a list
 * of ids. An id list is deduplicated and split into batches no larger than the configured
 * IN-clause size. One query runs per batch and the results are merged. A title lookup returns the
 * raw query list, and the duplicate filters use a hash set.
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
  public class ProductReceiveRuleDAO : BaseDAO<ProductReceiveRule>
  {
    //= INSTANCE =================
    private static ProductReceiveRuleDAO _instance;
    //= CONSTRUCTORS ==============
    private ProductReceiveRuleDAO() { }
    //= INSTANCE ==================
    public static ProductReceiveRuleDAO Instance()
    {
      // This is a lazy singleton: the instance is constructed on the first request and handed back
      // afterwards.
      if (null == _instance) _instance = new ProductReceiveRuleDAO();
      return _instance;
    }

    //= METHODS ==================
    public ProductReceiveRule Convert(DBSession session, ProductReceiveRuleInfo info)
    {
      // Produces the full rule by retrieving it with the info's Id, so info must be non-null.
      return this.Retrieve(session, info.Id);
    }
    public ProductReceiveRuleInfo RetrieveInfo(DBSession session, object id)
    {
			// The guards run before any data access is acquired, so a null argument never reaches
			// the database layer.
			if (null == session)
				throw new ArgumentNullException("session");
			if (null == id)
				throw new ArgumentNullException("id");
			// The using statement disposes the data access even though the cast result is returned
			// from inside it.
			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				return (ProductReceiveRuleInfo)dataAccess.RetrieveObject(session, typeof(ProductReceiveRuleInfo), id);
			}
    }
    public ProductReceiveRuleCollection GetAll(DBSession session)
    {
      return new ProductReceiveRuleCollection(this.Retrieve(session, null));
    }
    public ProductReceiveRuleInfoCollection GetAllInfos(DBSession session)
    {      
      using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
      {
        return new ProductReceiveRuleInfoCollection(dataAccess.RetrieveObjects(session, typeof(ProductReceiveRuleInfo)));
      }
    }
    public ProductReceiveRuleCollection FindProductsFromIdsThatAreAlreadyAssociated(DBSession session, IdCollection ids)
    {
      ArrayList parameters = new ArrayList();
      NamedParameter idsParam = new NamedParameter("ids", ids);
      parameters.Add(idsParam);
      // Batching is driven by the unique ids, so repeated ids are not resent. An empty id list
      // returns an empty collection without querying.
      IdCollection uniqueIds = ids.GetUniqueValues();

      ProductReceiveRuleCollection results = new ProductReceiveRuleCollection();

      int curIndex = 0;
      int max = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
      while (curIndex < uniqueIds.Count)
      {
        // This caps each batch at the configured size and lets the final batch take the remainder.
        // For example, a size of 200 with 450 ids gives 200, 200, then 50.
        int count = Math.Min(max, uniqueIds.Count - curIndex);
        List<int> range = uniqueIds.GetRange(curIndex, count);

        // parameters references this NamedParameter, so each assignment rebinds the "ids" value
        // used by the following Find.
        idsParam.Value = range;

        IList currResults = this.Find(session, "ProductReceiveRule.FindProductsFromIdsThatAreAlreadyAssociated", parameters);

        foreach(ProductReceiveRule prr in currResults)
          results.Add(prr);

        curIndex += count;
      }
      return results;
    }
    public ProductReceiveRuleCollection FindProductReceiveRuleFromProductId(DBSession session, int id)
    {
      ArrayList parameters = new ArrayList();
      NamedParameter param = new NamedParameter("id", id);
      parameters.Add(param);

      // Binds the product id under the name "id", which is the name the named query must declare.
      return new ProductReceiveRuleCollection(this.Find(session, "ProductReceiveRule.FindProductReceiveRuleFromProductId", parameters));
    }
    public IList FindTitles(DBSession session, int productId)
    {
      ArrayList parameters = new ArrayList();
      NamedParameter productIdParam = new NamedParameter("productId", productId);
      parameters.Add(productIdParam);
      // Unlike the title lookups elsewhere, the query's list is returned as is, without wrapping
      // it in a typed collection.
      return this.Find(session, "ProductReceiveRule.FindTitlesForProductId", parameters);
    }
    public ProductReceiveRuleCollection RemoveDuplicates(ProductReceiveRuleCollection collection)
    {
      // Distinctness follows ProductReceiveRule's Equals and GetHashCode. Items come back in set
      // order, which may differ from the input order.
      HashedSet set = new HashedSet(collection);
      ProductReceiveRuleCollection results = new ProductReceiveRuleCollection();
      foreach(ProductReceiveRule prr in set)
      {
        results.Add(prr);
      }
      return results;
    }
    public ProductReceiveRuleInfoCollection RemoveDuplicates(ProductReceiveRuleInfoCollection collection)
    {
      // The same hash-set approach is used for info objects, so duplicates are decided by the info
      // type's own equality.
      HashedSet set = new HashedSet(collection);
      ProductReceiveRuleInfoCollection results = new ProductReceiveRuleInfoCollection();
      foreach (ProductReceiveRuleInfo prr in set)
      {
        results.Add(prr);
      }
      return results;
    }
    public override string ToString()
		{
			return "ProductReceiveRuleDAO";
    }
  }
}
