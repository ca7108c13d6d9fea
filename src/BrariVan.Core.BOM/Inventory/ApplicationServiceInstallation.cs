/*
 * Records an application service installed on a particular asset, with a typed collection of such
 * records.
 */
using System.Collections;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// An application service installed on an asset.
	/// </summary>
	public class ApplicationServiceInstallation : BusinessObject
	{
		/// <summary>
		/// The asset on which the service is installed.
		/// </summary>
		public virtual Asset Asset { get; set; }
	}

	public class ApplicationServiceInstallationCollection : BOMCollection<ApplicationServiceInstallation>
	{
		public ApplicationServiceInstallationCollection() { }
		public ApplicationServiceInstallationCollection(IList list) : base(list) { }
	}
}
