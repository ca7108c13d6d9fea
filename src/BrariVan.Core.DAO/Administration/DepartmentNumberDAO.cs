using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration 
{
	/// <summary>
	/// Implements data access logic for the DepartmentNumber object.
	/// </summary>
	public class DepartmentNumberDAO: BaseDAO<DepartmentNumber>
	{
		/// <summary>
		/// Created lazily by Instance(). The private constructor keeps it the only instance.
		/// </summary>
		private static DepartmentNumberDAO _instance;

		/// <summary>
		/// No public construction!
		/// </summary>
		private DepartmentNumberDAO()
		{
		}

		#region Methods

		/// <summary>
		/// Gets the single instance of DepartmentNumberDAO.
		/// </summary>
		/// <returns>The single instance of DepartmentNumberDAO.</returns>
		public static DepartmentNumberDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new DepartmentNumberDAO();
			}

			return _instance;
		}
		
		/// <summary>
		/// Converts a DepartmentNumber Info object to a DepartmentNumber object.
		/// </summary>
		/// <param name="info">Info object to convert.</param>
		/// <returns>The DepartmentNumber object.</returns>
		public DepartmentNumber Convert(DBSession session, DepartmentNumberInfo info)
		{
			// The info must not be null. Its Id selects the attached DepartmentNumber in this
			// session.
			return this.Retrieve(session, info.Id);
		}

		/// <summary>
		/// Retrieves a DepartmentNumberInfo from the database by its id.
		/// </summary>
		/// <param name="session">The Database session.</param>
		/// <param name="id">The id of the DepartmentNumberInfo.</param>
		/// <returns>An DepartmentNumberInfo object.</returns>
		public DepartmentNumberInfo RetrieveInfo(DBSession session, object id)
		{
			// Arguments are validated before a data accessor is opened, so a null argument never
			// reaches the data layer.
			if (session == null) { throw new ArgumentNullException("session"); }
			if (id == null) { throw new ArgumentNullException("id"); }
			
			// The accessor is disposed on leaving the block, including when the retrieval or the
			// cast throws. The returned object is still used after that.
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				return (DepartmentNumberInfo)da.RetrieveObject(session, typeof(DepartmentNumberInfo), id);
			}
		}

		#endregion
		#region Retrieval
		
		/// <summary>
		/// Retrieves a DepartmentNumber
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A DepartmentNumber Collection.</returns>
		public DepartmentNumberCollection GetAll(DBSession session)
		{	
			return new DepartmentNumberCollection( this.Retrieve(session, null) );
		}

		/// <summary>
		/// Gets all DepartmentNumberInfos.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A collection of DepartmentNumberInfo objects.</returns>
		public DepartmentNumberInfoCollection GetAllInfos(DBSession session)
		{
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				// The collection is built inside the block, before the accessor is disposed.
				return new DepartmentNumberInfoCollection(da.RetrieveObjects(session, typeof(DepartmentNumberInfo)));
			}
		}

		#endregion
		#region User Defined Queries
		
		
		/// <summary>
		/// DepartmentNumberByNumber.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="number">number.</param>
		/// <returns>The DepartmentNumber.</returns>
		public DepartmentNumberCollection FindByNumber(DBSession session, string number)
		{
			ArrayList parameters = new ArrayList();
			// Named "number" to match the placeholder in the query, and typed as a string.
			NamedParameter numberParam = new NamedParameter("number", number, NHibernate.NHibernateUtil.String);
			parameters.Add(numberParam);
	
			// Returns every match as a collection.
			return new DepartmentNumberCollection( this.Find(session, "DepartmentNumber.FindByNumber", parameters) );
		}
		
		
		/// <summary>
		/// DepartmentNumberByNumber.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="number">number.</param>
		/// <returns>The DepartmentNumber.</returns>
		public DepartmentNumber Get(DBSession session, string number)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter numberParam = new NamedParameter("number", number, NHibernate.NHibernateUtil.String);
			parameters.Add(numberParam);
	
			// Uses a different named query, "DepartmentNumber.GetByNumber", from FindByNumber, and
			// returns a single object.
			return this.Get(session, "DepartmentNumber.GetByNumber", parameters);
		}
		
		#endregion
		#region Delete Duplicates
		
		/// <summary>
		/// Remove duplicate DepartmentNumbers.
		/// </summary>
		/// <param name="collection">A DepartmentNumberCollection possibly containing duplicates.</param>
		/// <returns>A DepartmentNumberCollection with all duplicates removed.</returns>
		public DepartmentNumberCollection RemoveDuplicates(DepartmentNumberCollection collection)
		{
			// The set drops items that are equal under Equals and GetHashCode. The copy below does
			// not keep the input order. For example, five items with two equal pairs come back as
			// three.
			HashedSet set = new HashedSet(collection);

			DepartmentNumberCollection returnCollection = new DepartmentNumberCollection();

			foreach (DepartmentNumber departmentnumber in set)
			{
				returnCollection.Add(departmentnumber);
			}

			return returnCollection;
		}
		
		/// <summary>
		/// Remove duplicate DepartmentNumberInfos.
		/// </summary>
		/// <param name="collection">A DepartmentNumberInfoCollection possibly containing duplicates.</param>
		/// <returns>A DepartmentNumberInfoCollection with all duplicates removed.</returns>
		public DepartmentNumberInfoCollection RemoveDuplicates(DepartmentNumberInfoCollection collection)
		{
			// Same as above for the info objects. Equality here is that of DepartmentNumberInfo.
			HashedSet set = new HashedSet(collection);

			DepartmentNumberInfoCollection returnCollection = new DepartmentNumberInfoCollection();

			foreach (DepartmentNumberInfo departmentnumberinfo in set)
			{
				returnCollection.Add(departmentnumberinfo);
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
			return "DepartmentNumberDAO";
		}
		#endregion
	}
}
