using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A kind of knowledge-base article.
	/// </summary>
	public class KnowledgeBaseType : LockableBusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="KnowledgeBaseType"/>.
	/// </summary>
	public class KnowledgeBaseTypeInfo : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	public class KnowledgeBaseTypeCollection : BOMCollection<KnowledgeBaseType>
	{
		public KnowledgeBaseTypeCollection() { }
		public KnowledgeBaseTypeCollection(IList list) : base(list) { }
	}

	public class KnowledgeBaseTypeInfoCollection : BOMCollection<KnowledgeBaseTypeInfo>
	{
		public KnowledgeBaseTypeInfoCollection() { }
		public KnowledgeBaseTypeInfoCollection(IList list) : base(list) { }
	}
}
