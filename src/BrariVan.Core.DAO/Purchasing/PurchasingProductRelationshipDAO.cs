/*
 * Maps a product's description and type to a purchasing product relationship through one shared
 * instance. GetAll wraps the base Retrieve result. Get binds both strings to the named query
 * "PurchasingProductRelationship.GetByTypeAndName" and returns one match. RemoveDuplicates copies
 * a collection through a hash set.
 */
using System;
using System.Collections;
using Iesi.Collections;
using NHibernate;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.Purchasing;

namespace BrariVan.Core.DAO.Purchasing
{
	public class PurchasingProductRelationshipDAO : BaseDAO<PurchasingProductRelationship>
	{
		/// <summary>
		/// Created on the first Instance call and returned to every caller afterwards.
		/// </summary>
		static private PurchasingProductRelationshipDAO _instance=null;

		private PurchasingProductRelationshipDAO()
		{
		}

		static public PurchasingProductRelationshipDAO Instance()
		{
			if(_instance==null)
			{
				_instance=new PurchasingProductRelationshipDAO();
			}
			return _instance;
		}

		public PurchasingProductRelationshipCollection GetAll(DBSession session)
		{
			return new PurchasingProductRelationshipCollection(Retrieve(session, null));
		}

		public PurchasingProductRelationship Get(DBSession session, string productDescription, string productType)
		{
			ArrayList parameters=new ArrayList();

			// Both values are bound by name with an explicit string type. The query looks up
			// parameters by name, so the order they are added in does not matter.
			NamedParameter productDescriptionParam=new NamedParameter("productDescription", productDescription, NHibernateUtil.String);
			parameters.Add(productDescriptionParam);

			NamedParameter productTypeParam=new NamedParameter("productType", productType, NHibernateUtil.String);
			parameters.Add(productTypeParam);
			return base.Get(session, "PurchasingProductRelationship.GetByTypeAndName", parameters);
		}

		public PurchasingProductRelationshipCollection RemoveDuplicates(PurchasingProductRelationshipCollection collection)
		{
			// Elements equal by Equals and GetHashCode collapse to one. The result follows set
			// order, not input order.
			HashedSet set=new HashedSet(collection);
			PurchasingProductRelationshipCollection tempCollection=new PurchasingProductRelationshipCollection();
			foreach(PurchasingProductRelationship t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}

		public override string ToString()
		{
			return "PurchasingProductRelationshipDAO";
		}
	}
}
