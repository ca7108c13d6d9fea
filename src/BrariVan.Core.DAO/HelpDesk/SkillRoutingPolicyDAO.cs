/*
 * Reads skill routing policies through the inherited Retrieve, wraps them in a typed collection
 * and can drop duplicate entries. Instance creates one object on first use and returns it to every
 * later caller.
 */
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Framework.ErrorHandling;
using Iesi.Collections;


namespace BrariVan.Core.DAO.HelpDesk
{
	public class SkillRoutingPolicyDAO : BaseDAO<SkillRoutingPolicy>
	{
		private SkillRoutingPolicyDAO ()  { }

		private static SkillRoutingPolicyDAO _instance;

		public static SkillRoutingPolicyDAO Instance()
		{
			if ( _instance == null )
				_instance = new SkillRoutingPolicyDAO();

			return _instance;
		}

		public SkillRoutingPolicyCollection GetAll(DBSession session)
		{
			return new SkillRoutingPolicyCollection(Retrieve(session, null));
		}
		public SkillRoutingPolicyCollection RemoveDuplicates(SkillRoutingPolicyCollection collection)
		{
			// Duplicates are found through Equals and GetHashCode, and the output order need not
			// follow the input.
			Iesi.Collections.HashedSet uniqueSet = new Iesi.Collections.HashedSet(collection);
			SkillRoutingPolicyCollection uniqueCollection = new SkillRoutingPolicyCollection();

			foreach(SkillRoutingPolicy obj in uniqueSet)
				uniqueCollection.Add(obj);

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "SkillRoutingPolicyDAO";
		}
	}

}
