using System;

namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// The error codes of the data-access layer.
	/// </summary>
	public enum DataAccessErrorCode
	{
		NoObjectFoundError,
		ExpectedSingleReturnedObjectError,
		UnknownLockingError,
		CreateSecurityError,
		UpdateSecurityError,
		DeleteSecurityError
	}

	/// <summary>
	/// An error of the data-access layer, with its code.
	/// </summary>
	public class DataAccessException : Exception
	{
		public DataAccessException(DataAccessErrorCode errorCode)
			: this(null, errorCode)
		{
		}

		public DataAccessException(Exception innerException, DataAccessErrorCode errorCode)
			: base(errorCode.ToString(), innerException)
		{
			ErrorCode = errorCode;
		}

		public DataAccessErrorCode ErrorCode { get; private set; }
	}

	/// <summary>
	/// No object was found where one was expected.
	/// </summary>
	public class ObjectNotFoundException : DataAccessException
	{
		public ObjectNotFoundException(DataAccessErrorCode errorCode)
			: base(errorCode)
		{
		}

		public ObjectNotFoundException(DataAccessErrorCode errorCode, int count)
			: base(errorCode)
		{
			Count = count;
		}

		public int Count { get; private set; }
	}

	/// <summary>
	/// Several objects were found where one was expected.
	/// </summary>
	public class MultipleObjectsFoundException : DataAccessException
	{
		public MultipleObjectsFoundException(DataAccessErrorCode errorCode, int count)
			: base(errorCode)
		{
			Count = count;
		}

		public int Count { get; private set; }
	}

	/// <summary>
	/// The database refused an insert.
	/// </summary>
	public class CreateSecurityException : DataAccessException
	{
		public CreateSecurityException(Exception innerException, DataAccessErrorCode errorCode)
			: base(innerException, errorCode)
		{
		}
	}

	/// <summary>
	/// The database refused an update.
	/// </summary>
	public class UpdateSecurityException : DataAccessException
	{
		public UpdateSecurityException(Exception innerException, DataAccessErrorCode errorCode)
			: base(innerException, errorCode)
		{
		}
	}

	/// <summary>
	/// The database refused a delete.
	/// </summary>
	public class DeleteSecurityException : DataAccessException
	{
		public DeleteSecurityException(Exception innerException, DataAccessErrorCode errorCode)
			: base(innerException, errorCode)
		{
		}
	}
}
