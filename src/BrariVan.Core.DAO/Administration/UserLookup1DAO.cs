using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration 
{
	/// <summary>
	/// Implements data access logic for the UserLookup1 object.
	/// </summary>
	public class UserLookup1DAO: BaseDAO<UserLookup1>
	{
		/// <summary>
		/// Created by Instance() on first use and shared after that.
		/// </summary>
		private static UserLookup1DAO _instance;

		/// <summary>
		/// No public construction!
		/// </summary>
		private UserLookup1DAO()
		{
		}

		#region Methods

		/// <summary>
		/// Gets the single instance of UserLookup1DAO.
		/// </summary>
		/// <returns>The single instance of UserLookup1DAO.</returns>
		public static UserLookup1DAO Instance()
		{
			if (_instance == null)
			{
				_instance = new UserLookup1DAO();
			}

			return _instance;
		}
		
		/// <summary>
		/// Converts a UserLookup1 Info object to a UserLookup1 object.
		/// </summary>
		/// <param name="info">Info object to convert.</param>
		/// <returns>The UserLookup1 object.</returns>
		public UserLookup1 Convert(DBSession session, UserLookup1Info info)
		{
			// Reloads the full UserLookup1 by the info's Id. A null info throws
			// NullReferenceException.
			return this.Retrieve(session, info.Id);
		}

		/// <summary>
		/// Retrieves a UserLookup1Info from the database by its id.
		/// </summary>
		/// <param name="session">The Database session.</param>
		/// <param name="id">The id of the UserLookup1Info.</param>
		/// <returns>An UserLookup1Info object.</returns>
		public UserLookup1Info RetrieveInfo(DBSession session, object id)
		{
			// Checked before a DataAccess is opened.
			if (session == null) { throw new ArgumentNullException("session"); }
			if (id == null) { throw new ArgumentNullException("id"); }
			
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				// Returning inside the using block still disposes the DataAccess, after the cast
				// result has been computed.
				return (UserLookup1Info)da.RetrieveObject(session, typeof(UserLookup1Info), id);
			}
		}

		#endregion
		#region Retrieval
		
		/// <summary>
		/// Retrieves a UserLookup1
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A UserLookup1 Collection.</returns>
		public UserLookup1Collection GetAll(DBSession session)
		{	
			return new UserLookup1Collection( this.Retrieve(session, null) );
		}

		/// <summary>
		/// Gets all UserLookup1Infos.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A collection of UserLookup1Info objects.</returns>
		public UserLookup1InfoCollection GetAllInfos(DBSession session)
		{
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				return new UserLookup1InfoCollection(da.RetrieveObjects(session, typeof(UserLookup1Info)));
			}
		}

		#endregion
		#region User Defined Queries
		
		
		/// <summary>
		/// Finds a UserLookup1 by Name.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="udfName">The Name of the UserLookup1.</param>
		/// <returns>The UserLookup1.</returns>
		public UserLookup1Collection FindByName(DBSession session, string udfName)
		{
			ArrayList parameters = new ArrayList();
			// "udfName" must match the parameter name in the UserLookup1.FindByName named query.
			// The type is set explicitly because udfName may be null.
			NamedParameter udfNameParam = new NamedParameter("udfName", udfName, NHibernate.NHibernateUtil.String);
			parameters.Add(udfNameParam);
	
			return new UserLookup1Collection( this.Find(session, "UserLookup1.FindByName", parameters) );
		}
		
		#endregion
		#region Delete Duplicates
		
		/// <summary>
		/// Remove duplicate UserLookup1s.
		/// </summary>
		/// <param name="collection">A UserLookup1Collection possibly containing duplicates.</param>
		/// <returns>A UserLookup1Collection with all duplicates removed.</returns>
		public UserLookup1Collection RemoveDuplicates(UserLookup1Collection collection)
		{
			// UserLookup1's Equals and GetHashCode decide what counts as a duplicate. The result
			// follows the set's order, not the input's.
			HashedSet set = new HashedSet(collection);

			UserLookup1Collection returnCollection = new UserLookup1Collection();

			foreach (UserLookup1 userlookup1 in set)
			{
				returnCollection.Add(userlookup1);
			}

			return returnCollection;
		}
		
		/// <summary>
		/// Remove duplicate UserLookup1Infos.
		/// </summary>
		/// <param name="collection">A UserLookup1InfoCollection possibly containing duplicates.</param>
		/// <returns>A UserLookup1InfoCollection with all duplicates removed.</returns>
		public UserLookup1InfoCollection RemoveDuplicates(UserLookup1InfoCollection collection)
		{
			// Same as the overload above, with duplicates decided by UserLookup1Info's equality.
			HashedSet set = new HashedSet(collection);

			UserLookup1InfoCollection returnCollection = new UserLookup1InfoCollection();

			foreach (UserLookup1Info userlookup1info in set)
			{
				returnCollection.Add(userlookup1info);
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
			return "UserLookup1DAO";
		}
		#endregion
	}
}
