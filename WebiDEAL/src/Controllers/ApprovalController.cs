/*
 * Serves the approval page and two JSON actions that approve or reject a form's instance log.
 * Every action first checks that a LoginId is in the session and that the login has edit rights on
 * this controller. When a check fails, Index redirects and the JSON actions return a [false,
 * message] pair. Approval sets the log to FactApproved and writes an audit row. For forms with
 * filing frequency "FB" it then either publishes the current instance and creates the next
 * proposed one, or marks the log as published, depending on whether the log already has a
 * PublishedInstanceId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Configuration;
namespace WebiDEAL.Controllers
{
    public class ApprovalController : Controller
    {
        // GET: /Approval/
        public ActionResult Index()
        {
            // Every later step calls ToString on Session["LoginId"], so this check must run before
            // any of them.
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            // Access is looked up from the login id and the current controller name taken from
            // route data, so renaming the controller changes which access entry is checked.
            ClsRoleAccess CRAobj = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            // Even viewing this page requires edit rights, not just read access.
            if (CRAobj.PropPubIntHasEdit == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }

            ClsInstanceLogListModel CILLMobj = new ClsInstanceLogListModel();
            // The user's role is compared with the AdminRoleId app setting, and int.Parse throws
            // if that setting is missing or not numeric.
            if (new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString()).PropPubIntRoleId != int.Parse(ConfigurationManager.AppSettings["AdminRoleId"]))
            {
                var ClsFormListModelObj = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
                // Keeps logs whose FormId is one of the user's active forms and whose status is
                // above 5 but not FactApproved; for example, a status 7 log on an active form is
                // listed unless 7 is the FactApproved value. Where is deferred, so the filter runs
                // when the view enumerates the list.
                CILLMobj.PropPubEnInstanceLogMod = new ClsInstanceLog().Select().AsEnumerable().Where(dr => ((ClsFormListModelObj.Any(f => f.PropPubIntId.Equals(dr.FormId)) && (dr.Status != (int)ClsInstanceLog.enumStatus.FactApproved && dr.Status > 5))));
            }
            else
            {
                var ClsFormListModelObj = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
                CILLMobj.PropPubEnInstanceLogMod = new ClsInstanceLog().Select().AsEnumerable().Where(dr => ((ClsFormListModelObj.Any(f => f.PropPubIntId.Equals(dr.FormId)) && (dr.Status != (int)ClsInstanceLog.enumStatus.FactApproved && dr.Status > 5))));
            }

            // Menu options for the page layout, chosen by login id.
            CILLMobj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            return View(CILLMobj);
        }

        // Update Instance Status
        public JsonResult ChangeApprovalStatus(int FormId, DateTime DTC)
        {
            // Any exception is turned into a false result carrying the exception text, so the
            // client always receives the two-element array.
            try
            {
                if (Session["LoginId"] == null)
                {
                    // The first element of the array is the success flag and the second is the
                    // message; AllowGet lets GET requests receive it.
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString()).PropPubIntHasEdit == false)
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                // The status change is keyed by both FormId and the DTC timestamp.
                new ClsInstanceLog().FunPubUpdateStatus((int)ClsInstanceLog.enumStatus.FactApproved, FormId, DTC, null);
                // The audit row is inserted before the "FB" handling, so it stays even if a later
                // step throws and the call returns false.
                new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), String.Format("Query updated"), null, null).FunPubInsertAudit();
                // Forms with any other filing frequency stop here and return success after the
                // status update alone.
                if (new ClsInstanceLog().FunPubSelect(FormId).FilingFrequency == "FB")
                {
                    if (new ClsInstanceLog().FunPubSelect(FormId).PublishedInstanceId != null)
                    {
                        // The current version of the instance is loaded, marked as type O with
                        // ReportPublished status, stamped with the user and a fixed remark, and
                        // saved.
                        var InstanceStatusObj = new ClsInstanceLog().FunPubSelect(FormId);
                        var InstanceObj = new ClsInstanceIdentifier(FormId).FunPubGetInstanceDeatils(InstanceStatusObj.CurrentVersionInstanceId.ToString());
                        InstanceObj.FormInstanceType = ClsOldInstanceType.O;
                        InstanceObj.Status = (int)ClsInstanceLog.enumStatus.ReportPublished;
                        InstanceObj.SetModificationData(Session["LoginId"].ToString(), InstanceObj.LastModifiedTimeStamp, InstanceObj.EntityCurrentVersionId, InstanceObj.LastModifiedVersionId, InstanceObj.ValidationStatus, InstanceObj.PublishingStatus, "Form Published from the Filing Indicator Operational Report.");
                        InstanceObj.FunPubAddInstanceDeatils();
                        // Create New Instance -Simple Duplicate, After Submission.
                        ClsInstanceIdentifier CIInstanceObjForPublishedITS = new ClsInstanceIdentifier(FormId).FunPubGetInstanceDeatils(InstanceStatusObj.CurrentVersionInstanceId.ToString());
                        if (CIInstanceObjForPublishedITS.PublishingStatus == (int)ClsInstanceIdentifier.enumPubStatus.Published)
                        {
                            // The instance is already published, so the next one is a simple
                            // duplicate based on the instance id from the ZeroITS setting.
                            int instanceId = int.Parse(ConfigurationManager.AppSettings["ZeroITS"]);
                            ClsInstanceIdentifier CIInstanceObjForCurrentVersionInstanceId = InstanceObj.FunPubSimpleDuplicate(instanceId);
                            ClsInstanceLog CILObj = new ClsInstanceLog(CIInstanceObjForCurrentVersionInstanceId);
                            // The new log points both its published and current-version ids at the
                            // new instance and starts as NextProposedInstance.
                            CILObj.PublishedInstanceId = CIInstanceObjForCurrentVersionInstanceId.InstanceId;
                            CILObj.CurrentVersionInstanceId = CIInstanceObjForCurrentVersionInstanceId.InstanceId;
                            CILObj.Status = (int)ClsInstanceLog.enumStatus.NextProposedInstance;
                            CILObj.FunPubInsertInstanceLog();
                            new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Insert, Session["LoginId"].ToString(), string.Format("Next valid instance created based on the instance number : {0}.", InstanceObj.InstanceId.ToString()), null, null).FunPubInsertAudit();
                        }
                        else
                        {
                            // The instance is not published, so the next instance is built field
                            // by field. It takes a fresh id from FunPubFindInstanceId, periods,
                            // taxonomy and version ids from the saved instance, and dimensions
                            // from the reloaded one. It starts as OpenWithErrors and NotPublished,
                            // with a message formatted from the period end date.
                            ClsInstanceIdentifier CIInstanceObjForCurrentVersionInstanceId = new ClsInstanceIdentifier();
                            CIInstanceObjForCurrentVersionInstanceId.InstanceId = CIInstanceObjForPublishedITS.FunPubFindInstanceId();
                            CIInstanceObjForCurrentVersionInstanceId.PeriodEndDate = InstanceObj.PeriodEndDate;
                            CIInstanceObjForCurrentVersionInstanceId.PeriodStartDate = InstanceObj.PeriodStartDate;
                            CIInstanceObjForCurrentVersionInstanceId.TaxonomyId = InstanceObj.TaxonomyId;
                            CIInstanceObjForCurrentVersionInstanceId.SetDimensionValues(CIInstanceObjForPublishedITS.EntityDimensionCharacteristics, CIInstanceObjForPublishedITS.PeriodDimensionCharacteristics, CIInstanceObjForPublishedITS.OtherDimensionCharacteristics);
                            CIInstanceObjForCurrentVersionInstanceId.EntityCurrentVersionId = InstanceObj.EntityCurrentVersionId;
                            CIInstanceObjForCurrentVersionInstanceId.LastModifiedVersionId = InstanceObj.LastModifiedVersionId;
                            CIInstanceObjForCurrentVersionInstanceId.SetModificationData(Session["LoginId"].ToString(), InstanceObj.LastModifiedTimeStamp, InstanceObj.EntityCurrentVersionId, InstanceObj.LastModifiedVersionId, (int)ClsInstanceIdentifier.enumValStatus.OpenWithErrors, (int)ClsInstanceIdentifier.enumPubStatus.NotPublished, string.Format(ClsConstants.AutogeneratedInstanceMessage, InstanceObj.PeriodEndDate));
                            CIInstanceObjForCurrentVersionInstanceId.Status = (int)ClsInstanceLog.enumStatus.NextProposedInstance;
                            CIInstanceObjForCurrentVersionInstanceId.InstanceXmlPath = InstanceObj.InstanceXmlPath;
                            // The new identifier is saved first, and then its contents are copied
                            // over from the source instance id.
                            CIInstanceObjForCurrentVersionInstanceId.FunPubAddInstanceDeatils();
                            CIInstanceObjForCurrentVersionInstanceId.FunPubDuplicatePublishedWOInstance(InstanceObj.InstanceId);
                            // The log row for the new instance gets the same ids and status as in
                            // the published branch.
                            ClsInstanceLog CILObj = new ClsInstanceLog(CIInstanceObjForCurrentVersionInstanceId);
                            CILObj.PublishedInstanceId = CIInstanceObjForCurrentVersionInstanceId.InstanceId;
                            CILObj.CurrentVersionInstanceId = CIInstanceObjForCurrentVersionInstanceId.InstanceId;
                            CILObj.Status = (int)ClsInstanceLog.enumStatus.NextProposedInstance;
                            CILObj.FunPubInsertInstanceLog();
                            new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Insert, Session["LoginId"].ToString(), string.Format("Next valid instance created based on the instance number : {0}.", InstanceObj.InstanceId.ToString()), null, null).FunPubInsertAudit();
                        }
                    }
                    else
                    {
                        // With no published instance yet, the current log is read, set to
                        // FactPublished and pointed at its current version as the published
                        // instance. It is then inserted as a new log row.
                        ClsInstanceLog CILObj = new ClsInstanceLog();
                        ClsInstanceLog CILObjForInProgress = CILObj.FunPubSelect(FormId);
                        CILObjForInProgress.Status = (int)ClsInstanceLog.enumStatus.FactPublished;
                        CILObjForInProgress.PublishedInstanceId = new ClsInstanceLog().FunPubSelect(FormId).CurrentVersionInstanceId;
                        CILObjForInProgress.FunPubInsertInstanceLog();
                    }
                }
                return Json(new List<object> { true, "" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception Ex)
            {
                return Json(new List<object> { false, Ex.Message + Ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Rejection runs the same session and access checks as approval. It then stores the
        /// comment with FactRejectedComment status for the FormId and DTC pair and audits it with
        /// the same text; nothing else changes.
        /// </summary>
        public JsonResult ChangeRejectionStatus(int FormId, DateTime DTC, string Comment)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString()).PropPubIntHasEdit == false)
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsInstanceLog().FunPubUpdateRejectionComment((int)ClsInstanceLog.enumStatus.FactRejectedComment, FormId, DTC, Comment);
                new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), String.Format("Query updated"), null, null).FunPubInsertAudit();

                return Json(new List<object> { true, "" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception Ex)
            {
                return Json(new List<object> { false, Ex.Message + Ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
