using System.Collections;
using BrariVan.Core.BOM.Enums;

namespace BrariVan.Core.BOM.Inventory
{
	/// <summary>
	/// A device that a network scan found.
	/// </summary>
	public class ScannedDevice : BusinessObject
	{
		public virtual ScannedDeviceStatus Status { get; set; }
	}

	public class ScannedDeviceCollection : BOMCollection<ScannedDevice>
	{
		public ScannedDeviceCollection() { }
		public ScannedDeviceCollection(IList list) : base(list) { }
	}
}
