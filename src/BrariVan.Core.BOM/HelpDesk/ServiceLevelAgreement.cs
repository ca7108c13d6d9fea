/*
 * Defines a service level agreement, known by its name, which work order lifecycle policies refer
 * to, along with a read-only view and typed collections of both.
 */
using System.Collections;

namespace BrariVan.Core.BOM.HelpDesk
{
	/// <summary>
	/// A service level agreement.
	/// </summary>
	public class ServiceLevelAgreement : BusinessObject
	{
		public virtual string Name { get; set; }
	}

	/// <summary>
	/// The read-only view of a <see cref="ServiceLevelAgreement"/>.
	/// </summary>
	public class ServiceLevelAgreementInfo : BusinessObject
	{
		/// <summary>
		/// Carries a name like the agreement's; the view has no other properties.
		/// </summary>
		public virtual string Name { get; set; }
	}

	public class ServiceLevelAgreementCollection : BOMCollection<ServiceLevelAgreement>
	{
		public ServiceLevelAgreementCollection() { }
		public ServiceLevelAgreementCollection(IList list) : base(list) { }
	}

	public class ServiceLevelAgreementInfoCollection : BOMCollection<ServiceLevelAgreementInfo>
	{
		public ServiceLevelAgreementInfoCollection() { }
		public ServiceLevelAgreementInfoCollection(IList list) : base(list) { }
	}
}
