/*
 * Lists render instances and sends a chosen one on to an external rendering server by redirect.
 * Both actions run in the same order: require a LoginId in session, check view access for this
 * controller's route name, then load the menus for the page. Index reads all ClsWebRenderMst rows
 * into a list model. Render builds the target URL from id, id1 and an app setting. Failures are
 * logged through ClsErrorLog.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Configuration;

namespace WebiDEAL.Controllers
{
    public class WebRenderController : Controller
    {
        // GET: WebRender
        public ActionResult Index()
        {
            try
            {
                // Checked first because every later step calls ToString on this session value.
                if (Session["LoginId"] == null)
                    return RedirectToAction("Login", "Login");

                ClsRoleAccess objRoleAccess = new ClsRoleAccess();
                // Access is looked up by login id and the controller's route value, so renaming
                // the controller or its route changes which role entry applies.
                objRoleAccess = objRoleAccess.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());

                if (objRoleAccess.PropPubIntHasView == false)
                    return RedirectToAction("Index", "NoAccess");

                ClsWebRenderListModel objListModel = new ClsWebRenderListModel();

                //Select
                objListModel.ObjEnWebRenderMod = new ClsWebRenderMst().Select();
                objListModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                return View(objListModel);
            }
            catch (Exception ex)
            {
                // The failure is written to the error log, then the view is shown with no model.
                ClsErrorLog objErrorLog = new ClsErrorLog("WebRender", "", Session["LoginId"].ToString(), "WebREnder Index", "Error in WebRenderController/Index", ex.Message, ex.StackTrace);
                objErrorLog.Insert();
                return View();
            }
        }

        // GET: WebRender/Render/5
        public ActionResult Render(string id, FormCollection coll, string id1)
        {
            try
            {
                if (Session["LoginId"] == null)
                    return RedirectToAction("Login", "Login");

                ClsRoleAccess objRoleAccess = new ClsRoleAccess();
                objRoleAccess = objRoleAccess.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
                if (objRoleAccess.PropPubIntHasView == false)
                    return RedirectToAction("Index", "NoAccess");

                ClsWebRenderMst webRenderMst = new ClsWebRenderMst();
                webRenderMst.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                String[] strarr = { "Instancename" };
                String[] strarr2 = { id };
                ClsAudit CA = new ClsAudit("Render", ClsAudit.auditType.Insert, Session["LoginId"].ToString(), "Render Instance", strarr, strarr2);
                string strzeEmbedfullmapname = id;
                DateTime CurrentDate = System.DateTime.Now;
                // The instance name and the MapFolder-prefixed id1 are URL-encoded, so an id1 of 7
                // gives MAPKEY=MapFolder7. COM and TORGEN=0 are fixed, DATE is today in
                // dd-MMM-yyyy form, and the host comes from the WebRenderIPAddress app setting.
                return Redirect("http://" + ConfigurationSettings.AppSettings["WebRenderIPAddress"] + "/Forms/McaIndex.aspx?ZF=" + HttpUtility.UrlEncode(strzeEmbedfullmapname) + @"&COM=iDEAL Banking&DATE=" + CurrentDate.ToString("dd-MMM-yyyy") + @"&MAPKEY=" + HttpUtility.UrlEncode("MapFolder" + id1) + "&TORGEN=0");
            }
            catch (Exception ex)
            {
                ClsErrorLog objErrorLog = new ClsErrorLog("WebRender", "", Session["LoginId"].ToString(), "WebREnder Render", "Error in WebRenderController/Render", ex.Message, ex.StackTrace);
                objErrorLog.Insert();
                // Unlike Index, this action keeps the message and stack trace in session under
                // Error and then goes to the Error page.
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
    }
}
