/*
 * Adds row-level locking to the base DAO for entities with an int Id and lock properties. A lock
 * is taken by an UPDATE that writes the database's current COMPFLAG and session id into a row only
 * when no session holds it. Success is then judged by a follow-up SELECT that lists the targeted
 * rows not held by the current session. Unlocking clears both columns on rows this session holds
 * and reports rows that still carry a session id. Retrieve, Lock, Unlock and the batch methods all
 * route through LockObject, BatchLockObjects or BatchUnlockObjects, which share the SQL templates
 * at the end of the class.
 */
using System;
using System.Collections.Generic;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Utility.Common;

namespace BrariVan.Core.DAO
{
    /// <summary>
    /// Class lockabledDAO.
    /// </summary>
    public class LockableDAO<T> : BaseDAO<T>
        where T : ILockableObject, IIdentifiable<int>
    {
        #region Fields (1)

        /// <summary>
        /// Lists the targeted ids that still carry a session id after an unlock; the placeholders
        /// are {0} id column, {1} table and {2} id clause, such as " = 5 " or " in (3,7) ".
        /// </summary>
        private const string couldNotUnlockSQL =
            "select {0} from {1} where {0} {2} and sessionId is not null";

        /// <summary>
        /// Reads the COMPFLAG of one row; the placeholders are {0} table, {1} key column and {2}
        /// key value.
        /// </summary>
        private const string GetCompFlagSQL =
            "select COMPFLAG from {0} " +
            "where {1} = {2}";

        #endregion Fields

        #region Constructors (1)

        public LockableDAO()
        {
        }

        #endregion Constructors

        #region Methods (15)

        // Public Methods (12) 

        /// <summary>
        /// Retrieves the object based on an Id field.
        /// </summary>
        public T Retrieve(DBSession session, object id, bool obtainLock)
        {
            // When obtainLock is true, the id must be a boxed int, because it is unboxed with
            // (int) and any other boxed type throws InvalidCastException.
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("id", id);

            T objectToReturn;

            // These are defaulted to 'false' initially.
            bool wasLocked = false;
            bool wasAlreadyLockedBySelf = false;

            if (obtainLock)
            {
                // The lock is attempted before loading, so the row is read after the locking
                // UPDATE has run; a refused lock does not stop the load.
                wasLocked = LockObject(session, (int)id, out wasAlreadyLockedBySelf);
            }

            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                objectToReturn = (T)dataAccess.RetrieveObject(session, typeof(T), id);

                // Fill the objectToReturn's lock properties accordingly
                objectToReturn.WasLocked = wasLocked;
                objectToReturn.WasAlreadyLockedBySelf = wasAlreadyLockedBySelf;

                // If the object was successfully locked, IsCurrentlyLocked will
                // be true. If it was locked by self, IsCurrentlyLocked will
                // also be true. If it was locked by another user, IsCurrentlyLocked
                // will be false.
                if (wasLocked)
                {
                    objectToReturn.IsCurrentlyLocked = true;
                }
            }

            return objectToReturn;
        }

        /// <summary>
        /// A thin public entry to LockObject, which performs the session assertion itself.
        /// </summary>
        public bool Lock(DBSession session, int id, out bool lockedBySelf)
        {
            return LockObject(session, id, out lockedBySelf);
        }

        public bool Lock(DBSession session, T lockableObject)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject(lockableObject.GetType().ToString(), lockableObject);

            // attempt to lock
            bool lockedBySelf;
            // The lock outcome is captured first; the COMPFLAG read below runs whether or not the
            // lock succeeded.
            bool lockSucceeded = LockObject(session, lockableObject.Id, out lockedBySelf);

