/*
 * Gives access through one shared instance to file-relationship entities. It can load the whole
 * set, or reduce a collection to distinct items by equality.
 */
using Iesi.Collections;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SoftwareLicensing
{
	/// <summary>
	/// Summary description for FileRelationshipDAO.
  /// </summary>
  //---------------------------------------------------------------------------
  public class FileRelationshipDAO : BaseDAO<FileRelationship>
  {
    //= INSTANCE =================
    private static FileRelationshipDAO _instance;
    //= CONSTRUCTORS ==============
    private FileRelationshipDAO() { }
    //= INSTANCE ==================
    public static FileRelationshipDAO Instance()
    {
      // The instance is built lazily on the first call and returned on every later call.
      if (null == _instance) _instance = new FileRelationshipDAO();
      return _instance;
    }

    //= METHODS ==================
    public FileRelationshipCollection GetAll(DBSession session)
    {
      // Passes null as the id to the base Retrieve and wraps whatever list comes back in a typed
      // collection.
      return new FileRelationshipCollection(this.Retrieve(session, null));
    }
    public FileRelationshipCollection RemoveDuplicates(FileRelationshipCollection collection)
    {
      // Duplicate detection relies on FileRelationship's Equals and GetHashCode. The result order
      // follows the set's enumeration order, not the input.
      HashedSet set = new HashedSet(collection);
      FileRelationshipCollection results = new FileRelationshipCollection();
      foreach (FileRelationship fr in set)
      {
        results.Add(fr);
      }
      return results;
    }
    public override string ToString()
		{
			return "FileRelationshipDAO";
		}
  }
}
