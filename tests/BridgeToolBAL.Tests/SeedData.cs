using System;
using System.Data;
using System.IO;
using BridgeTool.BAL;
using BridgeTool.BO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridgeToolBAL.Tests
{
    /// <summary>
    /// Runs each test on a fresh copy of the desktop tool's seed data in Work/, where the test
    /// project's copy of the tool's settings points (see the project file).
    /// </summary>
    public abstract class SeedData : IDisposable
    {
        protected readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Work");

        protected SeedData()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), Path.Combine(Root, "Data"));
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>A file of the data copy, named with the tool's own separators.</summary>
        protected string DataFile(string relative)
        {
            return Path.Combine(Root, "Data", relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>The tiny test taxonomy's entry schema, as the form screen browses to it.</summary>
        protected static string TaxonomyEntry
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Taxonomy", "bal.xsd"); }
        }

        /// <summary>Adds a form as the Manage Forms screen does (its root folder is its name).</summary>
        protected void NewForm(string name)
        {
            FormBO form = new FormBO { FormName = name, SchemeLoc = TaxonomyEntry, TxnPrefix = "bal", SegType = "scenario", Multiplier = 1000,
                PeriodType = "Quarterly", FormRoot = name, XbrlHeader = "", XbrlPrefix = "" };
            ManageFormBAL bal = new ManageFormBAL();
            Assert.True(bal.SaveForm(form, name, "Add", null), bal.errorStr);
        }

        protected static void Add(DataTable table, params object[] pairs)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < pairs.Length; i += 2) row[(string)pairs[i]] = pairs[i + 1];
            table.Rows.Add(row);
        }

        /// <summary>
        /// A form with one pipe-text provider whose columns map to Cash, Income and RegionAxis, and whose
        /// region values map to North and South, through the screens' BAL calls.
        /// </summary>
        protected void FormWithMappedProvider()
        {
            NewForm("F1");
            MapProvider();
        }

        /// <summary>The Bank provider of form F1 with its field and domain mapping.</summary>
        protected void MapProvider()
        {
            ProviderBAL providers = new ProviderBAL();
            Assert.NotNull(providers.GetProviders("F1"));   // the provider screen loads the list first
            Assert.True(providers.SaveProvider(new ProviderBO { Name = "Bank", DataSource = "TEXT-PIPE", Multiplier = 1 }, "F1", "Add"), providers.errorStr);

            DataSet fields = new Field("F1").getFieldMapped("Bank", "");
            Add(fields.Tables["Field"], "Provider", "Bank", "Field_Id", 0);
            Add(fields.Tables["Element"], "TagName", "Cash", "isPrimaryElement", "1", "Label", "Cash", "XMLTag", "cash_col", "isDefault", "1", "Field_Id", 0);
            Add(fields.Tables["Element"], "TagName", "Income", "isPrimaryElement", "1", "Label", "Income", "XMLTag", "income_col", "isDefault", "1", "Field_Id", 0);
            Add(fields.Tables["Element"], "TagName", "RegionAxis", "isPrimaryElement", "0", "Label", "Region", "XMLTag", "region_col", "isDefault", "", "Field_Id", 0);
            ColMapBAL colMap = new ColMapBAL();
            Assert.True(colMap.SetBaseFieldsForProvider("Bank", fields, "F1", ""), colMap.errorStr);

            DataSet domains = new Domain("F1").getDomainMapped("Bank", "");
            Add(domains.Tables["Domain"], "Provider", "Bank", "Domain_Id", 0);
            Add(domains.Tables["Element"], "TagName", "North", "XBRLValue", "North", "XMLValue", "N", "isDefault", "0", "Domain_Id", 0);
            Add(domains.Tables["Element"], "TagName", "South", "XBRLValue", "South", "XMLValue", "S", "isDefault", "0", "Domain_Id", 0);
            DomMapBAL domMap = new DomMapBAL();
            Assert.True(domMap.SaveDomainsForProvider("Bank", "", domains, "F1"), domMap.errorStr);
        }

        public void Dispose()
        {
            FolderPath.repDate = "";
        }
    }
}
