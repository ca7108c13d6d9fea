using System;
using System.Collections;
using BrariVan.Core.BOM.Purchasing;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A licence of a software title for a number of seats, bought on a purchase order, expiring on its expiration date.
	/// </summary>
	public class SoftwareLicense : BusinessObject
	{
		public virtual SoftwareTitle SoftwareTitle { get; set; }

		public virtual int Seats { get; set; }

		public virtual DateTime? ExpirationDate { get; set; }

		public virtual PurchaseOrder PurchaseOrder { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="SoftwareLicense"/>.
	/// </summary>
	public class SoftwareLicenseInfo : BusinessObject
	{
		public virtual DateTime? ExpirationDate { get; set; }
	}

	public class SoftwareLicenseCollection : BOMCollection<SoftwareLicense>
	{
		public SoftwareLicenseCollection() { }
		public SoftwareLicenseCollection(IList list) : base(list) { }
	}

	public class SoftwareLicenseInfoCollection : BOMCollection<SoftwareLicenseInfo>
	{
		public SoftwareLicenseInfoCollection() { }
		public SoftwareLicenseInfoCollection(IList list) : base(list) { }
	}
}
