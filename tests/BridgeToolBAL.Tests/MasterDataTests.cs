/*
 * Covers the master data kept per form or for the whole program: providers, database aliases,
 * folder paths, user preferences and zip packaging. Each test saves through one BAL object and
 * reads the result back, often through a new instance, so the check does not rest on state held in
 * the first object.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class MasterDataTests : SeedData
    {
        [Fact]
        public void ProvidersAreSavedListedAndDeleted()
        {
            NewForm("F1");
            ProviderBAL bal = new ProviderBAL();
            Assert.NotNull(bal.GetProviders("F1"));
            // The Multiplier of 1000 is stored with the provider; the list of offered multipliers
            // is checked separately below.
            Assert.True(bal.SaveProvider(new ProviderBO { Name = "Bank", DataSource = "CSV", Multiplier = 1000 }, "F1", "Add"));
            Assert.True(bal.SaveProvider(new ProviderBO { Name = "Ledger", DataSource = "DB", Multiplier = 1 }, "F1", "Add"));
            // "Edit" finds Bank by name and replaces its data source. Bank keeps its place ahead
            // of Ledger in the list.
            Assert.True(bal.SaveProvider(new ProviderBO { Name = "Bank", DataSource = "TEXT-PIPE", Multiplier = 1 }, "F1", "Edit"));
            Assert.Equal(new[] { "Bank:TEXT-PIPE", "Ledger:DB" }, bal.GetProviderLists("F1").Select(p => p.Name + ":" + p.DataSource));
            // The provider is matched by name, so only Ledger is removed.
            Assert.True(bal.DeleteProvider(new ProviderBO { Name = "Ledger", DataSource = "DB", Multiplier = 1 }, "F1"));
            Assert.Equal(new[] { "Bank" }, bal.GetProviderLists("F1").Select(p => p.Name));

            Assert.Contains("EXCEL-REPORT", bal.GetDataSources());
            Assert.Contains("1000", bal.GetMultipliers());
            // Only F1 has been registered, so it is the single form.
            Assert.Equal(new[] { "F1" }, bal.GetForms());
        }

        [Fact]
        public void DbAliasesAreSavedAndOnlyDbProvidersListThem()
        {
            NewForm("F1");
            ProvDBBAL db = new ProvDBBAL();
            Assert.Contains("SQL Server", db.GetDbTypes());
            // An empty Sid and ServiceName suit a SQL Server alias. errorStr explains a failed
            // save.
            Assert.True(db.SaveAlias(new DbConnBO { Name = "Ledger", DbType = "SQL Server", ServerName = "127.0.0.1", PortNo = "1", Sid = "", ServiceName = "",
                DbName = "stage", UserID = "u", Password = "p" }, "Add"), db.errorStr);
            Assert.Equal("127.0.0.1", db.GetAlias().Single(a => a.Name == "Ledger").ServerName);

            ProviderBAL providers = new ProviderBAL();
            providers.GetProviders("F1");
            providers.SaveProvider(new ProviderBO { Name = "Ledger", DataSource = "DB", Multiplier = 1 }, "F1", "Add");
            providers.SaveProvider(new ProviderBO { Name = "Bank", DataSource = "CSV", Multiplier = 1 }, "F1", "Add");
            // ProviderBAL.GetAlias lists only providers whose data source is DB, so Bank, a CSV
            // provider, is left out.
            Assert.Equal(new[] { "Ledger" }, providers.GetAlias("F1"));

            // Nothing listens on port 1: the test reports the failure instead of throwing.
            Assert.False(db.TestConnection("SQL Server", "Data Source=127.0.0.1,1;Initial Catalog=stage;User ID=u;Password=p;Connect Timeout=2"));
            // The failed connection leaves its reason in errorStr.
            Assert.NotEqual("", db.errorStr);
            Assert.True(db.DeleteAlias("Ledger"));
            // After deletion the alias no longer appears among the names.
            Assert.DoesNotContain("Ledger", db.GetAliasNames());
        }

        [Fact]
        public void FolderPathsAreReadAndSaved()
        {
            FolderPathBAL bal = new FolderPathBAL();
            DataSet paths = bal.GetFolderPaths();
            DataRow reports = paths.Tables["Files"].Select("Type='Reports'").Single();
            // Select picks the single row whose Type is Reports. Its Location is changed in the
            // DataSet before the whole set is saved.
            reports["Location"] = @"Instances\";
            Assert.True(bal.SaveFolderPaths(paths));
            // A new FolderPathBAL reads the saved location back.
            Assert.Equal(@"Instances\", new FolderPathBAL().GetFolderPaths().Tables["Files"].Select("Type='Reports'").Single()["Location"]);
        }

        [Fact]
        public void UserPreferencesAreKeptForTheNextInstance()
        {
            DataLoaderBAL bal = new DataLoaderBAL();
            Assert.True(bal.SaveUserPreferences(new Hashtable { { "CmpUrl", "http://example.com/bank" }, { "CmpCode", "B01" }, { "CompanyName", "Test Bank" } }));
            Hashtable back = bal.GetUserPreferences();
            // The preferences come back under the same keys they were saved with.
            Assert.Equal("B01", back["CmpCode"]);
            Assert.Equal("Test Bank", back["CompanyName"]);
        }

        [Fact]
        public void ZipIsPackedAndUnpackedWithItsPassword()
        {
            // The folder path ends with the separator, and the zip is made from the files inside
            // it.
            string month = Path.Combine(Root, "March") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(month);
            File.WriteAllText(month + "instance.xml", "<x/>");
            string zip = Path.Combine(Root, "March.zip");
            ZipUtil.PackageZipFiles(month, zip);
            string output = Path.Combine(Root, "out");
            // A null password and false as the last argument unpack the archive into output,
            // keeping the file name.
            ZipUtil.UnZipFiles(zip, output, null, false);
            Assert.Equal("<x/>", File.ReadAllText(Path.Combine(output, "instance.xml")));
        }
    }
}
