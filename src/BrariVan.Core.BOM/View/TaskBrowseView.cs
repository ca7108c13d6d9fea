using System.Collections;

namespace BrariVan.Core.BOM.View
{
	/// <summary>
	/// A row of the task browser: a work order that is not a template, read-only.
	/// </summary>
	public class TaskBrowseView : BusinessObject
	{
	}

	public class TaskBrowseViewCollection : BOMCollection<TaskBrowseView>
	{
		public TaskBrowseViewCollection() { }
		public TaskBrowseViewCollection(IList list) : base(list) { }
	}
}
