/*
 * Reads MetadataVersion objects through one lazily created shared instance. GetAll wraps the list
 * from the inherited Retrieve, and RemoveDuplicates filters a collection down to one element per
 * equal value.
 */
using Iesi.Collections;

using BrariVan.Core.BOM.Metadata;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Metadata {
    public class MetadataVersionDAO : BaseDAO<MetadataVersion> {
        private MetadataVersionDAO() {
        }

        private static MetadataVersionDAO _instance;

        public static MetadataVersionDAO Instance() {
            if (_instance == null) {
                _instance = new MetadataVersionDAO();
            }
            return _instance;
        }

        public MetadataVersionCollection GetAll(DBSession session) {
            return new MetadataVersionCollection(base.Retrieve(session, null));
        }

        public MetadataVersionCollection RemoveDuplicates(MetadataVersionCollection collection) {
			// Elements that are equal by Equals and GetHashCode are merged. The order of the
			// returned collection need not match the input.
			HashedSet set = new HashedSet(collection);
            MetadataVersionCollection filteredCollection = new MetadataVersionCollection();

            foreach (MetadataVersion instance in set) {
                filteredCollection.Add(instance);
            }

            return filteredCollection;
        }

        public override string ToString() {
            return "MetadataVersionDAO";
        }
    }
}
