/*
 * Gives access to CapturedFile entities through one shared, lazily created instance over
 * BaseDAO<CapturedFile>. Base query results are wrapped in CapturedFileCollection, and a hash-set
 * pass can remove repeated entities.
 */
using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    public class CapturedFileDAO : BaseDAO<CapturedFile>
    {
        #region Singleton

        private static CapturedFileDAO _instance;
        private CapturedFileDAO()
        {
        }

        /// <summary>
        /// Creates the DAO on the first call and returns that same object on later calls.
        /// </summary>
        public static CapturedFileDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new CapturedFileDAO();
            }
            return _instance;
        }

        #endregion

        #region Public Methods

        public CapturedFileCollection GetAll(DBSession session)
        {
            // Calls the base Retrieve with a null second argument and wraps its list in a typed
            // collection.
            return new CapturedFileCollection(base.Retrieve(session, null));
        }

        #endregion

        #region Hibernate Specific

        /// <summary>
        /// Returns a new collection with one entity per Equals/GetHashCode match, in hash-set
        /// order; the input collection is not changed.
        /// </summary>
        public CapturedFileCollection RemoveDuplicates(CapturedFileCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            CapturedFileCollection retval = new CapturedFileCollection();
            foreach (CapturedFile entity in set)
            {
                retval.Add(entity);
            }

            return retval;
        }
        #endregion

        #region object Member Overrides

        public override string ToString()
        {
            return "CapturedFileDAO";
        }

        #endregion

    }
}
