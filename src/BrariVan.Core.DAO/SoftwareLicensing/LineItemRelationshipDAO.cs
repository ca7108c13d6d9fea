/*
 * Exposes line-item relationships through one lazily created instance. It can load them all into a
 * typed collection, or strip equal duplicates from a collection using a hash set.
 */
using Iesi.Collections;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
  /// <summary>
  /// Summary description for LineItemRelationshipDAO.
  /// </summary>
  //---------------------------------------------------------------------------
  public class LineItemRelationshipDAO : BaseDAO<LineItemRelationship>
  {
    //= INSTANCE =================
    private static LineItemRelationshipDAO _instance;
    //= CONSTRUCTORS ==============
    private LineItemRelationshipDAO() { }
    //= INSTANCE ==================
    public static LineItemRelationshipDAO Instance()
    {
      // The first call creates the instance and later calls reuse it; the private constructor
      // blocks direct construction.
      if (null == _instance) _instance = new LineItemRelationshipDAO();
      return _instance;
    }

    //= METHODS ==================
    public LineItemRelationshipCollection GetAll(DBSession session)
    {
      // Hands a null id to the base Retrieve and wraps the returned list as a
      // LineItemRelationshipCollection.
      return new LineItemRelationshipCollection(this.Retrieve(session, null));
    }
    public LineItemRelationshipCollection RemoveDuplicates(LineItemRelationshipCollection collection)
    {
      // The set keeps one item per Equals and GetHashCode match. The copy that follows may come
      // out in a different order than the input.
      HashedSet set = new HashedSet(collection);
      LineItemRelationshipCollection results = new LineItemRelationshipCollection();
      foreach (LineItemRelationship lir in set)
      {
        results.Add(lir);
      }
      return results;
    }
    public override string ToString()
    {
      return "LineItemRelationshipDAO";
    }
  }
}
