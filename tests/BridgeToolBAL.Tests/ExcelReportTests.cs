using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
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
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Balance");
            sheet.CreateRow(1).CreateCell(1).SetCellValue(500);
            sheet.CreateRow(2).CreateCell(1).SetCellValue(700);
            string file = Path.Combine(Root, "report.xlsx");
            using (FileStream fs = File.Create(file)) book.Write(fs, false);
            return file;
        }

        static ExcelElement Cell(string row, string member)
        {
            return new ExcelElement { PrimEle = "Cash", Muliplier = "1", Rowno = row, Colno = "B", Unit = "INR",
                Dimdom = new List<DimensionDomain> { new DimensionDomain { Dimension = "RegionAxis", Domain = member } } };
        }

        [Fact]
        public void ExcelReportIsMappedUploadedAndBecomesFacts()
        {
            FormWithMappedProvider();
            ProviderBAL providers = new ProviderBAL();
            Assert.True(providers.SaveProvider(new ProviderBO { Name = "Sheet", DataSource = "EXCEL-REPORT", Multiplier = 1 }, "F1", "Add"));
            string report = Report();

            ExcelMappingBAL mapping = new ExcelMappingBAL();
            Assert.Equal(new[] { "Balance" }, mapping.GetSheetNames(report));
            Assert.True(mapping.SaveExcelMapping(mapping.GetdsExMap(new List<ExcelElement> { Cell("2", "North"), Cell("3", "South") }), "F1", "Sheet", "Balance", "Cell"), mapping.errorStr);
            Assert.Equal(new[] { "Balance" }, mapping.GetProviderSheetName("F1", "Sheet"));

            // The upload screen: read the mapping, turn the report into Intermediate rows, keep both.
            Assert.True(new DataProperty().ReadProperty("Sheet", "F1"));
            Assert.True(new SummaryData(report).ProcessExcel("2024-03-31", "Sheet", "F1"));
            Directory.CreateDirectory(new FolderPath().getPath("DataSource", "F1") + @"2024-03-31\Sheet");
            DataLoaderBAL loader = new DataLoaderBAL();
            Assert.True(loader.SaveUploadedFile(new UploadFilesBO { FileName = report, ProviderObj = providers.GetProviderLists("F1").Single(p => p.Name == "Sheet"), Date = "2024-03-31", ToDate = "" }, "F1"), loader.errorStr);

            InstanceBL bl = new InstanceBL();
            Assert.True(bl.CreateInstance(new Hashtable { { "toDate", new DateTime(2024, 3, 31).ToString("dd-MMM-yyyy") }, { "companyUrl", "http://example.com/bank" },
                { "companyCode", "B01" }, { "companyName", "Test Bank" }, { "formName", "F1" }, { "thread", null } }), bl.error);
            XDocument doc = XDocument.Parse(bl.instDoc);
            Assert.Equal(new[] { "500", "700" }, doc.Root.Elements((XNamespace)"http://example.com/bal" + "Cash").Select(f => f.Value).OrderBy(v => v));
        }
    }
}
