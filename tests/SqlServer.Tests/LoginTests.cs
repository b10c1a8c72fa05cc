/*
 * Checks that loginBO checks passwords against TBL_USER in the database named by the UserDetails
 * alias saved through DBConnection.
 */
using System.Data.SqlClient;
using BridgeTool.BO;
using Xunit;

namespace SqlServer.Tests
{
    public class LoginTests : StandInDb
    {
        [Fact]
        public void UserLogsInThroughTheUserDetailsAlias()
        {
            Assert.True(new DBConnection().SaveAlias(new DbConnBO { Name = "UserDetails", DbType = "SQL Server", ServerName = ServerName, PortNo = "", Sid = "", ServiceName = "", DbName = "staging", UserID = "sa", Password = "pw" }));
            loginBO login = new loginBO();
            // The row stores the MD5 hash from CalculateMD5Hash, so ValidateLogin must hash the
            // given password before comparing.
            Exec("INSERT INTO TBL_USER (UserName, Password) VALUES ('ana', @hash)", new SqlParameter("@hash", login.CalculateMD5Hash("pw1")));

            Assert.True(login.ValidateLogin("ana", "pw1"));
            Assert.False(login.ValidateLogin("ana", "pw2"));
        }
    }
}
