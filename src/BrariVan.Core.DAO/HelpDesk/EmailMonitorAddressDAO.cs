/*
 * Loads help-desk email monitor addresses, either as full entities through the inherited Retrieve
 * and Find or as lighter info records read straight through a DataAccess object. Callers get one
 * shared object from Instance, and every query method works inside the DBSession it is given.
 * Results come back in typed collections, and RemoveDuplicates collapses entries that compare
 * equal.
 */
using System;
using System.Collections;
using BrariVan.Core.DataAccess;
using BrariVan.Core.BOM.HelpDesk;
using BrariVan.Framework.ErrorHandling;
using Iesi.Collections;


namespace BrariVan.Core.DAO.HelpDesk
{
	public class EmailMonitorAddressDAO : BaseDAO<EmailMonitorAddress>
	{
		private EmailMonitorAddressDAO ()  { }

		private static EmailMonitorAddressDAO _instance;

		public static EmailMonitorAddressDAO Instance()
		{
			if ( _instance == null )
				_instance = new EmailMonitorAddressDAO();

			return _instance;
		}

		public EmailMonitorAddress Convert(DBSession session, EmailMonitorAddressInfo info)
		{
			// Only info.Id is read and the entity is reloaded through the session, so a null info
			// throws NullReferenceException before any lookup.
			return Retrieve(session, info.Id); 
		}

		public EmailMonitorAddressInfo RetrieveInfo(DBSession session, object id)
		{
			if ( session == null )
                throw new ArgumentNullException("session");

			if ( id == null )
                throw new ArgumentNullException("id");

			EmailMonitorAddressInfo info = null;
			// The DataAccess object is disposed when the block ends, so it lives for this single
			// read only; a null from RetrieveObject passes through the cast and is returned.
			using ( DataAccess.DataAccess da = DataAccessFactory.GetInstance() ) 
			{
				info = (EmailMonitorAddressInfo)da.RetrieveObject(session, typeof(EmailMonitorAddressInfo), id);
			}

			return info;
		}
		
		public EmailMonitorAddressCollection GetAll(DBSession session)
		{
			return new EmailMonitorAddressCollection(Retrieve(session, null));
		}
		
		public EmailMonitorAddressInfoCollection GetAllInfos(DBSession session)
		{
			EmailMonitorAddressInfoCollection infos = null;
			using (DataAccess.DataAccess da = DataAccessFactory.GetInstance())
			{
				infos = new EmailMonitorAddressInfoCollection(da.RetrieveObjects(session, typeof(EmailMonitorAddressInfo)));
			}
			return infos;
		}

		public EmailMonitorAddressCollection FindByEmailAddress(DBSession session, string emailAddress)
		{
			ArrayList parameters = new ArrayList();
			
			// The "emailAddress" key goes to Find along with the query name, so both strings must
			// match the named query; unlike the policy-name lookup, no value type is given.
			NamedParameter emailAddressParameter = new NamedParameter("emailAddress", emailAddress);
			parameters.Add(emailAddressParameter);
			
			return new EmailMonitorAddressCollection(Find(session, "EmailMonitorAddress.FindByEmailAddress", parameters));
		}

		public EmailMonitorAddressCollection FindByDisplayName(DBSession session, string name)
		{
			ArrayList parameters = new ArrayList();
			
			NamedParameter nameParameter = new NamedParameter("name", name);
			parameters.Add(nameParameter);
			
			return new EmailMonitorAddressCollection(Find(session, "EmailMonitorAddress.FindByDisplayName", parameters));
		}

		public EmailMonitorAddressCollection RemoveDuplicates(EmailMonitorAddressCollection collection)
		{
			// HashedSet judges duplicates by each element's Equals and GetHashCode, so distinct
			// objects holding the same data both survive unless those are overridden; the input
			// order is not kept.
			Iesi.Collections.HashedSet uniqueSet = new Iesi.Collections.HashedSet(collection);
			EmailMonitorAddressCollection uniqueCollection = new EmailMonitorAddressCollection();

			foreach(EmailMonitorAddress obj in uniqueSet)
				uniqueCollection.Add(obj);

			return uniqueCollection;
		}
		
		public EmailMonitorAddressInfoCollection RemoveDuplicates(EmailMonitorAddressInfoCollection collection)
		{
			Iesi.Collections.HashedSet uniqueSet = new Iesi.Collections.HashedSet(collection);
			EmailMonitorAddressInfoCollection uniqueCollection = new EmailMonitorAddressInfoCollection();

			foreach(EmailMonitorAddressInfo obj in uniqueSet)
				uniqueCollection.Add(obj);

			return uniqueCollection;
		}

		public override string ToString()
		{
			return "EmailMonitorAddressDAO";
		}
	}

}
