namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// Hands out the helpers that the DAOs work through.
	/// </summary>
	public static class DataAccessFactory
	{
		public static DataAccess GetInstance()
		{
			return new DataAccess();
		}
	}
}
