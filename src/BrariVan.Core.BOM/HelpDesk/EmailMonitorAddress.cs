using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A mailbox address that the help desk monitors for requests.
	/// </summary>
	public class EmailMonitorAddress : BusinessObject
	{
		public virtual string EmailAddress { get; set; }

		public virtual string DisplayName { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="EmailMonitorAddress"/>.
	/// </summary>
	public class EmailMonitorAddressInfo : BusinessObject
	{
		public virtual string EmailAddress { get; set; }

		public virtual string DisplayName { get; set; }
	}

	public class EmailMonitorAddressCollection : BOMCollection<EmailMonitorAddress>
	{
		public EmailMonitorAddressCollection() { }
		public EmailMonitorAddressCollection(IList list) : base(list) { }
	}

	public class EmailMonitorAddressInfoCollection : BOMCollection<EmailMonitorAddressInfo>
	{
		public EmailMonitorAddressInfoCollection() { }
		public EmailMonitorAddressInfoCollection(IList list) : base(list) { }
	}
}
