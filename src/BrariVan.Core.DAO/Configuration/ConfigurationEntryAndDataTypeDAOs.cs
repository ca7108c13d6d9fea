using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Configuration
{
    /// <summary>
    /// This class represents the Data Access methods for the ConfigurationEntry business object.
    /// </summary>
    public class ConfigurationEntryDAO : BaseDAO<ConfigurationEntry>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private ConfigurationEntryDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// Single shared instance. The constructor is private, so Instance() is the only way to
        /// obtain one.
        /// </summary>
        private static ConfigurationEntryDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static ConfigurationEntryDAO Instance()
        {
            // Created on the first call only; later calls return that same object.
            if (_instance == null)
            {
                _instance = new ConfigurationEntryDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing ConfigurationEntry.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationEntryCollection</returns>
        public ConfigurationEntryCollection GetAll(DBSession session)
        {
            // A null second argument to Retrieve is used here to load every ConfigurationEntry.
            return new ConfigurationEntryCollection(Retrieve(session, null));
        }

    /// <summary>
    /// Returns the configuration entry who's KeyName
    /// matches the configuration entry.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <param name="keyName">String param KeyName.</param>
    /// <returns>ConfigurationEntry</returns>
        public ConfigurationEntry GetConfigurationEntryByKeyName(DBSession session, string keyName)
        {
            ArrayList parms = new ArrayList();
            // The name "keyName" must match the placeholder in the named query. The explicit
            // string type lets a null keyName still be bound.
            NamedParameter keyNameParam = new NamedParameter("keyName", keyName, NHibernateUtil.String);
            parms.Add(keyNameParam);

            // The query name must match a named query in the mapping; Get yields a single entry,
            // not a collection.
            return Get(session, "ConfigurationEntry.GetConfigurationEntryByKeyName", parms);
        }

    /// <summary>
    /// This method finds ConfigurationEntry's by their key name.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <param name="configurationKeyNames">IList of names.</param>
    /// <returns>ConfigurationEntryCollection</returns>
        public ConfigurationEntryCollection FindConfigurationEntriesByKeyName(DBSession session, IList configurationKeyNames)
        {
            ArrayList parms = new ArrayList();
            // The whole list is bound as one parameter without an explicit type; its name must
            // match the placeholder in the named query.
            NamedParameter configurationKeyNamesParam = new NamedParameter("configurationKeyNames", configurationKeyNames);
            parms.Add(configurationKeyNamesParam);

            return new ConfigurationEntryCollection(Find(session, "ConfigurationEntry.FindConfigurationEntriesByKeyName", parms));
        }

        /// <summary>
        /// Removes duplicates from the passed in ConfigurationEntryCollection.
        /// </summary>
        /// <param name="collection">ConfigurationEntryCollection</param>
        /// <returns>ConfigurationEntryCollection</returns>
        public ConfigurationEntryCollection RemoveDuplicates(ConfigurationEntryCollection collection)
        {
            // Duplicates are judged by the items' own Equals and GetHashCode, so changing those
            // changes what counts as a duplicate.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            ConfigurationEntryCollection newCollection =
                new ConfigurationEntryCollection();

            // Items come out in the set's order, which is not promised to match the input order.
            // An empty input yields an empty collection.
            foreach (ConfigurationEntry item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "ConfigurationEntryDAO";
        }
        #endregion object MEMBERS
    }

    /// <summary>
    /// This class represents the Data Access methods for the ConfigurationDataType business object.
    /// </summary>
    public class ConfigurationDataTypeDAO : BaseDAO<ConfigurationDataType>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private ConfigurationDataTypeDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        private static ConfigurationDataTypeDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static ConfigurationDataTypeDAO Instance()
        {
            // Lazily created on the first call; later calls return the same object.
            if (_instance == null)
            {
                _instance = new ConfigurationDataTypeDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing ConfigurationDataType.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationDataTypeCollection</returns>
        public ConfigurationDataTypeCollection GetAll(DBSession session)
        {
            // Null as the second argument loads every ConfigurationDataType.
            return new ConfigurationDataTypeCollection(Retrieve(session, null));
        }

    /// <summary>
    /// Method that retrieves the ConfigurationDataType whose Name
    /// field is equal to the passed in string (varchar).
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationDataType</returns>
        public ConfigurationDataType GetVarCharDataType(DBSession session)
        {
            // The data type name to match is fixed inside the named query itself, so nothing is
            // bound and the parameter list stays empty.
            ArrayList parms = new ArrayList();

            return Get(session, "ConfigurationDataType.GetVarCharDataType", parms);
        }

    /// <summary>
    /// Method that retrieves the ConfigurationDataType Name
    /// equal to the passed in string (int).
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationDataType</returns>
        public ConfigurationDataType GetIntDataType(DBSession session)
        {
            // As with the varchar lookup, the query holds its own name and takes no parameters.
            ArrayList parms = new ArrayList();

            return Get(session, "ConfigurationDataType.GetIntDataType", parms);
        }

    /// <summary>
    /// Method that retrieves the ConfigurationDataType whose Name
    /// field is equal to the passed in string (float).
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationDataType</returns>
        public ConfigurationDataType GetFloatDataType(DBSession session)
        {
            ArrayList parms = new ArrayList();

            return Get(session, "ConfigurationDataType.GetFloatDataType", parms);
        }

    /// <summary>
    /// Method that retrieves the ConfigurationDataType whose Name
    /// field is equal to the passed in string (date).
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationDataType</returns>
        public ConfigurationDataType GetDateDataType(DBSession session)
        {
            // The empty list means the named query binds nothing; the name is part of the query.
            ArrayList parms = new ArrayList();

            return Get(session, "ConfigurationDataType.GetDateDataType", parms);
        }

    /// <summary>
    /// Method that retrieves the ConfigurationDataType whose Name
    /// field is equal to the passed in string (datetime).
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationDataType</returns>
        public ConfigurationDataType GetDateTimeDataType(DBSession session)
        {
            ArrayList parms = new ArrayList();

            return Get(session, "ConfigurationDataType.GetDateTimeDataType", parms);
        }

    /// <summary>
    /// Method that retrieves the ConfigurationDataType whose Name
    /// field is equal to the passed in string (text).
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>ConfigurationDataType</returns>
        public ConfigurationDataType GetTextDataType(DBSession session)
        {
            // The query name here must exist in the mapping; the empty list binds no parameters.
            ArrayList parms = new ArrayList();

            return Get(session, "ConfigurationDataType.GetTextDataType", parms);
        }

        /// <summary>
        /// Removes duplicates from the passed in ConfigurationDataTypeCollection.
        /// </summary>
        /// <param name="collection">ConfigurationDataTypeCollection</param>
        /// <returns>ConfigurationDataTypeCollection</returns>
        public ConfigurationDataTypeCollection RemoveDuplicates(ConfigurationDataTypeCollection collection)
        {
            // Equality of the data type objects decides what is dropped; the input is not
            // modified.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            ConfigurationDataTypeCollection newCollection =
                new ConfigurationDataTypeCollection();

            // Output order follows the set, not the input; empty input gives an empty collection.
            foreach (ConfigurationDataType item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "ConfigurationDataTypeDAO";
        }
        #endregion object MEMBERS
    }
}
