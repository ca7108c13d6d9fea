using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// The kinds of technician licence.
	/// </summary>
	public enum LicenseTypeValue
	{
		Named = 1,
		Concurrent = 2
	}

	/// <summary>
	/// A kind of technician licence.
	/// </summary>
	public class LicenseType : BusinessObject
	{
		public virtual LicenseTypeValue Value { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="LicenseType"/>.
	/// </summary>
	public class LicenseTypeInfo : BusinessObject
	{
		public virtual LicenseTypeValue Value { get; set; }
	}

	public class LicenseTypeCollection : BOMCollection<LicenseType>
	{
		public LicenseTypeCollection() { }
		public LicenseTypeCollection(IList list) : base(list) { }
	}

	public class LicenseTypeInfoCollection : BOMCollection<LicenseTypeInfo>
	{
		public LicenseTypeInfoCollection() { }
		public LicenseTypeInfoCollection(IList list) : base(list) { }
	}
}
