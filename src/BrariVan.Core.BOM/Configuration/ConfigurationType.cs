using System.Collections;

namespace BrariVan.Core.BOM.Configuration
{
	/// <summary>
	/// A kind of configuration, known by its name (SupportCenter, MTZSupport, AssetDiscovery, SLaM, TIOption, SelfService).
	/// </summary>
	public class ConfigurationType : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class ConfigurationTypeCollection : BOMCollection<ConfigurationType>
	{
		public ConfigurationTypeCollection() { }
		public ConfigurationTypeCollection(IList list) : base(list) { }
	}
}
