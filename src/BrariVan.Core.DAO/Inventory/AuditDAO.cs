/*
 * Provides data access for Audit entities and their lighter AuditInfo form through one shared
 * instance built on BaseDAO<Audit>. Entity reads go through the base Retrieve and Find methods,
 * and named queries return single counts for an asset id. Info reads open a DataAccess from
 * DataAccessFactory that lasts only for that call. Reads take a DBSession from the caller rather
 * than holding one, so the caller owns the session and its lifetime. RemoveDuplicates can
 * afterwards drop repeated entries from a returned collection.
 */
using System;
using System.Collections;

using Iesi.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Inventory
{
    public class AuditDAO : BaseDAO<Audit>
    {
        #region Singleton

        /// <summary>
        /// Static, so the one instance created by Instance is shared by every caller for the life
        /// of the process.
        /// </summary>
        private static AuditDAO _instance;
        /// <summary>
        /// Private, so instances come only from Instance.
        /// </summary>
        private AuditDAO()
        {
        }

        /// <summary>
        /// Creates the DAO on the first call; every later call returns that same object.
        /// </summary>
        public static AuditDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new AuditDAO();
            }
            return _instance;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the full Audit behind a summary by passing info.Id to the base Retrieve; a null
        /// info throws NullReferenceException before any read.
        /// </summary>
        public Audit Convert(DBSession session, AuditInfo info)
        {
            return Retrieve(session, info.Id);
        }

        /// <summary>
        /// Both arguments are checked first, so a null fails here with ArgumentNullException rather
        /// than deeper inside data access.
        /// </summary>
        public AuditInfo RetrieveInfo(DBSession session, object id)
        {
            if (session == null) throw new ArgumentNullException("session");
            if (id == null) throw new ArgumentNullException("id");

            AuditInfo retval;
            // The DataAccess is disposed when the block ends, so it lives only for this read; the
            // caller's session is not disposed here.
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // Hard cast: a result of another type throws InvalidCastException, while a null
                // result is returned as null.
                retval = (AuditInfo)dataAccess.RetrieveObject(session, typeof(AuditInfo), id);
            }
            
            return retval;
        }

        public AuditCollection GetAll(DBSession session)
        {
            // The base Retrieve is called with a null second argument, and its list is wrapped in
            // a typed collection.
            return new AuditCollection(base.Retrieve(session, null));
        }

        public AuditInfoCollection GetAllInfos(DBSession session)
        {
            AuditInfoCollection collection;
            using (BrariVan.Core.DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                IList list = dataAccess.RetrieveObjects(session, typeof(AuditInfo));

                // The list is wrapped before the DataAccess is disposed at the end of the block.
                collection = new AuditInfoCollection(list);
            }

            return collection;
        }

        /// <summary>
        /// Runs the named query "Audit.GetAuditCount" for one asset and expects its first result
        /// element to hold the count.
        /// </summary>
        public int GetAuditCount(DBSession session, int AssetId)
        {
            ArrayList parameters = new ArrayList();
            // Bound by the name "AssetId", so this string has to match the placeholder in the
            // named query.
            NamedParameter assetIdParam = new NamedParameter("AssetId", AssetId);
            parameters.Add(assetIdParam);
            IList list = base.Find(session, "Audit.GetAuditCount", parameters);
            // Convert.ToInt32 turns a numeric result such as a long 7 into 7 and a null into 0; an
            // empty result list fails on the index instead.
            return System.Convert.ToInt32(list[0]);
        }


        /// <summary>
        /// Same steps as GetAuditCount, against the query "Audit.GetLicensedAuditCount".
        /// </summary>
        public int GetLicensedAuditCount(DBSession session, int AssetId)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter assetId = new NamedParameter("AssetId", AssetId);
            parameters.Add(assetId);
            IList list = base.Find(session, "Audit.GetLicensedAuditCount", parameters);
            return System.Convert.ToInt32(list[0]);
        }

        #endregion

        #region Hibernate Specific

        /// <summary>
        /// The HashedSet keeps one element per Equals/GetHashCode match, then a new collection is
        /// filled from it; for [a, b, a] the result holds a and b. The input is left unchanged, and
        /// output order follows the set, not the input.
        /// </summary>
        public AuditCollection RemoveDuplicates(AuditCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditCollection retval = new AuditCollection();
            foreach (Audit entity in set)
            {
                retval.Add(entity);
            }

            return retval;
        }

        /// <summary>
        /// Same hash-set pass as the Audit overload, applied to AuditInfo summaries.
        /// </summary>
        public AuditInfoCollection RemoveDuplicates(AuditInfoCollection collection)
        {
            // Iesi includes the HashSet as of the 2.0 release
            // but Hibernate ships with 1.01; we'll have to do this
            // for now to get a well-delimited list
            var set = new HashedSet(collection);
            AuditInfoCollection retval = new AuditInfoCollection();
            foreach (AuditInfo info in set)
            {
                retval.Add(info);
            }

            return retval;
        }

        #endregion

        #region object Member Overrides

        /// <summary>
        /// Returns a fixed name for the DAO.
        /// </summary>
        public override string ToString()
        {
            return "AuditDAO";
        }

        #endregion
    }
}
