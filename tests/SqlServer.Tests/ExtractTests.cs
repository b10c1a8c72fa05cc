using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using WebiDEAL.Controllers;
using WebiDEAL.Models;
using Xunit;

namespace SqlServer.Tests
{
    public class ExtractTests : StandInDb
    {
        [Fact]
        public void ExtractQueryResultComesFromTheProvidersDatabase()
        {
            new ClsProviderModel { PropPubStrProviderName = "Core", PropPubStrProviderType = "SQL", PropPubStrConnectionString = ConnectionString, PropPubBoolIsActive = true }.FunPubInsertProvider();
            Exec("CREATE TABLE Deposits (Code NVARCHAR(10), Amount DECIMAL(18, 2)); INSERT INTO Deposits VALUES ('D1', 10.5), ('D2', 7)");

            JsonResult result = new ExtractController().GetQueryResult(new ClsExtractModel { PropPubStrQuery = "SELECT Code, Amount FROM Deposits ORDER BY Code", PropPubStrSourceProviderId = "1002" });

            List<object> data = (List<object>)result.Data;
            Assert.Equal("1", data[1]);
            ClsTableStruct table = (ClsTableStruct)data[0];
            Assert.Equal(new[] { "Code", "Amount" }, table.PropPubLstColumns);
            Assert.Equal(new[] { "D1", "10.50" }, table.PropPubLstRows[0]);
            Assert.Equal(new[] { "D2", "7.00" }, table.PropPubLstRows[1]);
        }

        [Fact]
        public void ProvidersTablesAndColumnsComeFromItsDatabase()
        {
            new ClsProviderModel { PropPubStrProviderName = "Core", PropPubStrProviderType = "SQL", PropPubStrConnectionString = ConnectionString, PropPubBoolIsActive = true }.FunPubInsertProvider();
            Exec("CREATE TABLE Deposits (Code NVARCHAR(10), Amount DECIMAL(18, 2))");

            JsonResult result = new ExtractController().GetTbleClmnsByProvider(new ClsExtractModel { PropPubStrSourceProviderId = "1002" });

            List<object> data = (List<object>)result.Data;
            Assert.Equal(true, data[0]);
            ClsCollapsibleList deposits = ((IEnumerable<ClsCollapsibleList>)data[1]).Single(t => t.PropPubStrName == "Deposits");
            Assert.Equal(new[] { "Code", "Amount" }, deposits.PropPubEnChildren.Select(c => c.PropPubStrName));
        }
    }
}
