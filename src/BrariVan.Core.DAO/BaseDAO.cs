/*
 * Generic base for the data access classes. Each public operation checks its arguments, opens a
 * DataAccess from DataAccessFactory inside a using block, and passes the call to it. That block
 * disposes the DataAccess even when the call throws. Create, CreateAndLoad, Persist, Update and
 * Delete raise a pre-event before the DataAccess call and a post-event after it succeeds, so a
 * failing call raises no post-event. Find runs named queries and Get narrows them to one result.
 * CheckForSecurityException turns security failures into typed exceptions, and two raw SQL calls
 * read per-session values from database functions.
 */
using System;
using System.Collections;

using NHibernate.Mapping;

using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

namespace BrariVan.Core.DAO
{
	public class BaseDAO<T>
	{
		/// <summary>
		/// Classifies the exception, and only if the outer one is classified None does it look one
		/// level down at InnerException. A Create, Update or Delete classification is rethrown as
		/// the matching security exception that wraps the original. None, or any other
		/// classification, returns normally.
		/// </summary>
		protected void CheckForSecurityException(Exception e)
		{
			SecurityExceptionType exceptionType = SecurityExceptionHelper.Instance().GetExceptionType(e);
            
            if (SecurityExceptionType.None.Equals(exceptionType) && e.InnerException != null)
            {
                exceptionType = SecurityExceptionHelper.Instance().GetExceptionType(e.InnerException);
            }
                        
            if (SecurityExceptionType.None.Equals(exceptionType))
			{
				return;
			}

			if (SecurityExceptionType.Create.Equals(exceptionType))
			{
                throw new CreateSecurityException(e, DataAccessErrorCode.CreateSecurityError);
			}

			if (SecurityExceptionType.Update.Equals(exceptionType))
			{
                throw new UpdateSecurityException(e, DataAccessErrorCode.UpdateSecurityError);
			}

			if (SecurityExceptionType.Delete.Equals(exceptionType))
			{
                throw new DeleteSecurityException(e, DataAccessErrorCode.DeleteSecurityError);
			}
		}

		public object Create(DBSession session, T o)
		{
			if (session == null)
				throw new ArgumentNullException("session"); //don't localize exception strings

			if (o == null)
				throw new ArgumentNullException("o"); //don't localize exception strings

			object id;

			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				// PreCreate fires before the insert, so handlers can act on the object first.
				// PostCreate fires only if CreateObject returns without throwing.
				OnCreating(new CreateEventArgs(o));

				id = dataAccess.CreateObject(session, o);

				OnCreated(new CreateEventArgs(o));
			}
			
			return id;
		}

        public T CreateAndLoad(DBSession session, T o)
        {
            if (session == null)
                throw new ArgumentNullException("session");

            if (o == null)
                throw new ArgumentNullException("o");

            T newObject;

            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                OnCreating(new CreateEventArgs(o));
                
                // The loaded object returned by DataAccess is cast to T and returned, while both
                // events still carry the original o.
                newObject = (T)dataAccess.CreateAndLoadObject(session, o);

                OnCreated(new CreateEventArgs(o));
            }

