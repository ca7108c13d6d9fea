using System.Collections;
using BrariVan.Core.BOM.Inventory;

namespace BrariVan.Core.BOM.SoftwareLicensing
{
	/// <summary>
	/// A relationship between a software licence and a program.
	/// </summary>
	public class ProgramRelationship : BusinessObject
	{
		public virtual SoftwareLicense SoftwareLicense { get; set; }

		public virtual InstalledSoftware Program { get; set; }
	}

	public class ProgramRelationshipCollection : BOMCollection<ProgramRelationship>
	{
		public ProgramRelationshipCollection() { }
		public ProgramRelationshipCollection(IList list) : base(list) { }
	}
}
