using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class CreateInstanceController : Controller
    {
        public ActionResult Index()
        {
            try
            {
                if (Session["LoginId"] == null)
                    return RedirectToAction("Login", "Login");

                ClsRoleAccess Access = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!Access.PropPubIntHasNew)
                    return RedirectToAction("Index", "NoAccess");

                ClsInstanceLog InstanceLog = new ClsInstanceLog();
                InstanceLog.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                InstanceLog.PropPubEnForms = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString()).Select(dar => new SelectListItem()
                {
                    Value = dar.PropPubIntId.ToString(),
                    Text = dar.PropPubStrName
                }).OrderBy(Frm => Frm.Text);

                    return View(InstanceLog);
            }
            catch (Exception ex)
            {
                ClsErrorLog er = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "CreateInstance Bind FormId ", "Error in CreateInstance/InstanceCreation", ex.Message, ex.StackTrace);
                er.Insert();
                return View();
            }
        }

        public bool ValidateDate(int FormId, DateTime Date)
        {
            try
            {
                string period = new ClsPeriodViewModel().FunPubStrSelectPeriod(FormId.ToString());
                return ValidateSelectedDate(Date, period);
            }
            catch (Exception ex)
            {
                ClsErrorLog er = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), FormId.ToString(), Session["LoginId"].ToString(), "CreateInstance ValidateDate ", "Error in CreateInstance/ValidateDate;", ex.Message, ex.StackTrace);
                er.Insert();
                return false;
            }
        }

        public bool ValidateSelectedDate(DateTime dateTime, string periodType)
        {
            if (periodType == "" || periodType == "NA") return true;
            if (periodType == "Quarterly")
            {
                if (dateTime.Month % 3 == 0)
                {
                    if (DateTime.DaysInMonth(dateTime.Year, dateTime.Month) == dateTime.Day)
                    {
                        return true;
                    }
                }
            }
            else
            if (periodType == "Fortnightly")
            {
                if (IsFortnightDate(dateTime))
                {
                    return true;
                }
            }
            else
            if (periodType == "Daily")
            {
                if (dateTime.DayOfWeek != DayOfWeek.Saturday && dateTime.DayOfWeek != DayOfWeek.Sunday)
                {
                    return true;
                }
            }
            else
            if (periodType == "Monthly")
            {
                DateTime firstDate = new DateTime(dateTime.Year, dateTime.Month, 1);
                DateTime lastDate = firstDate.AddMonths(1).AddDays(-1);

                if (dateTime.Month == 3)
                {
                    if (lastDate.Day == dateTime.Day)
                    {
                        return true;
                    }
                }
                else
                {
                    if (dateTime == LastOccurenceOfDay(dateTime, DayOfWeek.Friday))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private DateTime LastOccurenceOfDay(DateTime dt, DayOfWeek dow)
        {
            DateTime lastOccurrence = new DateTime(dt.Year, dt.Month, 1);
            DateTime tempDate = dt;
            while (lastOccurrence.Month == dt.Month)
            {
                if (lastOccurrence.DayOfWeek == dow)
                    tempDate = lastOccurrence;
                lastOccurrence = lastOccurrence.AddDays(1);
            }
            return tempDate;
        }
        private bool IsFortnightDate(DateTime dt)
        {
            DateTime dtReference = new DateTime(2008, 1, 4);
            int iX = 0;
            DateTime dtCurrent = dt;

            while (dtCurrent != dtReference)
            {
                dtCurrent = dtCurrent.AddDays(-1);
                iX++;
            }

            if (iX % 14 == 0)
            {
                return true;
            }
            else if (dt.Day == 31 && dt.Month == 3)
            {
                return true;
            }
            else
            {
                int daysInMonth = DateTime.DaysInMonth(dt.Year, dt.Month);
                if (dt.DayOfWeek == DayOfWeek.Friday && daysInMonth - dt.Day < 7)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public JsonResult FunPubInsertInstanceLog(int DDLFormId, DateTime ParamDTRptDate, bool PropPubBoolIsExtract, bool PropPubBoolIsInstance, ClsParameters[] Param, FormCollection frm)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (ValidateDate(DDLFormId, ParamDTRptDate))
                {
                    var jo = new JsonResult();
                    DateTime DtcNow = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);
                    new ClsInstanceLog(DDLFormId, DtcNow, ParamDTRptDate, 0, Session["LoginId"].ToString(), "", "", "", "", PropPubBoolIsExtract, PropPubBoolIsInstance, Param).Insert();

                    ClsAudit Audit = new ClsAudit("CreateInstance", ClsAudit.auditType.Insert, Session["LoginId"].ToString(), "Instance Creation Request",
                        new string[] { "FormId", "DTC", "ReportingDate", "Status", "UserId", "InstanceDocPath", "EncryptedDocPath", "ErrorDocPath" },
                        new string[] { DDLFormId.ToString(), DtcNow.ToString("dd-MMM-yyyy hh:mm:ss tt"), ParamDTRptDate.ToString("dd-MMM-yyyy hh:mm:ss tt"), "0", Session["LoginId"].ToString(), "", "", "" });
                    Audit.FunPubInsertAudit();

                    return Json(new List<object>() { true, DtcNow }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new List<object>() { false, "" }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                ClsErrorLog er = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), DDLFormId.ToString(), Session["LoginId"].ToString(), "CreateInstance ExtractInsert", "Error in CreateInstance/ExtractInsert", ex.Message, ex.StackTrace);
                er.Insert();
                return Json(new List<object>() { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        public JsonResult FunPubGetInstanceStatus(int ParamIntFormId, DateTime InstDateTime)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                return Json(new List<object>() { true, new ClsInstanceLog().Select(ParamIntFormId, InstDateTime, Session["LoginId"].ToString()) }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                ClsErrorLog er = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), ParamIntFormId.ToString(), Session["LoginId"].ToString(), "CreateInstance ExtractInsert", "Error in CreateInstance/ExtractInsert", ex.Message, ex.StackTrace);
                er.Insert();
                return Json(new List<object>() { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        public JsonResult FunPubGetFormMetadata(int IntFormId)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                Hashtable obj = new Hashtable();
                obj.Add("Version", new ClsReturn().FunPubSelect(IntFormId).PropPubStrVersion);
                obj.Add("BankCode", new ClsBankDetailModel().FunPubSelectBankDetail().PropPubStrBankCode);
                return Json(
                new List<Object>() { true, new ClsFormMetadata().FunPubGetFormMetada(IntFormId), obj },
                JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object>() { false, ex.Message + " " + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
