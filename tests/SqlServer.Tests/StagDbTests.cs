using System.Linq;
using BridgeTool.BAL;
using BridgeTool.BO;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>
    /// The staging database of return F1: a primary column C1 (Cash) and a dimension column C2 (Region), with rows
    /// for vendor V1 (active) and V2 (inactive, no primary values).
    /// </summary>
    public class StagDbTests : StandInDb
    {
        public StagDbTests()
        {
            Assert.True(new DBConnection().SaveAlias(new DbConnBO { Name = "Stage", DbType = "SQL Server", ServerName = ServerName, PortNo = "", Sid = "", ServiceName = "", DbName = "staging", UserID = "sa", Password = "pw" }));
            // V2's only row has an empty value and a NULL in C1, which is why a filtered read
            // gives V2 no primary element; the C2 values S, N and E are the domain values read
            // back.
            Exec("INSERT INTO tbl_returns VALUES (7, 'tbl_f1', 'F1');" +
                "INSERT INTO tbl_column_xbrl VALUES (7, 'C1', 'Cash', 'Cash', 1), (7, 'C2', 'RegionAxis', 'Region', 0);" +
                "INSERT INTO tbl_xtractscheduleapp VALUES (7, 'V1', 1000, 1), (7, 'V2', 1, 0);" +
                "CREATE TABLE tbl_f1 (id INT, vendorcode NVARCHAR(10), fromdate DATETIME, todate DATETIME, lineitem NVARCHAR(50), scale DECIMAL(18, 4), unit NVARCHAR(10), value NVARCHAR(50), C1 NVARCHAR(50), C2 NVARCHAR(50));" +
                "INSERT INTO tbl_f1 VALUES (1, 'V1', '2015-01-01', '2015-03-31', 'cash', 1, 'INR', '12.5', '12.5', 'S'), (2, 'V1', '2015-01-01', '2015-03-31', 'cash', 1, 'INR', '3', '3', 'N')," +
                " (3, 'V2', '2015-01-01', '2015-03-31', 'cash', 1, 'INR', '', NULL, 'E')");
        }

        [Fact]
        public void ColumnMappingScreenReadsVendorsAndPrimaryElements()
        {
            StagDbBAL stag = new StagDbBAL("F1", "Stage");
            Assert.Equal(new[] { "V1", "V2" }, stag.GetVendorList());
            Assert.Equal(new[] { "Cash" }, stag.GetPrimaryElementDetails("V1", false));
            // filtered for a vendor, an element stays only where that vendor has a value
            Assert.Equal(new[] { "Cash" }, stag.GetPrimaryElementDetails("V1", true));
            Assert.Empty(stag.GetPrimaryElementDetails("V2", true));
        }

        [Fact]
        public void DomainMappingScreenReadsTheVendorsDistinctDomainValues()
        {
            StagDbBAL stag = new StagDbBAL("F1", "Stage");
            Assert.Equal(new[] { "Region:N", "Region:S" }, stag.GetDomainValues("V1").Select(d => d.Hdr + ":" + d.Val));
            Assert.Equal(new[] { "Region:E" }, stag.GetDomainValues("V2", "Region").Select(d => d.Hdr + ":" + d.Val));
            Assert.Empty(stag.GetDomainValues("V1", "Cash"));
        }
    }
}
