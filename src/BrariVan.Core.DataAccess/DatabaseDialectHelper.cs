namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// Names of the database's own functions as PostgreSQL takes them.
	/// </summary>
	public static class DatabaseDialectHelper
	{
		/// <summary>
		/// The schema that holds the functions.
		/// </summary>
		public const string FunctionPrefix = "dbo.";

		/// <summary>
		/// PostgreSQL folds unquoted names to lower case.
		/// </summary>
		public static string NormalizeStoredProcedureOrFunctionName(string name)
		{
			return name.ToLowerInvariant();
		}
	}
}
