/*
 * Provides product relationships through a single shared instance. It can load them all as a typed
 * collection, or copy a collection into a new one without equal duplicates.
 */
using Iesi.Collections;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.SoftwareLicensing;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
  /// <summary>
  /// Summary description for ProductRelationshipDAO.
  /// </summary>
  //---------------------------------------------------------------------------
  public class ProductRelationshipDAO : BaseDAO<ProductRelationship>
  {
    //= INSTANCE =================
    private static ProductRelationshipDAO _instance;
    //= CONSTRUCTORS ==============
    private ProductRelationshipDAO() { }
    //= INSTANCE ==================
    public static ProductRelationshipDAO Instance()
    {
      // The instance is created when first requested; every later call returns that same object.
      if (null == _instance) _instance = new ProductRelationshipDAO();
      return _instance;
    }

    //= METHODS ==================
    public ProductRelationshipCollection GetAll(DBSession session)
    {
      // Supplies null as the id to the base Retrieve and wraps the resulting list in a
      // ProductRelationshipCollection.
      return new ProductRelationshipCollection(this.Retrieve(session, null));
    }
    public ProductRelationshipCollection RemoveDuplicates(ProductRelationshipCollection collection)
    {
      // Items are merged when ProductRelationship's Equals and GetHashCode agree. The new
      // collection takes the set's order rather than the input order.
      HashedSet set = new HashedSet(collection);
      ProductRelationshipCollection results = new ProductRelationshipCollection();
      foreach (ProductRelationship pr in set)
      {
        results.Add(pr);
      }
      return results;
    }
    public override string ToString()
    {
      return "ProductRelationshipDAO";
    }
  }
}
