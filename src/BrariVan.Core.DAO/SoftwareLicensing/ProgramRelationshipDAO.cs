/*
 * Offers program relationships through one lazily built instance. It supports loading the whole
 * set into a typed collection and removing equal duplicates through a hash set.
 */
using Iesi.Collections;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
	/// <summary>
	/// Summary description for ProgramRelationshipDAO.
  /// </summary>
  //---------------------------------------------------------------------------
  public class ProgramRelationshipDAO : BaseDAO<ProgramRelationship>
  {
    //= INSTANCE =================
    private static ProgramRelationshipDAO _instance;
    //= CONSTRUCTORS ==============
    private ProgramRelationshipDAO() { }
    //= INSTANCE ==================
    public static ProgramRelationshipDAO Instance()
    {
      // The instance is built on the first call and reused afterwards; the private constructor
      // forces all access through here.
      if (null == _instance) _instance = new ProgramRelationshipDAO();
      return _instance;
    }

    //= METHODS ==================
    public ProgramRelationshipCollection GetAll(DBSession session)
    {
      // Calls the base Retrieve with a null id and wraps the list it returns as a
      // ProgramRelationshipCollection.
      return new ProgramRelationshipCollection(this.Retrieve(session, null));
    }
    public ProgramRelationshipCollection RemoveDuplicates(ProgramRelationshipCollection collection)
    {
      // Equality is decided by ProgramRelationship's Equals and GetHashCode. The resulting
      // collection follows the set's iteration order, not the order of the input.
      HashedSet set = new HashedSet(collection);
      ProgramRelationshipCollection results = new ProgramRelationshipCollection();
      foreach (ProgramRelationship pr in set)
      {
        results.Add(pr);
      }
      return results;
    }
    public override string ToString()
		{
			return "ProgramRelationshipDAO";
		}
  }
}
