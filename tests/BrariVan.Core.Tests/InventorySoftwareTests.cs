/*
 * Exercises the inventory DAOs for files, installed programs, product types, products, items and
 * two plain record kinds against the database through DBSession. Each test builds linked records
 * in one session, then checks lookups by id lists, name patterns and serial numbers, the info and
 * Convert round trips, and the licensed and unlicensed installation counts taken from audited
 * rows. Lookups by id list run under WithBatchSize, which shrinks the shared SQLInClauseBatchSize
 * setting so that one call has to split its ids over several IN clauses. RemoveDuplicates is
 * checked on copies of one record read through two sessions.
 */
using System;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.DAO.Inventory;
using BrariVan.Core.DataAccess;
using Xunit;
using static BrariVan.Core.Tests.TestSupport;

namespace BrariVan.Core.Tests
{
	public class InventorySoftwareTests
	{
		/// <summary>
		/// Sets the global SQLInClauseBatchSize to size while call runs and returns call's result.
		/// The finally block sets the value to 1000 even when call throws, so the tests after this
		/// one see that size and not the smaller one.
		/// </summary>
		private static T WithBatchSize<T>(int size, Func<T> call)
		{
			GeneralSettings settings = DataAccess.DataAccess.ConfigurationManager.General;
			settings.SQLInClauseBatchSize = size;
			try
			{
				return call();
			}
			finally
			{
				settings.SQLInClauseBatchSize = 1000;
			}
		}

		[Fact]
		public void FilesAndTheirInstallations()
		{
			using (DBSession s = new DBSession())
			{
				SoftwareStatusTypeDAO statuses = SoftwareStatusTypeDAO.Instance();
				SoftwareStatusType licensed = new SoftwareStatusType { Categorization = SoftwareStatusCategorization.Licensed };
				SoftwareStatusType unlicensed = new SoftwareStatusType { Categorization = SoftwareStatusCategorization.Unlicensed };
				AllAndDuplicates(s, statuses, statuses.GetAll, statuses.RemoveDuplicates, licensed, unlicensed);

				FileDAO files = FileDAO.Instance();
				string name = TestSupport.Unique("file");
				File file = new File { Name = name }, other = new File(), third = new File();
				AllAndDuplicates(s, files, files.GetAll, files.RemoveDuplicates, file, other);
				// third is one of the files asked for below. The fourth file is never asked for,
				// so Get has to leave it out even though it is in the table.
				files.Create(s, third);
				files.Create(s, new File());
				// Four ids with file.Id listed twice, under a batch size of 2, push the lookup
				// into more than one IN batch. The result must still hold file, other and third
				// exactly once each.
				Assert.Equal(Ids(new[] { file, other, third }), Ids(WithBatchSize(2, () => files.Get(s, new IdCollection { third.Id, file.Id, other.Id, file.Id }))));
				Infos(s, files.RetrieveInfo, files.GetAllInfos, files.RemoveDuplicates, file.Id, other.Id);
				Assert.Equal(name, files.Convert(s, files.RetrieveInfo(s, file.Id)).Name);

				Asset asset = new Asset(), asset2 = new Asset();
				SaveAll(s, asset, asset2);
				AuditedFileDAO audited = AuditedFileDAO.Instance();
				AuditedFile active = new AuditedFile { Asset = asset, File = file, SoftwareStatusType = licensed, Active = true };
				// gone has Active unset. It still counts as a licensed installation of file, but
				// the active lookups below leave it out.
				AuditedFile gone = new AuditedFile { Asset = asset2, File = file, SoftwareStatusType = licensed };
				AuditedFile onThird = new AuditedFile { Asset = asset, File = third, SoftwareStatusType = unlicensed, Active = true };
				AllAndDuplicates(s, audited, audited.GetAll, audited.RemoveDuplicates, active, gone);
				SaveAll(s, onThird, new AuditedFile { Asset = asset, File = other, SoftwareStatusType = unlicensed, Active = true });
				Infos(s, audited.RetrieveInfo, audited.GetAllInfos, audited.RemoveDuplicates, active.Id, gone.Id);
				Assert.Equal(file.Id, audited.Convert(s, audited.RetrieveInfo(s, active.Id)).File.Id);

				// file.Id is listed twice. With a batch size of 1, each query carries at most one
				// id, and every audited row must still come back only once.
				IdCollection ids = new IdCollection { file.Id, third.Id, file.Id };
				Assert.Equal(Ids(new[] { active, gone, onThird }), Ids(WithBatchSize(1, () => audited.GetByFileIds(s, ids))));
				Assert.Equal(Ids(new[] { active, onThird }), Ids(WithBatchSize(1, () => audited.GetActiveByFileIds(s, ids))));

				// file has two licensed audited rows: active on asset and gone on asset2. gone is
				// inactive but still counts, which gives 2, and the unlicensed count is 0. third's
				// only row, onThird, is unlicensed, which gives 1.
				Assert.Equal(2, files.GetLicensedFileInstallationsCount(s, file.Id));
				Assert.Equal(0, files.GetUnLicensedFileInstallationsCount(s, file.Id));
				Assert.Equal(1, files.GetUnLicensedFileInstallationsCount(s, third.Id));

				InstalledFileCountDAO counts = InstalledFileCountDAO.Instance();
				InstalledFileCountCollection all = counts.GetAll(s);
				Assert.Equal(2, all.Single(c => c.Id == file.Id).InstallationCount);
				Assert.Equal(1, all.Single(c => c.Id == third.Id).InstallationCount);
				using (DBSession o = new DBSession())
				{
					// The first two entries are the same count read through two sessions, so they
					// are two objects with one Id. RemoveDuplicates keeps the first, and the
					// result lists file and then third in input order.
					InstalledFileCountCollection copies = new InstalledFileCountCollection { counts.Retrieve(s, file.Id), counts.Retrieve(o, file.Id), counts.Retrieve(o, third.Id) };
					Assert.Equal(new[] { file.Id, third.Id }, counts.RemoveDuplicates(copies).Select(c => c.Id));
				}
			}
		}

