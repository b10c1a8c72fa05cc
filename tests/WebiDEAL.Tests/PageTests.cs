/*
 * Drives the bank-detail, audit, return, approval and home controllers of a fresh portal copy with
 * the values their pages post, then checks the views, JSON grids and stored records that result.
 * Each test works on its own copy, so records created here reach no other test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using WebiDEAL.Controllers;
using WebiDEAL.Models;
using Xunit;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// Pages of a fresh portal, driven with what a browser posts.
    /// </summary>
    public class PageTests : Portal
    {
        /// <summary>
        /// Each JSON action checked here answers with a List&lt;object&gt;; any other result throws
        /// an InvalidCastException, which fails the test.
        /// </summary>
        static List<object> Json(ActionResult result)
        {
            return (List<object>)((JsonResult)result).Data;
        }

        [Fact]
        public void EmptyBankCodeIsSavedAndThePageStillOpens()
        {
            // Only the bank type is posted and the bank code is left unset, yet reopening the page
            // shows the code as an empty string.
            var saved = Controller<BankDetailController>("admin").Index(new ClsBankDetailModel { PropPubStrBankType = "1" });
            Assert.IsType<ViewResult>(saved);
            Assert.Equal("", ((ClsBankDetailModel)((ViewResult)Controller<BankDetailController>("admin").Index()).Model).PropPubStrBankCode);
        }

        [Fact]
        public void ErrorTabListsNothingOnAFreshPortalThenTheLoggedError()
        {
            var audit = Controller<AuditController>("admin");
            Assert.Empty((IEnumerable<ClsErrorLog>)Json(audit.BindDataGrid(new ClsAudit { PropPubAuditMode = "Error" }))[1]);

            // Removing the bank-detail data file makes opening that page log an error. Element 1
            // of the grid's JSON holds the rows, here exactly one, tagged with the BankDetail
            // option id.
            System.IO.File.Delete(Db + "XML_BankDetail.xml");
            Controller<BankDetailController>("admin").Index();
            Assert.Equal("BankDetail", ((IEnumerable<ClsErrorLog>)Json(audit.BindDataGrid(new ClsAudit { PropPubAuditMode = "Error" }))[1]).Single().OptionId);
        }

        [Fact]
        public void InstanceOfAReturnCreatedOnThePortalAwaitsApproval()
        {
            Controller<ReturnController>("admin").Create(new ClsReturn { PropPubStrName = "Deposits", PropPubIntPeriodId = 1, PropPubBoolIsActive = true, PropPubStrPostBackMode = "SAVE" });
            new ClsInstanceLog(1002, new DateTime(2026, 11, 30, 10, 0, 0), new DateTime(2026, 11, 27), (int)ClsInstanceLog.enumStatus.FactEntered, "admin", "", "", "", "", false, true, null).Insert();
            // The approval page lists the fact-entered run logged for form 1002, the id the return
            // created above is given.
            Assert.Equal(1002, ((ClsInstanceLogListModel)((ViewResult)Controller<ApprovalController>("admin").Index()).Model).PropPubEnInstanceLogMod.Single().FormId);

            // deleting the duplicates of that run's reporting date keeps the runs of other forms for it
            new ClsInstanceLog(1002, new DateTime(2026, 11, 30, 9, 0, 0), new DateTime(2026, 11, 27), (int)ClsInstanceLog.enumStatus.FactEntered, "admin", "", "", "", "", false, true, null).Insert();
            new ClsInstanceLog(1001, new DateTime(2026, 11, 30, 8, 0, 0), new DateTime(2026, 11, 27), (int)ClsInstanceLog.enumStatus.FactEntered, "operator", "", "", "", "", false, true, null).Insert();
            // Two runs of 1002 and one of 1001 share a reporting date; after the delete 1002 keeps
            // a single row and 1001's row is untouched.
            new ClsInstanceLog().FunPubDeleteRecord(1002, new DateTime(2026, 11, 27), new DateTime(2026, 11, 30, 10, 0, 0));
            Assert.Equal(new[] { 1001, 1002 }, new ClsInstanceLog().Select().Select(Log => Log.FormId).OrderBy(Id => Id));
        }

        [Fact]
        public void OperatorOpensTheApprovalItsMenuOffers()
        {
            LoginTests.AddOperator(this);
            // The operator's menu must offer Approval, and opening that page must yield a view.
            Assert.Contains(((ClsMasterModel)((ViewResult)Controller<HomeController>("operator").Index()).Model).PropPubEnOptions, Opt => Opt.OptionId == "Approval");
            Assert.IsType<ViewResult>(Controller<ApprovalController>("operator").Index());
        }
    }
}
