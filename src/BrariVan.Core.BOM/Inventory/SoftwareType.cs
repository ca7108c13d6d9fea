/*
 * Declares a software-kind business object with no members of its own, plus a collection typed to
 * it.
 */
using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A kind of software.
	/// </summary>
	public class SoftwareType : BusinessObject
	{
	}

	public class SoftwareTypeCollection : BOMCollection<SoftwareType>
	{
		public SoftwareTypeCollection() { }
		public SoftwareTypeCollection(IList list) : base(list) { }
	}
}
