using System;
using System.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using Iesi.Collections;

namespace BrariVan.Core.DAO.Administration 
{
	/// <summary>
	/// Implements data access logic for the UserSession object.
	/// </summary>
	public class UserSessionDAO: BaseDAO<UserSession>
	{
		private static UserSessionDAO _instance;

		/// <summary>
		/// No public construction!
		/// </summary>
		private UserSessionDAO()
		{
		}

		#region Methods

		/// <summary>
		/// Gets the single instance of UserSessionDAO.
		/// </summary>
		/// <returns>The single instance of UserSessionDAO.</returns>
		public static UserSessionDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new UserSessionDAO();
			}

			return _instance;
		}
		#endregion
		#region Retrieval
		
		/// <summary>
		/// Retrieves a UserSession
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A UserSession Collection.</returns>
		public UserSessionCollection GetAll(DBSession session)
		{	
			// A bare null resolves to the IList overload of Retrieve, so every UserSession row is
			// returned unpaged.
			return new UserSessionCollection( this.Retrieve(session, null) );
		}
		#endregion
		#region User Defined Queries

		/// <summary>
		/// Returns a collection of UserSessions for a given technician.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="technicianId">technicianId.</param>
		/// <returns>The UserSession.</returns>
		public UserSessionCollection GetByTechnicianId(DBSession session, int technicianId)
		{
			ArrayList parameters = new ArrayList();
			// This value is bound without an explicit NHibernate type, unlike the string
			// parameters in this class.
			NamedParameter technicianIdParam = new NamedParameter("technicianId", technicianId);
			parameters.Add(technicianIdParam);
	
			return new UserSessionCollection( this.Find(session, "UserSession.GetByTechnicianId", parameters) );
		}
		
		
		/// <summary>
		/// Get all the Technicians that are currently logged in.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>The Technician.</returns>
		public TechnicianCollection GetAllLoggedInTechnicians(DBSession session)
		{
			// The parameter list is empty but not null, because the named query takes no
			// arguments.
			ArrayList parameters = new ArrayList();
	
			// This named query returns Technician rows even though this DAO is for UserSession.
			// The result must be wrapped as a TechnicianCollection.
			return new TechnicianCollection( this.Find(session, "UserSession.GetAllLoggedInTechnicians", parameters) );
		}
		
		
		/// <summary>
		/// Returns a collection of UserSessions for a given user.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="userId">userId.</param>
		/// <returns>The UserSession.</returns>
		public UserSessionCollection GetByUserId(DBSession session, int userId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter userIdParam = new NamedParameter("userId", userId);
			parameters.Add(userIdParam);
	
			return new UserSessionCollection( this.Find(session, "UserSession.GetByUserId", parameters) );
		}
		
		
		/// <summary>
		/// Get all the Users that are currently logged in.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>The User.</returns>
		public UserCollection GetAllLoggedInUsers(DBSession session)
		{
			ArrayList parameters = new ArrayList();
	
			// This query yields User rows, not UserSession rows, so the result is wrapped as a
			// UserCollection.
			return new UserCollection( this.Find(session, "UserSession.GetAllLoggedInUsers", parameters) );
		}
		
		
		/// <summary>
		/// Returns a collection of UserSessions for a given principalName.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="principalName">principalName.</param>
		/// <returns>The UserSession.</returns>
		public UserSessionCollection FindByPrincipalName(DBSession session, string principalName)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter principalNameParam = new NamedParameter("principalName", principalName, NHibernate.NHibernateUtil.String);
			parameters.Add(principalNameParam);
	
			return new UserSessionCollection( this.Find(session, "UserSession.FindByPrincipalName", parameters) );
		}
		
		
		/// <summary>
		/// Returns all UserSessions with a given principal or technician ID.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="principalName">principalName.</param>
		/// <param name="technicianId">technicianId.</param>
		/// <returns>The UserSession.</returns>
		public UserSessionCollection FindByPrincipalNameOrTechnicianId(DBSession session, string principalName, int technicianId)
		{
			// Both parameters are always bound. How they combine is decided by the named query in
			// the mapping.
			ArrayList parameters = new ArrayList();
			NamedParameter principalNameParam = new NamedParameter("principalName", principalName, NHibernate.NHibernateUtil.String);
			parameters.Add(principalNameParam);
			
			NamedParameter technicianIdParam = new NamedParameter("technicianId", technicianId);
			parameters.Add(technicianIdParam);
	
			return new UserSessionCollection( this.Find(session, "UserSession.FindByPrincipalNameOrTechnicianId", parameters) );
		}
		
		
		/// <summary>
		/// Counts how many technicians of a specific license type are logged in at the moment.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="licenseTypeValue">licenseTypeValue.</param>
		/// <returns>An Int representing the number of Technicians.</returns>
		public int GetTechniciansByLicenseTypeCount(DBSession session, LicenseTypeValue licenseTypeValue)
		{
			ArrayList __parameters = new ArrayList();
			NamedParameter __NamedParameter0 = new NamedParameter("licenseTypeValue", licenseTypeValue);
			__parameters.Add(__NamedParameter0);
	
			// The count query is expected to return one scalar row. An empty result makes the
			// index throw.
			IList __list = this.Find(session, "UserSession.GetTechniciansByLicenseTypeCount", __parameters);
			// Convert.ToInt32 accepts an Int32 or an Int64 count. A null element gives 0, and a
			// value above Int32.MaxValue throws OverflowException.
			return System.Convert.ToInt32(__list[0]);
		}
		
		
		/// <summary>
		/// Counts the user sessions stored in the database with a given id.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="SessionId">SessionId.</param>
		/// <returns>An Int representing the number of UserSession.</returns>
		public int GetCountById(DBSession session, int SessionId)
		{
			ArrayList parameters = new ArrayList();
			// The parameter name is capitalised here and must match the mapping exactly.
			NamedParameter sessionIdParam = new NamedParameter("SessionId", SessionId);
			parameters.Add(sessionIdParam);
	
			IList list = this.Find(session, "UserSession.GetCountById", parameters);
			// This relies on the query returning at least one row; the first element is converted
			// as it is for the technician count.
			return System.Convert.ToInt32(list[0]);
		}
		#endregion
		#region Delete Duplicates
		
		/// <summary>
		/// Remove duplicate UserSessions.
		/// </summary>
		/// <param name="collection">A UserSessionCollection possibly containing duplicates.</param>
		/// <returns>A UserSessionCollection with all duplicates removed.</returns>
		public UserSessionCollection RemoveDuplicates(UserSessionCollection collection)
		{
			// Duplicates are sessions that are equal by Equals and GetHashCode. The output order
			// is not guaranteed.
			HashedSet set = new HashedSet(collection);

			UserSessionCollection returnCollection = new UserSessionCollection();

			foreach (UserSession usersession in set)
			{
				returnCollection.Add(usersession);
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
			return "UserSessionDAO";
		}
		#endregion
	}
}