            // retrieve the mapped class
            MappedClass mappedClass;
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                // The mapping supplies the table name and the first identifier column used to
                // address the row.
                mappedClass = dataAccess.GetMappedClass(typeof(T).FullName);
            }

            // retrieve the current comp flag
            string currentCompFlag = GetCurrentCompFlag(
                session,
                mappedClass.TableName,
                mappedClass.IdentifierProperty.Columns[0],
                lockableObject.Id);

            // update object data to reflect lock status
            lockableObject.WasLocked = lockSucceeded;
            lockableObject.WasAlreadyLockedBySelf = lockedBySelf;
            // LockedBy takes the stored COMPFLAG in either case, so after a refused lock it shows
            // the value written by whichever session holds the row.
            lockableObject.LockedBy = currentCompFlag;
            lockableObject.IsCurrentlyLocked = lockSucceeded;

            // return result
            return lockSucceeded;
        }

        public bool IsLockedByCurrentUser(DBSession session, T lockableObject)
        {
            // Compares the value from the one-argument GetCurrentCompFlag with the LockedBy stored
            // on the object, so the answer depends on LockedBy having been filled beforehand, for
            // example by Lock.
            string currentCompFlag = GetCurrentCompFlag(session);

            return ValueUtility.AreValuesEqual(currentCompFlag, lockableObject.LockedBy);
        }

        public bool Unlock(DBSession session, T lockableObject)
        {
            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject(lockableObject.GetType().ToString(), lockableObject);

            // A single id goes through the batch path, so one-object and many-object unlocks share
            // the same SQL and verification.
            IdCollection idCollection = new IdCollection();
            idCollection.Add(lockableObject.Id);

            IdCollection failedToUnlockIds = BatchUnlock(session, idCollection);
            // Success means the verification query found no row for this id that still carries a
            // session id.
            bool unlockSucceeded = failedToUnlockIds.Count == 0;
            
            if (unlockSucceeded)
            {
                // Lock fields are cleared only on success; on failure the object keeps its
                // previous lock state, and WasAlreadyLockedBySelf is left as it was in both cases.
                lockableObject.WasLocked = false;
                lockableObject.LockedBy = null;
                lockableObject.IsCurrentlyLocked = false;
            }

            return unlockSucceeded;
        }

        public void BatchLock(DBSession session, IdCollection ids, out IdCollection failedToLockIds)
        {
            failedToLockIds = new IdCollection();

            // Splits ids into chunks of at most batchSize; with 250 ids and a size of 100, the
            // chunks hold 100, 100 and 50 ids, and each chunk is locked by its own UPDATE.
            int batchSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            int idsIndex = 0;
            while (idsIndex < ids.Count)
            {
                // The last chunk takes only what remains; at idsIndex 200 of 250, the test 250 >
                // 300 is false, which gives 50.
                int numberOfIdsInBatch =
                    (ids.Count > idsIndex + batchSize) ? batchSize : ids.Count - idsIndex;

                List<int> idsInBatch = ids.GetRange(idsIndex, numberOfIdsInBatch);
                IdCollection batchIds = new IdCollection();
                batchIds.AddRange(idsInBatch);
                // Stepping by the full batch size works because only the final chunk is short, and
                // after it idsIndex reaches or passes ids.Count.
                idsIndex += batchSize;

                IEnumerable<int> failedToLockIdsInBatch = BatchLock(session, batchIds);

                // Failed ids from every chunk accumulate in one collection; duplicates in the
                // input are not removed here.
                failedToLockIds.AddRange(failedToLockIdsInBatch);
            }
        }

        public IdCollection BatchLock(DBSession session, IdCollection ids)
        {
            // Locks the whole list with one statement, without splitting, and returns the ids that
            // did not end up held by this session.
            return new IdCollection(BatchLockObjects(session, ids));
        }

        public void BatchUnlock(DBSession session, IdCollection ids, out IdCollection failedToUnlockIds)
        {
            failedToUnlockIds = new IdCollection();

            // Uses the same chunking as BatchLock, sending each chunk to the IdCollection overload
            // of BatchUnlock.
            int batchSize = DataAccess.DataAccess.ConfigurationManager.General.SQLInClauseBatchSize;
            int idsIndex = 0;
            while (idsIndex < ids.Count)
            {
                int numberOfIdsInBatch =
                    (ids.Count > idsIndex + batchSize) ? batchSize : ids.Count - idsIndex;

                List<int> idsInBatch = ids.GetRange(idsIndex, numberOfIdsInBatch);
                IdCollection batchIds = new IdCollection();
                batchIds.AddRange(idsInBatch);
                idsIndex += batchSize;

                IEnumerable<int> failedToUnlockIdsInBatch = BatchUnlock(session, batchIds);

                failedToUnlockIds.AddRange(failedToUnlockIdsInBatch);
            }
        }

        public IdCollection BatchUnlock(DBSession session, IdCollection ids)
        {
            // Unlocks the whole list with one statement and returns the ids that still carry a
            // session id afterwards.
            return new IdCollection(BatchUnlockObjects(session, ids));
        }

        // Private Methods (3)

        private bool LockObject(DBSession session, int id, out bool lockedBySelf)
        {
            bool lockSucceeded = false;

            ValueUtility.AssertNotNullObject("session", session);

            bool lockedBySelfLocal = false;

            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                MappedClass mappedClass = dataAccess.GetMappedClass(typeof(T).FullName);

                // Builds the id part of the WHERE clause; for example, id 42 gives " = 42 ".
                string idClause = " = " + id + " ";

                // check for self see if self is already locked
                string checkForSelfLockQuery = string.Format(this.checkForSelfLockSQL, mappedClass.IdentifierProperty.Columns[0], mappedClass.TableName, idClause);

                // A row already held by this session counts as locked without another UPDATE. This
                // check has no UpdateSecurityException handler, so anything thrown here reaches
                // the caller.
                try
                {
                    if (dataAccess.ExecuteSQLQueryAsCollection(session, checkForSelfLockQuery).Count > 0)
                    {
                        lockedBySelfLocal = true;
                        lockSucceeded = true;
                    }
                }
                catch (Exception ex)
                {
                    // CheckForSecurityException gets the first look at the error; anything it lets
                    // through is rethrown as an unknown locking error.
                    CheckForSecurityException(ex);

                    // Unknown error; throw caught exception.
                    throw new DataAccessException(ex,
                        DataAccessErrorCode.UnknownLockingError);
                }

                if (lockedBySelfLocal == false)
                {
                    // attempt to lock
                    string lockingQuery = string.Format(this.lockingSQL, mappedClass.TableName, mappedClass.IdentifierProperty.Columns[0], idClause);
                    // The argument order differs: lockingSQL takes the table first, while
                    // couldNotLockSQL and checkForSelfLockSQL take the id column first.
                    string couldNotLockQuery = string.Format(this.couldNotLockSQL, mappedClass.IdentifierProperty.Columns[0], mappedClass.TableName, idClause);

                    try
                    {
                        // The inner handler wraps unexpected errors in DataAccessException; an
                        // UpdateSecurityException leaving it is caught by the outer handler and
                        // reported as a refused lock that was not held by self.
                        try
                        {
                            dataAccess.ExecuteSQLQuery(session, lockingQuery);
                        }
                        catch (Exception ex)
                        {
                            CheckForSecurityException(ex);

                            // Unknown error; throw caught exception
                            throw new DataAccessException(ex,
                                DataAccessErrorCode.UnknownLockingError);
                        }
                    }
                    catch (UpdateSecurityException)
                    {
                        lockedBySelf = false;
                        return false;
                    }

                    // verify that the lock actually allowed
                    try
                    {
                        // The follow-up SELECT is needed because the UPDATE simply matches no row
                        // when another session holds it, or when the database reports no current
                        // session id, and such a no-op raises no error.
                        var couldNotLockResult = dataAccess.ExecuteSQLQueryAsCollection(
                            session, couldNotLockQuery);

                        // If the SQL did not find any leftover records, if must mean the lock
                        // succeeded and this session holds the lock now. 
                        lockSucceeded = couldNotLockResult.Count == 0;
                    }
                    catch (Exception ex)
                    {
                        CheckForSecurityException(ex);

                        // Unknown error; throw caught exception
                        throw new DataAccessException(ex,
                            DataAccessErrorCode.UnknownLockingError);
                    }
                }
            }

            // The out value is assigned on each normal return path, as the language requires.
            lockedBySelf = lockedBySelfLocal;
            return lockSucceeded;
        }
           
        private IEnumerable<int> BatchLockObjects(DBSession session, IList<int> ids)
        {
            List<int> failedToLock = new List<int>();

            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("ids", ids);

            // An empty list returns at once, so no SQL runs and no empty " in () " clause is
            // built.
            if (ids.Count == 0)
            {
                return failedToLock;
            }

            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                MappedClass mappedClass = dataAccess.GetMappedClass(typeof(T).FullName);

                string idClause;

                // One id uses = and several use in; for example, [3, 7, 9] gives " in (3,7,9) ".
                if (ids.Count == 1)
                {
                    idClause = " = " + ids[0].ToString() + " ";
                }
                else
                {
                    idClause = " in (" + String.Join(",", ids) + ") ";
                }

                // attempt to lock
                string lockingQuery = string.Format(this.lockingSQL, mappedClass.TableName, mappedClass.IdentifierProperty.Columns[0], idClause);
                string couldNotLockQuery = string.Format(this.couldNotLockSQL, mappedClass.IdentifierProperty.Columns[0], mappedClass.TableName, idClause);

                try
                {
                    try
                    {
                        dataAccess.ExecuteSQLQuery(session, lockingQuery);
                    }
                    catch (Exception ex)
                    {
                        CheckForSecurityException(ex);

                        // Unknown error; throw caught exception
                        throw new DataAccessException(ex, DataAccessErrorCode.UnknownLockingError);
                    }
                }
                catch (UpdateSecurityException)
                {
                    // Since the locking query failed with a security exception, we can safely
                    // assume that locking failed on every object (since you can lock only one
                    // object at a time based on security rules), and don't bother executing the
                    // code below.

                    failedToLock.AddRange(ids);
                    return failedToLock;
                }

                // verify that the lock actually allowed
                try
                {
                    // Each returned id is not held by this session; for example, locking 3, 7 and
                    // 9 when 7 belongs to another session returns only 7, converted to int
                    // whatever numeric type the driver yields.
                    foreach (object failedToLockItemId in dataAccess.ExecuteSQLQueryAsCollection(session, couldNotLockQuery))
                    {
                        failedToLock.Add(System.Convert.ToInt32(failedToLockItemId));
                    }
                }
                catch (Exception ex)
                {
                    CheckForSecurityException(ex);

                    // Unknown error; throw caught exception
                    throw new DataAccessException(ex, DataAccessErrorCode.UnknownLockingError);
                }
            }

            return failedToLock;
        }

        private IEnumerable<int> BatchUnlockObjects(DBSession session, IList<int> ids)
        {
            List<int> failedToUnlock = new List<int>();

            ValueUtility.AssertNotNullObject("session", session);
            ValueUtility.AssertNotNullObject("ids", ids);

            if (ids.Count == 0)
            {
                return failedToUnlock;
            }

            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                MappedClass mappedClass = dataAccess.GetMappedClass(typeof(T).FullName);

                string idClause;

                if (ids.Count == 1)
                {
                    idClause = " = " + ids[0].ToString() + " ";
                }
                else
                {
                    idClause = " in (" + String.Join(",", ids) + ") ";
                }

                // The UPDATE clears only rows held by the current session; rows held by another
                // session stay unchanged and are then reported by the verification query.
                string unlockingQuery = string.Format(unlockingSQL, mappedClass.TableName, mappedClass.IdentifierProperty.Columns[0], idClause);
                string couldNotUnlockQuery = string.Format(couldNotUnlockSQL, mappedClass.IdentifierProperty.Columns[0], mappedClass.TableName, idClause);

                try
                {
                    try
                    {
                        dataAccess.ExecuteSQLQuery(session, unlockingQuery);
                    }
                    catch (Exception ex)
                    {
                        CheckForSecurityException(ex);

                        // Unknown error; throw caught exception
                        throw new DataAccessException(ex, DataAccessErrorCode.UnknownLockingError);
                    }
                }
                catch (UpdateSecurityException)
                {
                    // Since the unlocking query failed with a security exception, we can safely
                    // assume that unlocking failed on every object (since you can unlock only one
                    // object at a time based on security rules), and don't bother executing the
                    // code below.

                    failedToUnlock.AddRange(ids);
                    return failedToUnlock;
                }

                // verify that the unlock actually worked
                try
                {
                    // Ids listed here still carry a session id; an id that was never locked has a
                    // null session id and is not reported as failed.
                    foreach (object failedToUnlockItemId in dataAccess.ExecuteSQLQueryAsCollection(session, couldNotUnlockQuery))
                    {
                        failedToUnlock.Add(System.Convert.ToInt32(failedToUnlockItemId));
                    }
                }
                catch (Exception ex)
                {
                    CheckForSecurityException(ex);

                    // Unknown error; throw caught exception
                    throw new DataAccessException(ex, DataAccessErrorCode.UnknownLockingError);
                }
            }

            return failedToUnlock;
        }

        /// <summary>
        /// Reads the COMPFLAG of one row as a string; primaryKeyValue is an int, so formatting it
        /// into the SQL yields a plain number.
        /// </summary>
        private string GetCurrentCompFlag(DBSession session, string table, string primaryKeyColumn, int primaryKeyValue)
        {
            using (DataAccess.DataAccess dataAccess = DataAccessFactory.GetInstance())
            {
                string currentCompFlagSQL = string.Format(
                    GetCompFlagSQL, table, primaryKeyColumn, primaryKeyValue.ToString());

                return dataAccess.ExecuteSQLQueryAsUniqueResult<string>(session, currentCompFlagSQL);
            }
        }

        #endregion Methods

        #region SQL Statements (4)

        // normalize the database objects for whatever is used

        private static readonly string GetCurrentSessionIdFunctionName =
            DatabaseDialectHelper.NormalizeStoredProcedureOrFunctionName("CM_Session$getCurrentSessionId");
        /// <summary>
        /// Function names pass through DatabaseDialectHelper so each template calls the form the
        /// configured database expects; as static fields, they are computed once for each closed
        /// generic type.
        /// </summary>
        private static readonly string GetCurrentCompFlagFunctionName =
            DatabaseDialectHelper.NormalizeStoredProcedureOrFunctionName("CM_Session$getCurrentCOMPFLAG");
        /// <summary>
        /// Prepended to every function call in the templates below.
        /// </summary>
        private static readonly string FunctionPrefix =
            DatabaseDialectHelper.FunctionPrefix;

        /// <summary>
        /// Takes a row only if no COMPFLAG and no session id are stored and the database reports a
        /// current session id; the placeholders are {0} table, {1} id column and {2} id clause.
        /// </summary>
        private readonly string lockingSQL = "UPDATE {0} SET COMPFLAG = " +
            FunctionPrefix + GetCurrentCompFlagFunctionName + "(), sessionId = " +
            FunctionPrefix + GetCurrentSessionIdFunctionName +
            "() WHERE {1} {2} and (COMPFLAG is null OR COMPFLAG = '') and " +
            "sessionId is null and " + FunctionPrefix + GetCurrentSessionIdFunctionName + "() is not null";

        /// <summary>
        /// Releases only rows whose session id equals the current one; it uses the same placeholder
        /// order as lockingSQL.
        /// </summary>
        private readonly string unlockingSQL = "UPDATE {0} SET COMPFLAG = null, sessionId = null " +
            "WHERE {1} {2} and sessionId = " + FunctionPrefix + GetCurrentSessionIdFunctionName + "()";

        /// <summary>
        /// Matches targeted rows already held by the current session; the placeholders are {0} id
        /// column, {1} table and {2} id clause.
        /// </summary>
        private readonly string checkForSelfLockSQL =
            "select {0} from {1} where {0} {2} and (sessionId = " + FunctionPrefix + GetCurrentSessionIdFunctionName + "())";

        /// <summary>
        /// Lists targeted rows held by another session or by none; "is distinct from" compares
        /// nulls as values, and the explicit null test still catches unheld rows when the current
        /// session id is itself null.
        /// </summary>
        private readonly string couldNotLockSQL = "select {0} from {1} where {0} {2} and (sessionId is distinct from "
            + FunctionPrefix + GetCurrentSessionIdFunctionName + "() or sessionId is null)";

        #endregion
    }
}
