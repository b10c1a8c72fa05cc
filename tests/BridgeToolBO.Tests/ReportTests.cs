using System;
using System.Collections.Generic;
using System.Configuration;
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

        [Fact]
        public void ReportMasterListsViewsAndDeletesAnInstance()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
            File.Delete(ConfigurationManager.AppSettings["ReportMasterPath"]);
            Assert.Equal(0, Instances(new ReportMaster("F1")));
            // The register is created with the root that the create-instance screen adds entries to.
            XDocument register = XDocument.Load(ConfigurationManager.AppSettings["ReportMasterPath"]);
            Assert.Equal("FilePath", register.Root.Name.LocalName);

            string month = new DateTime(2024, 3, 31).ToString("MMMM");
            register.Root.Add(XElement.Parse("<filename FundName='Co' FundCode='C1' Type='F1' Month='MAR' Year='2024' Rdate='2024-03-31'>instance_C1_F1_2024-03-31.xml</filename>"));
            register.Save(ConfigurationManager.AppSettings["ReportMasterPath"]);
            string folder = DataFile(@"F1ROOT\Reports\2024\" + month);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "instance_C1_F1_2024-03-31.xml"), "<xbrl/>");

            ReportMaster master = new ReportMaster("F1");
            Assert.Equal("C1", master.GetFileDetails().Tables[0].Rows[0]["FundCode"]);
            Assert.True(master.ViewFile("instance_C1_F1_2024-03-31.xml", "2024-03-31", "F1"));
            XElement request = XDocument.Load(ConfigurationManager.AppSettings["ExcelRenderingFile"]).Root.Element("Details");
            Assert.Equal(ConfigurationManager.AppSettings["FolderPath"] + @"F1\Reports\2024\" + month + @"\instance_C1_F1_2024-03-31.xml", request.Attribute("Path").Value);

            Assert.True(master.DeleteFile("instance_C1_F1_2024-03-31.xml", "2024-03-31", "2024", "MAR", "F1"));
            Assert.False(Directory.Exists(folder));
            Assert.Equal(0, Instances(new ReportMaster("F1")));
        }

        [Fact]
        public void ExcelCellMappingIsSavedReadAndDeleted()
        {
            NewForm("F1", "F1ROOT", "Quarterly");
            string store = new FolderPath().getPath("ExcelData", "F1");
            DataTable cells = new DataTable("Cell");
            foreach (string column in new[] { "Dimension", "Primary", "Multiplier", "row", "column", "fromdate", "todate", "unit" })
                cells.Columns.Add(column);
            cells.Rows.Add("RegionAxis:North", "Cash", "1000", "3", "B", "", "", "EUR");
            DataSet mapping = new DataSet();
            mapping.Tables.Add(cells);

            ExcelMapping excel = new ExcelMapping();
            Assert.True(excel.SaveExcelMapping(mapping, store, "F1", "Bank", "Sheet1", "Cell"));
            Assert.Equal("Cell", excel.GetExMappingType(store));
            List<CellPos> at = new List<CellPos> { new CellPos { Rowno = "3", Colno = "B" } };
            DataRow cell = excel.GetExcelMapping(store, "Bank", "Sheet1", at, "Cell").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Cash", cell["Primary"]);
            Assert.Equal("EUR", cell["unit"]);

            Assert.True(excel.DeleteExcelMapping(store, "Bank", "Sheet1", "3", "B", "RowCol", "Cell"));
            Assert.Empty(excel.GetExcelMapping(store, "Bank", "Sheet1", at, "Cell").Tables[0].Rows);
        }
    }
}
