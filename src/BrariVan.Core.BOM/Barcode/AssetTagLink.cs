using System.Collections;

namespace BrariVan.Core.BOM.Barcode
{
	/// <summary>
	/// Links an asset tag to the barcode capture log that read it.
	/// </summary>
	public class AssetTagLink : BusinessObject
	{
		public virtual int CaptureLogId { get; set; }
	}

	public class AssetTagLinkCollection : BOMCollection<AssetTagLink>
	{
		public AssetTagLinkCollection() { }
		public AssetTagLinkCollection(IList list) : base(list) { }
	}
}
