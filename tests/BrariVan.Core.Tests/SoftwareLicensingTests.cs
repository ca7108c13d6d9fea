/*
 * Checks the software-licensing DAOs against real database sessions. Most tests pass two new
 * objects to TestSupport.AllAndDuplicates, read their Id afterwards for Infos, and then check
 * Convert and the kind-specific queries. Rows outside that pair are saved later with SaveAll, only
 * where a query must be shown to skip them. Id-list queries run inside TestSupport.InBatchesOfTwo,
 * and their results are sorted before comparison where order does not matter. One test opens two
 * client sessions to check that a lock held by one is refused to the other.
 */
using System;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.Purchasing;
using BrariVan.Core.BOM.SoftwareLicensing;
using BrariVan.Core.DAO.SoftwareLicensing;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class SoftwareLicensingTests
	{
		/// <summary>
		/// Sorts ids ascending so that set-like results can be compared with Assert.Equal, which is
		/// order-sensitive for arrays.
		/// </summary>
		private static int[] Sorted(System.Collections.Generic.IEnumerable<int> ids)
		{
			return ids.OrderBy(i => i).ToArray();
		}

		/// <summary>
		/// Saves a title with a Unique name, active unless false is passed, for tests that only
		/// need a title to point at.
		/// </summary>
		private static SoftwareTitle Title(DBSession s, bool active = true)
		{
			SoftwareTitle title = new SoftwareTitle { Name = TestSupport.Unique("title"), Active = active };
			SaveAll(s, title);
			return title;
		}

		[Fact]
		public void Publishers()
		{
			PublisherDAO dao = PublisherDAO.Instance();
			using (DBSession s = new DBSession())
			{
				Publisher p = new Publisher { Name = TestSupport.Unique("pub") }, q = new Publisher { Name = TestSupport.Unique("pub") };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, p, q);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, p.Id, q.Id);
				Assert.Equal(p.Name, dao.Convert(s, dao.RetrieveInfo(s, p.Id)).Name);
				Assert.Contains(dao.GetAllPublishers(s), x => x.Id == q.Id);
				Assert.Contains(dao.GetAllPublisherInfos(s), x => x.Id == q.Id);
				// p and q carry different Unique names, so an exact name lookup must return p
				// alone.
				Assert.Equal(new[] { p.Id }, Ids(dao.FindPublishersByName(s, p.Name)));
			}
		}

		[Fact]
		public void LicenseOrigins()
		{
			SoftwareLicenseOriginDAO dao = SoftwareLicenseOriginDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareLicenseOrigin d = new SoftwareLicenseOrigin { Name = "a", IsDefault = true }, o = new SoftwareLicenseOrigin { Name = "b" };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, d, o);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, d.Id, o.Id);
				Assert.Equal("a", dao.Convert(s, dao.RetrieveInfo(s, d.Id)).Name);
				Assert.Contains(dao.GetAllSoftwareLicenseOrigins(s), x => x.Id == o.Id);
				Assert.Contains(dao.GetAllSoftwareLicenseOriginInfos(s), x => x.Id == o.Id);
				// d is the only one of the pair flagged IsDefault, so GetDefault is expected to
				// return d rather than o.
				Assert.Equal(d.Id, dao.GetDefault(s).Id);
			}
		}

		[Fact]
		public void LicenseStatuses()
		{
			SoftwareLicenseStatusDAO dao = SoftwareLicenseStatusDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareLicenseStatus o = new SoftwareLicenseStatus { Name = "a" }, d = new SoftwareLicenseStatus { Name = "b", IsDefault = true };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, d, o);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, d.Id, o.Id);
				Assert.Equal("b", dao.Convert(s, dao.RetrieveInfo(s, d.Id)).Name);
				Assert.Contains(dao.GetAllSoftwareLicenseStatus(s), x => x.Id == o.Id);
				Assert.Contains(dao.GetAllSoftwareLicenseStatusInfos(s), x => x.Id == o.Id);
				Assert.Equal(d.Id, dao.GetDefault(s).Id);
			}
		}

		[Fact]
		public void LicenseTypes()
		{
			SoftwareLicenseTypeDAO dao = SoftwareLicenseTypeDAO.Instance();
			using (DBSession s = new DBSession())
			{
				// u's name is t's name plus "x", so getting t alone for t.Name shows that the name
				// match is exact, not a prefix match.
				SoftwareLicenseType t = new SoftwareLicenseType { Name = TestSupport.Unique("type") }, u = new SoftwareLicenseType { Name = t.Name + "x" };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, t, u);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, t.Id, u.Id);
				Assert.Equal(t.Name, dao.Convert(s, dao.RetrieveInfo(s, t.Id)).Name);
				Assert.Contains(dao.GetAllSoftwareLicenseTypes(s), x => x.Id == u.Id);
				Assert.Contains(dao.GetAllSoftwareLicenseTypeInfos(s), x => x.Id == u.Id);
				Assert.Equal(new[] { t.Id }, Ids(dao.FindSoftwareLicenseTypesByName(s, t.Name)));
			}
		}

		[Fact]
		public void LicenseSourceTypes()
		{
			SoftwareLicenseSourceTypeDAO dao = SoftwareLicenseSourceTypeDAO.Instance();
			using (DBSession s = new DBSession())
			{
				// Same exact-name check as for licence types, with u named after t plus "x".
				SoftwareLicenseSourceType t = new SoftwareLicenseSourceType { Name = TestSupport.Unique("src") }, u = new SoftwareLicenseSourceType { Name = t.Name + "x" };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, t, u);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, t.Id, u.Id);
				Assert.Equal(t.Name, dao.Convert(s, dao.RetrieveInfo(s, t.Id)).Name);
				Assert.Contains(dao.GetAllSoftwareLicenseSourceTypes(s), x => x.Id == u.Id);
				Assert.Contains(dao.GetAllSoftwareLicenseSourceTypeInfos(s), x => x.Id == u.Id);
				Assert.Equal(new[] { t.Id }, Ids(dao.FindSoftwareLicenseSourceTypesByName(s, t.Name)));
			}
		}

		[Fact]
		public void Licenses()
		{
			SoftwareLicenseDAO dao = SoftwareLicenseDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareTitle t1 = Title(s), t2 = Title(s), t3 = Title(s);
				PurchaseOrder po = new PurchaseOrder { PurchaseOrderNumber = TestSupport.Unique("po") };
				// The second purchase order's number extends po's and has no licence, so the
				// lookup by po's number must match exactly.
				SaveAll(s, po, new PurchaseOrder { PurchaseOrderNumber = po.PurchaseOrderNumber + "x" });
				// day is a fixed reference date. l1 expires 10 days before it, l2 5 days after,
				// and l3 40 days after; l4 has no expiration date and no title.
				DateTime day = new DateTime(2090, 1, 1);
				SoftwareLicense l1 = new SoftwareLicense { SoftwareTitle = t1, ExpirationDate = day.AddDays(-10), PurchaseOrder = po };
				SoftwareLicense l2 = new SoftwareLicense { SoftwareTitle = t1, ExpirationDate = day.AddDays(5) };
				SoftwareLicense l3 = new SoftwareLicense { SoftwareTitle = t2, ExpirationDate = day.AddDays(40) }, l4 = new SoftwareLicense();
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, l1, l2);
				SaveAll(s, l3, l4);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, l1.Id, l2.Id);
				Assert.Equal(po.Id, dao.Convert(s, dao.RetrieveInfo(s, l1.Id)).PurchaseOrder.Id);

				// At day only l1 has passed its expiration. l2 is still 5 days off, and l4, with
				// no date, must not count as expired.
				SoftwareLicenseCollection expired = dao.FindExpiredSoftwareLicenses(s, day);
				Assert.Contains(expired, x => x.Id == l1.Id);
				Assert.DoesNotContain(expired, x => x.Id == l2.Id || x.Id == l4.Id);
				// The window runs from day to day + 30. l2 at day + 5 falls inside, while l3 at
				// day + 40 and l1 at day − 10 fall outside.
				Assert.Equal(new[] { l2.Id }, Ids(dao.FindExpiringSoftwareLicenses(s, day, day.AddDays(30))));
				Assert.Equal(new[] { l1.Id }, Ids(dao.FindByPurchaseOrderNumber(s, po.PurchaseOrderNumber)));
				// l1 and l2 share t1 and l4 has no title, so the four licence ids map to two
				// titles, t1 and t2, with t1 appearing once.
				Assert.Equal(Sorted(new[] { t1.Id, t2.Id }), Sorted(TestSupport.InBatchesOfTwo(() => dao.FindSoftwareTitleIdsForLicenseIds(s, new IdCollection { l1.Id, l2.Id, l3.Id, l4.Id }))));
				// t3 has no licences, so the three titles give back l1 and l2 for t1 and l3 for
				// t2, in any order.
				Assert.Equal(Sorted(new[] { l1.Id, l2.Id, l3.Id }), Sorted(TestSupport.InBatchesOfTwo(() => dao.FindLicenseIdsForSoftwareTitles(s, new IdCollection { t1.Id, t3.Id, t2.Id }))));
			}
		}

		[Fact]
		public void TitlesAndTheirUsage()
		{
			SoftwareTitleDAO dao = SoftwareTitleDAO.Instance();
			using (DBSession s = new DBSession())
			{
				// over is active. critical is saved without setting Active and under a name that
				// extends over's, which the FindAllActiveInfos and FindAllByName checks depend on.
				SoftwareTitle over = new SoftwareTitle { Name = TestSupport.Unique("title"), Active = true }, critical = new SoftwareTitle { Name = over.Name + "x" };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, over, critical);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, over.Id, critical.Id);
				Assert.Equal(over.Name, dao.Convert(s, dao.RetrieveInfo(s, over.Id)).Name);
				SoftwareTitle low = Title(s), unlicensed = Title(s);

				// over: 2 seats, 3 assets with its file or program (one asset has both, one installation is gone);
				// critical: 4 of 5 seats used by its program; low: 4 of 10; unlicensed: installed but no licence.
				Asset[] assets = { new Asset(), new Asset(), new Asset(), new Asset(), new Asset() };
				SaveAll(s, assets);
				File file = new File();
				InstalledSoftware program = new InstalledSoftware(), shared = new InstalledSoftware();
				SaveAll(s, file, program, shared);
				SaveAll(s, new AssociatedFile { SoftwareTitle = over, File = file }, new AssociatedProgram { SoftwareTitle = over, Program = program },
					new AssociatedProgram { SoftwareTitle = critical, Program = shared }, new AssociatedProgram { SoftwareTitle = low, Program = shared },
					new AssociatedFile { SoftwareTitle = unlicensed, File = file });
				SaveAll(s, new AuditedFile { Asset = assets[0], File = file, Active = true }, new AuditedFile { Asset = assets[1], File = file, Active = true },
					new AuditedSoftware { Asset = assets[1], Program = program, Active = true }, new AuditedSoftware { Asset = assets[2], Program = program, Active = true },
					new AuditedFile { Asset = assets[3], File = file });
				for (int i = 0; i < 4; i++)
				{
					SaveAll(s, new AuditedSoftware { Asset = assets[i], Program = shared, Active = true });
				}
				SaveAll(s, new SoftwareLicense { SoftwareTitle = over, Seats = 2 }, new SoftwareLicense { SoftwareTitle = critical, Seats = 3 },
					new SoftwareLicense { SoftwareTitle = critical, Seats = 2 }, new SoftwareLicense { SoftwareTitle = low, Seats = 10 });

				// Results are filtered to the four titles made here, so titles from other tests in
				// the same database do not affect the expected lists.
				int[] mine = { over.Id, critical.Id, low.Id, unlicensed.Id };
				// over is used on assets 0, 1 and 2: asset 1 counts once despite having both file
				// and program, and asset 3's inactive file audit is ignored. That gives 3 uses
				// against 2 seats. critical uses 4 of 3 + 2 = 5 seats and is not over, and
				// unlicensed has no licence and must be absent.
				Assert.Equal(new[] { over.Id }, Ids(dao.FindOverUsedSoftwareTitles(s).Where(t => mine.Contains(t.Id))));
				// At threshold 80, critical at 4 / 5 = 80% qualifies, so the bound includes 80,
				// and over at 3 / 2 = 150% qualifies too. low at 4 / 10 = 40% does not.
				Assert.Equal(Sorted(new[] { over.Id, critical.Id }), Ids(dao.FindCriticalUsageSoftwareTitles(s, 80).Where(t => mine.Contains(t.Id))));

				// critical's name extends over's, so returning over alone shows the match is
				// exact.
				Assert.Equal(new[] { over.Id }, Ids(dao.FindAllByName(s, over.Name)));
				SoftwareTitleInfoCollection active = dao.FindAllActiveInfos(s);
				Assert.Contains(active, i => i.Id == low.Id);
				// low comes from Title, which sets Active to true, while critical never had Active
				// set.
				Assert.DoesNotContain(active, i => i.Id == critical.Id);
				Assert.Equal(Sorted(new[] { over.Id, low.Id }), Ids(dao.GetInfosForIds(s, new IdCollection { over.Id, low.Id })));
			}
		}

		[Fact]
		public void TitleLockedInOneClientSessionIsRefusedInAnother()
		{
			SoftwareTitleDAO dao = SoftwareTitleDAO.Instance();
			using (DBSession first = new DBSession())
			using (DBSession second = new DBSession())
			{
				// Each session is opened as a client session under its own name, and that name is
				// what LockedBy reports.
				TestSupport.OpenClientSession(first, "FIRST");
				TestSupport.OpenClientSession(second, "SECOND");
				int id = (int)dao.Create(first, new SoftwareTitle());
				// Retrieving with the third argument true in the first session is expected to
				// leave the title locked.
				Assert.True(dao.Retrieve(first, id, true).IsCurrentlyLocked);
				SoftwareTitle seen = dao.Retrieve(second, id);
				// While FIRST holds the lock, Lock from the second session returns false, and the
				// copy read there then names FIRST as the holder.
				Assert.False(dao.Lock(second, seen));
				Assert.Equal("FIRST", seen.LockedBy);
			}
		}

		[Fact]
		public void LicensePermissions()
		{
			SoftwareLicensePermissionDAO dao = SoftwareLicensePermissionDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareLicense l1 = new SoftwareLicense(), l2 = new SoftwareLicense(), l3 = new SoftwareLicense();
				SaveAll(s, l1, l2, l3);
				SoftwareLicensePermission p1 = new SoftwareLicensePermission { SoftwareLicense = l1 }, p2 = new SoftwareLicensePermission { SoftwareLicense = l2 };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, p1, p2);
				SaveAll(s, new SoftwareLicensePermission { SoftwareLicense = l3 });
				// The id list repeats l1 and adds -1, which matches no licence. The result must
				// still be exactly p1 and p2, so the duplicate yields one permission, and l3's
				// permission stays out because l3 was not asked for.
				Assert.Equal(Ids(new[] { p1, p2 }), Ids(TestSupport.InBatchesOfTwo(() => dao.GetPermissionsForIds(s, new IdCollection { l1.Id, l2.Id, l1.Id, -1 }))));
			}
		}

		[Fact]
		public void TitlePermissions()
		{
			SoftwareTitlePermissionDAO dao = SoftwareTitlePermissionDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareTitle t1 = Title(s), t2 = Title(s), t3 = Title(s);
				SoftwareTitlePermission p1 = new SoftwareTitlePermission { SoftwareTitle = t1 }, p2 = new SoftwareTitlePermission { SoftwareTitle = t2 };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, p1, p2);
				SaveAll(s, new SoftwareTitlePermission { SoftwareTitle = t3 });
				// Same duplicate and -1 handling for titles, and t3's permission must not appear.
				Assert.Equal(Ids(new[] { p1, p2 }), Ids(TestSupport.InBatchesOfTwo(() => dao.GetPermissionsForIds(s, new IdCollection { t1.Id, t2.Id, t1.Id, -1 }))));
			}
		}

		[Fact]
		public void AssociatedFiles()
		{
			AssociatedFileDAO dao = AssociatedFileDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareTitle t1 = Title(s), t2 = Title(s);
				File f1 = new File(), f2 = new File(), f3 = new File();
				SaveAll(s, f1, f2, f3);
				AssociatedFile a1 = new AssociatedFile { SoftwareTitle = t1, File = f1 }, a3 = new AssociatedFile { SoftwareTitle = t2, File = f3 };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, a1, a3);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, a1.Id, a3.Id);
				Assert.Equal(f1.Id, dao.Convert(s, dao.RetrieveInfo(s, a1.Id)).File.Id);
				// The query returns the association rows, not the file ids. f1 and f3 come back
				// through a1 and a3, and f2 has no association.
				Assert.Equal(Ids(new[] { a1, a3 }), Ids(TestSupport.InBatchesOfTwo(() => dao.FindFilesFromIdsThatAreAlreadyAssociated(s, new IdCollection { f1.Id, f2.Id, f3.Id }))));
				// Only a3 links f3, so f3's titles are just t2.
				Assert.Equal(new[] { t2.Id }, Ids(dao.FindTitles(s, f3.Id)));
			}
		}

		[Fact]
		public void AssociatedPrograms()
		{
			AssociatedProgramDAO dao = AssociatedProgramDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareTitle t1 = Title(s), t2 = Title(s);
				InstalledSoftware p1 = new InstalledSoftware(), p2 = new InstalledSoftware(), p3 = new InstalledSoftware();
				SaveAll(s, p1, p2, p3);
				AssociatedProgram a1 = new AssociatedProgram { SoftwareTitle = t1, Program = p1 }, a3 = new AssociatedProgram { SoftwareTitle = t2, Program = p3 };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, a1, a3);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, a1.Id, a3.Id);
				Assert.Equal(p1.Id, dao.Convert(s, dao.RetrieveInfo(s, a1.Id)).Program.Id);
				// As with files, p1 and p3 come back as a1 and a3, and the unlinked p2 adds
				// nothing.
				Assert.Equal(Ids(new[] { a1, a3 }), Ids(TestSupport.InBatchesOfTwo(() => dao.FindProgramsFromIdsThatAreAlreadyAssociated(s, new IdCollection { p1.Id, p2.Id, p3.Id }))));
				Assert.Equal(new[] { t2.Id }, Ids(dao.FindTitles(s, p3.Id)));
			}
		}

		[Fact]
		public void AssociatedAssets()
		{
			AssociatedAssetDAO dao = AssociatedAssetDAO.Instance();
			using (DBSession s = new DBSession())
			{
				Asset x = new Asset(), y = new Asset(), z = new Asset();
				SoftwareLicense l1 = new SoftwareLicense(), l2 = new SoftwareLicense(), l3 = new SoftwareLicense();
				SaveAll(s, x, y, z, l1, l2, l3);
				AssociatedAsset a = new AssociatedAsset { SoftwareLicense = l1, Asset = x }, b = new AssociatedAsset { SoftwareLicense = l2, Asset = z };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, a, b);
				// This third link, l2 to x, is saved after the pair, so x ends up with two
				// licences and l2 with two assets.
				SaveAll(s, new AssociatedAsset { SoftwareLicense = l2, Asset = x });
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, a.Id, b.Id);
				Assert.Equal(x.Id, dao.Convert(s, dao.RetrieveInfo(s, a.Id)).Asset.Id);
				// Assets x and y plus -1 give l1 and l2, both from x, since y has no licence.
				Assert.Equal(Sorted(new[] { l1.Id, l2.Id }), Sorted(TestSupport.InBatchesOfTwo(() => dao.FindLicenseIdsAssociatedWithAssets(s, new IdCollection { x.Id, y.Id, -1 }))));
				// Licences l2 and l3 plus -1 give x and z, both from l2, since l3 has no asset.
				Assert.Equal(Sorted(new[] { x.Id, z.Id }), Sorted(TestSupport.InBatchesOfTwo(() => dao.FindAssetIdsAssociatedWithLicenseIds(s, new IdCollection { l2.Id, l3.Id, -1 }))));
			}
		}

		[Fact]
		public void ProductReceiveRules()
		{
			ProductReceiveRuleDAO dao = ProductReceiveRuleDAO.Instance();
			using (DBSession s = new DBSession())
			{
				SoftwareTitle t1 = Title(s), t2 = Title(s);
				Product p1 = new Product(), p2 = new Product(), p3 = new Product();
				SaveAll(s, p1, p2, p3);
				ProductReceiveRule r1 = new ProductReceiveRule { Product = p1, SoftwareTitle = t1 }, r3 = new ProductReceiveRule { Product = p3, SoftwareTitle = t2 };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, r1, r3);
				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, r1.Id, r3.Id);
				Assert.Equal(p1.Id, dao.Convert(s, dao.RetrieveInfo(s, r1.Id)).Product.Id);
				// p2 has no rule, so asking about p1, p2 and p3 returns only r1 and r3.
				Assert.Equal(Ids(new[] { r1, r3 }), Ids(TestSupport.InBatchesOfTwo(() => dao.FindProductsFromIdsThatAreAlreadyAssociated(s, new IdCollection { p1.Id, p2.Id, p3.Id }))));
				Assert.Equal(new[] { r1.Id }, Ids(dao.FindProductReceiveRuleFromProductId(s, p1.Id)));
				// p3's only rule, r3, points to t2.
				Assert.Equal(new[] { t2.Id }, Ids(dao.FindTitles(s, p3.Id).Cast<BusinessObject>()));
			}
		}

		[Fact]
		public void Relationships()
		{
			// Each relationship kind is checked only through GetAll and RemoveDuplicates, with two
			// default-constructed objects.
			using (DBSession s = new DBSession())
			{
				AssetRelationshipDAO assets = AssetRelationshipDAO.Instance();
				AllAndDuplicates(s, assets, assets.GetAll, assets.RemoveDuplicates, new AssetRelationship(), new AssetRelationship());
				FileRelationshipDAO files = FileRelationshipDAO.Instance();
				AllAndDuplicates(s, files, files.GetAll, files.RemoveDuplicates, new FileRelationship(), new FileRelationship());
				ProgramRelationshipDAO programs = ProgramRelationshipDAO.Instance();
				AllAndDuplicates(s, programs, programs.GetAll, programs.RemoveDuplicates, new ProgramRelationship(), new ProgramRelationship());
				ProductRelationshipDAO products = ProductRelationshipDAO.Instance();
				AllAndDuplicates(s, products, products.GetAll, products.RemoveDuplicates, new ProductRelationship(), new ProductRelationship());
				LineItemRelationshipDAO lines = LineItemRelationshipDAO.Instance();
				AllAndDuplicates(s, lines, lines.GetAll, lines.RemoveDuplicates, new LineItemRelationship(), new LineItemRelationship());
			}
		}
	}
}
