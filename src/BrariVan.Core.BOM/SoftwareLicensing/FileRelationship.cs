using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A relationship between a software licence and a file.
	/// </summary>
	public class FileRelationship : BusinessObject
	{
		public virtual SoftwareLicense SoftwareLicense { get; set; }

		public virtual File File { get; set; }
	}

	public class FileRelationshipCollection : BOMCollection<FileRelationship>
	{
		public FileRelationshipCollection() { }
		public FileRelationshipCollection(IList list) : base(list) { }
	}
}
