using System.Collections;

namespace BrariVan.Core.BOM.Configuration
{
	/// <summary>
	/// The data type of a configuration value, known by its name (varchar, int, float, date, datetime, text).
	/// </summary>
	public class ConfigurationDataType : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class ConfigurationDataTypeCollection : BOMCollection<ConfigurationDataType>
	{
		public ConfigurationDataTypeCollection() { }
		public ConfigurationDataTypeCollection(IList list) : base(list) { }
	}
}
