/*
 * Sets up form F1 with its taxonomy, a SQL Server staging database reached through the "Stage"
 * alias, and vendor mappings. It then checks that StagingData.CreateIntermediateXml writes the
 * staged rows of a period to Exec\Intermediate.xml. Each staged value passes through two mappings:
 * tbl_f1's lineitem goes through the field map to a primary element, and column C2 goes through
 * the domain map to a RegionAxis member. tbl_xtractscheduleapp names the vendors of return 7, and
 * validation_f1.xml holds the allowed combinations.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using Xunit;

namespace SqlServer.Tests
{
    public class StagingDataTests : StandInDb
    {
        /// <summary>
        /// Form F1 on 002's tiny taxonomy, its staging database (vendor V1 reports Assets for region N), the
        /// vendor's field and domain mapping as the mapping screens save them, and the form's valid combinations.
        /// </summary>
        public StagingDataTests()
        {
            // The form root needs these folders before mappings, runs and data sources are
            // written.
            foreach (string dir in new[] { "Maps", "Exec", "DataSource" }) Directory.CreateDirectory(DataFile(@"F1ROOT\" + dir));
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Taxonomy"), DataFile(@"F1ROOT\Taxonomy\2024-01-01"));
            // SaveFormDetails receives a 1×1 array with lower bounds of 1 that holds one template
            // sheet name.
            Array templates = Array.CreateInstance(typeof(object), new[] { 1, 1 }, new[] { 1, 1 });
            templates.SetValue("Sheet A", 1, 1);
            Assert.True(new Form("F1").SaveFormDetails("F1", 1, @"2024-01-01\entry.xsd", "tst", "scenario", 1, "Quarterly", "F1ROOT", "hdr", "pre", templates));

            Assert.True(new DBConnection().SaveAlias(new DbConnBO { Name = "Stage", DbType = "SQL Server", ServerName = ServerName, PortNo = "", Sid = "", ServiceName = "", DbName = "staging", UserID = "sa", Password = "pw" }));
            // Return 7 binds F1 to table tbl_f1, and column C2 carries RegionAxis. tbl_f1 holds
            // two V1 rows, one for the first quarter of 2015 and one for the first quarter of
            // 2013.
            Exec("INSERT INTO tbl_returns VALUES (7, 'tbl_f1', 'F1');" +
                "INSERT INTO tbl_column_xbrl VALUES (7, 'C2', 'RegionAxis', 'RegionAxis', 0);" +
                "INSERT INTO tbl_xtractscheduleapp VALUES (7, 'V1', 1, 1);" +
                "CREATE TABLE tbl_f1 (id INT, vendorcode NVARCHAR(10), fromdate DATETIME, todate DATETIME, lineitem NVARCHAR(50), scale DECIMAL(18, 4), unit NVARCHAR(10), value NVARCHAR(50), C2 NVARCHAR(50));" +
                "INSERT INTO tbl_f1 VALUES (1, 'V1', '2015-01-01', '2015-03-31', 'assets', 1, 'INR', '12.5', 'N'), (2, 'V1', '2013-01-01', '2013-03-31', 'assets', 1, 'INR', '9', 'N')");

            // V1's raw region value N maps to member North.
            MapVendor("V1", "N");

            XDocument paths = XDocument.Load(DataFile("FolderPath.xml"));
            // The FolderPath entry lets the validation file be found under the form root's Maps
            // folder.
            paths.Root.Add(XElement.Parse(@"<Files Type=""validation_f1"" Location=""Maps\"" FileName=""validation_f1.xml"" AddFormRoot=""Y"" SuffixRepDate=""N"" />"));
            paths.Save(DataFile("FolderPath.xml"));
            // Only Assets with RegionAxis North is an allowed combination.
            File.WriteAllText(DataFile(@"F1ROOT\Maps\validation_f1.xml"), @"<Validation><Row><LineItem Tag=""Assets""/><Dimension Name=""RegionAxis"" Domain=""North""/></Row></Validation>");
            File.WriteAllText(DataFile(@"F1ROOT\Maps\rca2_counterparties.xml"), "<CounterParties/>");
        }

        [Fact]
        public void StagedRowsOfThePeriodGoIntoTheIntermediateData()
        {
            StagingData staging = new StagingData("F1", "Stage");
            // The run covers the period ending 2015-03-31; errorStr is shown if it fails.
            Assert.True(staging.CreateIntermediateXml(new DateTime(2015, 3, 31), true, 1, ""), staging.errorStr);

            // Single() shows that the 2013 row falls outside the period, and the 2015 row's
            // fromdate is written as yyyyMMdd.
            XElement row = XDocument.Load(DataFile(@"F1ROOT\Exec\Intermediate.xml")).Root.Elements("Row").Single();
            Assert.Equal("20150101", (string)row.Attribute("from"));
            Assert.Equal("Assets", (string)row.Element("PrimEle").Attribute("Tag"));
            Assert.Equal("12.5", (string)row.Element("PrimEle").Attribute("Value"));
            Assert.Equal("North", (string)row.Element("ctx").Attribute("DomMem"));
        }

        /// <summary>The vendor's field and domain mapping as the mapping screens save them: its "assets" is Assets, its region value is North.</summary>
        void MapVendor(string vendor, string northValue)
        {
            Field field = new Field("F1");
            DataSet fields = field.getFieldMapped("Stage", vendor);
            Add(fields.Tables["Field"], "Provider", vendor, "Field_Id", 0);
            // The XMLTag "assets" is the staged lineitem value that maps to the element Assets.
            Add(fields.Tables["Element"], "TagName", "Assets", "isPrimaryElement", "1", "Label", "Assets", "XMLTag", "assets", "isDefault", "1", "Field_Id", 0);
            Assert.True(field.setFieldMapped("Stage", fields, vendor));
            Domain domain = new Domain("F1");
            DataSet domains = domain.getDomainMapped("Stage", vendor);
            Add(domains.Tables["Domain"], "Provider", vendor, "Domain_Id", 0);
            // XMLValue is the vendor's raw C2 value, and XBRLValue is the member it becomes.
            Add(domains.Tables["Element"], "TagName", "North", "XBRLValue", "North", "XMLValue", northValue, "isDefault", "0", "Domain_Id", 0);
            Assert.True(domain.setDomainMapped("Stage", vendor, domains));
        }

        [Fact]
        public void EveryVendorOfTheFormGoesIntoTheIntermediateData()
        {
            // a second vendor, whose region value holds an apostrophe
            MapVendor("V2", "St. John's");
            Exec("INSERT INTO tbl_xtractscheduleapp VALUES (7, 'V2', 1, 1);" +
                "INSERT INTO tbl_f1 VALUES (3, 'V2', '2015-01-01', '2015-03-31', 'assets', 1, 'INR', '4', 'St. John''s')");
            StagingData staging = new StagingData("F1", "Stage");
            Assert.True(staging.CreateIntermediateXml(new DateTime(2015, 3, 31), true, 1, ""), staging.errorStr);

            XElement data = XDocument.Load(DataFile(@"F1ROOT\Exec\Intermediate.xml")).Root;
            // Both vendors' 2015 rows appear, and sorting removes any dependence on row order.
            Assert.Equal(new[] { "12.5", "4" }, data.Elements("Row").Select(r => (string)r.Element("PrimEle").Attribute("Value")).OrderBy(v => v));
            // Different raw region values from the two vendors both resolve to North.
            Assert.All(data.Elements("Row"), r => Assert.Equal("North", (string)r.Element("ctx").Attribute("DomMem")));
        }
    }
}
