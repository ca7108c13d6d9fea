/*
 * Checks the configuration DAOs: entries found by exact key name, singly or from a list of names,
 * and data types and configuration types found through getters that each look up one fixed name.
 * Each test also checks GetAll and RemoveDuplicates. A second DBSession loads a row already loaded
 * by the first, which gives two separate objects for one record, so RemoveDuplicates must match
 * records by id and not by reference.
 */
using System;
using System.Linq;
using BrariVan.Core.BOM.Configuration;
using BrariVan.Core.DAO.Configuration;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Core.Tests
{
	public class ConfigurationDAOTests
	{
		[Fact]
		public void ConfigurationEntriesByKeyName()
		{
			ConfigurationEntryDAO dao = ConfigurationEntryDAO.Instance();
			// A unique key stem, so the three entries' names can't collide with rows from other
			// runs.
			string key = TestSupport.Unique("key");
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				int a = (int)dao.Create(session, new ConfigurationEntry { KeyName = key + "a" });
				int b = (int)dao.Create(session, new ConfigurationEntry { KeyName = key + "b" });
				int c = (int)dao.Create(session, new ConfigurationEntry { KeyName = key + "c" });

				Assert.Equal(b, dao.GetConfigurationEntryByKeyName(session, key + "b").Id);
				// The bare stem, with no suffix, matches none of the entries, so the lookup is by
				// exact name and throws ObjectNotFoundException on no match.
				Assert.Throws<ObjectNotFoundException>(() => dao.GetConfigurationEntryByKeyName(session, key));
				// A name with no row (key + "d") is skipped rather than failing; results are
				// sorted by id because their order isn't part of the check.
				Assert.Equal(new[] { a, c }, dao.FindConfigurationEntriesByKeyName(session, new[] { key + "a", key + "c", key + "d" }).Select(e => e.Id).OrderBy(i => i));
				Assert.Contains(dao.GetAll(session), e => e.Id == c);
				ConfigurationEntryCollection entries = new ConfigurationEntryCollection
					{ dao.Retrieve(session, a), dao.Retrieve(other, a), dao.Retrieve(other, b) };
				// The first copy is kept and order is preserved: a (session), a (other), b becomes
				// a, b.
				Assert.Equal(new[] { a, b }, dao.RemoveDuplicates(entries).Select(e => e.Id));
			}
		}

		[Fact]
		public void DataTypesByName()
		{
			ConfigurationDataTypeDAO dao = ConfigurationDataTypeDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// A name that starts with "varchar" but isn't "varchar", so GetVarCharDataType
				// must match the name exactly.
				dao.Create(session, new ConfigurationDataType { Name = "varchar2" });
				Func<DBSession, ConfigurationDataType>[] gets = { dao.GetVarCharDataType, dao.GetIntDataType, dao.GetFloatDataType, dao.GetDateDataType, dao.GetDateTimeDataType, dao.GetTextDataType };
				string[] names = { "varchar", "int", "float", "date", "datetime", "text" };
				// The ids are created in the same order as the getters, so the two sequences are
				// compared element by element.
				int[] ids = names.Select(n => (int)dao.Create(session, new ConfigurationDataType { Name = n })).ToArray();

				Assert.Equal(ids, gets.Select(g => g(session).Id));
				Assert.Contains(dao.GetAll(session), t => t.Id == ids[0]);
				ConfigurationDataTypeCollection types = new ConfigurationDataTypeCollection
					{ dao.Retrieve(session, ids[0]), dao.Retrieve(other, ids[0]), dao.Retrieve(other, ids[1]) };
				// Three objects but two records: the second copy of ids[0] is dropped, leaving
				// ids[0], ids[1].
				Assert.Equal(ids.Take(2), dao.RemoveDuplicates(types).Select(t => t.Id));
			}
		}

		[Fact]
		public void ConfigurationTypesByName()
		{
			ConfigurationTypeDAO dao = ConfigurationTypeDAO.Instance();
			using (DBSession session = new DBSession())
			using (DBSession other = new DBSession())
			{
				// A name that begins with "SupportCenter", so GetSupportCenterType must match
				// exactly and not by prefix.
				dao.Create(session, new ConfigurationType { Name = "SupportCenterType" });
				Func<DBSession, ConfigurationType>[] gets = { dao.GetSupportCenterType, dao.GetMTZSupportType, dao.GetAssetDiscoveryType, dao.GetSLaMType, dao.GetTIOptionType, dao.GetSelfServiceType };
				string[] names = { "SupportCenter", "MTZSupport", "AssetDiscovery", "SLaM", "TIOption", "SelfService" };
				int[] ids = names.Select(n => (int)dao.Create(session, new ConfigurationType { Name = n })).ToArray();

				Assert.Equal(ids, gets.Select(g => g(session).Id));
				Assert.Contains(dao.GetAll(session), t => t.Id == ids[0]);
				ConfigurationTypeCollection types = new ConfigurationTypeCollection
					{ dao.Retrieve(session, ids[0]), dao.Retrieve(other, ids[0]), dao.Retrieve(other, ids[1]) };
				Assert.Equal(ids.Take(2), dao.RemoveDuplicates(types).Select(t => t.Id));
			}
		}
	}
}
