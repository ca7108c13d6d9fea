using System.Collections;

namespace BrariVan.Core.BOM.Common
{
	/// <summary>
	/// A file attached to a record: its owner type (the kind of attachment, which the database fills in) and its owner's id.
	/// </summary>
	public abstract class BaseAttachment : BusinessObject
	{
		public virtual int OwnerTypeId { get; set; }

		public virtual int OwnerId { get; set; }
	}

	public class BaseAttachmentCollection : BOMCollection<BaseAttachment>
	{
		public BaseAttachmentCollection() { }
		public BaseAttachmentCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// An attachment of a work order (owner type 1).
	/// </summary>
	public class WorkOrderAttachment : BaseAttachment
	{
	}

	public class WorkOrderAttachmentCollection : BOMCollection<WorkOrderAttachment>
	{
		public WorkOrderAttachmentCollection() { }
		public WorkOrderAttachmentCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// An attachment of an asset (owner type 2).
	/// </summary>
	public class AssetAttachment : BaseAttachment
	{
	}

	public class AssetAttachmentCollection : BOMCollection<AssetAttachment>
	{
		public AssetAttachmentCollection() { }
		public AssetAttachmentCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// An attachment of a purchase order (owner type 3).
	/// </summary>
	public class PurchaseOrderAttachment : BaseAttachment
	{
	}

	public class PurchaseOrderAttachmentCollection : BOMCollection<PurchaseOrderAttachment>
	{
		public PurchaseOrderAttachmentCollection() { }
		public PurchaseOrderAttachmentCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// An attachment of a solution (owner type 4).
	/// </summary>
	public class SolutionAttachment : BaseAttachment
	{
	}

	public class SolutionAttachmentCollection : BOMCollection<SolutionAttachment>
	{
		public SolutionAttachmentCollection() { }
		public SolutionAttachmentCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// An attachment of a software license (owner type 5).
	/// </summary>
	public class SoftwareLicenseAttachment : BaseAttachment
	{
	}

	public class SoftwareLicenseAttachmentCollection : BOMCollection<SoftwareLicenseAttachment>
	{
		public SoftwareLicenseAttachmentCollection() { }
		public SoftwareLicenseAttachmentCollection(IList list) : base(list) { }
	}

	/// <summary>
	/// An attachment of a service-level agreement (owner type 6).
	/// </summary>
	public class ServiceLevelAgreementAttachment : BaseAttachment
	{
	}

	public class ServiceLevelAgreementAttachmentCollection : BOMCollection<ServiceLevelAgreementAttachment>
	{
		public ServiceLevelAgreementAttachmentCollection() { }
		public ServiceLevelAgreementAttachmentCollection(IList list) : base(list) { }
	}
}
