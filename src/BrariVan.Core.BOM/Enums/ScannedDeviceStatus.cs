namespace BrariVan.Core.BOM.Enums
{
	/// <summary>
	/// Where a scanned device stands against the assets: new (not matched yet), matched to an asset, or ignored.
	/// </summary>
	public enum ScannedDeviceStatus
	{
		New = 1,
		Matched = 2,
		Ignored = 3
	}
}
