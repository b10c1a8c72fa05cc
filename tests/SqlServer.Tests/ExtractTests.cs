using System.Collections.Generic;
using System.Web.Mvc;
using System.Xml.Linq;
using BridgeTool.BO;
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
            // A SQL provider row as the portal stores it (FunPubInsertProvider's shape and key)
            XDocument providers = XDocument.Load("Data/XmlDataBase/XML_Providers.xml");
            providers.Root.Add(new XElement("Row", new XAttribute("ProviderId", 1001), new XAttribute("ProviderName", "Core"),
                new XElement("ConnectionString", EncryptDecrypt.Encrypt(ConnectionString, "<connection-string-key>")),
                new XAttribute("ProviderType", "SQL"), new XAttribute("IsActive", true)));
            providers.Save("Data/XmlDataBase/XML_Providers.xml");
            Exec("CREATE TABLE Deposits (Code NVARCHAR(10), Amount DECIMAL(18, 2)); INSERT INTO Deposits VALUES ('D1', 10.5), ('D2', 7)");

            JsonResult result = new ExtractController().GetQueryResult(new ClsExtractModel { PropPubStrQuery = "SELECT Code, Amount FROM Deposits ORDER BY Code", PropPubStrSourceProviderId = "1001" });

            List<object> data = (List<object>)result.Data;
            Assert.Equal("1", data[1]);
            ClsTableStruct table = (ClsTableStruct)data[0];
            Assert.Equal(new[] { "Code", "Amount" }, table.PropPubLstColumns);
            Assert.Equal(new[] { "D1", "10.50" }, table.PropPubLstRows[0]);
            Assert.Equal(new[] { "D2", "7.00" }, table.PropPubLstRows[1]);
        }
    }
}
