/*
 * Tests ProvDBBAL.TestConnection for SQL Server, which returns false and leaves a message in
 * errorStr when the connection cannot be opened or its string cannot be parsed.
 */
using System.Data.SqlClient;
using BridgeTool.BAL;
using Xunit;

namespace SqlServer.Tests
{
    public class ProvDBTests : StandInDb
    {
        [Fact]
        public void TestConnectionPassesOnlyWhileTheServerAnswers()
        {
            // the connection string the DB alias screen builds for "SQL Server"
            string connstr = "Data Source = " + ServerName + "; Initial Catalog = staging; User Id = sa; Password = pw;";
            ProvDBBAL dbpro = new ProvDBBAL();
            Assert.True(dbpro.TestConnection("SQL Server", connstr));

            // Pools are cleared after the stop so the next open tries a new connection instead of
            // reusing a pooled one.
            Server.Stop();
            SqlConnection.ClearAllPools();
            Assert.False(dbpro.TestConnection("SQL Server", connstr));
            Assert.NotEqual("", dbpro.errorStr);
        }

        [Fact]
        public void TestConnectionFailsWithAMessageOnAStringThatDoesNotParse()
        {
            // the screen's string for a password that holds a semicolon
            ProvDBBAL dbpro = new ProvDBBAL();
            // The "1" after the password's semicolon is not a key=value pair, so the connection
            // string cannot be parsed.
            Assert.False(dbpro.TestConnection("SQL Server", "Data Source = " + ServerName + "; Initial Catalog = staging; User Id = sa; Password = pw;1;"));
            Assert.NotEqual("", dbpro.errorStr);
        }
    }
}
