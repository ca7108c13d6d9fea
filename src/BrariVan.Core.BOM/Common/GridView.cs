using System.Collections;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.Common
{
	/// <summary>
	/// A saved view of a grid: a technician's own, or shared when it has no technician.
	/// </summary>
	public class GridView : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual string GridKey { get; set; }

		public virtual string Type { get; set; }

		public virtual string RenderType { get; set; }

		public virtual Technician Technician { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="GridView"/>.
	/// </summary>
	public class GridViewInfo : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual string GridKey { get; set; }

		public virtual string Type { get; set; }

		public virtual Technician Technician { get; set; }
	}

	public class GridViewCollection : BOMCollection<GridView>
	{
		public GridViewCollection() { }
		public GridViewCollection(IList list) : base(list) { }
	}

	public class GridViewInfoCollection : BOMCollection<GridViewInfo>
	{
		public GridViewInfoCollection() { }
		public GridViewInfoCollection(IList list) : base(list) { }
	}
}
