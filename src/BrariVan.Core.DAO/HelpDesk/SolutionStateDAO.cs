/*
 * Lists solution states through the inherited Retrieve and strips repeated entries from such
 * lists. One object is built on the first Instance call and reused after that.
 */
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Framework.ErrorHandling;
using Iesi.Collections;


namespace BrariVan.Core.DAO.HelpDesk
{
	public class SolutionStateDAO : BaseDAO<SolutionState>
	{
		private SolutionStateDAO ()  { }

		private static SolutionStateDAO _instance;

		public static SolutionStateDAO Instance()
		{
			if ( _instance == null )
				_instance = new SolutionStateDAO();

			return _instance;
		}

		public SolutionStateCollection GetAll(DBSession session)
		{
			return new SolutionStateCollection(Retrieve(session, null));
		}

		public SolutionStateCollection RemoveDuplicates(SolutionStateCollection collection)
		{
			// Equal-comparing states keep a single copy; an empty input yields a new empty
			// collection, with no order preserved.
			Iesi.Collections.HashedSet uniqueSet = new Iesi.Collections.HashedSet(collection);
			SolutionStateCollection uniqueCollection = new SolutionStateCollection();

			foreach(SolutionState obj in uniqueSet)
				uniqueCollection.Add(obj);

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "SolutionStateDAO";
		}
	}

}
