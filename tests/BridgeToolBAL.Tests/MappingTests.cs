/*
 * Checks the mapping screens against the seeded form F1 and its provider Bank. ColMapBAL and
 * DomMapBAL return DataSets whose Element table pairs taxonomy tags with the provider's columns.
 * TaxonomyBAL gives the hypercube for Cash, and ValidateMappingBAL lists the sheets named in
 * Maps\Mapping.xml.
 */
using System.Data;
using System.Linq;
using BridgeTool.BAL;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class MappingTests : SeedData
    {
        [Fact]
        public void ColumnMappingListsTheTaxonomysElementsWithTheProvidersColumns()
        {
            FormWithMappedProvider();
            ColMapBAL colMap = new ColMapBAL();
            DataTable primary = colMap.GetPrimaryElementsForProvider("Bank", "F1", "").Tables["Element"];
            Assert.Equal(new[] { "Cash", "Income" }, primary.Rows.Cast<DataRow>().Select(r => (string)r["TagName"]).OrderBy(n => n));
            // The XMLTag column holds the mapped provider column in upper case.
            Assert.Equal("CASH_COL", primary.Select("TagName='Cash'").Single()["XMLTag"]);
            DataTable dims = colMap.GetDimensionsForProvider("Bank", "F1").Tables["Element"];
            Assert.Equal("REGION_COL", dims.Select("TagName='RegionAxis'").Single()["XMLTag"]);

            // Passing true and the form name returns exactly one hypercube for Cash, holding both
            // RegionAxis members.
            HyperCubeBO cube = new TaxonomyBAL().GetHyperCubes("Cash", true, "F1").Single();
            Assert.Equal("Table", cube.hypercubeName);
            Assert.Equal(new[] { "North", "South" }, cube.dimensions.Select(d => d.DomainValue).OrderBy(d => d));
        }

        [Fact]
        public void DomainMappingKeepsOnlyTheProvidersDimensionColumns()
        {
            FormWithMappedProvider();
            DomMapBAL domMap = new DomMapBAL();
            DataTable domains = domMap.GetBaseDomainsForProvider("F1", "Bank", "").Tables["Element"];
            // The base domains are the provider's own codes N and S, not the member names North
            // and South.
            Assert.Equal(new[] { "N", "S" }, domains.Rows.Cast<DataRow>().Select(r => (string)r["XMLValue"]).OrderBy(v => v));

            string[] headers = domMap.ValidateAndFilterHeaders(new[] { "CASH_COL", "REGION_COL", "OTHER" }, "Bank", "F1");
            // Headers keep their positions. A column that is not one of Bank's dimension columns
            // becomes "" in place. Only the unknown one, OTHER, is reported in errorStr; the known
            // fact column CASH_COL is not.
            Assert.Equal(new[] { "", "REGION_COL", "" }, headers);
            Assert.Equal("OTHER", domMap.errorStr);
        }
    
        [Fact]
        public void ValidateMappingListsTheMappedSheets()
        {
            NewForm("F1");
            ValidateMappingBAL bal = new ValidateMappingBAL("F1");
            Assert.NotNull(bal.GetMappingDetails("F1"));   // the first read makes an empty mapping file
            Assert.Empty(bal.GetList("F1"));
            System.IO.File.WriteAllText(DataFile(@"F1\Maps\Mapping.xml"), "<Mapping><Sheet Source='Deposits' /><Sheet Source='Loans' /></Mapping>");
            // A fresh ValidateMappingBAL reads the rewritten file, and each Sheet element's Source
            // gives one entry in file order.
            Assert.Equal(new[] { "Deposits", "Loans" }, new ValidateMappingBAL("F1").GetList("F1"));
        }
    }
}
