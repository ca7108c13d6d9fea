/*
 * Data-access singleton for asset types. AssetType entities come through the inherited Retrieve
 * and Find and through named queries. AssetTypeInfo records are read through a DataAccess instance
 * from DataAccessFactory that is disposed after each call. Convert turns an info back into its
 * entity by id, and GetRoots, FindByName and FindByNameAndParent each run one named query on the
 * caller's session.
 */
using System;

using NHibernate;
using NHibernate.Type;

using System.Collections;

using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

using Iesi.Collections;

namespace BrariVan.Core.DAO.Inventory
{
    public class AssetTypeDAO : BaseDAO<AssetType>
    {
        #region Constructor / Singleton Instance

        private static AssetTypeDAO _instance;
        private AssetTypeDAO() { }
        public static AssetTypeDAO Instance()
        {
            if(_instance == null)
            {
                _instance = new AssetTypeDAO();
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Loads the entity for info.Id; a null info throws NullReferenceException.
        /// </summary>
        public AssetType Convert(DBSession session, AssetTypeInfo info)
        {
            return Retrieve(session, info.Id);
        }

        public AssetTypeInfo RetrieveInfo(DBSession session, object id)
        {
            #region Parameter Validation
            // Checked before any data access is opened; a null argument throws an
            // ArgumentNullException carrying its name.
            if(session == null)
            {
                throw new ArgumentNullException("session");
            }

            if(id == null)
            {
                throw new ArgumentNullException("id");
            }
            #endregion
            
            AssetTypeInfo info;
            // The using block disposes the DataAccess after the read; the cast expects the
            // returned object to be an AssetTypeInfo.
            using(DataAccess.DataAccess da = DataAccess.DataAccessFactory.GetInstance())
            {
                info = (AssetTypeInfo) da.RetrieveObject(session, typeof(AssetTypeInfo), id);
            }
            return info;
        }

        public AssetTypeCollection GetAll(DBSession session)
        {
            return new AssetTypeCollection(Retrieve(session, null));
        }

        public AssetTypeInfoCollection GetAllInfos(DBSession session)
        {
            AssetTypeInfoCollection coll;
            using(DataAccess.DataAccess da = DataAccess.DataAccessFactory.GetInstance())
            {
                coll = new AssetTypeInfoCollection(da.RetrieveObjects(session, typeof(AssetTypeInfo)));
            }
            return coll;
        }

        public AssetTypeCollection GetRoots(DBSession session)
        {
            ArrayList parms = new ArrayList();
            // No parameters are bound; the named query defines what counts as a root.
            return new AssetTypeCollection(Find(session, "AssetType.GetRoots", parms));
        }

        public AssetTypeCollection FindByName(DBSession session, string name)
        {
            ArrayList parms = new ArrayList();
            // The string type is given explicitly instead of being inferred from the value.
            NamedParameter p1 = new NamedParameter("name", name, NHibernateUtil.String);
            parms.Add(p1);
            return new AssetTypeCollection(Find(session, "AssetType.FindByName", parms));
        }

        public AssetTypeCollection FindByNameAndParent(DBSession session,
                                                       string name,
                                                       object parent)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("name", name, NHibernateUtil.String);
            parms.Add(p1);
            // parent is typed as object and bound without an explicit NHibernate type, so its type
            // is inferred from whatever value is passed, while name keeps the explicit string
            // type.
            NamedParameter p2 = new NamedParameter("parent", parent);
            parms.Add(p2);

            return new AssetTypeCollection(Find(session, "AssetType.FindByNameAndParent", parms));
        }

        /// <summary>
        /// Both overloads keep one copy of each element that is equal by Equals and GetHashCode,
        /// with the order set by the hash set.
        /// </summary>
        public AssetTypeCollection RemoveDuplicates(AssetTypeCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            AssetTypeCollection retCollection = new AssetTypeCollection();
            foreach (AssetType assetType in hashSet)
            {
                retCollection.Add(assetType);
            }

            return retCollection;
        }

        public AssetTypeInfoCollection RemoveDuplicates(AssetTypeInfoCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            AssetTypeInfoCollection retCollection = new AssetTypeInfoCollection();
            foreach (AssetTypeInfo assetType in hashSet)
            {
                retCollection.Add(assetType);
            }

            return retCollection;
        }

        public override string ToString()
        {
            return "AssetTypeDAO";
        }
    }
}
