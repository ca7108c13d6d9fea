using System.Collections;

namespace BrariVan.Core.BOM.Notification
{
	/// <summary>
	/// A notification template, one per name and recipient type.
	/// </summary>
	public class Template : BusinessObject
	{
		public virtual string Name { get; set; }

		public virtual int RecipientType { get; set; }
	}

	public class TemplateCollection : BOMCollection<Template>
	{
		public TemplateCollection() { }
		public TemplateCollection(IList list) : base(list) { }
	}
}
