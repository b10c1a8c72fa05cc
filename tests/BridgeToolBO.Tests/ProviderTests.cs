/*
 * Covers the provider records of form F1 and the shared master lists. Changes are made through one
 * instance and checked through new ones, so every assertion reads what was stored. The provider
 * test relies on NewForm having created F1ROOT's Maps folder, where Provider.xml must appear.
 */
using System.Data;
using System.Linq;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class ProviderTests : SeedData
    {
        [Fact]
        public void ProvidersOfAFormAreSavedEditedAndDeleted()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
            Provider provider = new Provider("F1");
            Assert.Equal(0, provider.getProviders().Tables["Provider"].Rows.Count);
            Assert.True(provider.SaveProvider("Bank", "CSV", 1000));
            // Saving a name that already exists is refused.
            Assert.False(provider.SaveProvider("Bank", "CSV", 1000));
            Assert.True(provider.SaveProvider("Ledger", "DB", 1));
            // Bank keeps its name and gets a new data source and multiplier. Only the single Bank
            // row is left afterwards.
            Assert.True(provider.EditProvider("Bank", "TEXT-PIPE", 1));
            Assert.True(provider.DeleteProvider("Ledger", "DB", 1));

            DataRow bank = new Provider("F1").getProviders().Tables["Provider"].Rows.Cast<DataRow>().Single();
            Assert.Equal("Bank", bank["Name"]);
            Assert.Equal("TEXT-PIPE", bank["DataSource"]);
            // The providers are stored in Maps/Provider.xml under the form's root.
            Assert.True(System.IO.File.Exists(DataFile(@"F1ROOT\Maps\Provider.xml")));

            // The list read from an instance, edited and handed back to the same instance, is saved whole.
            DataSet list = provider.getProviders();
            list.Tables["Provider"].Rows[0]["Multiplier"] = "100";
            // The whole edited set is written back, and a new instance then reads Multiplier
            // "100".
            provider.setProviderSource(list);
            Assert.Equal("100", new Provider("F1").getProviders().Tables["Provider"].Rows.Cast<DataRow>().Single()["Multiplier"]);
        }

        [Fact]
        public void MasterListsAreReadAndReplaced()
        {
            MasterList lists = new MasterList();
            // The shipped DataSource list comes back in this exact order.
            Assert.Equal(new[] { "TEXT-PIPE", "CSV", "DB", "EXCEL-REPORT" }, lists.GetList("DataSource"));
            // The second table of the ErrorType set lists its entries in its first column.
            Assert.Contains("LoadErrors", lists.getMasterList("ErrorType").Tables[1].Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            // setMasterList replaces the stored list entirely, as the read-back of exactly these
            // values shows.
            Assert.True(lists.setMasterList("Multiplier", new[] { "1", "100" }));
            Assert.Equal(new[] { "1", "100" }, new MasterList().GetList("Multiplier"));
            Assert.True(lists.setMasterList("Currency", new[] { "EUR" }));
            Assert.Equal(new[] { "EUR" }, new MasterList().GetList("Currency"));
        }
    }
}
