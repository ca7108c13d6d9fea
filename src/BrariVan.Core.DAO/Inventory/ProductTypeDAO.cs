/*
 * Data-access singleton for product types. It loads ProductType entities through the inherited
 * Retrieve, Get and Find, and it loads ProductTypeInfo records through a disposable DataAccess
 * from DataAccessFactory. Lookups by name return either one entity or a collection of info
 * records, and the RemoveDuplicates overloads filter either kind in memory.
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
    public class ProductTypeDAO : BaseDAO<ProductType>
    {
        #region Constructor / Singleton Instance

        private static ProductTypeDAO _instance;
        private ProductTypeDAO() { }
        public static ProductTypeDAO Instance()
        {
            if(_instance == null)
            {
                _instance = new ProductTypeDAO();
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Fetches the full entity by the info's Id; info must not be null.
        /// </summary>
        public ProductType Convert(DBSession session, ProductTypeInfo info)
        {
            return Retrieve(session, info.Id);
        }

        public ProductTypeInfo RetrieveInfo(DBSession session, object id)
        {
            #region Parameter Validation
            // Validation runs before the DataAccess is created, so a bad call opens nothing.
            if(session == null)
            {
                throw new ArgumentNullException("session");
            }

            if(id == null)
            {
                throw new ArgumentNullException("id");
            }
            #endregion

            ProductTypeInfo info;
            // Disposed at the end of the using block; the result is cast to ProductTypeInfo.
            using(DataAccess.DataAccess da = DataAccess.DataAccessFactory.GetInstance())
            {
                info = (ProductTypeInfo) da.RetrieveObject(session, typeof(ProductTypeInfo), id);
            }
            return info;
        }

        public ProductTypeCollection GetAll(DBSession session)
        {
            return new ProductTypeCollection(Retrieve(session, null));
        }

        public ProductTypeInfoCollection GetAllInfos(DBSession session)
        {
            ProductTypeInfoCollection coll;
            using(DataAccess.DataAccess da = DataAccess.DataAccessFactory.GetInstance())
            {
                coll = new ProductTypeInfoCollection(da.RetrieveObjects(session, typeof(ProductTypeInfo)));
            }
            return coll;
        }

        /// <summary>
        /// Takes a name instead of a query and forwards to the query-based Get with
        /// ProductType.GetByName, returning a single entity.
        /// </summary>
        public ProductType Get(DBSession session, string name)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("name", name, NHibernateUtil.String);
            parms.Add(p1);
            return Get(session, "ProductType.GetByName", parms);
        }

        public ProductTypeInfoCollection FindByName(DBSession session, string productTypeName)
        {
            ArrayList parms = new ArrayList();
            // Bound as productName rather than the argument's own name, because this must match
            // the parameter name in the ProductType.FindByName query.
            NamedParameter p1 = new NamedParameter("productName", productTypeName, NHibernateUtil.String);
            parms.Add(p1);
            return new ProductTypeInfoCollection(Find(session, "ProductType.FindByName", parms));
        }

        /// <summary>
        /// Keeps one copy of each product type that is equal by Equals and GetHashCode; the result
        /// order follows the hash set.
        /// </summary>
        public ProductTypeCollection RemoveDuplicates(ProductTypeCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            ProductTypeCollection retCollection = new ProductTypeCollection();
            foreach (ProductType productType in hashSet)
            {
                retCollection.Add(productType);
            }

            return retCollection;
        }

        /// <summary>
        /// Same filtering as the overload above, applied to info records.
        /// </summary>
        public ProductTypeInfoCollection RemoveDuplicates(ProductTypeInfoCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            ProductTypeInfoCollection retCollection = new ProductTypeInfoCollection();
            foreach (ProductTypeInfo productType in hashSet)
            {
                retCollection.Add(productType);
            }

            return retCollection;
        }

        public override string ToString()
        {
            return "ProductTypeDAO";
        }
    }
}
