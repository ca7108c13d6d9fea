namespace BrariVan.Core.DAO.Inventory
{
    using System.Collections;

    using Iesi.Collections;

    using NHibernate;

    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Enums;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM.Inventory;
    using BrariVan.Core.DataAccess;

    /// <summary>A singleton implementation of a DAO for AssetComponentDefinition objects.</summary>
    public class AssetComponentDefinitionDAO : BaseDAO<AssetComponentDefinition>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static AssetComponentDefinitionDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private AssetComponentDefinitionDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static AssetComponentDefinitionDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new AssetComponentDefinitionDAO();
            }
        
            return _instance;
        }

        #region GetAll

        /// <summary>
        /// Return all AssetComponentDefinition objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of AssetComponentDefinition objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public AssetComponentDefinitionCollection GetAll(DBSession session)
        {
            // Per the summary, passing null instead of an id makes the base Retrieve return every
            // object.
            return new AssetComponentDefinitionCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Return all AssetComponentDefinition objects for a given system AssetType
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="systemAssetTypeId">The ID of the system asset type.</param>
        /// <returns>A collection of AssetComponentDefinition objects.</returns>
        public AssetComponentDefinitionCollection FindComponentsByAssetType(DBSession session, int systemAssetTypeId)
        {
            ArrayList parameters = new ArrayList();
            // The name "systemAssetTypeId" must match the parameter name used in the named query
            // "AssetComponentDefinition.FindComponentsByAssetType".
            NamedParameter param = new NamedParameter("systemAssetTypeId", systemAssetTypeId);
            parameters.Add(param);
            return new AssetComponentDefinitionCollection(Find(session, "AssetComponentDefinition.FindComponentsByAssetType", parameters));
        }

        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate AssetComponentDefinition objects (based on id).
        /// NOTE: This won't work correctly for AssetComponentDefinition objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of AssetComponentDefinition objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public AssetComponentDefinitionCollection RemoveDuplicates(AssetComponentDefinitionCollection collection)
        {
            // The set keeps one object per group of equal objects, as decided by their Equals and
            // GetHashCode; the input collection itself is not changed.
            HashedSet set = new HashedSet(collection);
            AssetComponentDefinitionCollection newCo = new AssetComponentDefinitionCollection();
            // The output follows the hash set's enumeration order, not the input order.
            foreach (AssetComponentDefinition o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "AssetComponentDefinitionDAO";
        }
    }
}
