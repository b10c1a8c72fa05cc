/*
 * Checks DBConnection aliases stored in App\DBAlias.xml. SaveAlias writes one Alias element that
 * keeps Name readable and stores the other fields encoded. The getters decode them and build a
 * connection string in the shape the database type needs.
 */
using System.Xml.Linq;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class DbAliasTests : SeedData
    {
        [Fact]
        public void AliasIsStoredEncryptedAndGivesItsConnectionString()
        {
            DBConnection db = new DBConnection();
            Assert.True(db.SaveAlias(new DbConnBO { Name = "Staging", DbType = "SQL Server", ServerName = "localhost", PortNo = "", Sid = "", ServiceName = "", DbName = "stage", UserID = "u1", Password = "p1" }));

            XElement stored = XDocument.Load(DataFile(@"App\DBAlias.xml")).Root.Element("Alias");
            Assert.Equal("Staging", stored.Attribute("Name").Value);
            // DbType and Password are not stored in the form they were written.
            Assert.NotEqual("SQL Server", stored.Attribute("DbType").Value);
            Assert.NotEqual("p1", stored.Attribute("Password").Value);

            Assert.Equal("localhost", db.GetAlias("Staging").ServerName);
            Assert.Equal("SQL Server", db.GetDbType("Staging"));
            // With an empty PortNo, the port is left out of Data Source.
            Assert.Equal("Data Source = localhost; Initial Catalog = stage; User Id = u1; Password = p1;", db.GetDbConnectionString("Staging"));
            Assert.Equal(new[] { "Staging" }, db.GetAliasNames());

            Assert.True(db.DeleteAlias("Staging"));
            // After deletion, lookups give null and an empty type, and a second delete reports
            // false.
            Assert.Null(db.GetAlias("Staging"));
            Assert.Equal("", db.GetDbType("Staging"));
            Assert.False(db.DeleteAlias("Staging"));
        }

        [Fact]
        public void OracleAliasUsesSidOnlyWhenGiven()
        {
            DBConnection db = new DBConnection();
            db.SaveAlias(new DbConnBO { Name = "Ora", DbType = "Oracle", ServerName = "dbhost", PortNo = "1521", Sid = "", ServiceName = "ORCL", DbName = "", UserID = "u", Password = "p" });
            // Without a Sid the connect descriptor uses SERVICE_NAME.
            Assert.Contains("(SERVICE_NAME = ORCL)", db.GetDbConnectionString("Ora"));
            db.SaveAlias(new DbConnBO { Name = "OraSid", DbType = "Oracle", ServerName = "dbhost", PortNo = "1521", Sid = "XE", ServiceName = "ORCL", DbName = "", UserID = "u", Password = "p" });
            // When a Sid is given, SID is used even though a service name is also set.
            Assert.Contains("(SID = XE)", db.GetDbConnectionString("OraSid"));
        }
    }
}
