using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
	/// <summary>
	/// Implements data access logic for the Vendor object.
	/// </summary>
	public class VendorDAO: BaseDAO<Vendor>
	{
		private static VendorDAO _instance;

		/// <summary>
		/// No public construction!
		/// </summary>
		private VendorDAO()
		{
		}

		#region Methods

		/// <summary>
		/// Gets the single instance of VendorDAO.
		/// </summary>
		/// <returns>The single instance of VendorDAO.</returns>
		public static VendorDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new VendorDAO();
			}

			return _instance;
		}
		
		/// <summary>
		/// Converts a Vendor Info object to a Vendor object.
		/// </summary>
		/// <param name="info">Info object to convert.</param>
		/// <returns>The Vendor object.</returns>
		public Vendor Convert(DBSession session, VendorInfo info)
		{
			// The full Vendor is read again by the info's Id. A null info throws
			// NullReferenceException, and a null Id throws ArgumentNullException.
			return this.Retrieve(session, info.Id);
		}

		/// <summary>
		/// Retrieves a VendorInfo from the database by its id.
		/// </summary>
		/// <param name="session">The Database session.</param>
		/// <param name="id">The id of the VendorInfo.</param>
		/// <returns>An VendorInfo object.</returns>
		public VendorInfo RetrieveInfo(DBSession session, object id)
		{
			if (session == null) { throw new ArgumentNullException("session"); }
			if (id == null) { throw new ArgumentNullException("id"); }
			
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				// Returning from inside the using still disposes the DataAccess after the value
				// has been read.
				return (VendorInfo)da.RetrieveObject(session, typeof(VendorInfo), id);
			}
		}

		#endregion
		#region Retrieval
		
		/// <summary>
		/// Retrieves a Vendor
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A Vendor Collection.</returns>
		public VendorCollection GetAll(DBSession session)
		{	
			// A bare null picks the IList overload, so this lists all vendors with no filter or
			// paging.
			return new VendorCollection( this.Retrieve(session, null) );
		}

		/// <summary>
		/// Gets all VendorInfos.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A collection of VendorInfo objects.</returns>
		public VendorInfoCollection GetAllInfos(DBSession session)
		{
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				// The collection is built before the DataAccess is disposed.
				return new VendorInfoCollection(da.RetrieveObjects(session, typeof(VendorInfo)));
			}
		}

		#endregion
		#region User Defined Queries
		
		
		/// <summary>
		/// Retrieves a Vendor by Name.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="name">The Name of the Vendor.</param>
		/// <returns>The Vendor.</returns>
		public Vendor Get(DBSession session, string name)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter nameParam = new NamedParameter("name", name, NHibernate.NHibernateUtil.String);
			parameters.Add(nameParam);
	
			return this.Get(session, "Vendor.GetByName", parameters);
		}
		
		
		/// <summary>
		/// Finds a Vendor by Name.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="vendorName">The Name of the Vendor.</param>
		/// <returns>The Vendor.</returns>
		public VendorCollection FindByName(DBSession session, string vendorName)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter vendorNameParam = new NamedParameter("vendorName", vendorName, NHibernate.NHibernateUtil.String);
			parameters.Add(vendorNameParam);
	
			// Unlike Get, no match gives an empty collection rather than an exception.
			return new VendorCollection( this.Find(session, "Vendor.FindByName", parameters) );
		}
		
		#endregion
		#region Delete Duplicates
		
		/// <summary>
		/// Remove duplicate Vendors.
		/// </summary>
		/// <param name="collection">A VendorCollection possibly containing duplicates.</param>
		/// <returns>A VendorCollection with all duplicates removed.</returns>
		public VendorCollection RemoveDuplicates(VendorCollection collection)
		{
			// Vendors equal by Equals and GetHashCode collapse to one. The output order is not
			// guaranteed.
			HashedSet set = new HashedSet(collection);

			VendorCollection returnCollection = new VendorCollection();

			foreach (Vendor vendor in set)
			{
				returnCollection.Add(vendor);
			}

			return returnCollection;
		}
		
		/// <summary>
		/// Remove duplicate VendorInfos.
		/// </summary>
		/// <param name="collection">A VendorInfoCollection possibly containing duplicates.</param>
		/// <returns>A VendorInfoCollection with all duplicates removed.</returns>
		public VendorInfoCollection RemoveDuplicates(VendorInfoCollection collection)
		{
			// VendorInfos equal by Equals and GetHashCode collapse to one. The output order is not
			// guaranteed.
			HashedSet set = new HashedSet(collection);

			VendorInfoCollection returnCollection = new VendorInfoCollection();

			foreach (VendorInfo vendorinfo in set)
			{
				returnCollection.Add(vendorinfo);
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
			return "VendorDAO";
		}
		#endregion
	}
}
