using System.Collections;

namespace BrariVan.Core.BOM.Configuration
{
	/// <summary>
	/// A configuration setting, known by its key name.
	/// </summary>
	public class ConfigurationEntry : BusinessObject
	{
		public virtual string KeyName { get; set; }
	}

	public class ConfigurationEntryCollection : BOMCollection<ConfigurationEntry>
	{
		public ConfigurationEntryCollection() { }
		public ConfigurationEntryCollection(IList list) : base(list) { }
	}
}
