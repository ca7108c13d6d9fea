/*
 * Reads Metadata objects through one shared instance. It offers the full list from the inherited
 * Retrieve and the subset returned by the named query Metadata.FindAllMaintainedInCache.
 * RemoveDuplicates collapses equal entries in a collection.
 */
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM.Metadata;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Metadata {
    public class MetadataDAO : BaseDAO<BrariVan.Core.BOM.Metadata.Metadata> {
        private MetadataDAO() {
        }

        private static MetadataDAO _instance;

        public static MetadataDAO Instance() {
            if (_instance == null) {
                _instance = new MetadataDAO();
            }
            return _instance;
        }

        public MetadataCollection GetAll(DBSession session) {
            return new MetadataCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// The named query takes no parameters, so an empty list is passed.
        /// </summary>
        public MetadataCollection FindAllMaintainedInCache(DBSession session) {
            ArrayList parameterList = new ArrayList();
            return new MetadataCollection(Find(session, "Metadata.FindAllMaintainedInCache", parameterList));
        }

        public MetadataCollection RemoveDuplicates(MetadataCollection collection) {
			// Keeps one element per group that compares equal through Equals and GetHashCode. The
			// output order follows the set, not the input.
			HashedSet set = new HashedSet(collection);
            MetadataCollection filteredCollection = new MetadataCollection();

            foreach (BrariVan.Core.BOM.Metadata.Metadata instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "MetadataDAO";
        }
    }
}
