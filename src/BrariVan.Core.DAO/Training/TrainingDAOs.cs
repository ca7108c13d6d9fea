/*
 * Data access for training courses and course enrollments, each class handed out as one lazily
 * created shared instance built on BaseDAO. Full entities are loaded through the base Retrieve and
 * Find methods, the latter by named query. The lighter Info objects are read through a DataAccess
 * instance taken from the factory and disposed at the end of each call. Convert goes from an Info
 * back to its full entity by looking it up with the Info's Id. The RemoveDuplicates overloads copy
 * a collection through a hashed set, so equality comes from each item's Equals and GetHashCode and
 * input order is not guaranteed to be kept.
 */
using System;
using System.Collections;
using NHibernate;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Training;
using BrariVan.Core.DataAccess;

namespace BrariVan.Core.DAO.Training
{
    /// <summary>
    /// This class represents the Data Access methods for the TrainingCourse business object.
    /// </summary>
    public class TrainingCourseDAO : BaseDAO<TrainingCourse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private TrainingCourseDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// Static, so one object serves all callers; it stays null until the first Instance call.
        /// </summary>
        private static TrainingCourseDAO _instance;

        #endregion MEMBERS

        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static TrainingCourseDAO Instance()
        {
            // Creation waits until the first request; every later call returns the same object.
            if (_instance == null)
            {
                _instance = new TrainingCourseDAO();
            }
            return _instance;
        }
        /// <summary>
        /// Looks up the full course by the Info's Id; info must not be null, because its Id is read
        /// before any query runs.
        /// </summary>
        public TrainingCourse Convert(DBSession session, TrainingCourseInfo info)
        {
            return this.Retrieve(session, info.Id);
        }

        public TrainingCourseInfo RetrieveInfo(DBSession session, object id)
        {
            // Both arguments are checked before a DataAccess instance is made, so a null fails
            // with an ArgumentNullException naming the parameter instead of reaching the data
            // layer.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The using block disposes the DataAccess instance even when RetrieveObject throws;
            // the cast expects a TrainingCourseInfo or null back.
            using (DataAccess.DataAccess dataAccess = DataAccess.DataAccessFactory.GetInstance())
            {
                return (TrainingCourseInfo)dataAccess.RetrieveObject(session, typeof(TrainingCourseInfo), id);
            }
        }

    /// <summary>
    /// Method that retrieves all existing TrainingCourse.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>TrainingCourseCollection</returns>
        public TrainingCourseCollection GetAll(DBSession session)
        {
            // GetAll passes a null key to the base Retrieve and wraps the list it returns.
            return new TrainingCourseCollection(Retrieve(session, null));
        }

        public TrainingCourseInfoCollection GetAllInfos(DBSession session)
        {
            // Unlike GetAll, this reads Info objects through a DataAccess instance of its own
            // rather than the base class, and wraps them in an Info collection.
            using (DataAccess.DataAccess dataAccess = DataAccess.DataAccessFactory.GetInstance())
            {
                return new TrainingCourseInfoCollection(dataAccess.RetrieveObjects(session, typeof(TrainingCourseInfo)));
            }
        }

        /// <summary>
        /// This method retrieves all training courses by the passed in training course name.
        /// </summary>
        public TrainingCourseCollection GetAllByName(DBSession session, string name)
        {
            ArrayList parms = new ArrayList();
            // The explicit String type lets the value bind even when name is null, where no type
            // could be taken from the value; the named query must declare a name parameter.
            NamedParameter nameParam = new NamedParameter("name", name, NHibernateUtil.String);
            parms.Add(nameParam);

            return new TrainingCourseCollection(base.Find(session, "TrainingCourse.GetAllByName", parms));
        }

