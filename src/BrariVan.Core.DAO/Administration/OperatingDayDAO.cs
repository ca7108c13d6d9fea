/*
 * Data access for OperatingDay records. A lazily created shared instance lists every row through
 * BaseDAO.Retrieve and wraps the IList in an OperatingDayCollection. It can also strip equal items
 * from such a collection.
 */
using System.Collections;
using Iesi.Collections;

using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Administration
{
    public class OperatingDayDAO : BaseDAO<OperatingDay>
    {
        #region singleton pattern

        private static OperatingDayDAO _instance;

        private OperatingDayDAO()
        {
        }

        /// <summary>
        /// Built on the first call, then reused for the life of the process.
        /// </summary>
        public static OperatingDayDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new OperatingDayDAO();
            }
            return _instance;
        }

        #endregion

        public OperatingDayCollection GetAll(DBSession session)
        {
            IList operatingDays = Retrieve(session, null);

            return new OperatingDayCollection(operatingDays);
        }

        public OperatingDayCollection RemoveDuplicates(OperatingDayCollection collection)
        {
            // Equality here comes from OperatingDay's Equals and GetHashCode, and the output order
            // follows the set, not the input.
            HashedSet hs = new HashedSet(collection);

            OperatingDayCollection uniqueCollection = new OperatingDayCollection();

            foreach (OperatingDay o in hs)
            {
                uniqueCollection.Add(o);
            }

            return uniqueCollection;
        }

        public override string ToString()
        {
            return "OperatingDayDAO";
        }
    }
}
