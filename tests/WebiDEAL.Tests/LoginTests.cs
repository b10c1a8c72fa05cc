/*
 * Checks logging in and out, menus and page rights by role, the error page and the refusal of a
 * save by a view-only role, all against the XML files under the portal's Db folder. AddOperator
 * adds a second user, operator, with role 2 and category 1 by copying the first user row; the job
 * tests use it too. Rights are narrowed by editing XML_RoleAccess.xml before the controllers are
 * created.
 */
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;
using WebiDEAL.Controllers;
using WebiDEAL.Models;
using Xunit;

namespace WebiDEAL.Tests
{
    public class LoginTests : Portal
    {
        [Fact]
        public void AdminLogsInSeesTheMenuAndLogsOut()
        {
            var login = Controller<LoginController>(null, "Login");
            var redirect = Assert.IsType<RedirectToRouteResult>(login.Login(new ClsLoginModel { LoginId = "admin", Password = "admin" }));
            Assert.Equal("Home", redirect.RouteValues["controller"]);
            // A good login stores the login id in the session and redirects to Home.
            Assert.Equal("admin", login.Session["LoginId"]);

            var home = Controller<HomeController>("admin");
            var menu = ((ClsMasterModel)Assert.IsType<ViewResult>(home.Index()).Model).PropPubEnOptions.ToList();
            Assert.Contains(menu, Opt => Opt.OptionId == "BankDetail");
            Assert.Contains(menu, Opt => Opt.OptionId == "Masters");

            // LogOut clears LoginId from the session and redirects to the Login action.
            Assert.Equal("Login", ((RedirectToRouteResult)login.LogOut()).RouteValues["action"]);
            Assert.Null(login.Session["LoginId"]);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheModelError()
        {
            var login = Controller<LoginController>(null, "Login");
            var view = Assert.IsType<ViewResult>(login.Login(new ClsLoginModel { LoginId = "admin", Password = "wrong" }));
            // The error is filed under the empty key, as a model-level error.
            Assert.Equal("Invalid Login-Id or password", login.ModelState[""].Errors.Single().ErrorMessage);
            Assert.Null(login.Session["LoginId"]);
        }

        /// <summary>An operator (role 2) sees only the pages the role may view, and is sent to NoAccess where it may not.</summary>
        [Fact]
        public void RoleWithoutRightGoesToNoAccess()
        {
            AddOperator(this);
            var access = XDocument.Load(Db + "XML_RoleAccess.xml");
            // Every Category row is removed, for all roles, so the operator no longer has that
            // option.
            access.Root.Elements("Row").Where(Row => Row.Attribute("OptionId").Value == "Category").Remove();
            access.Save(Db + "XML_RoleAccess.xml");

            var menu = ((ClsMasterModel)((ViewResult)Controller<HomeController>("operator").Index()).Model).PropPubEnOptions;
            Assert.DoesNotContain(menu, Opt => Opt.OptionId == "Category");
            Assert.Contains(menu, Opt => Opt.OptionId == "BankDetail");

            // Asking for a page the role lacks redirects to the NoAccess controller.
            Assert.Equal("NoAccess", ((RedirectToRouteResult)Controller<CategoryController>("operator").Index()).RouteValues["controller"]);
            // view right, no edit right: saving bank details is refused
            Assert.Equal("NoAccess", ((RedirectToRouteResult)Controller<BankDetailController>("operator").Index(new ClsBankDetailModel())).RouteValues["controller"]);
        }

        [Fact]
        public void UnhandledErrorLeadsToTheErrorPageWithTheMessage()
        {
            // With the bank detail file gone, the page fails, redirects to Error and leaves the
            // message, which names the file, in Session["Error"].
            File.Delete(Db + "XML_BankDetail.xml");
            var bank = Controller<BankDetailController>("admin");
            Assert.Equal("Error", ((RedirectToRouteResult)bank.Index()).RouteValues["controller"]);
            Assert.Contains("XML_BankDetail.xml", (string)bank.Session["Error"]);

            var error = Controller<ErrorController>("admin");
            // The message is copied into the error controller's session by hand before its page is
            // asked for.
            error.Session["Error"] = bank.Session["Error"];
            Assert.Contains("XML_BankDetail.xml", ((ClsErrorModel)((ViewResult)error.Index()).Model).Error);
        }

        /// <summary>An operator who may only view Extract has a posted query refused, and nothing is stored.</summary>
        [Fact]
        public void ViewOnlyRoleCannotSaveAnExtractQuery()
        {
            AddOperator(this);
            var form = new FormCollection { { "DestColmnName", "Code,Value" }, { "MapColmnName", "Code,Amount" } };
            var refused = Controller<ExtractController>("operator").Create("1001", "1", form, new ClsExtractModel { PropPubStrQueryName = "Deposits", PropPubStrQuery = "SELECT Code, Amount FROM Deposits", PropPubStrSourceProviderId = "1001", PropPubIntReturnId = 1001, PropPubIntTemplateId = 1, PropPubStrRptDtClmnName = "", PropPubBoolIsActive = true });
            Assert.Equal("NoAccess", ((RedirectToRouteResult)refused).RouteValues["controller"]);
            // The refused post stored no query at all.
            Assert.Empty(new ClsExtractModel().FunPubGetAllQuery());
        }

        internal static void AddOperator(Portal portal)
        {
            var users = XDocument.Load(portal.Db + "XML_User.xml");
            // The copy of the first user row keeps that row's other attributes; only the ids, role
            // and category are replaced.
            var row = new XElement(users.Root.Element("Row"));
            row.SetAttributeValue("UserId", "2");
            row.SetAttributeValue("LoginId", "operator");
            row.SetAttributeValue("RoleId", "2");
            row.SetAttributeValue("CategoryId", "1");
            users.Root.Add(row);
            users.Save(portal.Db + "XML_User.xml");
        }
    }
}