        /// <summary>
        /// Removes duplicates from the passed in TrainingCourseCollection.
        /// </summary>
        /// <param name="collection">TrainingCourseCollection</param>
        /// <returns>TrainingCourseCollection</returns>
        public TrainingCourseCollection RemoveDuplicates(TrainingCourseCollection collection)
        {
            // Building the set drops repeats: an input of A, B, A gives a set of A and B and a
            // two-item result, and two separate objects count as one only if their Equals says so.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            TrainingCourseCollection newCollection =
                new TrainingCourseCollection();

            // Items are added in the set's enumeration order.
            foreach (TrainingCourse item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        /// <summary>
        /// Removes duplicates from the passed in TrainingCourseInfoCollection.
        /// </summary>
        public TrainingCourseInfoCollection RemoveDuplicates(TrainingCourseInfoCollection collection)
        {
            // Same approach for Info items; the compiler picks this overload by the argument's
            // static type.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            TrainingCourseInfoCollection newCollection =
                new TrainingCourseInfoCollection();

            foreach (TrainingCourseInfo item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        /// <summary>
        /// Returns a fixed class name, with no instance state.
        /// </summary>
        public override string ToString()
        {
            return "TrainingCourseDAO";
        }
        #endregion object MEMBERS
    }

    /// <summary>
    /// This class represents the Data Access methods for the CourseEnrollment business object.
    /// </summary>
    public class CourseEnrollmentDAO : BaseDAO<CourseEnrollment>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        private CourseEnrollmentDAO()
            : base()
        {

        }

        #endregion CONSTRUCTORS

        #region MEMBERS

        /// <summary>
        /// One shared enrollment DAO, created on the first Instance call.
        /// </summary>
        private static CourseEnrollmentDAO _instance;

        #endregion MEMBERS
        #region METHODS

        /// <summary>
        /// Singleton method.
        /// </summary>
        public static CourseEnrollmentDAO Instance()
        {
            if (_instance == null)
            {
                _instance = new CourseEnrollmentDAO();
            }
            return _instance;
        }
        /// <summary>
        /// Looks up the full enrollment by the Info's Id; a null info fails when its Id is read.
        /// </summary>
        public CourseEnrollment Convert(DBSession session, CourseEnrollmentInfo info)
        {
            return this.Retrieve(session, info.Id);
        }

        public CourseEnrollmentInfo RetrieveInfo(DBSession session, object id)
        {
            // Guards run before any DataAccess instance is created, so no resource needs releasing
            // when they throw.
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            using (DataAccess.DataAccess dataAccess = DataAccess.DataAccessFactory.GetInstance())
            {
                // Disposed by the using block on return or exception; the cast expects a
                // CourseEnrollmentInfo or null.
                return (CourseEnrollmentInfo)dataAccess.RetrieveObject(session, typeof(CourseEnrollmentInfo), id);
            }
        }

    /// <summary>
    /// Method that retrieves all existing CourseEnrollment.
    /// </summary>
    /// <param name="session">DBSession object, represents the context
    /// under which all database operations take place.</param>
    /// <returns>CourseEnrollmentCollection</returns>
        public CourseEnrollmentCollection GetAll(DBSession session)
        {
            return new CourseEnrollmentCollection(Retrieve(session, null));
        }

        public CourseEnrollmentInfoCollection GetAllInfos(DBSession session)
        {
            using (DataAccess.DataAccess dataAccess = DataAccess.DataAccessFactory.GetInstance())
            {
                // Reads every CourseEnrollmentInfo through a DataAccess instance that is disposed
                // once the collection is built.
                return new CourseEnrollmentInfoCollection(dataAccess.RetrieveObjects(session, typeof(CourseEnrollmentInfo)));
            }
        }

        /// <summary>
        /// This method retrieves all course enrollments for the passed in user.
        /// </summary>
        public CourseEnrollmentCollection FindForUser(DBSession session, BrariVan.Core.BOM.Administration.User user)
        {
            ArrayList parms = new ArrayList();
            // No NHibernate type is given here, unlike the string parameters, so binding the user
            // object is left to the base Find; the named query must declare a user parameter.
            NamedParameter userParam = new NamedParameter("user", user);
            parms.Add(userParam);

            return new CourseEnrollmentCollection(base.Find(session, "CourseEnrollment.FindForUser", parms));
        }

        /// <summary>
        /// Removes duplicates from the passed in CourseEnrollmentCollection.
        /// </summary>
        /// <param name="collection">CourseEnrollmentCollection</param>
        /// <returns>CourseEnrollmentCollection</returns>
        public CourseEnrollmentCollection RemoveDuplicates(CourseEnrollmentCollection collection)
        {
            // Repeats collapse by Equals and GetHashCode, so an enrollment listed twice comes back
            // once.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            CourseEnrollmentCollection newCollection =
                new CourseEnrollmentCollection();

            foreach (CourseEnrollment item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        /// <summary>
        /// Removes duplicates from the passed in CourseEnrollmentInfoCollection.
        /// </summary>
        public CourseEnrollmentInfoCollection RemoveDuplicates(CourseEnrollmentInfoCollection collection)
        {
            // Same de-duplication for Info items, chosen by the argument's static type.
            Iesi.Collections.HashedSet set =
                new Iesi.Collections.HashedSet(collection);

            CourseEnrollmentInfoCollection newCollection =
                new CourseEnrollmentInfoCollection();

            foreach (CourseEnrollmentInfo item in set)
            {
                newCollection.Add(item);
            }
            return newCollection;
        }
        #endregion METHODS

        #region object MEMBERS

        /// <summary>
        /// Returns a fixed class name, with no instance state.
        /// </summary>
        public override string ToString()
        {
            return "CourseEnrollmentDAO";
        }
        #endregion object MEMBERS
    }
}
