namespace BrariVan.Core.DAO.Inventory
{
    using System;
    using System.Collections;

    using Iesi.Collections;

    using NHibernate;

    using BrariVan.Core.BOM;
    using BrariVan.Core.BOM.Enums;
    using BrariVan.Core.DAO;
    using BrariVan.Core.BOM.Inventory;
    using BrariVan.Core.DataAccess;

    /// <summary>A singleton implementation of a DAO for Item objects.</summary>
    public class ItemDAO : BaseDAO<Item>
    {
        /// <summary>
        /// Created lazily by Instance(); every caller after the first gets this same object.
        /// </summary>
        private static ItemDAO _instance;

        /// <summary>
        /// Private so that Instance() is the only way to obtain this DAO.
        /// </summary>
        private ItemDAO()
        {
        }

        /// <summary>Return the singleton instance.</summary>
        /// <returns>The singleton instance.</returns>
        public static ItemDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new ItemDAO();
            }
        
            return _instance;
        }

        #region Convert

        /// <summary>
        /// Loads the full Item that matches the ItemInfo's Id. A null info throws
        /// NullReferenceException before any query runs.
        /// </summary>
        public Item Convert(DBSession session, ItemInfo info)
        {
            return Retrieve(session, info.Id);
        }
        #endregion

        #region RetrieveInfo

        /// <summary>
        /// Returns the ItemInfo object with the given ID.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="id">The ID.</param>
        /// <returns>The object with the given ID, or null if it doesn't exist.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ItemInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess is obtained, so bad input never opens
            // one.
            if (session == null)
            {
                throw new System.ArgumentNullException("session");
            }

            if (id == null)
            {
                throw new System.ArgumentNullException("id");
            }

            ItemInfo o = null;

            // The DataAccess is disposed at the end of the block; o keeps the retrieved object, or
            // null, for the return.
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                o = (ItemInfo)dataAccess.RetrieveObject(session, typeof(ItemInfo), id);
            }

            return o;
        }
        #endregion

        #region GetAll

        /// <summary>
        /// Return all Item objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of Item objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ItemCollection GetAll(DBSession session)
        {
            return new ItemCollection(base.Retrieve(session, null));
        }
        #endregion

        #region GetAllInfos

        /// <summary>
        /// Return all ItemInfo objects.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <returns>A collection of ItemInfo objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ItemInfoCollection GetAllInfos(DBSession session)
        {
            ItemInfoCollection o = null;

            // The collection is built while the DataAccess is still open.
            using (DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                o = new ItemInfoCollection(dataAccess.RetrieveObjects(session, typeof(ItemInfo)));
            }

            return o;
        }
        #endregion

        #region FindBySerialNumber

        /// <summary>
        /// Searches for a Item by the value of the SerialNumber property.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="serialNumber">The value to match.</param>
        /// <returns>A collection of Item objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ItemCollection FindBySerialNumber(DBSession session, string serialNumber)
        {
            ArrayList parameters = new ArrayList();
            // The explicit String type lets NHibernate bind the parameter even when serialNumber
            // is null, since no type can be inferred from a null value.
            NamedParameter param = new NamedParameter("serialNumber", serialNumber, NHibernateUtil.String);
            parameters.Add(param);
            // The result is a collection because more than one Item can share a serial number.
            return new ItemCollection(Find(session, "Item.FindBySerialNumber", parameters));
        }
        #endregion

        #region FindByProduct
        /// <summary>
        /// Searches for a Item by the value of the Product property.
        /// </summary>
        /// <param name="session">An open database session.</param>
        /// <param name="product">The value to match.</param>
        /// <returns>A collection of Item objects.</returns>
        /// <exception cref="DataAccessException">Something went wrong during the
        /// query.</exception>
        public ItemCollection FindByProduct(DBSession session, string product)
        {
            ArrayList parameters = new ArrayList();
            // The explicit String type lets NHibernate bind the parameter even when product is
            // null.
            NamedParameter param = new NamedParameter("product", product, NHibernateUtil.String);
            parameters.Add(param);
            return new ItemCollection(Find(session, "Item.FindByProduct", parameters));
        }
        #endregion

        #region RemoveDuplicates

        /// <summary>
        /// Removes duplicate item objects (based on id).
        /// NOTE: This won't work correctly for item objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of item objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public ItemCollection RemoveDuplicates(ItemCollection collection)
        {
            // Equality of the Item objects decides what counts as a duplicate; the result does not
            // keep the input order.
            HashedSet set = new HashedSet(collection);
            ItemCollection newCo = new ItemCollection();
            foreach (Item o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }

        /// <summary>
        /// Removes duplicate item objects (based on id).
        /// NOTE: This won't work correctly for item objects w/o an id.
        /// </summary>
        /// <param name="collection">A collection of item objects.</param>
        /// <returns>A new collection without duplicates (based on the ids).</returns>
        public ItemInfoCollection RemoveDuplicates(ItemInfoCollection collection)
        {
            // The same rule applies to ItemInfo objects: their own Equals and GetHashCode decide
            // duplicates.
            HashedSet set = new HashedSet(collection);
            ItemInfoCollection newCo = new ItemInfoCollection();
            foreach (ItemInfo o in set)
            {
                newCo.Add(o);
            }
            return newCo;
        }
        #endregion


        public override string ToString()
        {
            return "ItemDAO";
        }
    }
}
