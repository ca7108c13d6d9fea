using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A help-desk technician.
	/// </summary>
	public class Technician : BusinessObject
	{
		public virtual LicenseType LicenseType { get; set; }
	}

	public class TechnicianCollection : BOMCollection<Technician>
	{
		public TechnicianCollection() { }
		public TechnicianCollection(IList list) : base(list) { }
	}
}
