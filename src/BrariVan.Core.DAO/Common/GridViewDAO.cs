/*
 * Loads and queries GridView records and their lighter GridViewInfo counterparts through one
 * shared DAO object obtained from Instance(). Full entities come from the BaseDAO helpers. Info
 * objects come from a DataAccess object taken from DataAccessFactory and disposed after each call.
 * The Find methods bind a grid key, a type or render type, and a technician id to named queries.
 * Convert turns an info back into a full GridView by reloading it from the info's Id, and the
 * RemoveDuplicates overloads collapse repeated entries in either kind of collection.
 */
using System;
using System.Collections;
using Iesi.Collections;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DataAccess;
using NHibernate;
using NHibernate.Type;

namespace BrariVan.Core.DAO.Common
{
    public class GridViewDAO : BaseDAO<GridView>
    {
        /// <summary>
        /// Holds the one instance handed out by Instance(); it stays null until the first call.
        /// </summary>
        private static GridViewDAO _instance = null;

        private GridViewDAO() : base() { }

        /// <summary>
        /// Creates the DAO on the first call and returns that same object on every later call, so
        /// callers share one instance; the private constructor keeps outside code from making more.
        /// </summary>
        public static GridViewDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new GridViewDAO();
            }
            return _instance;
        }

        /// <summary>
        /// Reloads the full GridView through the base Retrieve using the info's Id; a null info
        /// throws NullReferenceException before any lookup runs.
        /// </summary>
        public GridView Convert(DBSession session, GridViewInfo info)
        {
            return Retrieve(session, info.Id);
        }

        public GridViewInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess is created, so a null never reaches
            // the factory or the lookup.
            if (session == null) throw new ArgumentNullException("session");
            if (id == null) throw new ArgumentNullException("id");

            GridViewInfo info;
            // The using block disposes the DataAccess once the object is read, including when
            // RetrieveObject throws.
            using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // The cast lets null through, so if RetrieveObject returns null the method returns
                // null; an object of another type throws InvalidCastException.
                info = (GridViewInfo)da.RetrieveObject(session, typeof(GridViewInfo), id);
            }
            return info;
        }

        public GridViewCollection GetAll(DBSession session)
        {
            // Passes null as the second argument of the base Retrieve and wraps the returned list
            // in a typed collection.
            return new GridViewCollection(base.Retrieve(session, null));
        }

        public GridViewInfoCollection GetAllInfos(DBSession session)
        {
            GridViewInfoCollection infos;
            using (BrariVan.Core.DataAccess.DataAccess da = DataAccessFactory.GetInstance())
            {
                // Follows the same create, use and dispose pattern as RetrieveInfo; the list is
                // wrapped before the DataAccess is disposed.
                infos = new GridViewInfoCollection(da.RetrieveObjects(session, typeof(GridViewInfo)));
            }
            return infos;
        }

        public GridViewCollection FindViews(DBSession session, string gridKey, string type, int? technicianId)
        {
            // Parameter names must match the placeholders of the named query "GridView.FindViews".
            // Each value carries an explicit NHibernate type, so a null gridKey, type or
            // technicianId still has a declared type.
            ArrayList parameters = new ArrayList();
            NamedParameter gridKeyParam = new NamedParameter("gridKey", gridKey, NHibernateUtil.String);
            parameters.Add(gridKeyParam);

            NamedParameter typeParam = new NamedParameter("type", type, NHibernateUtil.String);
            parameters.Add(typeParam);
			
	        // technicianId is nullable and is bound as Int32 whether or not it holds a value.
	        NamedParameter techIdParam = new NamedParameter("technicianId", technicianId, NHibernateUtil.Int32);
            parameters.Add(techIdParam);

            return new GridViewCollection(base.Find(session, "GridView.FindViews", parameters));
        }

        /// <summary>
        /// Uses the same three-parameter pattern as FindViews, but filters on renderType and runs
        /// "GridView.FindRenderTypeViews".
        /// </summary>
        public GridViewCollection FindRenderTypeViews(DBSession session, string gridKey, string renderType, int? technicianId)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter gridKeyParam = new NamedParameter("gridKey", gridKey, NHibernateUtil.String);
            parameters.Add(gridKeyParam);

            NamedParameter renderTypeParam = new NamedParameter("renderType", renderType, NHibernateUtil.String);
            parameters.Add(renderTypeParam);

	        NamedParameter techIdParam = new NamedParameter("technicianId", technicianId, NHibernateUtil.Int32);
            parameters.Add(techIdParam);

            return new GridViewCollection(base.Find(session, "GridView.FindRenderTypeViews", parameters));
        }

        /// <summary>
        /// Binds the same parameters as FindViews but runs "GridView.FindViewInfos" and wraps the
        /// result in a GridViewInfoCollection instead of a GridViewCollection.
        /// </summary>
        public GridViewInfoCollection FindViewInfos(DBSession session, string gridKey, string type, int? technicianId)
        {
            ArrayList parameters = new ArrayList();
            NamedParameter gridKeyParam = new NamedParameter("gridKey", gridKey, NHibernateUtil.String);
            parameters.Add(gridKeyParam);

            NamedParameter typeParam = new NamedParameter("type", type, NHibernateUtil.String);
            parameters.Add(typeParam);
			
	        NamedParameter techIdParam = new NamedParameter("technicianId", technicianId, NHibernateUtil.Int32);
            parameters.Add(techIdParam);
            
            return new GridViewInfoCollection(base.Find(session, "GridView.FindViewInfos", parameters));
        }

        /// <summary>
        /// Copies the input into a HashedSet, which keeps one entry for each group of elements that
        /// GridView's Equals and GetHashCode treat as equal, then builds a new collection from the
        /// set. The input is left unchanged, the output order follows the set rather than the
        /// input, and an empty input gives an empty collection.
        /// </summary>
        public GridViewCollection RemoveDuplicates(GridViewCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            GridViewCollection newCollection = new GridViewCollection();
            foreach (GridView obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        /// <summary>
        /// Works like the GridView overload, with duplicates judged by GridViewInfo equality.
        /// </summary>
        public GridViewInfoCollection RemoveDuplicates(GridViewInfoCollection collection)
        {
            HashedSet hashedSet = new HashedSet(collection);
            GridViewInfoCollection newCollection = new GridViewInfoCollection();
            foreach (GridViewInfo obj in hashedSet)
            {
                newCollection.Add(obj);
            }
            return newCollection;
        }

        /// <summary>
        /// Returns the fixed class name.
        /// </summary>
        public override string ToString()
        {
            return "GridViewDAO";
        }
    }
}
