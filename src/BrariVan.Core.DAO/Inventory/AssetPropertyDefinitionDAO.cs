/*
 * Data-access singleton for asset property definitions. It wraps results from the inherited
 * Retrieve and from two named queries in AssetPropertyDefinitionCollection, and it offers an
 * in-memory duplicate filter.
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
    public class AssetPropertyDefinitionDAO : BaseDAO<AssetPropertyDefinition>
    {
        #region Constructor / Singleton Instance

        private static AssetPropertyDefinitionDAO _instance;
        private AssetPropertyDefinitionDAO() { }
        public static AssetPropertyDefinitionDAO Instance()
        {
            if(_instance == null)
            {
                _instance = new AssetPropertyDefinitionDAO();
            }
            return _instance;
        }

        #endregion

        public AssetPropertyDefinitionCollection GetAll(DBSession session)
        {
            return new AssetPropertyDefinitionCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Runs the named query with an empty parameter list; that query decides which related data
        /// gets loaded.
        /// </summary>
        public AssetPropertyDefinitionCollection GetAllFullyLoaded(DBSession session)
        {
            ArrayList parms = new ArrayList();
            return new AssetPropertyDefinitionCollection(Find(session, "AssetPropertyDefinition.GetAllFullyLoaded", parms));
        }

        /// <summary>
        /// Binds id with an inferred type and description with NHibernate's string type given
        /// explicitly, so the description parameter has a type even when its value is null; both
        /// names must match the named query.
        /// </summary>
        public AssetPropertyDefinitionCollection FindPropertyDefinitions(DBSession session, int id, string description)
        {
            ArrayList parms = new ArrayList();
            NamedParameter p1 = new NamedParameter("id", id);
            parms.Add(p1);

            NamedParameter p2 = new NamedParameter("description", description, NHibernateUtil.String);
            parms.Add(p2);

            return new AssetPropertyDefinitionCollection(Find(session, "AssetPropertyDefinition.FindPropertyDefinitions", parms));
        }

        /// <summary>
        /// Merges definitions that are equal by their own Equals and GetHashCode into one entry;
        /// the order follows the hash set.
        /// </summary>
        public AssetPropertyDefinitionCollection RemoveDuplicates(AssetPropertyDefinitionCollection collection)
        {
            HashedSet hashSet = new HashedSet(collection);
            AssetPropertyDefinitionCollection retCollection = new AssetPropertyDefinitionCollection();
            foreach (AssetPropertyDefinition apDef in hashSet)
            {
                retCollection.Add(apDef);
            }

            return retCollection;
        }

        public override string ToString()
        {
            return "AssetPropertyDefinitionDAO";
        }
    }
}
