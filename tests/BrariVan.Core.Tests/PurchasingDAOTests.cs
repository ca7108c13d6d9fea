/*
 * Tests the purchasing DAOs for purchase orders, line items and purchasing product relationships.
 * It covers lookups by order number and by description and type, info reads and Convert, locking
 * between two client sessions, and RemoveDuplicates through AssertRemovesDuplicates. The not-found
 * and not-unique cases of the description and type lookup have their own test.
 */
using System;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Purchasing;
using BrariVan.Core.DAO.Purchasing;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class PurchasingDAOTests
	{
		/// <summary>
		/// RemoveDuplicates keeps one copy of a record read in two sessions.
		/// </summary>
		internal static void AssertRemovesDuplicates<T, C>(DBSession session, Func<DBSession, object, T> retrieve, Func<C, C> remove, int id, int otherId)
			where T : BusinessObject where C : BOMCollection<T>, new()
		{
			using (DBSession other = new DBSession())
			{
				// The new() constraint lets the helper build C here. The list holds id read from
				// session, id again from other, then otherId, and the result must be id then
				// otherId in that order.
				C items = new C { retrieve(session, id), retrieve(other, id), retrieve(session, otherId) };
				Assert.Equal(new[] { id, otherId }, remove(items).Select(i => i.Id));
			}
		}

		[Fact]
		public void PurchaseOrdersByNumberAndInfos()
		{
			PurchaseOrderDAO dao = PurchaseOrderDAO.Instance();
			using (DBSession session = new DBSession())
			{
				string number = TestSupport.Unique("po");
				int id = (int)dao.Create(session, new PurchaseOrder { PurchaseOrderNumber = number });
				int otherId = (int)dao.Create(session, new PurchaseOrder { PurchaseOrderNumber = number + "2" });

				// number + "2" also starts with number, yet only id comes back, so the number must
				// match exactly.
				Assert.Equal(new[] { id }, dao.GetPurchaseOrderByNumber(session, number).Select(p => p.Id));
				Assert.Contains(dao.GetAll(session), p => p.Id == otherId);
				PurchaseOrderInfo info = dao.RetrieveInfo(session, id);
				Assert.Equal(number, info.PurchaseOrderNumber);
				Assert.Single(dao.GetAllInfos(session), i => i.Id == otherId && i.PurchaseOrderNumber == number + "2");
				Assert.Equal(number, dao.Convert(session, info).PurchaseOrderNumber);
				AssertRemovesDuplicates<PurchaseOrder, PurchaseOrderCollection>(session, dao.Retrieve, dao.RemoveDuplicates, id, otherId);
				AssertRemovesDuplicates<PurchaseOrderInfo, PurchaseOrderInfoCollection>(session, dao.RetrieveInfo, dao.RemoveDuplicates, id, otherId);
			}
		}

		[Fact]
		public void PurchaseOrderLockedInOneClientSessionIsRefusedInAnother()
		{
			PurchaseOrderDAO dao = PurchaseOrderDAO.Instance();
			using (DBSession first = new DBSession())
			using (DBSession second = new DBSession())
			{
				TestSupport.OpenClientSession(first, "FIRST");
				TestSupport.OpenClientSession(second, "SECOND");
				int id = (int)dao.Create(first, new PurchaseOrder { PurchaseOrderNumber = TestSupport.Unique("po") });

				// Retrieve with true locks the order for FIRST. second's plain read then cannot
				// lock it and sees FIRST as the holder.
				Assert.True(dao.Retrieve(first, id, true).IsCurrentlyLocked);
				PurchaseOrder seen = dao.Retrieve(second, id);
				Assert.False(dao.Lock(second, seen));
				Assert.Equal("FIRST", seen.LockedBy);
			}
		}

		[Fact]
		public void LineItemsByPurchaseOrderNumberAndInfos()
		{
			LineItemDAO dao = LineItemDAO.Instance();
			using (DBSession session = new DBSession())
			{
				string number = TestSupport.Unique("po");
				PurchaseOrder order = new PurchaseOrder { PurchaseOrderNumber = number };
				PurchaseOrder otherOrder = new PurchaseOrder { PurchaseOrderNumber = number + "2" };
				PurchaseOrderDAO.Instance().Create(session, order);
				PurchaseOrderDAO.Instance().Create(session, otherOrder);
				// Both orders are stored first because each line item points at one, and order.Id
				// is read back below.
				int first = (int)dao.Create(session, new LineItem { PurchaseOrder = order, Description = "first" });
				int second = (int)dao.Create(session, new LineItem { PurchaseOrder = order, Description = "second" });
				int other = (int)dao.Create(session, new LineItem { PurchaseOrder = otherOrder, Description = "other" });

				// Only the two items of order come back. They are sorted before comparing because
				// the lookup's order is not fixed.
				Assert.Equal(new[] { first, second }, dao.GetAllByPurchaseOrderNumber(session, number).Select(l => l.Id).OrderBy(i => i));
				Assert.Contains(dao.GetAll(session), l => l.Id == other);
				LineItemInfo info = dao.RetrieveInfo(session, first);
				Assert.Equal("first", info.Description);
				Assert.Single(dao.GetAllInfos(session), i => i.Id == other && i.Description == "other");
				// Convert rebuilds the full item, and its PurchaseOrder reference points at order.
				Assert.Equal(order.Id, dao.Convert(session, info).PurchaseOrder.Id);
				AssertRemovesDuplicates<LineItem, LineItemCollection>(session, dao.Retrieve, dao.RemoveDuplicates, first, other);
				AssertRemovesDuplicates<LineItemInfo, LineItemInfoCollection>(session, dao.RetrieveInfo, dao.RemoveDuplicates, first, other);
			}
		}

		[Fact]
		public void PurchasingProductRelationshipByDescriptionAndType()
		{
			PurchasingProductRelationshipDAO dao = PurchasingProductRelationshipDAO.Instance();
			using (DBSession session = new DBSession())
			{
				string description = TestSupport.Unique("product");
				int id = (int)dao.Create(session, new PurchasingProductRelationship { ProductDescription = description, ProductType = "Hardware" });
				int otherId = (int)dao.Create(session, new PurchasingProductRelationship { ProductDescription = description, ProductType = "Software" });
				// The same description appears with two types, and a longer description appears
				// with Hardware, so Get must match both fields exactly to return id.
				dao.Create(session, new PurchasingProductRelationship { ProductDescription = description + "2", ProductType = "Hardware" });

				Assert.Equal(id, dao.Get(session, description, "Hardware").Id);
				Assert.Contains(dao.GetAll(session), r => r.Id == otherId);
				AssertRemovesDuplicates<PurchasingProductRelationship, PurchasingProductRelationshipCollection>(session, dao.Retrieve, dao.RemoveDuplicates, id, otherId);
			}
		}

		[Fact]
		public void PurchasingProductRelationshipNotFoundOrNotUnique()
		{
			PurchasingProductRelationshipDAO dao = PurchasingProductRelationshipDAO.Instance();
			using (DBSession session = new DBSession())
			{
				string description = TestSupport.Unique("product");
				// With no row, the lookup throws ObjectNotFoundException. After two identical rows
				// are created it throws MultipleObjectsFoundException, so Get accepts exactly one
				// match.
				Assert.Throws<ObjectNotFoundException>(() => dao.Get(session, description, "Hardware"));
				dao.Create(session, new PurchasingProductRelationship { ProductDescription = description, ProductType = "Hardware" });
				dao.Create(session, new PurchasingProductRelationship { ProductDescription = description, ProductType = "Hardware" });
				Assert.Throws<MultipleObjectsFoundException>(() => dao.Get(session, description, "Hardware"));
			}
		}
	}
}
