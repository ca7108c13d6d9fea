/*
 * Looks up notification templates through one shared instance obtained from Instance. GetAll wraps
 * the base Retrieve result in a TemplateCollection. GetTemplate runs a named query keyed by
 * template name and recipient type. RemoveDuplicates returns a new collection with repeated
 * templates dropped.
 */
using System;
using System.Collections;
using BrariVan.Core.BOM.Notification;
using BrariVan.Core.DataAccess;
using NHibernate;
using Iesi.Collections;

namespace BrariVan.Core.DAO.Notification
{
	public class TemplateDAO : BaseDAO<Template>
	{
		/// <summary>
		/// Set on the first call to Instance and reused afterwards, so every caller shares one
		/// TemplateDAO.
		/// </summary>
		static private TemplateDAO _instance;

        private TemplateDAO()
            : base()
        {
        }

        static public TemplateDAO Instance()
		{
			if(_instance == null)
			{
				_instance = new TemplateDAO();
			}
			return _instance;
		}


		public TemplateCollection GetAll(DBSession session)
		{
			return new TemplateCollection(Retrieve(session, null));
		}

        public Template GetTemplate(DBSession session, string templateName, int recipientType)
        {
            ArrayList parameters = new ArrayList();

            // The name is bound with an explicit NHibernate string type. The recipient type below
            // is given no type and is passed as a plain int.
            NamedParameter templateNameParam = new NamedParameter("templateName", templateName, NHibernateUtil.String);
            parameters.Add(templateNameParam);

            NamedParameter recipientTypeParam = new NamedParameter("recipientType", recipientType);
            parameters.Add(recipientTypeParam);

            // base.Get returns a single Template for the named query "Template.GetTemplate", with
            // both parameters bound by name.
            return base.Get(session, "Template.GetTemplate", parameters);
        }

		public TemplateCollection RemoveDuplicates(TemplateCollection collection)
		{
			// The set drops elements that are equal by Template's Equals and GetHashCode. The
			// copy's order follows the set, not the input.
			HashedSet set = new HashedSet(collection);
			TemplateCollection tempCollection = new TemplateCollection();
			foreach(Template t in set)
			{
				tempCollection.Add(t);
			}
			return tempCollection;
		}

		public override string ToString()
		{
			return "TemplateDAO";
		}
	}
}
