using System.Collections;

namespace BrariVan.Core.BOM.Administration
{
	/// <summary>
	/// A record of a guided task run, kept for one technician or, without a technician, for all of them.
	/// </summary>
	public class GuidedTaskLog : BusinessObject
	{
		public virtual Technician Technician { get; set; }
	}

	public class GuidedTaskLogCollection : BOMCollection<GuidedTaskLog>
	{
		public GuidedTaskLogCollection() { }
		public GuidedTaskLogCollection(IList list) : base(list) { }
	}
}
