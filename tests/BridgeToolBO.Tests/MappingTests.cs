/*
 * Covers the Field, Domain and Filter mapping sets of form F1. Each test reads the DataSet a class
 * hands out, fills rows with Add, saves it, and then reads it back through a new instance, so the
 * values must come from what was written to disk. The constructor registers F1 with root F1ROOT
 * before each test, which gives these classes their taxonomy copy and a Maps folder. Alongside
 * each provider's plain mapping, vendor codes get their own mapping, read apart from other
 * aliases.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class MappingTests : SeedData
    {
        public MappingTests()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
        }

        [Fact]
        public void FieldsAreMappedFromTheTaxonomysPrimaryElements()
        {
            DataSet taxonomy = new Field("F1").getFieldMapper("F1");
            // The taxonomy's Element table must hold exactly these three tag names, compared after
            // sorting.
            Assert.Equal(new[] { "Assets", "Cash", "RegionAxis" }, taxonomy.Tables["Element"].Rows.Cast<DataRow>().Select(r => (string)r["TagName"]).OrderBy(n => n));

            Field field = new Field("F1");
            DataSet mapped = field.getFieldMapped("Bank", "");
            // The Field row and each Element row below carry the same Field_Id, 0.
            Add(mapped.Tables["Field"], "Provider", "Bank", "Field_Id", 0);
            Add(mapped.Tables["Element"], "TagName", "Cash", "isPrimaryElement", "1", "Label", "Cash", "XMLTag", "cash_col", "isDefault", "1", "Field_Id", 0);
            // isDefault "x" is neither "1" nor "0"; the read-back below expects it to come back as
            // "0".
            Add(mapped.Tables["Element"], "TagName", "RegionAxis", "isPrimaryElement", "0", "Label", "Region", "XMLTag", "region_col", "isDefault", "x", "Field_Id", 0);
            Assert.True(field.setFieldMapped("Bank", mapped, ""));

            DataTable back = new Field("F1").getFieldMapped("Bank", "").Tables["Element"];
            // Tags come back upper-cased, so cash_col returns as CASH_COL.
            Assert.Equal(new[] { "CASH_COL", "REGION_COL" }, back.Rows.Cast<DataRow>().Select(r => (string)r["XMLTag"]));
            // "1" is kept as it was, and the "x" given for RegionAxis returns as "0".
            Assert.Equal(new[] { "1", "0" }, back.Rows.Cast<DataRow>().Select(r => (string)r["isDefault"]));
            Assert.True(new Field("F1").hasFieldMapped("Bank"));

            // A vendor code keeps the provider's mapping in its own file, keyed by the code.
            Field vendor = new Field("F1");
            DataSet vendorMap = vendor.getFieldMapped("Bank", "V1");
            Add(vendorMap.Tables["Field"], "Provider", "V1", "Field_Id", 0);
            Add(vendorMap.Tables["Element"], "TagName", "Cash", "isPrimaryElement", "1", "Label", "Cash", "XMLTag", "amt", "isDefault", "1", "Field_Id", 0);
            Assert.True(vendor.setFieldMapped("Bank", vendorMap, "V1"));
            // The file is named after the provider Bank, yet its first Field element carries the
            // vendor code V1 as Provider.
            Assert.Equal("V1", XDocument.Load(DataFile(@"F1ROOT\Maps\Bank_FieldMapped.xml")).Root.Element("Field").Attribute("Provider").Value);
            // Unlike the plain mapping, this vendor tag is read back as "amt", still in lower
            // case.
            Assert.Equal("amt", new Field("F1").getFieldMapped("Bank", "V1").Tables["Element"].Rows[0]["XMLTag"]);
            Assert.Empty(vendor.getFieldMapped("Ledger", "V1").Tables["Element"].Rows);   // a second alias reads its own file
        }

        [Fact]
        public void DomainsAreMappedFromTheTaxonomysDimensions()
        {
            DataSet taxonomy = new Domain("F1").getDomainMapper("F1");
            // The first Domain row of the taxonomy is the RegionAxis dimension.
            Assert.Equal("RegionAxis", taxonomy.Tables["Domain"].Rows[0]["Dim"]);

            Domain domain = new Domain("F1");
            DataSet mapped = domain.getDomainMapped("Bank", "");
            Add(mapped.Tables["Domain"], "Provider", "Bank", "Domain_Id", 0);
            // The XMLValue holds angle brackets, to check that they survive the save and the
            // read-back.
            Add(mapped.Tables["Element"], "TagName", "North", "XBRLValue", "North region", "XMLValue", "N<S>", "isDefault", "1", "Domain_Id", 0);
            Assert.True(domain.setDomainMapped("Bank", "", mapped));
            Assert.Equal("N<S>", mapped.Tables["Element"].Rows[0]["XMLValue"]);   // the caller's set is left as it was

            DataRow back = new Domain("F1").getDomainMapped("Bank", "").Tables["Element"].Rows.Cast<DataRow>().Single();
            Assert.Equal("North region", back["XBRLValue"]);
            // A new instance reads back the value with its angle brackets unchanged.
            Assert.Equal("N<S>", back["XMLValue"]);

            // Removing the domains of dimension RegionAxis for Bank leaves no Element rows in
            // Bank's plain domain mapping.
            Assert.True(new Domain("F1").RemoveDomainsForDimensionProvider("Bank", new[] { "RegionAxis" }.ToList(), "F1"));
            Assert.Empty(new Domain("F1").getDomainMapped("Bank", "").Tables["Element"].Rows);

            // One instance keeps each alias of a vendor in the alias's own file.
            Domain vendor = new Domain("F1");
            DataSet vendorMap = vendor.getDomainMapped("Bank", "V1");
            Add(vendorMap.Tables["Domain"], "Provider", "V1", "Domain_Id", 0);
            Add(vendorMap.Tables["Element"], "TagName", "North", "XBRLValue", "North region", "XMLValue", "N", "isDefault", "0", "Domain_Id", 0);
            Assert.True(vendor.setDomainMapped("Bank", "V1", vendorMap));
            Assert.Empty(vendor.getDomainMapped("Ledger", "V1").Tables["Element"].Rows);
            // A new instance sees exactly one row for Bank under V1, so the vendor alias was
            // written to disk.
            Assert.Single(new Domain("F1").getDomainMapped("Bank", "V1").Tables["Element"].Rows);
        }

        [Fact]
        public void FiltersKeepTheirRangeAndAllowedContexts()
        {
            Filter filter = new Filter("F1");
            DataSet filters = filter.getFilter("Bank", "");
            Add(filters.Tables["FilterDetail"], "Provider", "Bank", "FilterDetail_Id", 0);
            // The range is given as the strings "0" and "100". Filter_Id and FilterDetail_Id tie
            // this row to its context rows and to the detail row.
            Add(filters.Tables["Filter"], "XMLTag", "CASH_COL", "MinValue", "0", "MaxValue", "100", "Filter_Id", 0, "FilterDetail_Id", 0);
            Add(filters.Tables["Context"], "DimValue", "RegionAxis", "Context_text", "North", "Filter_Id", 0);
            // The second allowed context again holds angle brackets.
            Add(filters.Tables["Context"], "DimValue", "RegionAxis", "Context_text", "N<S>", "Filter_Id", 0);
            Assert.True(filter.setFilter("Bank", "", filters));
            Assert.Equal("N<S>", filters.Tables["Context"].Rows[1]["Context_text"]);   // the caller's set is left as it was

            DataSet back = new Filter("F1").getFilter("Bank", "");
            Assert.Equal("100", back.Tables["Filter"].Rows[0]["MaxValue"]);
            // The contexts come back in the order they were added, North first.
            Assert.Equal("North", back.Tables["Context"].Rows[0]["Context_text"]);
            // Filters belong to their provider: a provider with nothing saved gets an empty Filter
            // table.
            Assert.Empty(new Filter("F1").getFilter("Other", "").Tables["Filter"].Rows);
        }
    }
}
