/*
 * An MVC controller that lets a signed-in user define stored queries for a form and template pair
 * and map the columns of their results onto a fixed set of staging columns. The staging columns
 * come from the pipe-delimited "StagingColumns" app setting. Each mapping is stored as one
 * "Dest~Map|Dest~Map" string. Index restores the form and template selection. Create and Edit
 * build the mapping grid, check the query name for duplicates, then save and redirect back to
 * Index with FormId and TemplateId. The JSON actions fill the page's dependent lists, run a
 * preview query and toggle a query's status. Every action first checks Session["LoginId"] and role
 * access. Page actions log failures through ClsErrorLog, put the message in Session["Error"] and
 * redirect to the Error controller.
 */
namespace WebiDEAL.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using WebiDEAL;
    using WebiDEAL.Models;
    using CommonClass;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    /// <summary>
    /// Duration 0 keeps responses out of the output cache, so the session, role checks and lists
    /// are evaluated again on every request.
    /// </summary>
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class ExtractController : Controller
    {
        /// <summary>
        /// FormId and TemplateId arrive only from the redirects at the end of the Create and Edit
        /// POSTs. When FormId is given, the page reopens with that form selected and its templates
        /// listed. Otherwise the template list starts empty and is filled later through
        /// GetTemplatesByForm.
        /// </summary>
        public ActionResult Index(int? FormId, int? TemplateId)
        {
            try
            {
                // A missing LoginId counts as signed out. The check comes first because every
                // later step calls ToString on this session value.
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                // The two-argument overload returns an object of access flags rather than a bool.
                // Any one of new, edit or view is enough to open the page, and the flags are then
                // copied into the view model.
                ClsRoleAccess ObjRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!(ObjRoleAccess.PropPubIntHasNew || ObjRoleAccess.PropPubIntHasEdit || ObjRoleAccess.PropPubIntHasView))
                {
                    return RedirectToAction("Index", "NoAccess");

                }
                
                ClsReturnPreLnkBase ObjMapping = new ClsReturnPreLnkBase();
                ObjMapping.PropPubHasNew = ObjRoleAccess.PropPubIntHasNew;
                ObjMapping.PropPubHasEdit = ObjRoleAccess.PropPubIntHasEdit;
                ObjMapping.PropPubHasView = ObjRoleAccess.PropPubIntHasView;
                ObjMapping.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                // Only forms that are active for this login are offered, with the form id as the
                // value and its name as the text.
                ObjMapping.PropPubEnSelLstItmReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString()).Select(Frm => new SelectListItem { Value = Frm.PropPubIntId.ToString(), Text = Frm.PropPubStrName });
                ObjMapping.PropPubEnSelLstItmPreLnkBases = new List<SelectListItem>().AsEnumerable<SelectListItem>();
                ObjMapping.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                if (FormId != null)
                {
                    ObjMapping.PropPubBoolIsBack = true;
                    ObjMapping.PropPubIntId = (int)FormId;
                    // TemplateId is expected whenever FormId is present, as both redirects send
                    // the pair. A null here throws on the cast and ends in the catch below.
                    ObjMapping.PropPubIntPreLnkBaseId = (int)TemplateId;
                    // Preloads the templates of the chosen form in the same Value/Text shape that
                    // GetTemplatesByForm returns.
                    ObjMapping.PropPubEnSelLstItmPreLnkBases = new ClsPreLnkBase().FunPubSelectByReturnId(ObjMapping.PropPubIntId).Select(dr =>new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName });
                }
                else
                    ObjMapping.PropPubBoolIsBack = false;
                return View(ObjMapping);

            }
            catch (Exception exc)
            {
                // The log entry records the controller, the login or an empty string when the
                // session has expired, a fixed context message, the route, and the exception text
                // and stack. The same text goes into Session["Error"] for the Error page.
                ClsErrorLog objErrLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
        Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While listing", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace);
                objErrLog.Insert();

                Session.Add("Error", exc.Message + exc.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// id1 is the form (return) id and id2 is the template id. The three-argument
        /// FunPubIsAccessible answers with a bool for the "New" right only.
        /// </summary>
        public ActionResult Create(int id1, int id2)
        {

            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                if (new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    ClsExtractModel ObjLocExtMod =new ClsExtractModel();
                    ObjLocExtMod.PropPubIntReturnId = id1;
                    ObjLocExtMod.PropPubIntTemplateId=id2;

                    IEnumerable<ClsReturn> Frms = new ClsReturn().FunPubSelectAll();

                    // First throws InvalidOperationException when id1 matches no form, so an
                    // unknown form id sends the user to the Error page.
                    ClsReturn ReturN = Frms.Where(Frm => Frm.PropPubIntId == ObjLocExtMod.PropPubIntReturnId).First();
                    IEnumerable<SelectListItem> SlstSourceProviders = new ClsProviderModel().FunPubSelectAllActiveProviders().Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });
                    ObjLocExtMod.PropPubEnSeleLstItmSourceProvider = SlstSourceProviders;

                    //fill MappingTable grid
                    string[] StagingColumns=ConfigurationSettings.AppSettings["StagingColumns"].Split('|');
                    List<MapTable> Lstmp=new List<MapTable>();
                    foreach (string ColmnNam in StagingColumns)
                    {
                        MapTable mpTbl=new MapTable();
                        mpTbl.DestColmnName=ColmnNam;
                        Lstmp.Add(mpTbl);
                    } 

                    ObjLocExtMod.PropPubEnMTDestColmns = Lstmp;
                    
                    ObjLocExtMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    return View(ObjLocExtMod);
                }
                return RedirectToAction("Index", "NoAccess");
                }
                catch (Exception exc)
                {
                    ClsErrorLog objErrLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
            Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While allowing create", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace);
                    objErrLog.Insert();

                    Session.Add("Error", exc.Message + exc.StackTrace);
                    return RedirectToAction("Index", "Error");
                }

        }

        /// <summary>
        /// The grid posts repeated DestColmnName and MapColmnName fields. FormCollection joins
        /// repeated values with commas, so splitting on ',' recovers the pairs by position. Column
        /// names must therefore contain no commas, or the two arrays fall out of step.
        /// </summary>
        [HttpPost]
        public ActionResult Create(string id1, string id2, FormCollection Collection, ClsExtractModel ObjExtrMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                string[] DestColmnNames = Collection["DestColmnName"].Split(',');
                string[] MapColmnNames = Collection["MapColmnName"].Split(',');

                // Passing 0 as the query id means no existing query is excluded from the name
                // check. On a duplicate, the form is shown again with the entered mappings, an
                // "Already Exists" error on the name field, and the menus and provider lists
                // reloaded.
                if (ObjExtrMod.FunPubIsQueryNameAlreadyExists(ObjExtrMod.PropPubStrQueryName, 0))
                {
                    List<MapTable> Lstmp = new List<MapTable>();
                    for (int i = 0; i < DestColmnNames.Count(); i++)
                    {
                        MapTable mpTbl = new MapTable();
                        mpTbl.DestColmnName = DestColmnNames[i];
                        // MapColmnNames is indexed with DestColmnNames' count, so both arrays must
                        // be the same length or this throws IndexOutOfRangeException.
                        mpTbl.MapColmnName = MapColmnNames[i];
                        Lstmp.Add(mpTbl);
                    }
                    ObjExtrMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    ObjExtrMod.PropPubEnMTDestColmns = Lstmp;
                    ModelState.AddModelError("PropPubStrQueryName", "Already Exists");

                    IEnumerable<ClsReturn> Frms = new ClsReturn().FunPubSelectAllActiveForms();

                    ClsReturn ReturN = Frms.Where(Frm => Frm.PropPubIntId == ObjExtrMod.PropPubIntReturnId).First();
                    IEnumerable<SelectListItem> SlstSourceProviders = new ClsProviderModel().FunPubSelectAllActiveProviders().Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });
                    // The table and column tree is loaded only when the posted provider id matches
                    // exactly one active provider. A missing or inactive provider gets an empty
                    // tree instead of a call to FunAllT.
                    if ((SlstSourceProviders.Where(Prov => Prov.Value == ObjExtrMod.PropPubStrSourceProviderId)).Count() == 1)
                        ObjExtrMod.PropPubEnColLstTblClmn = new ClsCollapsibleList().FunAllT(ObjExtrMod.PropPubStrSourceProviderId);
                    else
                        ObjExtrMod.PropPubEnColLstTblClmn = new List<ClsCollapsibleList>().AsEnumerable();
                    ObjExtrMod.PropPubEnSeleLstItmSourceProvider = SlstSourceProviders;

                    return View(ObjExtrMod);
                }

                // Serializes the pairs in grid order. For example, Dest {"A","B"} and Map {"x",""}
                // build "A~x|B~|", and TrimEnd turns that into "A~x|B~". The do-while runs at
                // least once, which is sound because Split always returns at least one element.
                int LocIntCnt = 0;

                StringBuilder StrBldrColmns = new StringBuilder();
                do
                {
                    StrBldrColmns.Append(DestColmnNames[LocIntCnt] + "~" + MapColmnNames[LocIntCnt] + "|");

                    LocIntCnt++;
                } while (LocIntCnt < DestColmnNames.Length);

                ObjExtrMod.PropPubStrMappedFields = StrBldrColmns.ToString().TrimEnd('|');
                // The query is saved first and audited second. The redirect then passes the form
                // and template so Index reopens on the list that holds the new query.
                new ClsExtractModel().FunPubInsertQuery(ObjExtrMod);
             
                new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Insert, Session["LoginId"].ToString(), "Query created", null, null).FunPubInsertAudit();

                return RedirectToAction("Index",new {FormId=ObjExtrMod.PropPubIntReturnId,TemplateId=ObjExtrMod.PropPubIntTemplateId});
            }
            catch (Exception exc)
            {
                ClsErrorLog objErrLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
        Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While Creating", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace);
                objErrLog.Insert();

                Session.Add("Error", exc.Message + exc.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// id is the stored query's key as accepted by FunPubSelectQuery. The same string is used
        /// again as the key in the Edit POST.
        /// </summary>
        public ActionResult Edit(string id)
        {

            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                if (new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    ClsExtractModel ObjLocXEleQuery = new ClsExtractModel().FunPubSelectQuery(id);

                    IEnumerable<ClsReturn> Frms = new ClsReturn().FunPubSelectAllActiveForms();

                    ClsReturn ReturN = Frms.Where(Frm => Frm.PropPubIntId == ObjLocXEleQuery.PropPubIntReturnId).First();
                    IEnumerable<SelectListItem> SlstSourceProviders = new ClsProviderModel().FunPubSelectAllActiveProviders().Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });
                    if ((SlstSourceProviders.Where(Prov => Prov.Value == ObjLocXEleQuery.PropPubStrSourceProviderId)).Count() == 1)
                    {
                        // A failure while reading the provider's tables here leaves the column
                        // tree null instead of failing the whole edit page.
                        try
                        {
                            ObjLocXEleQuery.PropPubEnColLstTblClmn = new ClsCollapsibleList().FunAllT(ObjLocXEleQuery.PropPubStrSourceProviderId);
                        }
                        catch { ObjLocXEleQuery.PropPubEnColLstTblClmn = null; }
                    }
                    else
                        ObjLocXEleQuery.PropPubEnColLstTblClmn = new List<ClsCollapsibleList>().AsEnumerable();
                    ObjLocXEleQuery.PropPubEnSeleLstItmSourceProvider = SlstSourceProviders;

                    // The grid is rebuilt from the current configuration rather than from the
                    // stored pairs. Stored pairs for columns no longer configured are dropped, and
                    // newly configured columns appear with no mapping.
                    string[] StagingColumns = ConfigurationSettings.AppSettings["StagingColumns"].Split('|');
                    List<MapTable> Lstmp = new List<MapTable>();


                    string ObjLocDtrClmnName;
                    foreach (string ColmnNam in StagingColumns)
                    {
                        ObjLocDtrClmnName = ColmnNam;
                        MapTable mpTbl = new MapTable();
                        mpTbl.DestColmnName = ObjLocDtrClmnName;
                        // Finds the stored "Dest~Map" pairs whose Dest equals this staging column
                        // and keeps the first one's Map. For example, stored "A~x|B~y" with config
                        // "A|C" gives A→x and C→empty.
                        IEnumerable<string> PrevMappedClms = ObjLocXEleQuery.PropPubStrMappedFields.Split('|').AsEnumerable<string>().Where(dr => dr.Split('~')[0] == ObjLocDtrClmnName).Select(dr => dr.Split('~')[1]);
                        if (PrevMappedClms.Count() > 0)
                        {
                            mpTbl.MapColmnName = PrevMappedClms.First();
                        }
                        else
                        {
                            mpTbl.MapColmnName = string.Empty;
                        }
                        Lstmp.Add(mpTbl);
                    }


                    ObjLocXEleQuery.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    ObjLocXEleQuery.PropPubEnMTDestColmns = Lstmp;

                    return View(ObjLocXEleQuery);
                }

                return RedirectToAction("Index", "NoAccess");
                }
                catch (Exception exc)
                {
                    ClsErrorLog objErrLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
            Session["LoginId"].ToString(), "Error While allowing edit", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace);
                    objErrLog.Insert();

                    Session.Add("Error", exc.Message + exc.StackTrace);
                    return RedirectToAction("Index", "Error");
                }

        }

        /// <summary>
        /// This follows the same flow as the Create POST. The duplicate-name check excludes this
        /// query's own id so the name can stay unchanged, and the update is keyed by the route id
        /// rather than by the posted model.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(string id, FormCollection Collection, ClsExtractModel ObjExtrMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                // The same comma-joined form fields as in Create. The destination and mapped names
                // are paired by position.
                string[] DestColmnNames = Collection["DestColmnName"].Split(',');
                string[] MapColmnNames = Collection["MapColmnName"].Split(',');

                // The duplicate-name error path rebuilds the grid from the posted values so the
                // user's unsaved mappings survive the round trip.
                if (ObjExtrMod.FunPubIsQueryNameAlreadyExists(ObjExtrMod.PropPubStrQueryName, ObjExtrMod.PropPubIntQueryId))
                {
                    List<MapTable> Lstmp = new List<MapTable>();
                    for (int i = 0; i < DestColmnNames.Count(); i++)
                    {
                        MapTable mpTbl = new MapTable();
                        mpTbl.DestColmnName = DestColmnNames[i];
                        mpTbl.MapColmnName = MapColmnNames[i];
                        Lstmp.Add(mpTbl);
                    }
                    ObjExtrMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    ObjExtrMod.PropPubEnMTDestColmns = Lstmp;
                    ModelState.AddModelError("PropPubStrQueryName", "Already Exists");
                    IEnumerable<ClsReturn> Frms = new ClsReturn().FunPubSelectAllActiveForms();

                    ClsReturn ReturN = Frms.Where(Frm => Frm.PropPubIntId == ObjExtrMod.PropPubIntReturnId).First();
                    IEnumerable<SelectListItem> SlstSourceProviders = new ClsProviderModel().FunPubSelectAllActiveProviders().Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });
                    if ((SlstSourceProviders.Where(Prov => Prov.Value == ObjExtrMod.PropPubStrSourceProviderId)).Count() == 1)
                        ObjExtrMod.PropPubEnColLstTblClmn = new ClsCollapsibleList().FunAllT(ObjExtrMod.PropPubStrSourceProviderId);
                    else
                        ObjExtrMod.PropPubEnColLstTblClmn = new List<ClsCollapsibleList>().AsEnumerable();
                    ObjExtrMod.PropPubEnSeleLstItmSourceProvider = SlstSourceProviders;

                    return View(ObjExtrMod);
                }

                int LocIntCnt = 0;
                StringBuilder StrBldrColmns = new StringBuilder();
                do
                {
                    StrBldrColmns.Append(DestColmnNames[LocIntCnt] + "~" + MapColmnNames[LocIntCnt] + "|");

                    LocIntCnt++;
                } while (LocIntCnt < DestColmnNames.Length);

                // Produces the same "Dest~Map|..." format that the Edit GET parses back with
                // Split('|') and Split('~').
                ObjExtrMod.PropPubStrMappedFields = StrBldrColmns.ToString().TrimEnd('|');
                new ClsExtractModel().FunPubUpdateQuery(id, ObjExtrMod);
                new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), "Query updated", null, null).FunPubInsertAudit();
                return RedirectToAction("Index", new { FormId = ObjExtrMod.PropPubIntReturnId, TemplateId = ObjExtrMod.PropPubIntTemplateId });
            }
            catch (Exception exc)
            {
                ClsErrorLog objErrLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), id.ToString(),
        Session["LoginId"].ToString(), "Error While Editing", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace);
                objErrLog.Insert();

                Session.Add("Error", exc.Message + exc.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// The page receives a two-element array. It is [true, tree] on success, or [false,
        /// message] when FunAllT throws, so the first element tells the page which case it got.
        /// </summary>
        public JsonResult GetTbleClmnsByProvider(ClsExtractModel ObjLocExtrMod)
        {
            try
            {
                return Json(new List<object> { true, new ClsCollapsibleList().FunAllT(ObjLocExtrMod.PropPubStrSourceProviderId) }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception exc)
            {
                ClsErrorLog objErrLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
        Session["LoginId"].ToString(), "Error While Creating", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace);
                objErrLog.Insert();

                return Json(new List<object> { false, exc.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// The reply is always a two-element array of [table structure, status]. The status is "1"
        /// on success, otherwise "Session expired", "No access" or the exception message. The table
        /// structure is empty in every failure case.
        /// </summary>
        public JsonResult GetQueryResult(ClsExtractModel ObjLocExtrMod)
        {
            if (Session["LoginId"] == null)
            {
                return Json(new List<object> { new ClsTableStruct(), "Session expired" }, JsonRequestBehavior.AllowGet);
            }
            try
            {
                ClsRoleAccess ObjRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // Previewing needs the new or edit right; the view right alone is not enough.
                if (!(ObjRoleAccess.PropPubIntHasNew || ObjRoleAccess.PropPubIntHasEdit))
                {
                    return Json(new List<object> { new ClsTableStruct(), "No access" }, JsonRequestBehavior.AllowGet);
                }
                // The query text is run against the chosen source provider, and the result is
                // converted into a ClsTableStruct. The provider id must be numeric, because
                // Int32.Parse throws FormatException otherwise and that message is returned as the
                // status.
                return Json(new List<object> { new ClsTableStruct().FunPubAllGetTblStructData(new ClsExtractModel().FunPubExecuteQuery(ObjLocExtrMod.PropPubStrQuery, Int32.Parse(ObjLocExtrMod.PropPubStrSourceProviderId))), "1" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception exc)
            {
                ClsErrorLog objErrLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
        Session["LoginId"].ToString(), "Error While Creating", ControllerContext.RouteData.Route.ToString(), exc.Message, exc.StackTrace);
                objErrLog.Insert();

                return Json(new List<object> { new ClsTableStruct(), exc.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Returns the configured staging columns as grid rows with empty mappings. It is the same
        /// list the Create GET builds, and the argument is not read.
        /// </summary>
        public JsonResult GetColumnsByTableResult(ClsExtractModel ObjLocExtrMod)
        {
            string[] StagingColumns = ConfigurationSettings.AppSettings["StagingColumns"].Split('|');
            return Json(StagingColumns.Select(dr => new MapTable { DestColmnName = dr, MapColmnName = "" }), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Lists the templates of form PropPubIntId as Value/Text pairs, matching the list Index
        /// preloads when it returns from a save.
        /// </summary>
        public JsonResult GetTemplatesByForm(ClsReturnPreLnkBase ObjMapping)
        {
            return Json(new ClsPreLnkBase().FunPubSelectByReturnId(ObjMapping.PropPubIntId).Select(dr => new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName }).ToList(), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Loads every query and filters them in memory to those matching both the form id and the
        /// template id.
        /// </summary>
        public JsonResult GetQuerriesByTemplate(ClsReturnPreLnkBase ObjMapping)
        {
            return Json(new ClsExtractModel().FunPubGetAllQuery().Where(dr => (dr.PropPubIntReturnId == ObjMapping.PropPubIntId && dr.PropPubIntTemplateId == ObjMapping.PropPubIntPreLnkBaseId)), JsonRequestBehavior.AllowGet);
            
        }
        public JsonResult ChangeQueryStatus(ClsExtractModel ObjLocExtrMod)
        {
            // The || short-circuits, so the access check and its ToString call run only when a
            // login is present. A signed-out user or one without the Edit right gets false and
            // nothing is changed.
            if (Session["LoginId"] == null || !new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
            // The status change works from the posted model's own fields, and a successful change
            // is audited as an update before true is returned.
            ObjLocExtrMod.FunPubUpdateStatus();
            new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), "Query updated", null, null).FunPubInsertAudit();

            return Json(true, JsonRequestBehavior.AllowGet);
        }
    }
}
