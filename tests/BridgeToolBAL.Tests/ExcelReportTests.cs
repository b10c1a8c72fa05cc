/*
 * Drives Excel-report providers through the BAL calls the screens make and checks each result. One
 * test follows a cell-mapped sheet from mapping through upload to facts in the instance document.
 * Two tests turn a column-mapped sheet into pipe text, and one reads the old layout's block data
 * file back. Each test builds its workbook with NPOI and writes it with Save. Forms and the Bank
 * provider mapping come from SeedData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace BridgeToolBAL.Tests
{
    public class ExcelReportTests : SeedData
    {
        /// <summary>An Excel report with Cash for North in B2 and for South in B3 of sheet Balance.</summary>
        string Report()
        {
            // NPOI rows and cells are zero-based, so CreateRow(1).CreateCell(1) is B2 and
            // CreateRow(2).CreateCell(1) is B3, the cells that Cell("2", …) and Cell("3", …) map
            // with Colno "B".
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Balance");
            sheet.CreateRow(1).CreateCell(1).SetCellValue(500);
            sheet.CreateRow(2).CreateCell(1).SetCellValue(700);
            return Save(book, "report.xlsx");
        }

        /// <summary>
        /// One cell mapping: fact Cash at column B of the given row, in INR with multiplier 1,
        /// under the RegionAxis member given, so Cell("2", "North") reads B2 as North's Cash.
        /// </summary>
        static ExcelElement Cell(string row, string member)
        {
            return new ExcelElement { PrimEle = "Cash", Muliplier = "1", Rowno = row, Colno = "B", Unit = "INR",
                Dimdom = new List<DimensionDomain> { new DimensionDomain { Dimension = "RegionAxis", Domain = member } } };
        }

        [Fact]
        public void ExcelReportIsMappedUploadedAndBecomesFacts()
        {
            // FormWithMappedProvider adds F1 with the TEXT-PIPE provider Bank; Sheet is then added
            // beside it as a second provider, of type EXCEL-REPORT.
            FormWithMappedProvider();
            ProviderBAL providers = new ProviderBAL();
            Assert.True(providers.SaveProvider(new ProviderBO { Name = "Sheet", DataSource = "EXCEL-REPORT", Multiplier = 1 }, "F1", "Add"));
            string report = Report();

            ExcelMappingBAL mapping = new ExcelMappingBAL();
            Assert.Equal(new[] { "Balance" }, mapping.GetSheetNames(report));
            // What the mapping screen offers: the taxonomy's facts, its dimension members, the units.
            Assert.Equal(new[] { "Cash", "Income" }, mapping.GetExcelElementTags("Sheet", "F1", "").OrderBy(t => t));
            Assert.Equal(new[] { "North", "South" }, mapping.GetExcelContexts("Sheet", "F1", "").Where(c => c.DimensionTag == "RegionAxis").Select(c => c.DomainValue).OrderBy(v => v));
            // The unit list is read from App\Unit.xml, so the file is written before GetUnitList,
            // which is expected to give the Id INR.
            File.WriteAllText(DataFile(@"App\Unit.xml"), "<Units><Unit Id='INR'><UnitDetail>iso4217:INR</UnitDetail></Unit></Units>");
            Assert.Equal(new[] { "INR" }, mapping.GetUnitList());
            // mapping.errorStr becomes the assertion message, so a failed save shows the BAL's own
            // error.
            Assert.True(mapping.SaveExcelMapping(mapping.GetdsExMap(new List<ExcelElement> { Cell("2", "North"), Cell("3", "South") }), "F1", "Sheet", "Balance", "Cell"), mapping.errorStr);
            Assert.Equal(new[] { "Balance" }, mapping.GetProviderSheetName("F1", "Sheet"));

            // The upload screen: read the mapping, turn the report into Intermediate rows, keep both.
            Assert.True(new DataProperty().ReadProperty("Sheet", "F1"));
            // ProcessExcel is given the report date, the provider and the form, after ReadProperty
            // has loaded the mapping saved above.
            Assert.True(new SummaryData(report).ProcessExcel("2024-03-31", "Sheet", "F1"));
            Directory.CreateDirectory(new FolderPath().getPath("DataSource", "F1") + @"2024-03-31\Sheet");
            DataLoaderBAL loader = new DataLoaderBAL();
            Assert.True(loader.SaveUploadedFile(new UploadFilesBO { FileName = report, ProviderObj = providers.GetProviderLists("F1").Single(p => p.Name == "Sheet"), Date = "2024-03-31", ToDate = "" }, "F1"), loader.errorStr);

            InstanceBL bl = new InstanceBL();
            // toDate goes in as text in dd-MMM-yyyy form, for example 31-Mar-2024 under an English
            // culture; thread is passed as null.
            Assert.True(bl.CreateInstance(new Hashtable { { "toDate", new DateTime(2024, 3, 31).ToString("dd-MMM-yyyy") }, { "companyUrl", "http://example.com/bank" },
                { "companyCode", "B01" }, { "companyName", "Test Bank" }, { "formName", "F1" }, { "thread", null } }), bl.error);
            XDocument doc = XDocument.Parse(bl.instDoc);
            // The values are sorted before comparing, so the order of the two Cash facts does not
            // matter: 500 comes from B2 (North) and 700 from B3 (South).
            Assert.Equal(new[] { "500", "700" }, doc.Root.Elements((XNamespace)"http://example.com/bal" + "Cash").Select(f => f.Value).OrderBy(v => v));
        }
    
        /// <summary>Form F1 with the EXCEL-REPORT provider Sheet, and the workbook with these rows in its sheet Ledger.</summary>
        string Ledger(IWorkbook book, string fileName, string[][] rows)
        {
            // GetProviders runs before SaveProvider, in the same order that MapProvider uses.
            NewForm("F1");
            ProviderBAL providers = new ProviderBAL();
            providers.GetProviders("F1");
            Assert.True(providers.SaveProvider(new ProviderBO { Name = "Sheet", DataSource = "EXCEL-REPORT", Multiplier = 1 }, "F1", "Add"));
            ISheet sheet = book.CreateSheet("Ledger");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++) (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            return Save(book, fileName);
        }

        [Fact]
        public void ColumnMappedSheetBecomesPipeText()
        {
            // A header row, two data rows, then "#" in column A as the end marker.
            string[][] rows = { new[] { "cash_col", "region_col" }, new[] { "100", "N" }, new[] { "250", "S" }, new[] { "#", "" } };
            string file = Ledger(new XSSFWorkbook(), "ledger.xlsx", rows);

            ExcelMappingBAL mapping = new ExcelMappingBAL();
            // Columns A and B are read, with the header in row 1 and data from row 2, stopping
            // where column A holds "#".
            ExcelElementCol columns = new ExcelElementCol { cols = "A,B", headerrow = "1", startrow = "2", endsymbol = "#", endsymcol = "A", textProvider = "Bank" };
            Assert.True(mapping.SaveExcelMapping(mapping.GetdsExMapCol(new List<ExcelElementCol> { columns }), "F1", "Sheet", "Ledger", "Column"), mapping.errorStr);
            // The same mapping is saved a second time for the same sheet, and that save is
            // expected to fail.
            Assert.False(mapping.SaveExcelMapping(mapping.GetdsExMapCol(new List<ExcelElementCol> { columns }), "F1", "Sheet", "Ledger", "Column"));
            Assert.Equal("A,B", mapping.GetExcelMappingCol("F1", "Sheet", "Ledger", "Column").Single().cols);

            string text = mapping.ConvertExcelToTempText(file, "F1", "Ledger", "Sheet", new List<string>());
            // Blank lines are dropped before comparing; the "#" row gives no line, and each row's
            // cells are joined with '|'.
            Assert.Equal(new[] { "cash_col|region_col", "100|N", "250|S" }, File.ReadAllLines(text).Where(l => l != ""));

            Assert.True(mapping.DeleteExcelMapping("F1", "Sheet", "Ledger", "", "", "", "Column"));
            Assert.Empty(mapping.GetExcelMappingCol("F1", "Sheet", "Ledger", "Column"));
        }

        [Fact]
        public void ColumnMappedSheetWithoutEndMarkerGivesItsUsedRowsAligned()
        {
            string[][] rows = { new[] { "region_col", "cash_col", "income_col" }, new[] { "", "100", "5" }, new[] { "S", "250", "7" } };
            // HSSFWorkbook writes the binary .xls format, so the same path is covered for the
            // older file type.
            string file = Ledger(new HSSFWorkbook(), "ledger.xls", rows);
            ExcelMappingBAL mapping = new ExcelMappingBAL();
            // "#" never occurs in column A, so reading ends at the sheet's last used row. The
            // empty region cell in row 2 still keeps its place, which gives "|100|5".
            ExcelElementCol columns = new ExcelElementCol { cols = "A,B,C", headerrow = "1", startrow = "2", endsymbol = "#", endsymcol = "A", textProvider = "Bank" };
            Assert.True(mapping.SaveExcelMapping(mapping.GetdsExMapCol(new List<ExcelElementCol> { columns }), "F1", "Sheet", "Ledger", "Column"), mapping.errorStr);

            string text = mapping.ConvertExcelToTempText(file, "F1", "Ledger", "Sheet", new List<string>());
            Assert.Equal(new[] { "region_col|cash_col|income_col", "|100|5", "S|250|7" }, File.ReadAllLines(text).Where(l => l != ""));
        }

        [Fact]
        public void OldLayoutSheetKeepsAFigureWithNoValueAsAnEmptyColumn()
        {
            string[][] rows = { new[] { "region_col", "cash_col", "income_col" }, new[] { "North", "n/a", "700" } };
            string file = Ledger(new XSSFWorkbook(), "old.xlsx", rows);
            // Old-layout mapping: one block of row 2 only, with Cash from column B, Income from
            // column C and the RegionAxis member North for that row.
            File.WriteAllText(DataFile(@"App\UtilityData.xml"), "<Providers><Provider Name='Sheet'><Sheet Name='Ledger'><MainBlock Multiplier='1' StartRow='2' EndRow='2'>"
                + "<PrimElement><Tag id='Cash' col='B'/><Tag id='Income' col='C'/></PrimElement><IgnoreList Rows='' Columns=''/><DimElement Tag='RegionAxis'/>"
                + "<RowContext><Element Tag='North'/></RowContext></MainBlock></Sheet></Provider></Providers>");
            Assert.True(new DataProperty().ReadProperty_Old("Sheet"));
            Assert.True(new SummaryData(file).ProcessExcel_Old("2024-03-31", "Sheet", "F1"));

            // The Excel loader reads the block's .dat back; cash_col's "n/a" gives no figure, so Cash stays empty.
            string[,] data = new CSVWriter().GetDataValueFromCSV(CSVWriter.UtilityCSVPath + @"\Ledger_1.dat");
            Assert.NotNull(data);
            Assert.Equal(new[] { "RegionAxis", "Cash", "Income", "North", "", "700" }, data.Cast<string>());
        }
    }
}
