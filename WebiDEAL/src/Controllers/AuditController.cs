/*
 * Serves the audit screen. Index builds the page model with its dropdowns and menus, the
 * BindDataGrid actions return grid rows as JSON, and Get streams a stored instance file. Every
 * action first checks Session["LoginId"], and Index also checks view rights through ClsRoleAccess.
 * A user counts as admin when their role id equals the AdminRoleId app setting; non-admins are
 * limited to their own records. The JSON actions share one reply shape: a two-item list holding a
 * success flag, then either the rows or a message text.
 */
#region Include namespace
using System;
using System.Collections.Generic;
using CommonClass;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Linq;
using System.Configuration;
#endregion

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// This controller is used to show Archived audit details
    /// </summary>
    public class AuditController : Controller
    {
        /// <summary>
        /// Loads the Audit page with default settings
        /// </summary>
        public ActionResult Index(int? SelTab, int? LinkId)
        {
            // Every branch sets this single result, so one return covers the view, both redirects
            // and the error page.
            ActionResult resParent = null;
            try
            {
                // Without a login id in session, the user is sent to the login page instead of the
                // audit screen.
                if (Session["LoginId"] != null)
                {
                    // Rights are looked up by login id and the current controller's route name, so
                    // renaming the controller changes which rights entry is checked.
                    var ObjCheckAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                    // Users without view rights are redirected to the NoAccess page.
                    if (ObjCheckAccess.PropPubIntHasView)
                    {
                        ClsAudit ObjAudit = new ClsAudit();

                        // The option dropdown lists every child option and posts OptionId as its
                        // value.
                        ObjAudit.PropPubEnSelItmOptions = new ClsOptionsModel().FunPubSelectAllChildOptions().Select(dr => new SelectListItem { Text = dr.OptionName, Value = dr.OptionId });

                        var ObjUser = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString());
                        // The setting is parsed on each request. Convert.ToInt32 turns a missing
                        // setting into 0, and a non-numeric one throws into the catch below.
                        if (ObjUser.PropPubIntRoleId == Convert.ToInt32(ConfigurationSettings.AppSettings["AdminRoleId"]))
                        {
                            // Only admins get IsApproval and the user list; for other users, the
                            // user dropdown is not filled here.
                            ObjAudit.IsApproval = true;
                            // The login id is both the text and the value, matching the login id
                            // that BindDataGrid filters by.
                            ObjAudit.PropPubEnSelItmUsers = ObjUser.FunPubEnLiSelectUser().AsEnumerable().Select(dr => new SelectListItem { Text = dr.PropPubStrLoginId, Value = dr.PropPubStrLoginId });
                        }

                        // Forms are limited to those active for this login, and each posts its
                        // numeric id as the value.
                        ObjAudit.PropPubEnSelItmForms = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString()).Select(dr => new SelectListItem { Text = dr.PropPubStrName, Value = dr.PropPubIntId.ToString() });

                        // Each auditType member name becomes both the value and the text, so the
                        // posted PropPubStrAuditType is a member name, e.g. member X posts "X".
                        ObjAudit.PropPubEnSelItmAuditTypes = from Aud in Enum.GetValues(typeof(ClsAudit.auditType)).OfType<object>()
                                                             select new SelectListItem { Value = Aud.ToString(), Text = Aud.ToString() };

                        // The tab defaults to 1 when the request omits SelTab.
                        if (SelTab.HasValue)
                            ObjAudit.PropPubIntSelectedTab = SelTab.Value;
                        else
                            ObjAudit.PropPubIntSelectedTab = 1;

                        // LinkId defaults to 0 when the request omits it.
                        if (LinkId.HasValue)
                            ObjAudit.PropPubIntLinkId = LinkId.Value;
                        else
                            ObjAudit.PropPubIntLinkId = 0;


                        // Menus are built for this login, so the layout shows only that user's
                        // entries.
                        ObjAudit.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                        resParent = View(ObjAudit);
                    }
                    else
                        resParent = RedirectToAction("Index", "NoAccess");
                }
                else
                    resParent = RedirectToAction("Login", "Login");
            }
            catch (Exception ex)
            {
                // The error record is tagged with the current session login and the controller
                // route name.
                ClsErrorLog ObjLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Audit List", "Error in AuditController/Index", ex.Message, ex.StackTrace);
                ObjLog.Insert();
                // Any failure while building the page ends on the Error page rather than a partly
                // filled view.
                resParent = RedirectToAction("Index", "Error");
            }
            return resParent;
        }

        /// <summary>
        /// To bind the details for grid 
        /// </summary>
        public JsonResult BindDataGrid(ClsAudit ObjAudit)
        {
            // Dispatches on PropPubAuditMode to one of three data sources and wraps the rows in
            // the two-item reply.
            try
            {
                if (Session["LoginId"] != null)
                {
                    var ObjUser = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString());

                    // For non-admins, the posted user filter is overwritten with their own login
                    // id, so Instance and DML queries reach only their own rows whatever the
                    // client sends.
                    if (ObjUser.PropPubIntRoleId != Convert.ToInt32(ConfigurationSettings.AppSettings["AdminRoleId"]))
                    {
                        ObjAudit.PropPubIntUserId = Session["LoginId"].ToString();
                    }

                    // Mode strings are compared case-sensitively, so "instance" matches no branch.
                    // The "Error" mode passes no filters at all, so dates and user are ignored for
                    // it.
                    if (ObjAudit.PropPubAuditMode == "Instance")
                    {
                        // Instance logs are filtered by the posted id, the user and the from/to
                        // dates.
                        return Json(new List<object> { true, new ClsInstanceLog().Select(ObjAudit.PropPubIntId, ObjAudit.PropPubIntUserId, ObjAudit.ProPubDTFromDate, ObjAudit.ProPubDTToDate) }, JsonRequestBehavior.AllowGet);
                    }
                    else if (ObjAudit.PropPubAuditMode == "Error")
                        return Json(new List<object> { true, new ClsErrorLog().Select() }, JsonRequestBehavior.AllowGet);
                    else if (ObjAudit.PropPubAuditMode == "DML")
                        return Json(new List<object> { true, new ClsAudit().FunPubSelectAuditDetails(ObjAudit.PropPubStrOptionId, ObjAudit.PropPubIntUserId, ObjAudit.PropPubStrAuditType, ObjAudit.ProPubDTFromDate, ObjAudit.ProPubDTToDate) }, JsonRequestBehavior.AllowGet);
                }
                else
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                ObjLog.Insert();
                // The failure reply carries false, followed by the exception message and the stack
                // trace text.
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
            // This is reached only when the mode matches none of Instance, Error or DML, and the
            // client then gets null instead of the two-item list.
            return null;
        }

        /// <summary>
        /// To Bind the Data grid for Approval
        /// </summary>
        public JsonResult BindDataGridForApproval()
        {
            JsonResult resParent = null;
            try
            {
                if (Session["LoginId"] != null)
                {
                    // Keeps instance log rows whose Status is above 5, then drops
                    // FactRejectedComment and FactApproved. The filter runs in memory over the
                    // full Select() result, and this action applies no role check.
                    resParent = Json(new List<object> { true, new ClsInstanceLog().Select().AsEnumerable().Where(dr => dr.Status > 5 && dr.Status != (int)ClsInstanceLog.enumStatus.FactRejectedComment && dr.Status != (int)ClsInstanceLog.enumStatus.FactApproved) }, JsonRequestBehavior.AllowGet);
                }
                else
                    resParent = Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                ObjLog.Insert();
                resParent = Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
            return resParent;
        }

        /// <summary>
        /// To Bind the Data grid for Instance
        /// </summary>
        public JsonResult BindDataGridForInstance()
        {
            JsonResult resParent = null;
            try
            {
                if (Session["LoginId"] != null)
                {
                    var ObjUser = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString());

                    if (Convert.ToInt32(ConfigurationSettings.AppSettings["AdminRoleId"]) == ObjUser.PropPubIntRoleId)
                    {
                        // Admins get the 25 newest instance logs across all users. Sorting by DTC
                        // descending before Take makes the cut keep the latest rows.
                        resParent = Json(new List<object> { true, new ClsInstanceLog().Select().OrderByDescending(d => d.DTC).Take(25) }, JsonRequestBehavior.AllowGet);
                    }
                    else
                    {
                        // Other users get the same newest-25 cut, taken only from the rows Select
                        // returns for their login id.
                        resParent = Json(new List<object> { true, new ClsInstanceLog().Select(Session["LoginId"].ToString()).OrderByDescending(d => d.DTC).Take(25) }, JsonRequestBehavior.AllowGet);
                    }
                }
                else
                    resParent = Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                ObjLog.Insert();
                resParent = Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
            return resParent;
        }

        /// <summary>
        /// To Bind the Grid
        /// </summary>
        public JsonResult BindDataGridForDML()
        {
            try
            {
                if (Session["LoginId"] != null)
                {
                    var ObjUser = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString());

                    if (Convert.ToInt32(ConfigurationSettings.AppSettings["AdminRoleId"]) == ObjUser.PropPubIntRoleId)
                    {
                        // Take(25) runs without any ordering, so which 25 audit rows appear
                        // depends on the order FunPubSelectAuditDetails returns them in.
                        return Json(new List<object> { true, new ClsAudit().FunPubSelectAuditDetails().Take(25) }, JsonRequestBehavior.AllowGet);
                    }
                    else
                    {
                        // Non-admins see audit rows fetched for their own login id only.
                        return Json(new List<object> { true, new ClsAudit().FunPubSelectAuditDetails(Session["LoginId"].ToString()).Take(25) }, JsonRequestBehavior.AllowGet);
                    }
                }
                else
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                ClsErrorLog ObjLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "BindDataGrid", "Error in AuditController/BindDataGrid", ex.Message, ex.StackTrace);
                ObjLog.Insert();
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// To get the attached  file
        /// </summary>
        /// <param name="id">Id</param>
        public FileResult Get(string id, string InstanceName)
        {
            // Returns null instead of a file in every unmatched or failing case: no session,
            // unknown prefix, a path outside the repository, or a missing file.
            try
            {
                if (Session["LoginId"] == null)
                    return null;
                // The two settings are joined as plain text, so InstancePath must end with a
                // separator for the instance folder name to start a new path segment.
                var MapPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"];
                // The first character picks the content type and the rest names the folder, e.g.
                // "Nabc" gives type "N" and folder "abc". An empty or null name throws into the
                // catch.
                var instanceType = InstanceName.Substring(0, 1);
                var InstName = InstanceName.Remove(0, 1);
                var InstanceFilePath = "";
                string Inv = "";

                // All three prefixes build the same path and differ only in the content type that
                // is sent.
                if (instanceType == "E")
                {
                    InstanceFilePath = MapPath + InstName + "\\" + id;
                    Inv = "application/encs";
                }
                else if (instanceType == "N")
                {
                    InstanceFilePath = MapPath + InstName + "\\" + id;
                    Inv = "application/xml";
                }
                else if (instanceType == "T")
                {
                    InstanceFilePath = MapPath + InstName + "\\" + id;
                    Inv = "application/txt";
                }

                // The path must be non-empty, resolve inside MapPath and exist on disk. The
                // download name is the text after the last backslash.
                if (InstanceFilePath.Length > 0 && IsInsideFolder(MapPath, InstanceFilePath) && System.IO.File.Exists(InstanceFilePath))
                    return File(InstanceFilePath, Inv, InstanceFilePath.Remove(0, InstanceFilePath.LastIndexOf('\\') + 1));
                else return null;
            }
            catch (Exception ex)
            {
                // Failures are logged against the current login and then end in a null result.
                ClsErrorLog ObjLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Download Instance", "Error in AuditController/Get", ex.Message, ex.StackTrace);
                ObjLog.Insert();
                return null;
            }
        }

        /// <summary>
        /// Checks that the resolved file path lies within the instance repository folder
        /// </summary>
        private static bool IsInsideFolder(string basePath, string filePath)
        {
            // Both paths are made absolute with Path.GetFullPath, which resolves ".." segments,
            // before the prefix test.
            string separator = System.IO.Path.DirectorySeparatorChar.ToString();
            // An empty or null base resolves to the current directory.
            string fullBase = System.IO.Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." + separator : basePath);
            // The trailing separator stops sibling folders from passing: without it, base
            // C:\Repo\Inst would accept C:\Repo\Inst2\f.xml by prefix.
            if (!fullBase.EndsWith(separator))
                fullBase = fullBase + separator;
            string fullFile = System.IO.Path.GetFullPath(filePath);
            // The comparison ignores case, so "C:\REPO\" and "c:\repo\" count as the same folder.
            return fullFile.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
}
