/*
 * Checks the inventory, audit, barcode and system-health data-access singletons against a live
 * database. Each test creates uniquely named or randomly keyed rows in a DBSession and compares
 * lookups, counts and filters against them. Most tests first pass a DAO's GetAll and
 * RemoveDuplicates, or its info methods, to the shared AllAndDuplicates and Infos calls, then
 * assert the queries specific to that DAO. Counts are taken as a change from a starting value, or
 * results are restricted by id or unique name, so that existing data does not disturb them.
 */
using System;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.BOM.Barcode;
using BrariVan.Core.BOM.Enums;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.BOM.SystemHealth;
using BrariVan.Core.DAO;
using BrariVan.Core.DAO.Barcode;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DAO.SystemHealth;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class InventoryAssetTests
	{
		[Fact]
		public void AssetLookUps()
		{
			AssetDAO dao = AssetDAO.Instance();
			GeneralSettings settings = DataAccess.DataAccess.ConfigurationManager.General;
			using (DBSession s = new DBSession())
			{
				User user = new User(), other = new User();
				AssetType computer = new AssetType { Name = TestSupport.Unique("pc"), IsComputer = true };
				AssetType printer = new AssetType { Name = TestSupport.Unique("printer") };
				SaveAll(s, user, other, computer, printer);
				// The count is taken before pc exists, so the licensed count can be checked as an
				// increase of exactly one.
				int remoteBefore = dao.GetRemoteControlLicensedCount(s);
				string name = TestSupport.Unique("asset");
				Asset pc = new Asset { Name = name + "pc", User = user, SystemType = computer, RemoteControlLicensed = true };
				Asset prn = new Asset { Name = name + "prn", User = user, SystemType = printer, Ignored = true };
				Asset spare = new Asset { Name = "spare" + name, User = other, IsUnassigned = true };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, pc, prn);
				dao.Create(s, spare);

				// spare is the only asset flagged IsUnassigned, and GetUnassigned returns a single
				// asset.
				Assert.Equal(spare.Id, dao.GetUnassigned(s).Id);
				// The trailing % makes this a prefix match that catches namepc and nameprn but not
				// sparename.
				Assert.Equal(Ids(new[] { pc, prn }), Ids(dao.FindInfosByName(s, name + "%")));
				Assert.Equal(Ids(new[] { pc, spare }), Ids(dao.GetInfos(s, new AssetInfoIdCollection { pc.Id, spare.Id })));
				Assert.Equal(Ids(new[] { pc, prn }), Ids(dao.GetInfos(s, user)));
				// pc and prn belong to user, while spare belongs to other.
				Assert.Equal(2, dao.GetAssetCountForUser(s, user));
				Assert.Equal(new[] { spare.Id }, dao.GetAssociatedAssets(s, other).Select(a => a.Id));
				AssetCollection ignored = dao.GetIgnored(s);
				Assert.Contains(prn, ignored);
				Assert.DoesNotContain(pc, ignored);
				// The result follows the asset type's IsComputer flag: pc's type sets it and prn's
				// does not.
				Assert.Contains(pc.Id, dao.GetAllComputerAssetIds(s).Cast<int>());
				Assert.DoesNotContain(prn.Id, dao.GetAllComputerAssetIds(s).Cast<int>());
				Assert.Equal(remoteBefore + 1, dao.GetRemoteControlLicensedCount(s));

				DateTime now = DateTime.Now;
				// pc was last scanned ten days ago; prn was scanned then and again now. With a
				// five-day cutoff only pc is missing, so the latest scan is what counts. spare has
				// never been scanned and is not listed either.
				SaveAll(s, new AssetScanEvent { Asset = pc, ScanDate = now.AddDays(-10) }, new AssetScanEvent { Asset = prn, ScanDate = now.AddDays(-10) },
					new AssetScanEvent { Asset = prn, ScanDate = now });
				AssetCollection missing = dao.GetMissing(s, now.AddDays(-5));
				Assert.Contains(pc, missing);
				Assert.DoesNotContain(prn, missing);
				Assert.DoesNotContain(spare, missing);

				File file = new File(), file2 = new File();
				SoftwareStatusType licensed = new SoftwareStatusType { Categorization = SoftwareStatusCategorization.Licensed };
				SoftwareStatusType unlicensed = new SoftwareStatusType { Categorization = SoftwareStatusCategorization.Unlicensed };
				AuditedFile onPc = new AuditedFile { Asset = pc, File = file, SoftwareStatusType = licensed };
				SaveAll(s, file, file2, licensed, unlicensed, onPc, new AuditedFile { Asset = pc, File = file2, SoftwareStatusType = unlicensed },
					new AuditedFile { Asset = prn, File = file, SoftwareStatusType = licensed }, new Audit { Asset = pc });
				// pc has file as licensed and file2 as unlicensed, so filtering on Licensed leaves
				// only onPc.
				Assert.Equal(new[] { onPc.Id }, dao.GetFiles(s, pc.Id, SoftwareStatusCategorization.Licensed).Select(f => f.Id));
				// file is audited on both pc and prn, and file2 only on pc.
				Assert.Equal(Ids(new[] { pc, prn }), Ids(dao.GetAllByFileId(s, file.Id)));
				Assert.Equal(new[] { pc.Id }, dao.GetAllByFileId(s, file2.Id).Select(a => a.Id));

				InBatchesOfTwo(() =>
				{
					// prn is listed twice and the ids are not in order.
					IdCollection ids = new IdCollection { spare.Id, prn.Id, pc.Id, prn.Id };
					// Only pc, whose type is a computer, is reported as not changeable.
					Assert.Equal(new[] { pc.Id }, dao.FindNotSystemTypeChangeableAssetsForAssetList(s, ids));
					// When asked to change to the computer type, spare (no type) and prn (printer)
					// are returned and pc, which already has it, is not. The duplicated prn id
					// appears once.
					Assert.Equal(new[] { spare.Id, prn.Id }, dao.FindAssetsWithSystemTypeToChangeForAssetList(s, ids, computer.Id).OrderByDescending(i => i));
				});

				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, pc.Id, prn.Id);
				Assert.Equal(pc.Name, dao.Convert(s, dao.RetrieveInfo(s, pc.Id)).Name);
			}
		}

		[Fact]
		public void AssetLocksHoldAgainstOtherClientSessions()
		{
			AssetDAO dao = AssetDAO.Instance();
			using (DBSession first = new DBSession())
			using (DBSession second = new DBSession())
			{
				TestSupport.OpenClientSession(first, "FIRST");
				TestSupport.OpenClientSession(second, "SECOND");
				int id = (int)dao.Create(first, new Asset { Name = TestSupport.Unique("locked") });
				// After this retrieval through first, the asset reports itself locked. second must
				// then fail to lock it and see FIRST as the owner.
				Assert.True(dao.Retrieve(first, id, true).IsCurrentlyLocked);
				Asset seen = dao.Retrieve(second, id);
				Assert.False(dao.Lock(second, seen));
				Assert.Equal("FIRST", seen.LockedBy);
			}
		}

		[Fact]
		public void AssetTypeLookUps()
		{
			AssetTypeDAO dao = AssetTypeDAO.Instance();
			using (DBSession s = new DBSession())
			{
				string name = TestSupport.Unique("type");
				AssetType root = new AssetType { Name = name }, other = new AssetType { Name = name + "x" };
				int[] ids = AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, root, other);
				// child and nephew reuse the name under different parents. FindByName therefore
				// finds three types, while FindByNameAndParent picks only child.
				AssetType child = new AssetType { Name = name, Parent = root }, nephew = new AssetType { Name = name, Parent = other };
				SaveAll(s, child, nephew);

				// Roots are the types without a parent, so child is excluded.
				AssetTypeCollection roots = dao.GetRoots(s);
				Assert.Contains(root, roots);
				Assert.DoesNotContain(child, roots);
				Assert.Equal(Ids(new[] { root, child, nephew }), Ids(dao.FindByName(s, name)));
				Assert.Equal(new[] { child.Id }, dao.FindByNameAndParent(s, name, root).Select(t => t.Id));

				Infos(s, dao.RetrieveInfo, dao.GetAllInfos, dao.RemoveDuplicates, ids[0], ids[1]);
				Assert.Equal(name, dao.RetrieveInfo(s, root.Id).Name);
				Assert.Equal(name, dao.Convert(s, dao.RetrieveInfo(s, root.Id)).Name);
			}
		}

		[Fact]
		public void AssetPermissionsByIdsInBatches()
		{
			AssetPermissionDAO dao = AssetPermissionDAO.Instance();
			InBatchesOfTwo(() =>
			{
				using (DBSession s = new DBSession())
				{
					int[] ids = AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, new AssetPermission(), new AssetPermission());
					int third = (int)dao.Create(s, new AssetPermission());
					dao.Create(s, new AssetPermission());
					// The fourth permission is not requested and must not appear, even though it
					// was created in the same session.
					Assert.Equal(new[] { ids[0], ids[1], third }, Ids(dao.Get(s, new IdCollection { ids[0], third, ids[1], third })));
				}
			});
		}

		[Fact]
		public void AssetDefinitionLookUps()
		{
			using (DBSession s = new DBSession())
			{
				AssetType type = new AssetType { Name = TestSupport.Unique("type") }, otherType = new AssetType();
				SaveAll(s, type, otherType);
				AssetPropertyDefinitionDAO properties = AssetPropertyDefinitionDAO.Instance();
				string description = TestSupport.Unique("property");
				AssetPropertyDefinition definition = new AssetPropertyDefinition { Description = description, AssetType = type };
				int[] ids = AllAndDuplicates(s, properties, properties.GetAll, properties.RemoveDuplicates, definition, new AssetPropertyDefinition { Description = description });
				// Given the first definition's id and the shared description, only the second
				// definition is returned, so the given id is left out of the matches.
				Assert.Equal(new[] { ids[1] }, properties.FindPropertyDefinitions(s, ids[0], description).Select(d => d.Id));
				// A description no row has yields an empty result.
				Assert.Empty(properties.FindPropertyDefinitions(s, 0, description + "x"));

				AssetComponentDefinitionDAO components = AssetComponentDefinitionDAO.Instance();
				AssetComponentDefinition component = new AssetComponentDefinition { AssetType = type };
				AllAndDuplicates(s, components, components.GetAll, components.RemoveDuplicates, component, new AssetComponentDefinition { AssetType = otherType });
				// Only the component whose AssetType is type is returned; the one on otherType is
				// not.
				Assert.Equal(new[] { component.Id }, components.FindComponentsByAssetType(s, type.Id).Select(c => c.Id));
			}
			AssetPropertyDefinitionCollection loaded;
			using (DBSession s = new DBSession())
			{
				loaded = AssetPropertyDefinitionDAO.Instance().GetAllFullyLoaded(s);
			}
			// This runs after the session is disposed, so each definition's AssetType and Name
			// must already have been loaded by GetAllFullyLoaded.
			Assert.Contains(loaded, d => d.AssetType != null && d.AssetType.Name != null);
		}

		[Fact]
		public void ScannedDevicesByStatus()
		{
			ScannedDeviceDAO dao = ScannedDeviceDAO.Instance();
			using (DBSession s = new DBSession())
			{
				ScannedDevice found = new ScannedDevice { Status = ScannedDeviceStatus.New };
				ScannedDevice matched = new ScannedDevice { Status = ScannedDeviceStatus.Matched };
				ScannedDevice ignored = new ScannedDevice { Status = ScannedDeviceStatus.Ignored };
				AllAndDuplicates(s, dao, dao.GetAll, dao.RemoveDuplicates, found, matched);
				dao.Create(s, ignored);
				// The Id >= found.Id filter keeps older rows with the same status out of the
				// comparison.
				Assert.Equal(new[] { found.Id }, dao.GetNew(s).Where(d => d.Id >= found.Id).Select(d => d.Id));
				Assert.Equal(new[] { matched.Id }, dao.GetMatched(s).Where(d => d.Id >= found.Id).Select(d => d.Id));
				Assert.Equal(new[] { ignored.Id }, dao.GetIgnored(s).Where(d => d.Id >= found.Id).Select(d => d.Id));
			}
		}

		[Fact]
		public void AssetRecordsByAsset()
		{
			using (DBSession s = new DBSession())
			{
				Asset asset = new Asset(), other = new Asset();
				SaveAll(s, asset, other);
				AssetAutoLogEntryDAO log = AssetAutoLogEntryDAO.Instance();
				AssetAutoLogEntry entry = new AssetAutoLogEntry { Asset = asset };
				AllAndDuplicates(s, log, log.GetAll, log.RemoveDuplicates, entry, new AssetAutoLogEntry { Asset = other });
				// Only the entry on asset is returned, not the one on other.
				Assert.Equal(new[] { entry.Id }, log.GetByAssetId(s, asset.Id).Select(e => e.Id));

				ApplicationServiceInstallationDAO services = ApplicationServiceInstallationDAO.Instance();
				ApplicationServiceInstallation installation = new ApplicationServiceInstallation { Asset = asset };
				AllAndDuplicates(s, services, services.GetAll, services.RemoveDuplicates, installation, new ApplicationServiceInstallation { Asset = other });
				Assert.Equal(new[] { installation.Id }, services.GetAllByAssetId(s, asset.Id).Select(i => i.Id));
			}
		}

		[Fact]
		public void AuditCountsAndQueues()
		{
			using (DBSession s = new DBSession())
			{
				AuditTypeDAO types = AuditTypeDAO.Instance();
				AuditType licensed = new AuditType { Licensed = true }, free = new AuditType();
				AllAndDuplicates(s, types, types.GetAll, types.RemoveDuplicates, licensed, free);
				Asset asset = new Asset(), other = new Asset();
				SaveAll(s, asset, other);

				AuditDAO audits = AuditDAO.Instance();
				int[] ids = AllAndDuplicates(s, audits, audits.GetAll, audits.RemoveDuplicates, new Audit { Asset = asset, AuditType = licensed }, new Audit { Asset = asset, AuditType = free });
				SaveAll(s, new Audit { Asset = asset, AuditType = licensed }, new Audit { Asset = other, AuditType = licensed });
				// asset has three audits, two of them of the licensed type. The audit on other is
				// not counted.
				Assert.Equal(3, audits.GetAuditCount(s, asset.Id));
				Assert.Equal(2, audits.GetLicensedAuditCount(s, asset.Id));
				Infos(s, audits.RetrieveInfo, audits.GetAllInfos, audits.RemoveDuplicates, ids[0], ids[1]);
				Assert.Equal(asset.Id, audits.Convert(s, audits.RetrieveInfo(s, ids[0])).Asset.Id);

				AuditQueueDAO queues = AuditQueueDAO.Instance();
				// A random batch id keeps the filter to this test's queue. The second queue gets
				// batch - 1, so it must not match.
				int batch = new Random().Next(1, int.MaxValue);
				int[] queued = AllAndDuplicates(s, queues, queues.GetAll, queues.RemoveDuplicates, new AuditQueue { AuditNowBatchId = batch }, new AuditQueue { AuditNowBatchId = batch - 1 });
				Assert.Equal(new[] { queued[0] }, queues.FindAuditQueuesByAuditNowBatchId(s, batch).Select(q => q.Id));
			}
		}

		[Fact]
		public void PlainInventoryRecords()
		{
			using (DBSession s = new DBSession())
			{
				AssetStateDAO states = AssetStateDAO.Instance();
				AllAndDuplicates(s, states, states.GetAll, states.RemoveDuplicates, new AssetState(), new AssetState());
				PropertyValueDAO values = PropertyValueDAO.Instance();
				AllAndDuplicates(s, values, values.GetAll, values.RemoveDuplicates, new PropertyValue(), new PropertyValue());
				StickyPropertyDAO sticky = StickyPropertyDAO.Instance();
				AllAndDuplicates(s, sticky, sticky.GetAll, sticky.RemoveDuplicates, new StickyProperty(), new StickyProperty());
				AssetScanEventDAO scans = AssetScanEventDAO.Instance();
				AllAndDuplicates(s, scans, scans.GetAll, scans.RemoveDuplicates, new AssetScanEvent { ScanDate = DateTime.Now }, new AssetScanEvent { ScanDate = DateTime.Now });
				ApplicationServiceVersionDAO versions = ApplicationServiceVersionDAO.Instance();
				AllAndDuplicates(s, versions, versions.GetAll, versions.RemoveDuplicates, new ApplicationServiceVersion(), new ApplicationServiceVersion());
			}
		}

		[Fact]
		public void TagLinksHealthItemsAndInvalidAssets()
		{
			using (DBSession s = new DBSession())
			{
				AssetTagLinkDAO links = AssetTagLinkDAO.Instance();
				int log = new Random().Next(1, int.MaxValue);
				int[] linkIds = AllAndDuplicates(s, links, links.GetAll, links.RemoveDuplicates, new AssetTagLink { CaptureLogId = log }, new AssetTagLink { CaptureLogId = log - 1 });
				// GetByCaptureLogId returns a single link, the one with this test's random log id.
				Assert.Equal(linkIds[0], links.GetByCaptureLogId(s, log).Id);

				HealthItemDAO health = HealthItemDAO.Instance();
				string name = TestSupport.Unique("health");
				// The second name only contains name in the middle. GetByName must match the exact
				// name, while FindByName catches both items, and the extra unique item matches
				// neither.
				int[] items = AllAndDuplicates(s, health, health.GetAll, health.RemoveDuplicates, new HealthItem { Name = name }, new HealthItem { Name = "disk " + name + " space" });
				health.Create(s, new HealthItem { Name = TestSupport.Unique("health") });
				Assert.Equal(items[0], health.GetByName(s, name).Id);
				Assert.Equal(items, Ids(health.FindByName(s, name)));

				InvalidAssetDAO invalid = InvalidAssetDAO.Instance();
				// The count is compared as a change from this starting value, so existing rows do
				// not matter.
				int before = invalid.GetCount(s);
				AllAndDuplicates(s, invalid, invalid.GetAll, invalid.RemoveDuplicates, new InvalidAsset(), new InvalidAsset());
				Assert.Equal(before + 2, invalid.GetCount(s));
			}
		}
	}
}
