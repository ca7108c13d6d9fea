/*
 * Classifies an exception as a refused insert, update or delete. It needs a PostgreSQL error with
 * SQLSTATE 42501 anywhere in the inner-exception chain plus some SQL text; the first word of that
 * text picks the result, and anything else gives None.
 */
using System;
using NHibernate;
using Npgsql;

namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// What kind of write the database refused for want of privilege.
	/// </summary>
	public enum SecurityExceptionType
	{
		None,
		Create,
		Update,
		Delete
	}

	/// <summary>
	/// Tells a refused insert, update or delete (PostgreSQL's permission denied, SQLSTATE 42501) from other errors.
	/// </summary>
	public class SecurityExceptionHelper
	{
		private const string InsufficientPrivilege = "42501";

		private static readonly SecurityExceptionHelper _instance = new SecurityExceptionHelper();

		private SecurityExceptionHelper()
		{
		}

		public static SecurityExceptionHelper Instance()
		{
			return _instance;
		}

		public SecurityExceptionType GetExceptionType(Exception e)
		{
			string sql = null;
			bool denied = false;

			for (Exception current = e; current != null; current = current.InnerException)
			{
				ADOException adoException = current as ADOException;
				if (adoException != null && adoException.SqlString != null)
				{
					// Walking from the outer exception inward, the first SQL text met is kept and
					// later ones are ignored.
					sql = sql ?? adoException.SqlString.ToString();
				}

				PostgresException postgresException = current as PostgresException;
				if (postgresException != null && postgresException.SqlState == InsufficientPrivilege)
				{
					denied = true;
					if (postgresException.BatchCommand != null)
					{
						sql = sql ?? postgresException.BatchCommand.CommandText;
					}
				}
			}

			// A denial without any SQL text can't be classified, so it counts as None too.
			if (!denied || sql == null)
			{
				return SecurityExceptionType.None;
			}

			// Leading whitespace and case are ignored, so "  UPDATE t SET ..." gives Update.
			string statement = sql.TrimStart().ToLowerInvariant();
			if (statement.StartsWith("insert"))
			{
				return SecurityExceptionType.Create;
			}
			if (statement.StartsWith("update"))
			{
				return SecurityExceptionType.Update;
			}
			if (statement.StartsWith("delete"))
			{
				return SecurityExceptionType.Delete;
			}
			// Other statements, such as a denied SELECT, map to None.
			return SecurityExceptionType.None;
		}
	}
}
