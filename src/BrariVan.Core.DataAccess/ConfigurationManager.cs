namespace BrariVan.Core.DataAccess
{
	/// <summary>
	/// Settings of the data-access layer.
	/// </summary>
	public class ConfigurationManager
	{
		public ConfigurationManager()
		{
			General = new GeneralSettings();
		}

		public GeneralSettings General { get; private set; }
	}

	/// <summary>
	/// General settings.
	/// </summary>
	public class GeneralSettings
	{
		public GeneralSettings()
		{
			SQLInClauseBatchSize = 1000;
		}

		/// <summary>
		/// How many ids one IN list takes.
		/// </summary>
		public int SQLInClauseBatchSize { get; set; }
	}
}
