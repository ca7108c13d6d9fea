/*
 * Pairs a permission with the software licence it covers, and gives a typed collection that starts
 * empty or is filled from an untyped list.
 */
using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A permission on a software licence.
	/// </summary>
	public class SoftwareLicensePermission : BusinessObject
	{
		public virtual SoftwareLicense SoftwareLicense { get; set; }
	}

	public class SoftwareLicensePermissionCollection : BOMCollection<SoftwareLicensePermission>
	{
		public SoftwareLicensePermissionCollection() { }
		public SoftwareLicensePermissionCollection(IList list) : base(list) { }
	}
}
