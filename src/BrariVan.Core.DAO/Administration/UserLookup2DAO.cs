using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration 
{
	/// <summary>
	/// Implements data access logic for the UserLookup2 object.
	/// </summary>
	public class UserLookup2DAO: BaseDAO<UserLookup2>
	{
		/// <summary>
		/// Created by Instance() on first use and shared after that.
		/// </summary>
		private static UserLookup2DAO _instance;

		/// <summary>
		/// No public construction!
		/// </summary>
		private UserLookup2DAO()
		{
		}

		#region Methods

		/// <summary>
		/// Gets the single instance of UserLookup2DAO.
		/// </summary>
		/// <returns>The single instance of UserLookup2DAO.</returns>
		public static UserLookup2DAO Instance()
		{
			if (_instance == null)
			{
				_instance = new UserLookup2DAO();
			}

			return _instance;
		}
		
		/// <summary>
		/// Converts a UserLookup2 Info object to a UserLookup2 object.
		/// </summary>
		/// <param name="info">Info object to convert.</param>
		/// <returns>The UserLookup2 object.</returns>
		public UserLookup2 Convert(DBSession session, UserLookup2Info info)
		{
			// Reloads the full UserLookup2 by the info's Id. A null info throws
			// NullReferenceException.
			return this.Retrieve(session, info.Id);
		}

		/// <summary>
		/// Retrieves a UserLookup2Info from the database by its id.
		/// </summary>
		/// <param name="session">The Database session.</param>
		/// <param name="id">The id of the UserLookup2Info.</param>
		/// <returns>An UserLookup2Info object.</returns>
		public UserLookup2Info RetrieveInfo(DBSession session, object id)
		{
			// Checked before a DataAccess is opened.
			if (session == null) { throw new ArgumentNullException("session"); }
			if (id == null) { throw new ArgumentNullException("id"); }
			
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				// Returning inside the using block still disposes the DataAccess, after the cast
				// result has been computed.
				return (UserLookup2Info)da.RetrieveObject(session, typeof(UserLookup2Info), id);
			}
		}

		#endregion
		#region Retrieval
		
		/// <summary>
		/// Retrieves a UserLookup2
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A UserLookup2 Collection.</returns>
		public UserLookup2Collection GetAll(DBSession session)
		{	
			return new UserLookup2Collection( this.Retrieve(session, null) );
		}

		/// <summary>
		/// Gets all UserLookup2Infos.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A collection of UserLookup2Info objects.</returns>
		public UserLookup2InfoCollection GetAllInfos(DBSession session)
		{
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				return new UserLookup2InfoCollection(da.RetrieveObjects(session, typeof(UserLookup2Info)));
			}
		}

		#endregion
		#region User Defined Queries
		
		
		/// <summary>
		/// Finds a UserLookup2 by Name.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="udfName">The Name of the UserLookup2.</param>
		/// <returns>The UserLookup2.</returns>
		public UserLookup2Collection FindByName(DBSession session, string udfName)
		{
			ArrayList parameters = new ArrayList();
			// "udfName" must match the parameter name in the UserLookup2.FindByName named query.
			// The type is set explicitly because udfName may be null.
			NamedParameter udfNameParam = new NamedParameter("udfName", udfName, NHibernate.NHibernateUtil.String);
			parameters.Add(udfNameParam);
	
			return new UserLookup2Collection( this.Find(session, "UserLookup2.FindByName", parameters) );
		}
		
		#endregion
		#region Delete Duplicates
		
		/// <summary>
		/// Remove duplicate UserLookup2s.
		/// </summary>
		/// <param name="collection">A UserLookup2Collection possibly containing duplicates.</param>
		/// <returns>A UserLookup2Collection with all duplicates removed.</returns>
		public UserLookup2Collection RemoveDuplicates(UserLookup2Collection collection)
		{
			// UserLookup2's Equals and GetHashCode decide what counts as a duplicate. The result
			// follows the set's order, not the input's.
			HashedSet set = new HashedSet(collection);

			UserLookup2Collection returnCollection = new UserLookup2Collection();

			foreach (UserLookup2 userlookup2 in set)
			{
				returnCollection.Add(userlookup2);
			}

			return returnCollection;
		}
		
		/// <summary>
		/// Remove duplicate UserLookup2Infos.
		/// </summary>
		/// <param name="collection">A UserLookup2InfoCollection possibly containing duplicates.</param>
		/// <returns>A UserLookup2InfoCollection with all duplicates removed.</returns>
		public UserLookup2InfoCollection RemoveDuplicates(UserLookup2InfoCollection collection)
		{
			// Same as the overload above, with duplicates decided by UserLookup2Info's equality.
			HashedSet set = new HashedSet(collection);

			UserLookup2InfoCollection returnCollection = new UserLookup2InfoCollection();

			foreach (UserLookup2Info userlookup2info in set)
			{
				returnCollection.Add(userlookup2info);
			}

			return returnCollection;
		}
		#endregion
		#region Miscellaneous

		/// <summary>
		/// To string.
		/// </summary>
		/// <returns>Conveys information about the object.</returns>
		public override string ToString()
		{
			return "UserLookup2DAO";
		}
		#endregion
	}
}
