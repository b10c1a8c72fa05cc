/*
 * Serves the bank detail screen: the GET action loads the stored bank detail and the POST action
 * saves an edited one. Both actions first require a login id in session, then look up role access
 * by that login id and this controller's route name. Both fill the same view model with the
 * bank-type dropdown, the user's edit and view flags and the menu options before rendering the
 * view. Any exception is written to the error log, copied into session under "Error" and turned
 * into a redirect to the error page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// A duration of zero keeps responses from being served from the output cache, so each request
    /// runs the session and access checks again.
    /// </summary>
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class BankDetailController : Controller
    {
        //
        // GET: /BankDetail/

        public ActionResult Index()
        {
            ClsRoleAccess objRoleAccess = new ClsRoleAccess();
            ClsBankDetailModel ObjBankDetailMod;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                // Rights are looked up by the controller name taken from route data, so whatever
                // is stored for this controller's route name decides what the user may do here.
                objRoleAccess = objRoleAccess.FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // Viewing needs either flag; only a user with neither edit nor view rights is
                // turned away.
                if (!objRoleAccess.PropPubIntHasEdit && !objRoleAccess.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                ObjBankDetailMod = new ClsBankDetailModel().FunPubSelectBankDetail();
                // The query is deferred, so bank types are read and the selected item is decided
                // when the view enumerates the list; an item is selected when its id equals the
                // model's stored bank type.
                ObjBankDetailMod.PropPubIEBankType = from dr in new ClsBankTypeModel().FunPubCBTMSelect().AsEnumerable()
                                                     select new SelectListItem
                                                     {
                                                         Text = dr.PropPubIntBankTypeName,
                                                         Value = dr.PropPubIntBankTypeId.ToString(),
                                                         Selected = dr.PropPubIntBankTypeId == ObjBankDetailMod.PropPubStrBankType
                                                     };
                ObjBankDetailMod.PropPubHasEdit = objRoleAccess.PropPubIntHasEdit;
                ObjBankDetailMod.PropPubHasView = objRoleAccess.PropPubIntHasView;
                ObjBankDetailMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                return View(ObjBankDetailMod);
            }
            catch (Exception ex)
            {
                // When the session has no login id, the log entry gets an empty user id instead of
                // failing inside the catch block.
                ClsErrorLog objErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While listing", ControllerContext.RouteData.Route.ToString(), ex.Message, ex.StackTrace);
                objErrorLog.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Index(ClsBankDetailModel ObjBankDetailMod)
        {
            ClsRoleAccess objRoleAccess = new ClsRoleAccess();
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                ObjBankDetailMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                objRoleAccess = objRoleAccess.FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // Saving needs the edit flag; view rights alone are not enough here.
                if (!objRoleAccess.PropPubIntHasEdit)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                ObjBankDetailMod.PropPubHasEdit = objRoleAccess.PropPubIntHasEdit;
                ObjBankDetailMod.PropPubHasView = objRoleAccess.PropPubIntHasView;
                // The update runs before the dropdown is rebuilt and before the audit, so an
                // exception here reaches the catch block with no audit entry written.
                ObjBankDetailMod.FunPubUpdate();
                // The dropdown is built again for the redisplayed view, with selection compared
                // against the bank type just saved.
                ObjBankDetailMod.PropPubIEBankType = from dr in new ClsBankTypeModel().FunPubCBTMSelect().AsEnumerable()
                                                                   select new SelectListItem
                                                                   {
                                                                       Text = dr.PropPubIntBankTypeName,
                                                                       Value = dr.PropPubIntBankTypeId.ToString(),
                                                                       Selected = dr.PropPubIntBankTypeId == ObjBankDetailMod.PropPubStrBankType
                                                                   };
                ObjBankDetailMod.PropPubStatusMessage = "Records updated successfully";
                // Field names and values are parallel arrays: the name at each index describes the
                // value at the same index, so both must keep the same order and length.
                string[] auditField = { "BankCode", "BankType", "CRR" };
                string[] ValueField = { ObjBankDetailMod.PropPubStrBankCode.ToString(), ObjBankDetailMod.PropPubStrBankType.ToString(), ObjBankDetailMod.PropPubStrCRR };
                ClsAudit objAudit = new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), "Bank detail updated", auditField, ValueField);
                objAudit.FunPubInsertAudit();
                return View(ObjBankDetailMod);
            }
            catch (Exception ex)
            {
                ClsErrorLog objErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While Saving", ControllerContext.RouteData.Route.ToString(), ex.Message, ex.StackTrace);
                objErrorLog.Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
    }
}