		[Fact]
		public void ProgramsAndTheirInstallations()
		{
			using (DBSession s = new DBSession())
			{
				SoftwareStatusType licensed = new SoftwareStatusType { Categorization = SoftwareStatusCategorization.Licensed };
				SoftwareStatusType unlicensed = new SoftwareStatusType { Categorization = SoftwareStatusCategorization.Unlicensed };
				Asset asset = new Asset(), asset2 = new Asset();
				SaveAll(s, licensed, unlicensed, asset, asset2);

				InstalledSoftwareDAO programs = InstalledSoftwareDAO.Instance();
				string name = TestSupport.Unique("program");
				InstalledSoftware program = new InstalledSoftware { Name = name }, other = new InstalledSoftware(), third = new InstalledSoftware();
				AllAndDuplicates(s, programs, programs.GetAll, programs.RemoveDuplicates, program, other);
				programs.Create(s, third);
				programs.Create(s, new InstalledSoftware());
				Assert.Equal(Ids(new[] { program, other, third }), Ids(WithBatchSize(2, () => programs.Get(s, new IdCollection { third.Id, program.Id, other.Id, program.Id }))));
				Infos(s, programs.RetrieveInfo, programs.GetAllInfos, programs.RemoveDuplicates, program.Id, other.Id);
				Assert.Equal(name, programs.Convert(s, programs.RetrieveInfo(s, program.Id)).Name);

				AuditedSoftwareDAO audited = AuditedSoftwareDAO.Instance();
				AuditedSoftware active = new AuditedSoftware { Asset = asset, Program = program, SoftwareStatusType = licensed, Active = true };
				// Unlike in the file test, gone is unlicensed here, so program ends up with one
				// licensed and one unlicensed installation.
				AuditedSoftware gone = new AuditedSoftware { Asset = asset2, Program = program, SoftwareStatusType = unlicensed };
				AuditedSoftware onThird = new AuditedSoftware { Asset = asset, Program = third, SoftwareStatusType = unlicensed, Active = true };
				AllAndDuplicates(s, audited, audited.GetAll, audited.RemoveDuplicates, active, gone);
				SaveAll(s, onThird, new AuditedSoftware { Asset = asset, Program = other, SoftwareStatusType = licensed, Active = true });
				Infos(s, audited.RetrieveInfo, audited.GetAllInfos, audited.RemoveDuplicates, active.Id, gone.Id);
				Assert.Equal(program.Id, audited.Convert(s, audited.RetrieveInfo(s, active.Id)).Program.Id);

				IdCollection ids = new IdCollection { program.Id, third.Id, program.Id };
				Assert.Equal(Ids(new[] { active, gone, onThird }), Ids(WithBatchSize(1, () => audited.GetByProgramIds(s, ids))));
				Assert.Equal(Ids(new[] { active, onThird }), Ids(WithBatchSize(1, () => audited.GetActiveByProgramIds(s, ids))));

				// For program, active is licensed and gone is unlicensed, so each count is 1.
				// third's only row, onThird, is unlicensed, so its licensed count is 0.
				Assert.Equal(1, audited.GetLicensedProgramInstallationsCount(s, program.Id));
				Assert.Equal(1, audited.GetUnLicensedProgramInstallationsCount(s, program.Id));
				Assert.Equal(0, audited.GetLicensedProgramInstallationsCount(s, third.Id));

				InstalledSoftwareCountDAO counts = InstalledSoftwareCountDAO.Instance();
				InstalledSoftwareCountCollection all = counts.GetAll(s);
				Assert.Equal(2, all.Single(c => c.Id == program.Id).InstallationCount);
				Assert.Equal(1, all.Single(c => c.Id == third.Id).InstallationCount);
				using (DBSession o = new DBSession())
				{
					InstalledSoftwareCountCollection copies = new InstalledSoftwareCountCollection { counts.Retrieve(s, program.Id), counts.Retrieve(o, program.Id), counts.Retrieve(o, third.Id) };
					Assert.Equal(new[] { program.Id, third.Id }, counts.RemoveDuplicates(copies).Select(c => c.Id));
				}
			}
		}

