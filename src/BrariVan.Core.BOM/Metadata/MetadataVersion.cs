using System.Collections;

namespace BrariVan.Core.BOM.Metadata
{
	/// <summary>
	/// A version of the metadata.
	/// </summary>
	public class MetadataVersion : BusinessObject
	{
	}

	public class MetadataVersionCollection : BOMCollection<MetadataVersion>
	{
		public MetadataVersionCollection() { }
		public MetadataVersionCollection(IList list) : base(list) { }
	}
}
