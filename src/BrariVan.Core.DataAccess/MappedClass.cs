namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// The table and key columns that NHibernate maps a class to.
	/// </summary>
	public class MappedClass
	{
		public MappedClass(string tableName, string[] identifierColumns)
		{
			TableName = tableName;
			IdentifierProperty = new MappedIdentifier(identifierColumns);
		}

		public string TableName { get; private set; }

		public MappedIdentifier IdentifierProperty { get; private set; }
	}

	/// <summary>
	/// The key columns of a mapped class.
	/// </summary>
	public class MappedIdentifier
	{
		public MappedIdentifier(string[] columns)
		{
			Columns = columns;
		}

		public string[] Columns { get; private set; }
	}
}
