using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// The categorizations of the software statuses.
	/// </summary>
	public enum SoftwareStatusCategorization
	{
		Licensed = 1,
		Unlicensed = 2
	}

	/// <summary>
	/// A licence status of audited software, in one of the categorizations.
	/// </summary>
	public class SoftwareStatusType : BusinessObject
	{
		public virtual SoftwareStatusCategorization Categorization { get; set; }
	}

	public class SoftwareStatusTypeCollection : BOMCollection<SoftwareStatusType>
	{
		public SoftwareStatusTypeCollection() { }
		public SoftwareStatusTypeCollection(IList list) : base(list) { }
	}
}
