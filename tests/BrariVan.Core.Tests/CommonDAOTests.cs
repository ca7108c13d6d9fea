/*
 * Checks DAOs for grid views, attachments, images and recurrences. Grid view lookups are filtered
 * by grid key, by type or render type, and by technician, where shared views have no technician.
 * Each attachment kind has its own DAO and collection, while BaseAttachmentDAO sees every kind and
 * finds attachments by owner type and owner id. CheckKind runs the same checks for each attachment
 * kind, and PurchasingDAOTests.AssertRemovesDuplicates checks RemoveDuplicates for both entity and
 * info collections. All work in a test runs inside one DBSession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Common;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Common;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class CommonDAOTests
	{
		[Fact]
		public void GridViewsForATechnicianOrShared()
		{
			GridViewDAO dao = GridViewDAO.Instance();
			using (DBSession session = new DBSession())
			{
				// Saved directly through the NHibernate session so they have ids to use as view
				// owners.
				Technician technician = new Technician(), otherTechnician = new Technician();
				session.Session.Save(technician);
				session.Session.Save(otherTechnician);
				string key = TestSupport.Unique("grid");
				// Creates a grid view through the DAO and returns its new id.
				Func<string, string, string, string, Technician, int> create = (name, gridKey, type, renderType, owner) =>
					(int)dao.Create(session, new GridView { Name = name, GridKey = gridKey, Type = type, RenderType = renderType, Technician = owner });
				// Views: a is shared; b and c belong to the two technicians; d has another type
				// and render type; e has another grid key. The queries below must pick from these
				// only by key, type and owner.
				int shared = create("a", key, "List", "Table", null);
				int own = create("b", key, "List", "Table", technician);
				int others = create("c", key, "List", "Table", otherTechnician);
				create("d", key, "Chart", "Pie", null);
				create("e", key + "2", "List", "Table", null);

				// With a technician id, FindViews returns the shared view plus that technician's
				// own view for the same key and type, leaving out c, d and e.
				Assert.Equal(new[] { shared, own }, dao.FindViews(session, key, "List", technician.Id).Select(v => v.Id));
				// With a null technician only the shared view is returned, so other technicians'
				// views are left out.
				Assert.Equal(new[] { shared }, dao.FindViews(session, key, "List", null).Select(v => v.Id));
				// Filters on RenderType instead of Type; the shared Chart/Pie view d has a
				// different render type and is excluded.
				Assert.Equal(new[] { shared, others }, dao.FindRenderTypeViews(session, key, "Table", otherTechnician.Id).Select(v => v.Id));
				Assert.Equal(new[] { shared }, dao.FindRenderTypeViews(session, key, "Table", null).Select(v => v.Id));
				Assert.Equal(new[] { shared, own }, dao.FindViewInfos(session, key, "List", technician.Id).Select(v => v.Id));
				Assert.Equal(new[] { shared }, dao.FindViewInfos(session, key, "List", null).Select(v => v.Id));

				Assert.Contains(dao.GetAll(session), v => v.Id == others);
				// The info form carries the owning technician, and Convert turns it back into the
				// full grid view.
				GridViewInfo info = dao.RetrieveInfo(session, own);
				Assert.Equal(technician.Id, info.Technician.Id);
				Assert.Single(dao.GetAllInfos(session), i => i.Id == others && i.Name == "c");
				Assert.Equal("b", dao.Convert(session, info).Name);
				// Run for both the entity and the info collection, with own and shared as the two
				// distinct records.
				PurchasingDAOTests.AssertRemovesDuplicates<GridView, GridViewCollection>(session, dao.Retrieve, dao.RemoveDuplicates, own, shared);
				PurchasingDAOTests.AssertRemovesDuplicates<GridViewInfo, GridViewInfoCollection>(session, dao.RetrieveInfo, dao.RemoveDuplicates, own, shared);
			}
		}

		[Fact]
		public void AttachmentsByOwnerAndEachKindOnItsOwn()
		{
			using (DBSession session = new DBSession())
			{
				// The upper bound is int.MaxValue - 1, so owner + 1 below can't overflow; the
				// random value keeps earlier rows off this owner.
				int owner = new Random().Next(1000000, int.MaxValue - 1);
				WorkOrderAttachment workOrder = new WorkOrderAttachment { OwnerId = owner };
				AssetAttachment asset = new AssetAttachment { OwnerId = owner }, otherAsset = new AssetAttachment { OwnerId = owner + 1 };
				WorkOrderAttachmentDAO.Instance().Create(session, workOrder);
				AssetAttachmentDAO.Instance().Create(session, asset);
				AssetAttachmentDAO.Instance().Create(session, otherAsset);

				// Each attachment DAO sets the owner type on create: 1 for a work order
				// attachment, 2 for an asset attachment.
				Assert.Equal(new[] { 1, 2 }, new[] { workOrder.OwnerTypeId, asset.OwnerTypeId });
				// Matches on both owner type and owner id: otherAsset has owner + 1 and the work
				// order attachment has type 1, so only asset is returned.
				Assert.Equal(new BaseAttachment[] { asset }, BaseAttachmentDAO.Instance().FindAttachments(session, 2, owner).Cast<BaseAttachment>());
				Assert.Equal(new BaseAttachment[] { workOrder }, BaseAttachmentDAO.Instance().FindAttachments(session, 1, owner).Cast<BaseAttachment>());

				// Collects one id per kind already checked; each CheckKind asserts that its kind's
				// GetAll holds none of these ids and then adds its own id.
				List<int> ids = new List<int> { workOrder.Id, asset.Id };
				ids.Add(CheckKind<PurchaseOrderAttachment, PurchaseOrderAttachmentCollection>(session, PurchaseOrderAttachmentDAO.Instance(), PurchaseOrderAttachmentDAO.Instance().GetAll, PurchaseOrderAttachmentDAO.Instance().RemoveDuplicates, ids));
				ids.Add(CheckKind<SolutionAttachment, SolutionAttachmentCollection>(session, SolutionAttachmentDAO.Instance(), SolutionAttachmentDAO.Instance().GetAll, SolutionAttachmentDAO.Instance().RemoveDuplicates, ids));
				ids.Add(CheckKind<SoftwareLicenseAttachment, SoftwareLicenseAttachmentCollection>(session, SoftwareLicenseAttachmentDAO.Instance(), SoftwareLicenseAttachmentDAO.Instance().GetAll, SoftwareLicenseAttachmentDAO.Instance().RemoveDuplicates, ids));
				ids.Add(CheckKind<ServiceLevelAgreementAttachment, ServiceLevelAgreementAttachmentCollection>(session, ServiceLevelAgreementAttachmentDAO.Instance(), ServiceLevelAgreementAttachmentDAO.Instance().GetAll, ServiceLevelAgreementAttachmentDAO.Instance().RemoveDuplicates, ids));
				// Asset and work order kinds are checked last, with their own earlier id taken out
				// of the list, since their GetAll must contain it.
				CheckKind<AssetAttachment, AssetAttachmentCollection>(session, AssetAttachmentDAO.Instance(), AssetAttachmentDAO.Instance().GetAll, AssetAttachmentDAO.Instance().RemoveDuplicates, ids.Where(i => i != asset.Id).ToList());
				CheckKind<WorkOrderAttachment, WorkOrderAttachmentCollection>(session, WorkOrderAttachmentDAO.Instance(), WorkOrderAttachmentDAO.Instance().GetAll, WorkOrderAttachmentDAO.Instance().RemoveDuplicates, ids.Where(i => i != workOrder.Id).ToList());

				BaseAttachmentDAO dao = BaseAttachmentDAO.Instance();
				// Every collected id, whatever its kind, must be among the ids returned by the
				// base DAO's GetAll.
				Assert.Subset(new HashSet<int>(dao.GetAll(session).Select(a => a.Id)), new HashSet<int>(ids));
				PurchasingDAOTests.AssertRemovesDuplicates<BaseAttachment, BaseAttachmentCollection>(session, dao.Retrieve, dao.RemoveDuplicates, asset.Id, workOrder.Id);
			}
		}

		/// <summary>
		/// Makes two attachments of a kind; its DAO's GetAll holds them and none of the other kinds' ids; returns one's id.
		/// </summary>
		private static int CheckKind<T, C>(DBSession session, BaseDAO<T> dao, Func<DBSession, C> getAll, Func<C, C> remove, List<int> otherKinds)
			where T : BaseAttachment, new() where C : BOMCollection<T>, new()
		{
			int id = (int)dao.Create(session, new T { OwnerId = 1 });
			int otherId = (int)dao.Create(session, new T { OwnerId = 2 });
			List<int> all = getAll(session).Select(a => a.Id).ToList();
			Assert.Contains(id, all);
			Assert.Contains(otherId, all);
			Assert.Empty(all.Intersect(otherKinds));
			PurchasingDAOTests.AssertRemovesDuplicates<T, C>(session, dao.Retrieve, remove, id, otherId);
			return id;
		}

		[Fact]
		public void ImagesAndRecurrences()
		{
			using (DBSession session = new DBSession())
			{
				ImageDAO images = ImageDAO.Instance();
				// Two default images give two distinct ids for the GetAll and RemoveDuplicates
				// checks; recurrences below are checked the same way.
				int image = (int)images.Create(session, new Image()), otherImage = (int)images.Create(session, new Image());
				Assert.Contains(images.GetAll(session), i => i.Id == otherImage);
				PurchasingDAOTests.AssertRemovesDuplicates<Image, ImageCollection>(session, images.Retrieve, images.RemoveDuplicates, image, otherImage);

				RecurrenceDAO recurrences = RecurrenceDAO.Instance();
				int recurrence = (int)recurrences.Create(session, new Recurrence()), otherRecurrence = (int)recurrences.Create(session, new Recurrence());
				Assert.Contains(recurrences.GetAll(session), r => r.Id == otherRecurrence);
				PurchasingDAOTests.AssertRemovesDuplicates<Recurrence, RecurrenceCollection>(session, recurrences.Retrieve, recurrences.RemoveDuplicates, recurrence, otherRecurrence);
			}
		}
	}
}
