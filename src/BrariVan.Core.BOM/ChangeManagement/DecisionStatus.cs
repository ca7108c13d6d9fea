using System.Collections;

namespace BrariVan.Core.BOM.ChangeManagement
{
	/// <summary>
	/// A status of a reviewer's decision.
	/// </summary>
	public class DecisionStatus : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="DecisionStatus"/>.
	/// </summary>
	public class DecisionStatusInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class DecisionStatusCollection : BOMCollection<DecisionStatus>
	{
		public DecisionStatusCollection() { }
		public DecisionStatusCollection(IList list) : base(list) { }
	}

	public class DecisionStatusInfoCollection : BOMCollection<DecisionStatusInfo>
	{
		public DecisionStatusInfoCollection() { }
		public DecisionStatusInfoCollection(IList list) : base(list) { }
	}
}
