using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Dashboard;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Dashboard
{
    /// <summary>
    /// This class represents the Data Access methods for the TimeInterval business object.
    /// </summary>
    public class TimeIntervalDAO : BaseDAO<TimeInterval>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private TimeIntervalDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// Single shared instance; the private constructor leaves Instance() as the only way to get
        /// one.
        /// </summary>
        private static TimeIntervalDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static TimeIntervalDAO Instance()
        {
            // Created on first use only; every later call hands back the same object.
            if (_instance == null)
            {
                _instance = new TimeIntervalDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing TimeInterval.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>TimeIntervalCollection</returns>
        public TimeIntervalCollection GetAll(DBSession session)
        {
            // Null as the second argument to Retrieve loads every TimeInterval row into the typed
            // collection.
            return new TimeIntervalCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Removes duplicates from the passed in TimeIntervalCollection.
        /// </summary>
        /// <param name="collection">TimeIntervalCollection</param>
        /// <returns>TimeIntervalCollection</returns>
        public TimeIntervalCollection RemoveDuplicates(TimeIntervalCollection collection)
        {
            // What counts as a duplicate is decided by TimeInterval's Equals and GetHashCode,
            // which means by reference if those are left as default.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            TimeIntervalCollection newCollection =
                new TimeIntervalCollection();

            // The set does not promise to keep the input order, so the result may be ordered
            // differently. An empty input gives an empty collection.
            foreach (TimeInterval item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "TimeIntervalDAO";
        }
        #endregion object MEMBERS
    }

    /// <summary>
    /// This class represents the Data Access methods for the Measure business object.
    /// </summary>
    public class MeasureDAO : BaseDAO<Measure>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private MeasureDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// Same lazy singleton pattern: the private constructor makes Instance() the only source of
        /// a MeasureDAO.
        /// </summary>
        private static MeasureDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static MeasureDAO Instance()
        {
            // The first call creates the instance; all later calls reuse it.
            if (_instance == null)
            {
                _instance = new MeasureDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing Measure.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>MeasureCollection</returns>
        public MeasureCollection GetAll(DBSession session)
        {
            // A null second argument selects every Measure.
            return new MeasureCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Removes duplicates from the passed in MeasureCollection.
        /// </summary>
        /// <param name="collection">MeasureCollection</param>
        /// <returns>MeasureCollection</returns>
        public MeasureCollection RemoveDuplicates(MeasureCollection collection)
        {
            // Duplicates follow Measure's equality members; the input collection is not changed by
            // this method.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            MeasureCollection newCollection =
                new MeasureCollection();

            // Result order is that of the set, not of the input.
            foreach (Measure item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "MeasureDAO";
        }
        #endregion object MEMBERS
    }

    /// <summary>
    /// This class represents the Data Access methods for the Dimension business object.
    /// </summary>
    public class DimensionDAO : BaseDAO<Dimension>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private DimensionDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// Once assigned it lives as long as the application domain; only Instance() assigns it.
        /// </summary>
        private static DimensionDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static DimensionDAO Instance()
        {
            // Created lazily on the first call.
            if (_instance == null)
            {
                _instance = new DimensionDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing Dimension.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>DimensionCollection</returns>
        public DimensionCollection GetAll(DBSession session)
        {
            // Null as the second argument is used to load every Dimension.
            return new DimensionCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Removes duplicates from the passed in DimensionCollection.
        /// </summary>
        /// <param name="collection">DimensionCollection</param>
        /// <returns>DimensionCollection</returns>
        public DimensionCollection RemoveDuplicates(DimensionCollection collection)
        {
            // Dimension's Equals and GetHashCode decide which items collapse into one.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            DimensionCollection newCollection =
                new DimensionCollection();

            // Order is not kept from the input; an empty input yields an empty result.
            foreach (Dimension item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "DimensionDAO";
        }
        #endregion object MEMBERS
    }

    /// <summary>
    /// This class represents the Data Access methods for the DashboardViewDefinition business object.
    /// </summary>
    public class DashboardViewDefinitionDAO : BaseDAO<DashboardViewDefinition>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private DashboardViewDefinitionDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// Single shared DashboardViewDefinitionDAO, assigned only by Instance().
        /// </summary>
        private static DashboardViewDefinitionDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static DashboardViewDefinitionDAO Instance()
        {
            // Lazily created; every caller after the first gets the same object.
            if (_instance == null)
            {
                _instance = new DashboardViewDefinitionDAO();
            }
            return _instance;
        }

    /// <summary>
    /// Method that retrieves all existing DashboardViewDefinition.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>DashboardViewDefinitionCollection</returns>
        public DashboardViewDefinitionCollection GetAll(DBSession session)
        {
            // A null second argument loads all view definitions.
            return new DashboardViewDefinitionCollection(Retrieve(session, null));
        }

        /// <summary>
        /// Removes duplicates from the passed in DashboardViewDefinitionCollection.
        /// </summary>
        /// <param name="collection">DashboardViewDefinitionCollection</param>
        /// <returns>DashboardViewDefinitionCollection</returns>
        public DashboardViewDefinitionCollection RemoveDuplicates(DashboardViewDefinitionCollection collection)
        {
            // Equality of the view definitions decides what is dropped; a new collection is
            // returned and the input stays as it was.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            DashboardViewDefinitionCollection newCollection =
                new DashboardViewDefinitionCollection();

            // The set's enumeration order, not the input order, fixes the result order.
            foreach (DashboardViewDefinition item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        public override string ToString()
        {
            return "DashboardViewDefinitionDAO";
        }
        #endregion object MEMBERS
    }
}
