/*
 * Reads help-desk email request policies through the inherited Retrieve and Find and returns them
 * in typed collections, with one shared object handed out by Instance.
 */
using System;
using System.Collections;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Framework.ErrorHandling;
using Iesi.Collections;
using NHibernate;


namespace BrariVan.Core.DAO.HelpDesk
{
	public class EmailRequestPolicyDAO : BaseDAO<EmailRequestPolicy>
	{
		private EmailRequestPolicyDAO ()  { }

		private static EmailRequestPolicyDAO _instance;

		public static EmailRequestPolicyDAO Instance()
		{
			if ( _instance == null )
				_instance = new EmailRequestPolicyDAO();

			return _instance;
		}

		public EmailRequestPolicyCollection GetAll(DBSession session)
		{
			// A null id is passed to the inherited Retrieve, and its result is wrapped as it comes
			// back.
			return new EmailRequestPolicyCollection(Retrieve(session, null));
		}

		public EmailRequestPolicyCollection FindEmailRequestPoliciesByName(DBSession session, string policyName)
		{
			ArrayList parameters = new ArrayList();
			
			// The name is bound with an explicit NHibernate string type rather than leaving Find
			// to work the type out.
			NamedParameter policyNameParameter = new NamedParameter("policyName", policyName, NHibernateUtil.String);
			parameters.Add(policyNameParameter);
			
			return new EmailRequestPolicyCollection(Find(session, "EmailRequestPolicy.FindEmailRequestPoliciesByName", parameters));
		}

		public EmailRequestPolicyCollection FindAllEnabledEmailRequestPolicies(DBSession session)
		{
			// No parameters are added, so Find gets an empty list rather than null.
			ArrayList parameters = new ArrayList();
			
			return new EmailRequestPolicyCollection(Find(session, "EmailRequestPolicy.FindAllEnabledEmailRequestPolicies", parameters));
		}

		public EmailRequestPolicyCollection RemoveDuplicates(EmailRequestPolicyCollection collection)
		{
			// Policies collapse only when Equals and GetHashCode match, and the set gives no
			// guaranteed order.
			Iesi.Collections.HashedSet uniqueSet = new Iesi.Collections.HashedSet(collection);
			EmailRequestPolicyCollection uniqueCollection = new EmailRequestPolicyCollection();

			foreach(EmailRequestPolicy obj in uniqueSet)
				uniqueCollection.Add(obj);

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "EmailRequestPolicyDAO";
		}
	}

}
