using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A help-desk technician.
	/// </summary>
	public class Technician : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual string Login { get; set; }

		public virtual string EmailAddress { get; set; }

		/// <summary>
		/// The technician's Windows account as DOMAIN\login.
		/// </summary>
		public virtual string DomainUser { get; set; }

		/// <summary>
		/// The security identifier of the technician's directory account.
		/// </summary>
		public virtual string SID { get; set; }

		public virtual Department Department { get; set; }

		public virtual LicenseType LicenseType { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="Technician"/>.
	/// </summary>
	public class TechnicianInfo : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual string Login { get; set; }
	}

	public class TechnicianCollection : BOMCollection<Technician>
	{
		public TechnicianCollection() { }
		public TechnicianCollection(IList list) : base(list) { }
	}

	public class TechnicianInfoCollection : BOMCollection<TechnicianInfo>
	{
		public TechnicianInfoCollection() { }
		public TechnicianInfoCollection(IList list) : base(list) { }
	}
}
