using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;
using WebiDEAL.Controllers;
using WebiDEAL.Models;
using Xunit;

namespace WebiDEAL.Tests
{
    public class JobTests : Portal
    {
        static List<object> Json(ActionResult result)
        {
            return (List<object>)((JsonResult)result).Data;
        }

        void AddLog(int status, string rendered = "")
        {
            new ClsInstanceLog(1001, new DateTime(2026, 11, 30, 10, 0, 0), new DateTime(2026, 11, 27), status, "admin", "", "", "", rendered, false, true, null).Insert();
        }

        [Fact]
        public void RegisterRefusesTheKey()
        {
            var register = Controller<RegisterController>(null);
            var view = Assert.IsType<ViewResult>(register.Index(new ClsRegisterModel { PropPubStrRegisterVal = "ANY-KEY" }));
            Assert.Equal("Invalid Registration Key", ((ClsRegisterModel)view.Model).PropPubStrMessage);
        }

        [Fact]
        public void CategoryIsCreatedListedEditedAndItsFormsListed()
        {
            File.WriteAllText(Db + "Returns.xml", File.ReadAllText(Db + "Returns.xml").Replace("</Returns>", "<Return Id=\"1002\" Name=\"Second Return\" InstanceNameSpace=\"\" TaxonomyNameSpace=\"\" PeriodId=\"5\" Status=\"true\" Version=\"1.0\" Href=\"\" XSDPath=\"\" /></Returns>"));
            Assert.IsType<RedirectToRouteResult>(Controller<CategoryController>("admin").Create(new ClsCategoryModel { PropPubStrName = "Banks", PropPubBoolIsActive = true, RequestedSelected = new[] { "1002" } }));
            var list = (ClsCategoryListModel)((ViewResult)Controller<CategoryController>("admin").Index()).Model;
            var banks = list.PropPubEnCategoryMod.Single(Cat => Cat.PropPubStrName == "Banks");

            var edit = (ClsCategoryModel)((ViewResult)Controller<CategoryController>("admin").Edit(banks.PropPubIntId)).Model;
            Assert.Equal(new[] { 1002 }, edit.PropPubIESelForms.Select(Frm => Frm.PropPubIntId));
            Assert.Equal(new[] { 1001 }, edit.PropPubIEForms.Select(Frm => Frm.PropPubIntId));

            Assert.IsType<RedirectToRouteResult>(Controller<CategoryController>("admin").Edit(new ClsCategoryModel { PropPubStrName = "Banks", RequestedSelected = new[] { "1001", "1002" } }, banks.PropPubIntId));
            var forms = (IEnumerable<ClsReturn>)Json(Controller<CategoryController>("admin").GetFormList(banks.PropPubIntId))[1];
            Assert.Equal(new[] { 1001, 1002 }, forms.Select(Frm => Frm.PropPubIntId).OrderBy(Id => Id));
        }

        [Fact]
        public void CategoryNameMustBeNewAndFormsChosen()
        {
            var category = Controller<CategoryController>("admin");
            Assert.IsType<ViewResult>(category.Create(new ClsCategoryModel { PropPubStrName = "General", RequestedSelected = new[] { "1001" } }));
            Assert.Equal("* Already Exists", category.ModelState["PropPubStrName"].Errors.Single().ErrorMessage);
            category = Controller<CategoryController>("admin");
            Assert.IsType<ViewResult>(category.Create(new ClsCategoryModel { PropPubStrName = "Other" }));
            Assert.Equal("* Required", category.ModelState["RequestedSelected"].Errors.Single().ErrorMessage);
        }

        /// <summary>A user of a category sees its forms; a user of category 0 sees every active form.</summary>
        [Fact]
        public void NonAdminUsersGetTheFormsOfTheirCategory()
        {
            LoginTests.AddOperator(this);
            Assert.Equal(new[] { 1001 }, new ClsReturn().FunPubSelectAllActiveFormsByLoginId("operator").Select(Frm => Frm.PropPubIntId));
            var users = XDocument.Load(Db + "XML_User.xml");
            users.Root.Elements("Row").Last().SetAttributeValue("CategoryId", "0");
            users.Save(Db + "XML_User.xml");
            Assert.Equal(new[] { 1001 }, new ClsReturn().FunPubSelectAllActiveFormsByLoginId("operator").Select(Frm => Frm.PropPubIntId));
        }

        [Fact]
        public void BankDetailsAreUpdatedAndAudited()
        {
            var bank = Controller<BankDetailController>("admin");
            var model = (ClsBankDetailModel)((ViewResult)bank.Index(new ClsBankDetailModel { PropPubStrBankCode = "B01", PropPubStrBankType = "2", PropPubStrCRR = "4.5" })).Model;
            Assert.Equal("Records updated successfully", model.PropPubStatusMessage);
            var shown = (ClsBankDetailModel)((ViewResult)Controller<BankDetailController>("admin").Index()).Model;
            Assert.Equal("B01", shown.PropPubStrBankCode);
            Assert.True(shown.PropPubIEBankType.Single(Type => Type.Value == "2").Selected);

            var audit = new ClsAudit().FunPubSelectAuditDetails("BankDetail", "admin", "Update", DateTime.Today, DateTime.Today).Single();
            Assert.Equal("BankCode=B01; BankType=2; CRR=4.5", audit.PropPubStrDetails);
        }

