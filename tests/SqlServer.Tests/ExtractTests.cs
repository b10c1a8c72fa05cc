/*
 * Tests ExtractController against a SQL Server database. GetQueryResult runs a query on a
 * registered provider's database and returns column names and formatted rows, and
 * GetTbleClmnsByProvider lists that database's tables with their columns. Both tests register the
 * provider through ClsProviderModel and refer to it by id 1002. The controller sees a session
 * whose LoginId decides whether the user is signed in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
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
            // The inserted provider is expected to receive id 1002, the id that the queries below
            // pass.
            new ClsProviderModel { PropPubStrProviderName = "Core", PropPubStrProviderType = "SQL", PropPubStrConnectionString = ConnectionString, PropPubBoolIsActive = true }.FunPubInsertProvider();
            Exec("CREATE TABLE Deposits (Code NVARCHAR(10), Amount DECIMAL(18, 2)); INSERT INTO Deposits VALUES ('D1', 10.5), ('D2', 7)");

            var query = new ClsExtractModel { PropPubStrQuery = "SELECT Code, Amount FROM Deposits ORDER BY Code", PropPubStrSourceProviderId = "1002" };
            JsonResult result = Extract("admin").GetQueryResult(query);

            // The result data holds the table first and the status "1" second.
            List<object> data = (List<object>)result.Data;
            Assert.Equal("1", data[1]);
            ClsTableStruct table = (ClsTableStruct)data[0];
            Assert.Equal(new[] { "Code", "Amount" }, table.PropPubLstColumns);
            // DECIMAL(18, 2) values come back as strings with two decimals: 10.5 becomes "10.50"
            // and 7 becomes "7.00".
            Assert.Equal(new[] { "D1", "10.50" }, table.PropPubLstRows[0]);
            Assert.Equal(new[] { "D2", "7.00" }, table.PropPubLstRows[1]);

            // signed out, the query is not run
            Assert.Empty(((ClsTableStruct)((List<object>)Extract(null).GetQueryResult(query).Data)[0]).PropPubLstRows);
        }

        [Fact]
        public void ProvidersTablesAndColumnsComeFromItsDatabase()
        {
            new ClsProviderModel { PropPubStrProviderName = "Core", PropPubStrProviderType = "SQL", PropPubStrConnectionString = ConnectionString, PropPubBoolIsActive = true }.FunPubInsertProvider();
            Exec("CREATE TABLE Deposits (Code NVARCHAR(10), Amount DECIMAL(18, 2))");

            JsonResult result = new ExtractController().GetTbleClmnsByProvider(new ClsExtractModel { PropPubStrSourceProviderId = "1002" });

            List<object> data = (List<object>)result.Data;
            // For this action the first item is a boolean success flag and the second is the list
            // of tables.
            Assert.Equal(true, data[0]);
            ClsCollapsibleList deposits = ((IEnumerable<ClsCollapsibleList>)data[1]).Single(t => t.PropPubStrName == "Deposits");
            Assert.Equal(new[] { "Code", "Amount" }, deposits.PropPubEnChildren.Select(c => c.PropPubStrName));
        }

        /// <summary>The controller as a request of the given login (none: signed out) reaches it.</summary>
        static ExtractController Extract(string login)
        {
            var extract = new ExtractController();
            // The route data names the Extract controller, and the HttpContext is a Request
            // carrying the given login.
            extract.ControllerContext = new ControllerContext(new Request(login), new RouteData(new Route("{controller}/{action}", null), null) { Values = { { "controller", "Extract" } } }, extract);
            return extract;
        }

        /// <summary>
        /// Only Session is overridden; the other HttpContextBase members keep their base behaviour
        /// of throwing NotImplementedException.
        /// </summary>
        class Request : HttpContextBase
        {
            readonly HttpSessionStateBase session;
            public Request(string login) { session = new Session { ["LoginId"] = login }; }
            public override HttpSessionStateBase Session { get { return session; } }
        }

        class Session : HttpSessionStateBase
        {
            object login;
            /// <summary>
            /// Only LoginId is kept: any other key reads as null, and any assignment overwrites the
            /// login.
            /// </summary>
            public override object this[string name] { get { return name == "LoginId" ? login : null; } set { login = value; } }
        }
    }
}