		[Fact]
		public void ProductsTypesAndItems()
		{
			using (DBSession s = new DBSession())
			{
				ProductTypeDAO types = ProductTypeDAO.Instance();
				string name = TestSupport.Unique("type");
				ProductType type = new ProductType { Name = name }, other = new ProductType { Name = name + "x" };
				AllAndDuplicates(s, types, types.GetAll, types.RemoveDuplicates, type, other);
				// "x" + name has a different start, so the name + "%" search below must not return
				// it, while Get(s, name) must pick type out of three similar names.
				types.Create(s, new ProductType { Name = "x" + name });
				Assert.Equal(type.Id, types.Get(s, name).Id);
				// The trailing % works as a prefix wildcard: type and other (name + "x") match,
				// and the "x" + name type does not.
				Assert.Equal(Ids(new[] { type, other }), Ids(types.FindByName(s, name + "%")));
				Infos(s, types.RetrieveInfo, types.GetAllInfos, types.RemoveDuplicates, type.Id, other.Id);
				Assert.Equal(name, types.Convert(s, types.RetrieveInfo(s, type.Id)).Name);

				ProductDAO products = ProductDAO.Instance();
				string description = TestSupport.Unique("product");
				Product product = new Product { Description = description, ProductType = type };
				// sameName has the same description but belongs to other, so the Get below must
				// use the type name to tell the two apart.
				Product sameName = new Product { Description = description, ProductType = other };
				AllAndDuplicates(s, products, products.GetAll, products.RemoveDuplicates, product, sameName);
				products.Create(s, new Product { Description = "x" + description, ProductType = type });
				Assert.Equal(product.Id, products.Get(s, description, name).Id);
				Assert.Equal(Ids(new[] { product, sameName }), Ids(products.FindByName(s, description + "%")));
				Infos(s, products.RetrieveInfo, products.GetAllInfos, products.RemoveDuplicates, product.Id, sameName.Id);
				Assert.Equal(description, products.Convert(s, products.RetrieveInfo(s, product.Id)).Description);

				ItemDAO items = ItemDAO.Instance();
				string serial = TestSupport.Unique("serial");
				// lonely has no ProductType and its own description. It gets an item whose serial
				// number is the same as item's.
				Product lonely = new Product { Description = TestSupport.Unique("product") };
				SaveAll(s, lonely);
				Item item = new Item { SerialNumber = serial, Product = product }, item2 = new Item { SerialNumber = serial + "2", Product = product };
				AllAndDuplicates(s, items, items.GetAll, items.RemoveDuplicates, item, item2);
				items.Create(s, new Item { SerialNumber = serial, Product = lonely });
				Assert.Equal(Ids(new[] { item, item2 }), Ids(items.FindByProduct(s, description)));
				// Exactly two rows carry serial: item and lonely's item. item2's serial + "2" is
				// not counted, so this lookup matches whole serial numbers, not prefixes.
				Assert.Equal(2, items.FindBySerialNumber(s, serial).Count);
				Assert.Equal(new[] { item2.Id }, items.FindBySerialNumber(s, serial + "2").Select(i => i.Id));
				Infos(s, items.RetrieveInfo, items.GetAllInfos, items.RemoveDuplicates, item.Id, item2.Id);
				Assert.Equal(serial, items.Convert(s, items.RetrieveInfo(s, item.Id)).SerialNumber);
			}
		}

		[Fact]
		public void PlainSoftwareRecords()
		{
			using (DBSession s = new DBSession())
			{
				CapturedFileDAO captured = CapturedFileDAO.Instance();
				AllAndDuplicates(s, captured, captured.GetAll, captured.RemoveDuplicates, new CapturedFile(), new CapturedFile());
				SoftwareTypeDAO types = SoftwareTypeDAO.Instance();
				AllAndDuplicates(s, types, types.GetAll, types.RemoveDuplicates, new SoftwareType(), new SoftwareType());
			}
		}
	}
}