        [Fact]
        public void InstanceRequestIsQueuedAndItsStatusReadBack()
        {
            var create = Controller<CreateInstanceController>("admin");
            var queued = Json(create.FunPubInsertInstanceLog(1001, new DateTime(2026, 11, 27), false, true, new[] { new ClsParameters { PropPubStrKey = "Branch", PropPubStrValue = "01" } }, null));
            Assert.Equal(true, queued[0]);
            var status = (ClsInstanceLog)Json(create.FunPubGetInstanceStatus(1001, (DateTime)queued[1]))[1];
            Assert.Equal(0, status.Status);
            Assert.Equal("Branch", new ClsInstanceLog().Select().Single().PropPubMacroParams.Single().PropPubStrKey);
            Assert.Equal("In Progress", ((ClsMetaData)Json(create.FunPubGetFormMetadata(1001))[1]).PropPubStrReportingStatus);

            // a date that is not the form's (monthly) reporting date is refused and nothing is queued
            Assert.Equal(false, Json(create.FunPubInsertInstanceLog(1001, new DateTime(2026, 11, 30), false, true, null, null))[0]);
            Assert.Single(new ClsInstanceLog().Select());
        }

        [Theory]
        [InlineData("Quarterly", 2026, 9, 30, true)]
        [InlineData("Quarterly", 2026, 8, 31, false)]
        [InlineData("Monthly", 2026, 3, 31, true)]
        [InlineData("Monthly", 2026, 11, 27, true)]
        [InlineData("Monthly", 2026, 11, 20, false)]
        [InlineData("Daily", 2026, 11, 28, false)]
        [InlineData("Fortnightly", 2008, 1, 18, true)]
        [InlineData("NA", 2026, 11, 28, true)]
        public void ReportingDatesFollowThePeriod(string period, int year, int month, int day, bool valid)
        {
            Assert.Equal(valid, new CreateInstanceController().ValidateSelectedDate(new DateTime(year, month, day), period));
        }

        [Fact]
        public void InstanceIsApprovedOrRejectedWithComment()
        {
            AddLog((int)ClsInstanceLog.enumStatus.FactEntered);
            var approval = Controller<ApprovalController>("admin");
            Assert.Single(((ClsInstanceLogListModel)((ViewResult)approval.Index()).Model).PropPubEnInstanceLogMod);

            Assert.Equal(true, Json(approval.ChangeRejectionStatus(1001, new DateTime(2026, 11, 30, 10, 0, 0), "wrong totals"))[0]);
            var row = XDocument.Load(Db + "XML_InstanceLog.xml").Descendants("Row").Single();
            Assert.Equal("12", row.Attribute("Status").Value);
            Assert.Equal("wrong totals", row.Element("RejectComment").Value);

            Assert.Equal(true, Json(approval.ChangeApprovalStatus(1001, new DateTime(2026, 11, 30, 10, 0, 0)))[0]);
            Assert.Equal("9", XDocument.Load(Db + "XML_InstanceLog.xml").Descendants("Row").Single().Attribute("Status").Value);
            Assert.Empty(((ClsInstanceLogListModel)((ViewResult)Controller<ApprovalController>("admin").Index()).Model).PropPubEnInstanceLogMod);
        }

        [Fact]
        public void AuditGridsAndInstanceDownload()
        {
            AddLog((int)ClsInstanceLog.enumStatus.FactEntered);
            Controller<BankDetailController>("admin").Index(new ClsBankDetailModel { PropPubStrBankCode = "B01", PropPubStrBankType = "1", PropPubStrCRR = "4" });
            var audit = Controller<AuditController>("admin");
            Assert.IsType<ViewResult>(audit.Index(null, null));
            Assert.Single((IEnumerable<ClsAudit>)Json(audit.BindDataGridForDML())[1]);
            Assert.Single((IEnumerable<ClsInstanceLog>)Json(audit.BindDataGridForApproval())[1]);
            Assert.Single((IEnumerable<ClsInstanceLog>)Json(audit.BindDataGridForInstance())[1]);
            Assert.Single((IEnumerable<ClsInstanceLog>)Json(audit.BindDataGrid(new ClsAudit { PropPubAuditMode = "Instance", PropPubIntId = "1001", ProPubDTFromDate = new DateTime(2026, 11, 1), ProPubDTToDate = new DateTime(2026, 12, 31) }))[1]);

            Directory.CreateDirectory(Root + "Inst/1001");
            File.WriteAllText(Root + "Inst/1001/Instance.xml", "<xbrl/>");
            var file = Assert.IsType<FilePathResult>(audit.Get("Instance.xml", "N1001"));
            Assert.Equal("Instance.xml", file.FileDownloadName);
            Assert.Null(audit.Get("../../XmlDataBase/XML_User.xml", "N1001"));
        }

        [Fact]
        public void RenderedInstanceIsListedAndRenderGoesToTheRenderer()
        {
            AddLog((int)ClsInstanceLog.enumStatus.FactApproved, "Rendered_1001.xlsx");
            var render = Controller<WebRenderController>("admin");
            var listed = ((ClsWebRenderListModel)((ViewResult)render.Index()).Model).ObjEnWebRenderMod.Single();
            Assert.Equal("Sample Return", listed.PropPubStrFormName);

            var redirect = Assert.IsType<RedirectResult>(render.Render(listed.PropPubStrInstanceName, null, listed.PropPubIntFormId.ToString()));
            Assert.StartsWith("http://127.0.0.1/Forms/McaIndex.aspx?ZF=Rendered_1001.xlsx&", redirect.Url);
            Assert.Contains("&MAPKEY=MapFolder1001&", redirect.Url);
        }
    }
}
