/*
 * Exercises loginBO password checks, role lookups held in static members, and user administration,
 * where a user has one row per form-role pair. In the second test each step sees the rows that
 * earlier steps left, so the order of the steps matters.
 */
using System.Linq;
using BridgeTool.BO;
using Xunit;

namespace BridgeToolBO.Tests
{
    public class LoginTests : SeedData
    {
        [Fact]
        public void SeedAdminLogsInWithItsPasswordOnly()
        {
            loginBO login = new loginBO();
            Assert.True(login.ValidateLogin("Admin", "admin"));
            Assert.False(login.ValidateLogin("Admin", "wrong"));

            // UserAccessLev is static, so IsAdmin, CheckUserAccess and GetFormsForBA read whatever
            // was assigned to it last.
            loginBO.UserAccessLev = login.GetDetails("Admin");
            Assert.Equal("Admin", loginBO.UserAccessLev.Single().RoleName);
            Assert.True(loginBO.IsAdmin());
            // Roles are separated by pipes, and the check passes if any listed role is held:
            // "BA|Admin" passes for the admin, "BA|RA" does not.
            Assert.True(loginBO.CheckUserAccess("BA|Admin"));
            Assert.False(loginBO.CheckUserAccess("BA|RA"));
        }

        [Fact]
        public void AdminManagesUsersRolesAndForms()
        {
            loginBO login = new loginBO();
            Assert.Equal(new[] { "Admin", "BA", "RA" }, login.GetUserRoles("").OrderBy(r => r));

            login.AddUsers("ana", "pw1", "F1", "BA", true);
            // The second call adds a new form-role row for the same user instead of replacing the
            // first, so GetListDetails returns two "form-role" strings.
            login.AddUsers("ana", "pw1", "F2", "RA", false);
            Assert.True(login.ValidateLogin("ana", "pw1"));
            Assert.Equal(new[] { "F1-BA", "F2-RA" }, login.GetListDetails("ana").OrderBy(s => s));
            // Only the F2-RA pair, the one added with the last argument false, is expected here.
            Assert.Equal(new[] { "F2-RA" }, login.GetListRolesDetails("ana"));

            login.EditUsers("ana", "pw1", "F3", "BA", true);
            loginBO.Username = "ana";
            loginBO.UserAccessLev = login.GetDetails("ana");
            // F1 plus F3 shows that EditUsers added a BA row for F3 and kept the F1 row.
            Assert.Equal(new[] { "F1", "F3" }, loginBO.GetFormsForBA().OrderBy(s => s));

            login.UpdateUserLogin("ana", "pw2");
            Assert.False(login.ValidateLogin("ana", "pw1"));
            Assert.True(login.ValidateLogin("ana", "pw2"));

            login.DeleteDetails("ana", "BA", "F1");
            Assert.Equal(2, login.GetDetails("ana").Count);
            login.DeleteDetails("ana", "BA", "F3");
            login.DeleteDetails("ana", "RA", "F2");
            Assert.Empty(login.GetDetails("ana"));
            // Once the user's last row is deleted, the login fails.
            Assert.False(login.ValidateLogin("ana", "pw2"));
            // With an empty name, the test expects exactly one row after the deletions.
            Assert.Single(login.GetDetails(""));
        }
    }
}
