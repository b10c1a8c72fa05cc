using System;
using System.Data;
using System.IO;
using BridgeTool.BAL;
using BridgeTool.BO;
using NPOI.SS.UserModel;
using Xunit;

namespace BridgeToolBAL.Tests
{
    /// <summary>The seed-data copy of the BO tests, with forms added through the screens' BAL calls.</summary>
    public abstract class SeedData : BridgeToolBO.Tests.SeedData
    {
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

        /// <summary>Writes a workbook in Work/ and gives its path.</summary>
        protected string Save(IWorkbook book, string name)
        {
            string file = Path.Combine(Root, name);
            using (FileStream fs = File.Create(file)) book.Write(fs, false);
            return file;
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
    }
}