            return newObject;
        }

        public void Persist(DBSession session, T o)
        {
            if (session == null)
                throw new ArgumentNullException("session");

            if (o == null)
                throw new ArgumentNullException("o");

            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // Persist raises the same create events as Create, so PreCreate and PostCreate
                // subscribers also see persisted objects.
                OnCreating(new CreateEventArgs(o));

                dataAccess.PersistObject(session, o);

                OnCreated(new CreateEventArgs(o));
            }
        }

		public T Retrieve(DBSession session, object id)
		{
			if (session == null)
				throw new ArgumentNullException("session"); //don't localize exception strings

			if (id == null)
				throw new ArgumentNullException("id"); //don't localize exception strings

			T returnedObject;

			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				returnedObject = (T)dataAccess.RetrieveObject(session, typeof(T), id);
			}
			
			return returnedObject;
		}

		/// <summary>
		/// Convenience overload that passes no orders and -1 for both page size and page number.
		/// The GetAll methods in the derived classes reach it with a null parameters list.
		/// </summary>
		public IList Retrieve(DBSession session, IList parameters)
		{
			return Retrieve(session, parameters, null, -1, -1);
		}

		/// <summary>
		/// Only the session is checked here, so parameters and orders may be null and are handed to
		/// DataAccess as given.
		/// </summary>
		public IList Retrieve(DBSession session, IList parameters, IList orders, int pageSize, int pageNum)
		{
			ValueUtility.AssertNotNullObject("session", session); //don't localize exception strings

			IList boms;

			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				boms = dataAccess.RetrieveObjects(session, typeof(T), parameters, orders, pageSize, pageNum);
			}
		
			return boms;
		}

		public void Update(DBSession session, T o)
		{
			if (session == null)
				throw new ArgumentNullException("session"); //don't localize exception strings

			if (o == null)
				throw new ArgumentNullException("o"); //don't localize exception strings

			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				OnUpdating(new UpdateEventArgs(o));

				dataAccess.UpdateObject(session, o);

				OnUpdated(new UpdateEventArgs(o));
			}
		}

		public void Delete(DBSession session, T o)
		{
			if (session == null)
				throw new ArgumentNullException("session"); //don't localize exception strings

			if (o == null)
				throw new ArgumentNullException("o"); //don't localize exception strings

			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				OnDeleting(new DeleteEventArgs(o));

				dataAccess.DeleteObject(session, o);

				// After a successful delete, any ILockableObject is marked unlocked before
				// PostDelete fires, so handlers see IsCurrentlyLocked as false. If DeleteObject
				// throws, the lock flag is left as it was.
				ILockableObject lockableObject = o as ILockableObject;

				if (lockableObject != null)
				{
					lockableObject.IsCurrentlyLocked = false;
				}

				OnDeleted(new DeleteEventArgs(o));
			}
		}

		public IList Find(DBSession session, string queryName, IList parameters)
		{
			if (session == null)
				throw new ArgumentNullException("session"); //don't localize exception strings

			if (queryName == null)
				throw new ArgumentNullException("queryName"); //don't localize exception strings

			IList objectsFound;

			using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
			{
				objectsFound = dataAccess.ExecuteNamedQuery(session, queryName, parameters);
			}
			
			return objectsFound;
		}

		/// <summary>
		/// Runs Find and requires exactly one row. For example, two rows throw
		/// MultipleObjectsFoundException with count 2, and zero rows throw ObjectNotFoundException.
		/// The last branch is the only remaining case, so the default(T) set at the start is never
		/// returned.
		/// </summary>
		public T Get(DBSession session, string queryName, IList parameters)
		{
			T objectFound = default(T);

			if (session == null)
				throw new ArgumentNullException("session"); //don't localize exception strings

			if (queryName == null)
				throw new ArgumentNullException("queryName"); //don't localize exception strings

			IList objectsFound = Find(session, queryName, parameters);

			if (objectsFound.Count == 0)
			{
				throw new ObjectNotFoundException(DataAccessErrorCode.NoObjectFoundError);
			}
			else if (objectsFound.Count > 1)
			{
				throw new MultipleObjectsFoundException(DataAccessErrorCode.ExpectedSingleReturnedObjectError, objectsFound.Count);
			}
			else if (objectsFound.Count == 1)
			{
				objectFound = (T) objectsFound[0];
			}

			return objectFound;
		}

        private const string GetCurrentClientSessionIdSQL = "select dbo.CM_Session$getCurrentSessionId()";

        public int? GetCurrentClientSessionId(DBSession session)
        {
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // The database function's scalar result is read as a nullable int, so a SQL NULL
                // comes back as null. The value is returned from inside the using block, and the
                // DataAccess is disposed after the result is obtained.
                return dataAccess.ExecuteSQLQueryAsUniqueResult<int?>(session, GetCurrentClientSessionIdSQL);
            }
        }

        private const string GetCurrentCompFlagSQL = "select dbo.CM_Session$getCurrentCompFlag()";

        public string GetCurrentCompFlag(DBSession session)
        {
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // Same pattern as the session id: one scalar from a database function, returned as
                // a string that may be null.
                return dataAccess.ExecuteSQLQueryAsUniqueResult<string>(session, GetCurrentCompFlagSQL);
            } 
        }

		// events

		public event CreatingEventHandler PreCreate;
		public event CreatedEventHandler PostCreate;

		/// <summary>
		/// The On methods are virtual. An override that skips the base call stops the event from
		/// being raised, and each raise checks for a null delegate when no handler is attached.
		/// </summary>
		protected virtual void OnCreating(CreateEventArgs args)
		{
			if (PreCreate != null)
			{
				PreCreate(this, args);
			}
		}

		protected virtual void OnCreated(CreateEventArgs args)
		{
			if (PostCreate != null)
			{
				PostCreate(this, args);
			}
		}

		public event UpdatingEventHandler PreUpdate;
		public event UpdatedEventHandler PostUpdate;

		protected virtual void OnUpdating(UpdateEventArgs args)
		{
			if (PreUpdate != null)
			{
				PreUpdate(this, args);
			}
		}

		protected virtual void OnUpdated(UpdateEventArgs args)
		{
			if (PostUpdate != null)
			{
				PostUpdate(this, args);
			}
		}

		public event DeletingEventHandler PreDelete;
		public event DeletedEventHandler PostDelete;

		/// <summary>
		/// Raised before DeleteObject, so a handler that throws here stops the delete. This relies
		/// on the exception passing out of the using block.
		/// </summary>
		protected virtual void OnDeleting(DeleteEventArgs args)
		{
			if (PreDelete != null)
			{
				PreDelete(this, args);
			}

		}

		protected virtual void OnDeleted(DeleteEventArgs args)
		{
			if (PostDelete != null)
			{
				PostDelete(this, args);
			}
		}
	}
}
