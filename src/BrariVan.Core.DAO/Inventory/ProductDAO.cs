/*
 * Loads and queries Product records and their ProductInfo counterparts through one shared DAO from
 * Instance(). Full entities come from BaseDAO helpers, including the named queries used by Get and
 * FindByName. Info objects come from a DataAccess object that is created and disposed within each
 * call. Convert reloads a full Product from an info's Id, and two RemoveDuplicates overloads
 * collapse repeated entries in either kind of collection.
 */
using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Inventory
{
    public class ProductDAO : BaseDAO<Product>
    {
        private static ProductDAO _instance = null;

        private ProductDAO() : base() { }

        /// <summary>
        /// Created lazily on the first call and reused after that.
        /// </summary>
        public static ProductDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new ProductDAO();
            }
            return _instance;
        }

        /// <summary>
        /// Reloads the full Product through the base Retrieve using the info's Id; a null info
        /// throws NullReferenceException before any lookup.
        /// </summary>
        public Product Convert(DBSession session, ProductInfo info)
        {
            return Retrieve(session, info.Id);
        }

        public ProductInfo RetrieveInfo(DBSession session, object id)
        {
            // Arguments are checked before any DataAccess is created.
            if (session == null) throw new ArgumentNullException("session");
            if (id == null) throw new ArgumentNullException("id");

            ProductInfo info;
            // The using block disposes the DataAccess after the read, including when it throws.
            using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // A null result passes through the cast; an object of another type throws
                // InvalidCastException.
                info = (ProductInfo)da.RetrieveObject(session, typeof(ProductInfo), id);
            }
            return info;
        }

        public ProductCollection GetAll(DBSession session)
        {
            return new ProductCollection(base.Retrieve(session, null));
        }

        public ProductInfoCollection GetAllInfos(DBSession session)
        {
            ProductInfoCollection infos;
            using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // Wraps the RetrieveObjects result before the DataAccess is disposed.
                infos = new ProductInfoCollection(da.RetrieveObjects(session, typeof(ProductInfo)));
            }
            return infos;
        }

        public Product Get(DBSession session, string productDescription, string productType)
        {
            ArrayList parameters = new ArrayList();
            // Both values are bound as strings with an explicit type, so a null description or
            // type is still typed; they are matched by name in "Product.GetByTypeAndName", not by
            // the order they are added.
            NamedParameter param = new NamedParameter("productDescription", productDescription, NHibernateUtil.String);
            parameters.Add(param);
            NamedParameter param2 = new NamedParameter("productType", productType, NHibernateUtil.String);
            parameters.Add(param2);

            // The base Get returns a single Product rather than a collection.
            return base.Get(session, "Product.GetByTypeAndName", parameters);

        }

        public ProductCollection FindByName(DBSession session, string productName)
        {
            ArrayList parameters = new ArrayList();
            // The name "productName" must match the placeholder in "Product.FindByName".
            NamedParameter productNameParam = new NamedParameter("productName", productName, NHibernateUtil.String);
            parameters.Add(productNameParam);

            return new ProductCollection(base.Find(session, "Product.FindByName", parameters));
        }

        /// <summary>
        /// Deduplicates through a HashedSet using Product's Equals and GetHashCode; the output
        /// order follows the set.
        /// </summary>
        public ProductCollection RemoveDuplicates(ProductCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            ProductCollection newCollection = new ProductCollection();
            foreach (Product obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        /// <summary>
        /// Works like the Product overload, with duplicates judged by ProductInfo equality.
        /// </summary>
        public ProductInfoCollection RemoveDuplicates(ProductInfoCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            ProductInfoCollection newCollection = new ProductInfoCollection();
            foreach (ProductInfo obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        public override string ToString()
        {
            return "ProductDAO";
        }
    }
}
