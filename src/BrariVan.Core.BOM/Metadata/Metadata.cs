using System.Collections;

namespace BrariVan.Core.BOM.Metadata
{
	/// <summary>
	/// A metadata entry of the application.
	/// </summary>
	public class Metadata : BusinessObject
	{
		/// <summary>
		/// Whether the application keeps this entry in its cache.
		/// </summary>
		public virtual bool MaintainedInCache { get; set; }
	}

	public class MetadataCollection : BOMCollection<Metadata>
	{
		public MetadataCollection() { }
		public MetadataCollection(IList list) : base(list) { }
	}
}
