using System.Collections;

namespace BrariVan.Core.BOM.SystemLog
{
	/// <summary>
	/// A message of the system log, from one context and of one event type.
	/// </summary>
	public class SystemLogMessage : BusinessObject
	{
		public virtual Context Context { get; set; }

		public virtual EventType EventType { get; set; }
	}

	/// <summary>
	/// The part of the system a log message comes from.
	/// </summary>
	public enum Context
	{
		System,
		HelpDesk,
		Inventory
	}

	/// <summary>
	/// The kind of event a log message records.
	/// </summary>
	public enum EventType
	{
		Information,
		Warning,
		Error
	}

	public class SystemLogMessageCollection : BOMCollection<SystemLogMessage>
	{
		public SystemLogMessageCollection() { }
		public SystemLogMessageCollection(IList list) : base(list) { }
	}
}
