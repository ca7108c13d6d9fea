using System.Collections;
using BrariVan.Core.BOM.Barcode;
using BrariVan.Core.DataAccess;
using Iesi.Collections;

namespace BrariVan.Core.DAO.Barcode 
{
	/// <summary>
	/// Implements data access logic for the AssetTagLink object.
	/// </summary>
	public class AssetTagLinkDAO: BaseDAO<AssetTagLink>
	{
		private static AssetTagLinkDAO _instance;

		/// <summary>
		/// No public construction!
		/// </summary>
		private AssetTagLinkDAO()
		{
		}

		#region Methods

		/// <summary>
		/// Gets the single instance of AssetTagLinkDAO.
		/// </summary>
		/// <returns>The single instance of AssetTagLinkDAO.</returns>
		public static AssetTagLinkDAO Instance()
		{
			if (_instance == null)
			{
				_instance = new AssetTagLinkDAO();
			}

			return _instance;
		}
		#endregion
		#region Retrieval
		
		/// <summary>
		/// Retrieves a AssetTagLink
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <returns>A AssetTagLink Collection.</returns>
		public AssetTagLinkCollection GetAll(DBSession session)
		{	
			// A bare null picks the IList overload, so every AssetTagLink is returned unpaged.
			return new AssetTagLinkCollection( this.Retrieve(session, null) );
		}
		#endregion
		#region User Defined Queries
		
		
		/// <summary>
		/// Gets an AssetTagLink by capture log ID.
		/// </summary>
		/// <param name="session">The DBSession to the database.</param>
		/// <param name="captureLogId">captureLogId.</param>
		/// <returns>The AssetTagLink.</returns>
		public AssetTagLink GetByCaptureLogId(DBSession session, int captureLogId)
		{
			ArrayList parameters = new ArrayList();
			NamedParameter captureLogIdParam = new NamedParameter("captureLogId", captureLogId);
			parameters.Add(captureLogIdParam);
	
			// Exactly one link per capture log is required. Zero matches throw
			// ObjectNotFoundException, and more than one throws MultipleObjectsFoundException.
			return this.Get(session, "AssetTagLink.GetByCaptureLogId", parameters);
		}
		#endregion
		#region Delete Duplicates
		
		/// <summary>
		/// Remove duplicate AssetTagLinks.
		/// </summary>
		/// <param name="collection">A AssetTagLinkCollection possibly containing duplicates.</param>
		/// <returns>A AssetTagLinkCollection with all duplicates removed.</returns>
		public AssetTagLinkCollection RemoveDuplicates(AssetTagLinkCollection collection)
		{
			// Links equal by Equals and GetHashCode collapse to one. The order of the result is
			// not guaranteed to match the input.
			HashedSet set = new HashedSet(collection);

			AssetTagLinkCollection returnCollection = new AssetTagLinkCollection();

			foreach (AssetTagLink assettaglink in set)
			{
				returnCollection.Add(assettaglink);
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
			return "AssetTagLinkDAO";
		}
		#endregion
	}
}
