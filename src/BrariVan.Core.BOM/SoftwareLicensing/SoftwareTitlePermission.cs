/*
 * Pairs a permission with the software title it covers; the collection type starts empty or is
 * filled from an untyped list.
 */
using System.Collections;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A permission on a software title.
	/// </summary>
	public class SoftwareTitlePermission : BusinessObject
	{
		public virtual SoftwareTitle SoftwareTitle { get; set; }
	}

	public class SoftwareTitlePermissionCollection : BOMCollection<SoftwareTitlePermission>
	{
		public SoftwareTitlePermissionCollection() { }
		public SoftwareTitlePermissionCollection(IList list) : base(list) { }
	}
}
