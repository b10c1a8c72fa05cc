/*
 * Serves the page for queuing a return's instance and the JSON calls behind it. A request is
 * checked for session and create access, and its reporting date is checked against the form's
 * period rule. It is then logged, audited and handed to a background task that runs one request at
 * a time. The client gets back the request's timestamp and polls the status call with it; that
 * call reads the log row under the same lock the background task writes under. Every JSON answer
 * is a list whose first item is a success flag, followed by a payload or a message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Xml.Linq;
using FormProc.Models;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// Duration 0 keeps responses out of the output cache, so every page load and status poll
    /// reaches its action.
    /// </summary>
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class CreateInstanceController : Controller
    {
        /// <summary>
        /// Builds the page model from the user's menus and the active forms the login may use,
        /// sorted by name for the drop-down. A missing session goes to login, and a role without
        /// create access goes to the no-access page.
        /// </summary>
        public ActionResult Index()
        {
            try
            {
                if (Session["LoginId"] == null)
                    return RedirectToAction("Login", "Login");

                // Access is looked up by login and the current controller's route name, so
                // renaming the controller changes which role entry applies.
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
                // Any failure is logged and the view is rendered with no model.
                ClsErrorLog er = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "CreateInstance Bind FormId ", "Error in CreateInstance/InstanceCreation", ex.Message, ex.StackTrace);
                er.Insert();
                return View();
            }
        }

        /// <summary>
        /// Looks up the form's period type and applies ValidateSelectedDate; a failed lookup is
        /// logged and counted as an invalid date instead of being thrown.
        /// </summary>
        public bool ValidateDate(int FormId, DateTime Date)
        {
            try
            {
                return ValidateSelectedDate(Date, new ClsPeriodViewModel().FunPubStrSelectPeriod(FormId.ToString()));
            }
            catch (Exception ex)
            {
                ClsErrorLog er = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), FormId.ToString(), Session["LoginId"].ToString(), "CreateInstance ValidateDate ", "Error in CreateInstance/ValidateDate;", ex.Message, ex.StackTrace);
                er.Insert();
                return false;
            }
        }

        /// <summary>
        /// An empty or "NA" period type accepts any date, and an unrecognised type rejects every
        /// date.
        /// </summary>
        public bool ValidateSelectedDate(DateTime dateTime, string periodType)
        {
            if (periodType == "" || periodType == "NA") return true;
            if (periodType == "Quarterly")
            {
                // Quarter ends need a month that is a multiple of 3 and the month's last day:
                // month 6, day 30 passes, while month 6, day 29 and month 5, day 31 fail.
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
                // Daily reporting accepts Monday to Friday only.
                if (dateTime.DayOfWeek != DayOfWeek.Saturday && dateTime.DayOfWeek != DayOfWeek.Sunday)
                {
                    return true;
                }
            }
            else
            if (periodType == "Monthly")
            {
                // lastDate is the first of the next month minus one day, so it is always the
                // month's last day.
                DateTime firstDate = new DateTime(dateTime.Year, dateTime.Month, 1);
                DateTime lastDate = firstDate.AddMonths(1).AddDays(-1);

                // March accepts only its last day, and every other month only its last Friday. For
                // example, in a 31-day month whose 1st is a Wednesday the Fridays are 3, 10, 17,
                // 24 and 31, so only day 31 passes.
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

        /// <summary>
        /// Steps from the 1st through each day of dt's month and keeps the last date falling on
        /// dow; dt itself is returned only if no day matches.
        /// </summary>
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
            // The fixed reference date anchors the two-week cycle: a date passes when it lies a
            // whole number of fortnights after it.
            DateTime dtReference = new DateTime(2008, 1, 4);
            int iX = 0;
            DateTime dtCurrent = dt;

            // Walks back one day at a time until it reaches the reference, so iX ends as the day
            // count between the two dates.
            while (dtCurrent != dtReference)
            {
                dtCurrent = dtCurrent.AddDays(-1);
                iX++;
            }

            // A gap of 28 days gives 28 % 14 == 0 and passes, while 21 days fails here. Dates
            // outside the cycle still pass if they are the last day of March or a month's last
            // Friday.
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
                // daysInMonth - Day < 7 means no later Friday is left in the month: day 26 of a
                // 31-day month gives 5 and passes, and day 24 gives 7 and fails.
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

        /// <summary>
        /// Queues a request to build a form's extract and/or instance for a reporting date. Once
        /// the session, access and date checks pass, it stores a log row with status 0, audits it,
        /// starts the work in the background and returns true with the request timestamp. A
        /// rejected date returns false with an empty message.
        /// </summary>
        public JsonResult FunPubInsertInstanceLog(int DDLFormId, DateTime ParamDTRptDate, bool PropPubBoolIsExtract, bool PropPubBoolIsInstance, ClsParameters[] Param, FormCollection frm)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                ClsRoleAccess Access = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!Access.PropPubIntHasNew)
                {
                    return Json(new List<object>() { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                if (ValidateDate(DDLFormId, ParamDTRptDate))
                {
                    var jo = new JsonResult();
                    // Drops sub-second ticks, so 10:15:30.789 becomes 10:15:30.000. Together with
                    // the form id, this DTC is the key every later log update and status poll
                    // uses.
                    DateTime DtcNow = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond);
                    ClsInstanceLog ObjRequest = new ClsInstanceLog(DDLFormId, DtcNow, ParamDTRptDate, 0, Session["LoginId"].ToString(), "", "", "", "", PropPubBoolIsExtract, PropPubBoolIsInstance, Param);
                    ObjRequest.Insert();

                    // The audit's field names and values are parallel arrays and must keep the
                    // same order and length.
                    ClsAudit Audit = new ClsAudit("CreateInstance", ClsAudit.auditType.Insert, Session["LoginId"].ToString(), "Instance Creation Request",
                        new string[] { "FormId", "DTC", "ReportingDate", "Status", "UserId", "InstanceDocPath", "EncryptedDocPath", "ErrorDocPath" },
                        new string[] { DDLFormId.ToString(), DtcNow.ToString("dd-MMM-yyyy hh:mm:ss tt"), ParamDTRptDate.ToString("dd-MMM-yyyy hh:mm:ss tt"), "0", Session["LoginId"].ToString(), "", "", "" });
                    Audit.FunPubInsertAudit();
                    // The task is not awaited: the response returns at once, and the client learns
                    // the outcome by polling FunPubGetInstanceStatus with the returned DTC. The
                    // task works only from ObjRequest.
                    Task.Run(() => FunPriCarryOutRequest(ObjRequest));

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
                // The error answer carries the exception message and stack trace as its payload.
                return Json(new List<object>() { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Because it is static, one request is processed at a time across all controller
        /// instances; the others block until it is released.
        /// </summary>
        private static readonly object ObjPriRequestLock = new object();

        /// <summary>
        /// The instance log is saved under the lock its status poll reads it with: a save while the poll has the file
        /// open fails, and the FunPubUpdate* members return false without writing the row.
        /// </summary>
        private static readonly object ObjPriLogLock = new object();

        /// <summary>
        /// Runs a log-row update while holding ObjPriLogLock; every row write in the background
        /// task goes through here.
        /// </summary>
        private static void FunPriUpdateLog(Action ActUpdate)
        {
            lock (ObjPriLogLock) ActUpdate();
        }

        /// <summary>
        /// Carries out a queued request, one at a time: the return's active extract queries fill its Staging.xml for the
        /// reporting date, then its instance is made under the instance folder, validated and, where a rendering
        /// template (RenderTemplatePath + form id + ".xls") is kept, rendered; each file is recorded on the log row. A
        /// failure goes to the error log and, as an error file, on the row with status Failed.
        /// </summary>
        private static void FunPriCarryOutRequest(ClsInstanceLog ObjRequest)
        {
            // Paths are built by plain concatenation, so the configured folder settings must end
            // with a separator.
            string StrRepositoryPath = ConfigurationSettings.AppSettings["RepositoryPath"];
            string StrFolder = StrRepositoryPath + ConfigurationSettings.AppSettings["InstancePath"] + ObjRequest.FormId + "/";
            string StrStagingPath = StrRepositoryPath + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ObjRequest.FormId + "/Staging.xml";
            // Paths are worked out before the lock, but all file and log work happens inside it.
            lock (ObjPriRequestLock)
            {
                try
                {
                    if (ObjRequest.PropPubBoolIsExtract)
                    {
                        // StagingColumns is a '|'-separated list of the attribute names each
                        // staged row gets.
                        string[] StagingColumns = ConfigurationSettings.AppSettings["StagingColumns"].Split('|');
                        // Active extract queries for this form are grouped by template id, and
                        // each group's rows are staged under that id as PreLnkBaseId.
                        foreach (var Template in new ClsExtractModel().FunPubGetAllQuery().Where(Qry => Qry.PropPubIntReturnId == ObjRequest.FormId && Qry.PropPubBoolIsActive).GroupBy(Qry => Qry.PropPubIntTemplateId))
                        {
                            List<XElement> LstRows = new List<XElement>();
                            // A query with no reporting-date column keeps every row; otherwise a
                            // row is staged only if the date part of that column equals the
                            // reporting date.
                            foreach (ClsExtractModel Query in Template)
                                foreach (DataRow Row in Query.FunPubExecuteQuery(Query.PropPubStrQuery, int.Parse(Query.PropPubStrSourceProviderId)).Rows)
                                    if (Query.PropPubStrRptDtClmnName == "" || Convert.ToDateTime(Row[Query.PropPubStrRptDtClmnName]).Date == ObjRequest.ReportingDate.Date)
                                    {
                                        XElement Staged = new XElement("Row", new XAttribute("PreLnkBaseId", Template.Key));
                                        foreach (string Column in StagingColumns)
                                        {
                                            // Mapped fields are '|'-separated "Column~Source"
                                            // pairs. With "Amount~AMT|Code~CCY", the staging
                                            // column Amount is read from the row's AMT field, and
                                            // a column with no pair gets "".
                                            string Source = Query.PropPubStrMappedFields.Split('|').Where(Fld => Fld.Split('~')[0] == Column).Select(Fld => Fld.Split('~')[1]).FirstOrDefault();
                                            // Invariant culture keeps the staged text of numbers
                                            // and dates independent of the server's locale.
                                            Staged.SetAttributeValue(Column, string.IsNullOrEmpty(Source) ? "" : Convert.ToString(Row[Source], CultureInfo.InvariantCulture));
                                        }
                                        Staged.SetAttributeValue("ReportingDate", ObjRequest.ReportingDate.ToString("dd-MMM-yyyy"));
                                        LstRows.Add(Staged);
                                    }
                            // Creates a file with an empty Document root if none exists, before
                            // the staging update for this template runs.
                            if (!System.IO.File.Exists(StrStagingPath))
                                new XDocument(new XElement("Document")).Save(StrStagingPath);
                            new ClsStaging().FunPubUpdateStagingByPreLnkBaseId(LstRows, ObjRequest.FormId, Template.Key);
                        }
                    }
                    // An extract-only request ends here with status Extracted; returning also
                    // leaves the lock.
                    if (!ObjRequest.PropPubBoolIsInstance)
                    {
                        FunPriUpdateLog(() => new ClsInstanceLog().FunPubUpdateStatus((int)ClsInstanceLog.enumStatus.Extracted, ObjRequest.FormId, ObjRequest.DTC, null));
                        return;
                    }
                    // Building an instance needs at least one staged row; otherwise the throw
                    // lands in the catch below and the row is marked Failed.
                    if (!System.IO.File.Exists(StrStagingPath) || !XDocument.Load(StrStagingPath).Descendants("Row").Any())
                        throw new Exception("No staging rows for form " + ObjRequest.FormId);

                    ClsReturn ObjReturn = new ClsReturn().FunPubSelect(ObjRequest.FormId);
                    ClsCreateInstance ObjInstance = new ClsCreateInstance
                    {
                        PropPubStrReturnId = ObjRequest.FormId,
                        PropPubDTAsOfDate = ObjRequest.ReportingDate,
                        PropPubStrBankCode = new ClsBankDetailModel().FunPubSelectBankDetail().PropPubStrBankCode,
                        PropPubStrVersion = ObjReturn.PropPubStrVersion,
                        PropPubStrInstanceNameSpace = ObjReturn.PropPubStrInstanceNameSpace,
                        PropPubStrTaxonomyNameSpace = ObjReturn.PropPubStrTaxonomyNameSpace,
                        PropPubStrSchemaRef = ObjReturn.PropPubStrHref
                    };
                    ObjInstance.FunPubCreateInstanceDoc();
                    // File names join return name, bank code, reporting date and the DTC to the
                    // second, so each request gets its own files in the form's folder.
                    string StrName = ObjReturn.PropPubStrName + "_" + ObjInstance.PropPubStrBankCode + "_" + ObjRequest.ReportingDate.ToString("dd-MMM-yyyy") + "_" + ObjRequest.DTC.ToString("dd-MM-yy_HH-mm-ss");
                    // CreateDirectory does nothing if the folder already exists.
                    Directory.CreateDirectory(StrFolder);
                    System.IO.File.WriteAllText(StrFolder + StrName + "_Instance.xml", ObjInstance.PropPubStrXBRLtags.ToString());

                    // The row stays queued (0) until the instance is recorded, last.
                    ClsFormulaStatus ObjValid = new XBRLValidatorController().FunPubIsInstanceValid(StrFolder + StrName + "_Instance.xml", StrRepositoryPath + ConfigurationSettings.AppSettings["XBRLValidatorConf"]);
                    // On a failed validation, a description naming an existing file is moved
                    // beside the instance as _Error.xml and recorded, and processing goes on to
                    // rendering. Any other description is thrown as a message to the catch.
                    if (!ObjValid.PropPubBlStatus)
                    {
                        if (!System.IO.File.Exists(ObjValid.PropPubStrDescription))
                            throw new Exception(ObjValid.PropPubStrDescription);
                        System.IO.File.Move(ObjValid.PropPubStrDescription, StrFolder + StrName + "_Error.xml");
                        FunPriUpdateLog(() => new ClsInstanceLog().FunPubUpdateErrorFile(StrName + "_Error.xml", ObjRequest.FormId, ObjRequest.DTC, 0));
                    }

                    // Rendering runs only when a template named after the form id exists. Success
                    // records the rendered file and failure records its message as the error file;
                    // both keep status 0.
                    string StrTemplate = StrRepositoryPath + ConfigurationSettings.AppSettings["RenderTemplatePath"] + ObjRequest.FormId + ".xls";
                    if (System.IO.File.Exists(StrTemplate))
                    {
                        ClsExcelProc ObjRendered = new ClsExcelRenderProcessor().FunPubRenderProcessar(StrFolder + StrName + "_Instance.xml", StrTemplate, StrFolder, ObjReturn.PropPubStrName);
                        if (ObjRendered.PropPubBlStatus)
                            FunPriUpdateLog(() => new ClsInstanceLog().FunPubUpdateRenderedExcel(ObjRendered.PropPubStrMessage, ObjRequest.FormId, ObjRequest.DTC, 0));
                        else
                            FunPriUpdateLog(() => new ClsInstanceLog().FunPubUpdateErrorFile(ObjRendered.PropPubStrMessage, ObjRequest.FormId, ObjRequest.DTC, 0));
                    }
                    FunPriUpdateLog(() => new ClsInstanceLog().FunPubUpdateInstanceFile(StrName + "_Instance.xml", ObjRequest.FormId, ObjRequest.DTC, (int)ClsInstanceLog.enumStatus.FactEntered));
                }
                catch (Exception ex)
                {
                    // The user id is taken from the request, since the background task has no
                    // session.
                    new ClsErrorLog("CreateInstance", ObjRequest.FormId.ToString(), ObjRequest.UserId, "CreateInstance Request", "Error in CreateInstance/Request", ex.Message, ex.StackTrace).Insert();
                    // The value FunPubWriteError returns is recorded as the error file, and the
                    // status is set to Failed.
                    FunPriUpdateLog(() => new ClsInstanceLog().FunPubUpdateErrorFile(new ClsExcelRenderProcessor().FunPubWriteError(StrFolder, ObjRequest.FormId.ToString(), ex.Message, ex.StackTrace), ObjRequest.FormId, ObjRequest.DTC, (int)ClsInstanceLog.enumStatus.Failed));
                }
            }
        }

        /// <summary>
        /// Answers true with the log row for this form and DTC, looked up with the caller's login.
        /// </summary>
        public JsonResult FunPubGetInstanceStatus(int ParamIntFormId, DateTime InstDateTime)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                // Reading under ObjPriLogLock keeps this read from overlapping a background save
                // of the log.
                lock (ObjPriLogLock)
                    return Json(new List<object>() { true, new ClsInstanceLog().Select(ParamIntFormId, InstDateTime, Session["LoginId"].ToString()) }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                ClsErrorLog er = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), ParamIntFormId.ToString(), Session["LoginId"].ToString(), "CreateInstance ExtractInsert", "Error in CreateInstance/ExtractInsert", ex.Message, ex.StackTrace);
                er.Insert();
                return Json(new List<object>() { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Returns the form's metadata plus a table with its version and the bank code; failures
        /// answer false with message and stack trace and are not logged.
        /// </summary>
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
