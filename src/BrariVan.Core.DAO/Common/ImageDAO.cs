/*
 * Gives shared access to Image records. Instance() hands out one lazily created DAO, GetAll wraps
 * the base Retrieve result in an ImageCollection, and RemoveDuplicates rebuilds a collection with
 * repeated images removed.
 */
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Common
{
    public class ImageDAO : BaseDAO<Image>
    {
        private static ImageDAO _instance = null;

        private ImageDAO() : base() { }

        /// <summary>
        /// Built on the first call; every later call returns the same object.
        /// </summary>
        public static ImageDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new ImageDAO();
            }
            return _instance;
        }

        public ImageCollection GetAll(DBSession session)
        {
            return new ImageCollection(base.Retrieve(session, null));
        }

        /// <summary>
        /// Duplicates are judged by Image's Equals and GetHashCode through a HashedSet; the result
        /// is a new collection whose order follows the set, not the input.
        /// </summary>
        public ImageCollection RemoveDuplicates(ImageCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            ImageCollection newCollection = new ImageCollection();
            foreach (Image obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "ImageDAO";
        }
    }
}
