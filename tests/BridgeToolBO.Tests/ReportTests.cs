/*
 * Covers ReportMaster's instance register in App\ReportMaster.xml, the queueing of an instance for
 * Excel rendering, and ExcelMapping. ExcelMapping stores cell or column mappings per form,
 * provider and sheet. Its calls take a store path from FolderPath's "ExcelData" entry for the
 * form, plus a mapping type, "Cell" or "Column", that decides which columns the mapping table
 * carries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class ReportTests : SeedData
    {
        /// <summary>Rows of the register as ReportMasterBAL reads them: an empty register has no table.</summary>
        static int Instances(ReportMaster master)
        {
            DataSet ds = master.GetFileDetails();
            return ds.Tables.Count == 0 ? 0 : ds.Tables[0].Rows.Count;
        }

        /// <summary>Listing and deleting go through ReportMasterBAL in the BAL tests.</summary>
        [Fact]
        public void RegisterIsCreatedAndViewQueuesTheInstanceForRendering()
        {
            // Deleting the register first makes GetFileDetails create it afresh.
            File.Delete(DataFile(@"App\ReportMaster.xml"));
            Assert.Equal(0, Instances(new ReportMaster("F1")));
            // The register is created with the root that the create-instance screen adds entries to.
            Assert.Equal("FilePath", XDocument.Load(DataFile(@"App\ReportMaster.xml")).Root.Name.LocalName);

            // ViewFile writes a Details request with the instance path into
            // Rendering\ExcelRendering.xml.
            Assert.True(new ReportMaster("F1").ViewFile("instance_C1_F1_2024-03-31.xml", "2024-03-31", "F1"));
            XElement request = XDocument.Load(DataFile(@"Rendering\ExcelRendering.xml")).Root.Element("Details");
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Data\F1\Reports\2024\") + new DateTime(2024, 3, 31).ToString("MMMM") + @"\instance_C1_F1_2024-03-31.xml", request.Attribute("Path").Value);
        }

        [Fact]
        public void ExcelCellMappingIsSavedReadAndDeleted()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
            string store = new FolderPath().getPath("ExcelData", "F1");
            DataTable cells = new DataTable("Cell");
            // A cell mapping carries these eight columns; row and column locate the Excel cell,
            // here row 3, column B.
            foreach (string column in new[] { "Dimension", "Primary", "Multiplier", "row", "column", "fromdate", "todate", "unit" })
                cells.Columns.Add(column);
            cells.Rows.Add("RegionAxis:North", "Cash", "1000", "3", "B", "", "", "EUR");
            DataSet mapping = new DataSet();
            mapping.Tables.Add(cells);

            ExcelMapping excel = new ExcelMapping();
            Assert.True(excel.SaveExcelMapping(mapping, store, "F1", "Bank", "Sheet1", "Cell"));
            // GetExMappingType reports the mapping type saved in the store.
            Assert.Equal("Cell", excel.GetExMappingType(store));
            // Lookups take a list of cell positions, and only mappings at those positions come
            // back.
            List<CellPos> at = new List<CellPos> { new CellPos { Rowno = "3", Colno = "B" } };
            DataRow cell = excel.GetExcelMapping(store, "Bank", "Sheet1", at, "Cell").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Cash", cell["Primary"]);
            Assert.Equal("EUR", cell["unit"]);

            // The "RowCol" delete type with a row and column removes the mapping at that one cell.
            Assert.True(excel.DeleteExcelMapping(store, "Bank", "Sheet1", "3", "B", "RowCol", "Cell"));
            Assert.Empty(excel.GetExcelMapping(store, "Bank", "Sheet1", at, "Cell").Tables[0].Rows);
        }

        [Fact]
        public void DeletingAMappingLeavesTheSameSheetOfAnotherProvider()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
            NewForm("F2", "F2ROOT", "Quarterly");
            ExcelMapping excel = new ExcelMapping();
            string cellStore = new FolderPath().getPath("ExcelData", "F1");
            // Both providers map the same sheet and cell, so the delete below has to tell them
            // apart by provider.
            foreach (string provider in new[] { "Bank", "Other" })
            {
                DataTable cells = new DataTable("Cell");
                foreach (string column in new[] { "Dimension", "Primary", "Multiplier", "row", "column", "fromdate", "todate", "unit" })
                    cells.Columns.Add(column);
                cells.Rows.Add("", provider + "Cash", "1000", "3", "B", "", "", "EUR");
                DataSet mapping = new DataSet();
                mapping.Tables.Add(cells);
                Assert.True(excel.SaveExcelMapping(mapping, cellStore, "F1", provider, "Sheet1", "Cell"));
            }
            List<CellPos> at = new List<CellPos> { new CellPos { Rowno = "3", Colno = "B" } };
            Assert.True(excel.DeleteExcelMapping(cellStore, "Other", "Sheet1", "3", "B", "RowCol", "Cell"));
            // Bank's mapping at row 3, column B survives the delete of Other's mapping.
            Assert.Equal("BankCash", excel.GetExcelMapping(cellStore, "Bank", "Sheet1", at, "Cell").Tables[0].Rows.Cast<DataRow>().Single()["Primary"]);

            string columnStore = new FolderPath().getPath("ExcelData", "F2");
            foreach (string provider in new[] { "Bank", "Other" })
            {
                DataTable columns = new DataTable("Cell");
                // A column mapping carries a start row, a header row, an end symbol and its
                // column, the column list and a text provider.
                foreach (string column in new[] { "startrow", "headerrow", "endsymbol", "cols", "endsymcol", "textProvider" })
                    columns.Columns.Add(column);
                columns.Rows.Add("2", "1", "#", "A,B", "A", provider + "Text");
                DataSet mapping = new DataSet();
                mapping.Tables.Add(columns);
                Assert.True(excel.SaveExcelMapping(mapping, columnStore, "F2", provider, "Ledger", "Column"));
            }
            // Column deletes need no cell position, so the row, column and delete type are empty.
            Assert.True(excel.DeleteExcelMapping(columnStore, "Other", "Ledger", "", "", "", "Column"));
            // Only Bank's column mapping remains, so its text provider is the only one listed.
            Assert.Equal(new[] { "BankText" }, excel.GetTextProviderForExcelProvider(columnStore));
        }
    }
}
