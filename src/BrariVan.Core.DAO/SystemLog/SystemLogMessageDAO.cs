using System.Collections;
using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.SystemLog;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.SystemLog
{
    /// <summary>
    /// This class represents the Data Access methods for the SystemLogMessage business object.
    /// </summary>
    public class SystemLogMessageDAO : BaseDAO<SystemLogMessage>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private SystemLogMessageDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        private static SystemLogMessageDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static SystemLogMessageDAO Instance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_instance == null)
            {
                _instance = new SystemLogMessageDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing SystemLogMessage.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>SystemLogMessageCollection</returns>
        public SystemLogMessageCollection GetAll(DBSession session)
        {
            return new SystemLogMessageCollection(Retrieve(session, null));
        }

    /// <summary>
    /// Returns a collection of messages based on a context.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <param name="context">Context</param>
    /// <returns>SystemLogMessageCollection</returns>
        public SystemLogMessageCollection FindMessagesByContext(DBSession session, Context context)
        {
            ArrayList parms = new ArrayList();
            // The parameter name must match the one the named query declares.
            NamedParameter contextParam = new NamedParameter("context", context);
            parms.Add(contextParam);

            return new SystemLogMessageCollection(base.Find(session, "SystemLogMessage.FindByContext", parms));
        }

    /// <summary>
    /// Returns a collection of messages based on a context and an event type.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <param name="context">Context</param>
    /// <param name="eventType">EventType</param>
    /// <returns>SystemLogMessageCollection</returns>
        public SystemLogMessageCollection FindMessagesByContextAndEventType(DBSession session, Context context, EventType eventType)
        {
            ArrayList parms = new ArrayList();
            NamedParameter contextParam = new NamedParameter("context", context);
            parms.Add(contextParam);
            // Both parameters are bound in one list. Their names must match those declared by
            // FindByContextAndEventType.
            NamedParameter eventTypeParam = new NamedParameter("eventType", eventType);
            parms.Add(eventTypeParam);

            return new SystemLogMessageCollection(base.Find(session, "SystemLogMessage.FindByContextAndEventType", parms));
        }

        /// <summary>
        /// Removes duplicates from the passed in SystemLogMessageCollection.
        /// </summary>
        /// <param name="collection">SystemLogMessageCollection</param>
        /// <returns>SystemLogMessageCollection</returns>
        public SystemLogMessageCollection RemoveDuplicates(SystemLogMessageCollection collection)
        {
            // Equality here is whatever SystemLogMessage's Equals and GetHashCode define. The
            // result order follows the set, not the input.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            SystemLogMessageCollection newCollection =
                new SystemLogMessageCollection();

            foreach (SystemLogMessage item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "SystemLogMessageDAO";
        }
        #endregion object MEMBERS
    }
}
