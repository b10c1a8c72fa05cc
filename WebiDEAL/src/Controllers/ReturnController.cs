/*
 * Serves the pages for keeping returns: listing them, creating and editing one, uploading a zipped
 * taxonomy into the return's repository folder, and managing its presentation link bases (split,
 * copy, rename). Every action first checks the session login and this controller's role flags. It
 * then hands storage to the ClsReturn and ClsPreLnkBase models and sets the menu and period lists
 * again, because the views need them on every render. On SAVE, the chosen entry schema is loaded
 * under a shared lock, and GetPriNDimsInPL and GetDomsInDim walk its presentation links
 * recursively to get each link's dimensions, domain members and scenario flag. Uploaded files and
 * derived link bases are kept under folders whose path includes the return id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Configuration;
using System.IO;
using System.Data;
using CommonClass;
using TaxonomyLoader;

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// No shared filter guards these actions; each one does its own session and role check, so a
    /// new action needs the same guard.
    /// </summary>
    public class ReturnController : Controller
    {
        //
        // GET: /Return/

        public ActionResult Index()
        {
            // A missing LoginId in session means nobody is signed in; page actions send the user
            // to the login page, while the JSON actions further down answer with a failure pair
            // instead.
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objAcc = new ClsRoleAccess();
            // Rights are looked up by login id and by the controller name from route data, so
            // every action here is judged against the same role entry for this controller.
            objAcc = objAcc.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
            // The list opens if the role has at least one of edit, view or new; only when all
            // three are false is the user sent to NoAccess.
            if (objAcc.PropPubIntHasEdit == false && objAcc.PropPubIntHasView == false && objAcc.PropPubIntHasNew == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            else
            {
                ClsReturnList objLstReturn = new Models.ClsReturnList();
                objLstReturn.PropPubLstReturns = new ClsReturn().FunPubSelectAll();
                // The flags are copied onto the list model so the view can show or hide the edit,
                // view and new controls.
                objLstReturn.PropPubHasEdit = objAcc.PropPubIntHasEdit;
                objLstReturn.PropPubHasView = objAcc.PropPubIntHasView;
                objLstReturn.PropPubHasNew = objAcc.PropPubIntHasNew;

                // Menu options are rebuilt on each request from the login id; they are not posted
                // back, so every action that returns a view sets them again.
                objLstReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                return View(objLstReturn);
            }

        }

        public ActionResult Edit(int PropPubIntId)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objAcc = new ClsRoleAccess();
            objAcc = objAcc.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
            // Opening an existing return needs edit or view; the new right alone is not enough
            // here.
            if (objAcc.PropPubIntHasEdit == false && objAcc.PropPubIntHasView == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            else
            {

                ClsReturn objReturn = new ClsReturn().FunPubSelect(PropPubIntId);
                // Periods become dropdown items with the period name as text and the id, as a
                // string, as value; the POST actions rebuild this list the same way before showing
                // the form again.
                objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem() { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                return View(objReturn);
            }
        }

        public ActionResult Split(int ReturnId, string PreLinkBase)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objAcc = new ClsRoleAccess();
            objAcc = objAcc.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
            if (objAcc.PropPubIntHasEdit == false && objAcc.PropPubIntHasView == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            // The return id goes to the view through ViewData under VDReturnId, the same name the
            // POST overload binds as its parameter.
            ViewData["VDReturnId"] = ReturnId;

            // The link base to split is looked up by return id and link base name.
            ClsPreLnkBase objPreLnkBase = new ClsPreLnkBase().FunPubSelect(ReturnId, PreLinkBase);
            objPreLnkBase.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            return View(objPreLnkBase);
        }

        [HttpPost]
        public ActionResult Split(int VDReturnId, ClsPreLnkBase objPreLnkBase)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objAcc = new ClsRoleAccess();
            objAcc = objAcc.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
            // Changing data needs the edit right; roles that can only view are refused.
            if (objAcc.PropPubIntHasEdit == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            // A true result from PreLnkBaseIsExists lets the split go ahead, and false is reported
            // as a duplicate name; passing 0 as PLBId selects the check that takes only the name
            // and the return id.
            if (PreLnkBaseIsExists((objPreLnkBase.PropPubStrSplitName), VDReturnId, 0))
            {
                objPreLnkBase.FunPubSplit(VDReturnId);
                // After the split the user lands on the return's edit page; the id is passed as
                // PropPubIntId to match the GET Edit parameter name.
                return RedirectToAction("Edit", "Return", new { PropPubIntId = VDReturnId });
            }
            else
            {
                ModelState.AddModelError("PropPubStrName", "Already exists");
                // ViewData and menus are not part of the posted model, so both are set again
                // before the form is shown.
                ViewData["VDReturnId"] = VDReturnId;
                objPreLnkBase.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                return View(objPreLnkBase);
            }
        }

        /// <summary>
        /// Answers AJAX calls with a two-item JSON array: [true, true] on success, or [false,
        /// message] on any failure, including session timeout and a missing edit right.
        /// </summary>
        [HttpPost]
        public JsonResult FunPubCopyPreLnkBase(int ReturnId, string PreLinkBase, string NewPreLnkName)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                ClsRoleAccess objAcc = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
                if (objAcc.PropPubIntHasEdit == false)
                {
                    return Json(new List<object>() { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                // The name is trimmed both in the check and in the copy, so "  Sales " and "Sales"
                // count as the same name.
                if (PreLnkBaseIsExists(NewPreLnkName, ReturnId, 0))
                {
                    new ClsPreLnkBase().FunPubCopy(ReturnId, PreLinkBase.Trim(), NewPreLnkName.Trim());

                    return Json(new List<object>() { true, true }, JsonRequestBehavior.AllowGet);
                }
                return Json(new List<object>() { false, "Presentation Link Base Name already exists" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                // Any exception becomes a failure pair carrying the message and stack trace, so
                // the client always gets JSON and never an error page.
                return Json(new List<object>() { false, ex.Message + " " + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Same request and response shape as the copy action; only the model call differs.
        /// </summary>
        [HttpPost]
        public JsonResult FunPubRenamePreLnkBase(int ReturnId, string PreLinkBase, string NewPreLnkName)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                ClsRoleAccess objAcc = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
                if (objAcc.PropPubIntHasEdit == false)
                {
                    return Json(new List<object>() { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                if (PreLnkBaseIsExists(NewPreLnkName, ReturnId, 0))
                {
                    new ClsPreLnkBase().FunPubRename(ReturnId, PreLinkBase.Trim(), NewPreLnkName.Trim());

                    return Json(new List<object>() { true, true }, JsonRequestBehavior.AllowGet);
                }
                return Json(new List<object>() { false, "Presentation Link Base Name already exists" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object>() { false, ex.Message + " " + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Handles every postback of the edit form, and PropPubStrPostBackMode, upper-cased so
        /// "save" also matches, picks COPY, SAVE, UPLOAD or RESETTAX. Any other value skips to the
        /// redisplay, which only refreshes menus and periods.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(ClsReturn objReturn)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objAcc = new ClsRoleAccess();
            objAcc = objAcc.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
            if (objAcc.PropPubIntHasEdit == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            // The name check runs before any mode, and a false result skips every branch,
            // returning the form with an Already Exists error on the name.
            if (RetutnNameIsExists(objReturn.PropPubStrName, objReturn.PropPubIntId))
            {
                if (objReturn.PropPubStrPostBackMode.ToUpper() == "COPY")
                {
                    // COPY drops the posted values and reloads the stored return by its id.
                    objReturn = new ClsReturn().FunPubSelect(objReturn.PropPubIntId);
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "SAVE")
                {
                    // A nonzero id means the return is already stored and is updated; id 0 goes to
                    // FunPubSave, whose returned object replaces the posted one.
                    if (objReturn.PropPubIntId != 0)
                    {
                        // With no braces, the lock covers only the following if statement:
                        // taxonomy loading and the link walk run one request at a time, while
                        // FunPubUpdate below runs outside it. The walk reads the static
                        // TaxonomyManaging._DTS, not an object held only by this request, so
                        // loading and reading must stay inside one lock.
                        lock (ClsCommon.ObjPubTaxonomyLock)
                        if (objReturn.PropPubStrXSDPath != null)
                        {
                            // The entry schema path is the configured repository root, then the
                            // database folder, the return id, the Taxonomy folder and the chosen
                            // XSD file; forward slashes become backslashes before loading.
                            string strPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy//" + objReturn.PropPubStrXSDPath;
                            List<ClsPreLnkBase> lstPreLnkBases = new List<ClsPreLnkBase>();

                            TaxonomyLoading loader = new TaxonomyLoading(null, null, null);
                            loader.LoadEntireTaxonomy(strPath.Replace("/", "\\"), true, true);
                            TaxonomyManaging tm = loader.txm;

                            // Link bases are derived from the taxonomy only when the posted list
                            // is null or empty; a list that already has entries is just updated.
                            if (objReturn.PropPubLstPreLnkBase == null || objReturn.PropPubLstPreLnkBase.Count() == 0)
                            {
                                // Each presentation link, across all presentation linkbases,
                                // yields at most one link base entry.
                                foreach (PresentationLinkbase pL in TaxonomyManaging._DTS.PresentationLinkbases)
                                {
                                    foreach (PresentationLink pl in pL.PresentationLinks)
                                    {
                                        List<ClsDimDoms> LstDimDoms = new List<ClsDimDoms>();
                                        List<ClsPriEles> LstPriEles = new List<ClsPriEles>();
                                        List<ClsPriEles> LstPriEles1 = new List<ClsPriEles>();
                                        bool IsScenario = false;
                                        // Arcs are visited in ascending Order, so items and
                                        // dimensions are collected in presentation order.
                                        foreach (PresentationArc pa in pl.PresArcs.OrderBy(a => a.Order))
                                        {
                                            // Only the part after the last '#' of the href is used
                                            // to find the element: "core.xsd#ab_Item" gives
                                            // "ab_Item", and an href with no '#' is used whole.
                                            XsdElement xe = ClsCommon.GetXsdElebyHref((pa.ToHref.Split('#')[pa.ToHref.Split('#').Count() - 1]));
                                            LabelArc la = ClsCommon.GetLabelArcById(xe.Id);
                                            // The arc's own element is recorded as a primary item,
                                            // named prefix:name with its label text, before its
                                            // descendants are added.
                                            LstPriEles.Add(new ClsPriEles() { PropPubStrPri = ClsCommon.GetPrefixByHref((pa.ToHref.Split('#')[pa.ToHref.Split('#').Count() - 1])) + ":" + xe.Name, PropPubStrPriText = la.LabelValue });
                                            // The recursive walk adds more primary items and
                                            // dimensions to the same lists and may set IsScenario.
                                            GetPriNDimsInPL(pa, ref LstDimDoms, ref LstPriEles, ref IsScenario);
                                            foreach (ClsPriEles cpe in LstPriEles)
                                            {
                                                if (LstDimDoms.Count > 0)
                                                {
                                                    foreach (string DimDom in LstDimDoms.Select(a => a.PropPubStrDim).Distinct())
                                                    {
                                                        LstPriEles1.Add(new ClsPriEles()
                                                        {
                                                            PropPubStrPri = cpe.PropPubStrPri,
                                                            PropPubStrPriText = cpe.PropPubStrPriText,
                                                            PropPubStrDim = DimDom,
                                                            PropPubStrDimText = LstDimDoms.First(a => a.PropPubStrDim == DimDom).PropPubStrDimText,
                                                            PropPubBoolIsSelected = true
                                                        });
                                                    }
                                                }
                                                else
                                                {
                                                    LstPriEles1.Add(new ClsPriEles()
                                                    {
                                                        PropPubStrPri = cpe.PropPubStrPri,
                                                        PropPubStrPriText = cpe.PropPubStrPriText,
                                                        PropPubStrDim = string.Empty,
                                                        PropPubStrDimText = string.Empty,
                                                        PropPubBoolIsSelected = true
                                                    });
                                                }
                                            }
                                        }
                                        // Entries are collected only when the posted list is null;
                                        // an empty but non-null list reaches the save with nothing
                                        // derived.
                                        if (objReturn.PropPubLstPreLnkBase == null)
                                        {
                                            // Ids run 1, 2, 3 in the order links are met (the
                                            // third gets 2 + 1 = 3). The name is the Definition of
                                            // the first role type, searched schema by schema,
                                            // whose RoleUri equals the link's role; First throws
                                            // if no schema declares that role. The entry stores
                                            // the dimensions and the scenario flag.
                                            lstPreLnkBases.Add(new ClsPreLnkBase()
                                            {
                                                PropPubIntId = lstPreLnkBases.Count + 1,
                                                PropPubStrRoleURI = pl.Role,
                                                PropPubStrName = TaxonomyManaging._DTS.XsdSchemas.Select(c => (c.RoleTypes.Count != 0) ? c.RoleTypes.FirstOrDefault(b => b.RoleUri == pl.Role) : null).First(c => c != null).Definition,
                                                PropPubLstDimDoms = LstDimDoms,
                                                PropPubBoolIsScenario = IsScenario
                                            });
                                        }
                                    }
                                }
                                // The derived list is attached only when nothing was posted, then
                                // saved with the return.
                                if (objReturn.PropPubLstPreLnkBase == null)
                                { objReturn.PropPubLstPreLnkBase = lstPreLnkBases.AsEnumerable(); }

                                objReturn.FunPubSavePreLnkBases();
                            }
                            else
                            { objReturn.FunPubUpdatePreLnkBases(); }
                        }

                        // Every SAVE on a stored return updates the return itself, then reloads it
                        // so the view shows what was stored.
                        objReturn.FunPubUpdate();
                        objReturn = new ClsReturn().FunPubSelect(objReturn.PropPubIntId);
                    }
                    else
                    {
                        objReturn = objReturn.FunPubSave();
                    }
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "UPLOAD")
                {
                    // Uploads go into the return's own Taxonomy folder, which is created on first
                    // use.
                    string path = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy";
                    var file = Request.Files["PropPubStrTaxonomyPath"];
                    // An empty upload (ContentLength 0) changes nothing and leaves the XSD list
                    // unset.
                    if (file.ContentLength > 0)
                    {
                        if (!System.IO.Directory.Exists(path))
                            System.IO.Directory.CreateDirectory(path);
                        // Only the file-name part of the client path is kept, so the archive lands
                        // directly in the folder; it is then unzipped there.
                        file.SaveAs(path + "\\" + Path.GetFileName(file.FileName));
                        ZipUtil.UnZipFiles(path + "\\" + Path.GetFileName(file.FileName), path, "", true);
                        var list = new List<SelectListItem>();
                        // Entry names are read from the uploaded stream, and those ending in .xsd,
                        // in any letter case, fill the dropdown from which the entry schema for
                        // SAVE is picked.
                        foreach (var fil in ZipUtil.GetZipFileNames("", file.InputStream))
                        {
                            if (fil.ToLower().EndsWith(".xsd"))
                            {
                                list.Add(new SelectListItem() { Value = fil, Text = fil });
                            }
                        }
                        objReturn.PropPubXsdFiles = list.AsEnumerable();
                    }
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "RESETTAX")
                {
                    // RESETTAX deletes the return's whole folder recursively, taxonomy included
                    // (Directory.Delete throws if it does not exist), then rebuilds the model with
                    // only id and name before updating.
                    string path = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId;
                    Directory.Delete(path, true);
                    objReturn = new ClsReturn() { PropPubIntId = objReturn.PropPubIntId, PropPubStrName = objReturn.PropPubStrName };

                    objReturn.FunPubUpdate();
                }

                objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem() { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });

                // The success text is added as a model-level error so the validation summary shows
                // it; it is added for every mode that passes the name check.
                ModelState.AddModelError("", "Updated Successfully");

                return View(objReturn);
            }
            else
            {
                // The error is keyed to the name field so it shows beside it; menus and periods
                // are set again because they are not posted.
                ModelState.AddModelError("PropPubStrName", "Already Exists");
                objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem() { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                return View(objReturn);
            }
        }



        /// <summary>
        /// Blank create form: it needs edit or view and copies both flags onto the model for the
        /// view.
        /// </summary>
        public ActionResult Create()
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objAcc = new ClsRoleAccess();
            objAcc = objAcc.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
            if (objAcc.PropPubIntHasEdit == false && objAcc.PropPubIntHasView == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            else
            {
                ClsReturn objReturn = new Models.ClsReturn();
                objReturn.PropPubHasEdit = objAcc.PropPubIntHasEdit;
                objReturn.PropPubHasView = objAcc.PropPubIntHasView;

                objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem() { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                return View(objReturn);
            }
        }

        /// <summary>
        /// Mirrors the edit postback, with some differences: edit or new is enough, menus are set
        /// before the branches, and a SAVE of a stored return with a non-empty posted link base
        /// list updates it and redirects to the list without calling FunPubUpdate.
        /// </summary>
        [HttpPost]
        public ActionResult Create(ClsReturn objReturn)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objAcc = new ClsRoleAccess();
            objAcc = objAcc.FunPubIsAccessible(Session["LoginId"].ToString(), this.ControllerContext.RouteData.Values["Controller"].ToString());
            // Creating needs edit or new; view alone is refused.
            if (objAcc.PropPubIntHasEdit == false && objAcc.PropPubIntHasNew == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            if (RetutnNameIsExists(objReturn.PropPubStrName, objReturn.PropPubIntId))
            {
                objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                if (objReturn.PropPubStrPostBackMode.ToUpper() == "SAVE")
                {
                    if (objReturn.PropPubIntId != 0)
                    {
                        // As in Edit, the lock covers only the if statement, so loading and
                        // walking the shared taxonomy happen one request at a time.
                        lock (ClsCommon.ObjPubTaxonomyLock)
                        if (objReturn.PropPubStrXSDPath != null)
                        {
                            string strPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy//" + objReturn.PropPubStrXSDPath;

                            List<ClsPreLnkBase> lstPreLnkBases = new List<ClsPreLnkBase>();

                            TaxonomyLoading loader = new TaxonomyLoading(null, null, null);
                            loader.LoadEntireTaxonomy(strPath.Replace("/", "\\"), true, true);
                            TaxonomyManaging tm = loader.txm;

                            if (objReturn.PropPubLstPreLnkBase == null || objReturn.PropPubLstPreLnkBase.Count() == 0)
                            {
                                // Same derivation as in Edit, except that the arc's own element is
                                // not added as a primary item; only the recursive walk fills the
                                // lists.
                                foreach (PresentationLinkbase pL in TaxonomyManaging._DTS.PresentationLinkbases)
                                {
                                    foreach (PresentationLink pl in pL.PresentationLinks)
                                    {
                                        List<ClsDimDoms> LstDimDoms = new List<ClsDimDoms>();
                                        List<ClsPriEles> LstPriEles = new List<ClsPriEles>();
                                        bool IsScenario = false;
                                        foreach (PresentationArc pa in pl.PresArcs.OrderBy(a => a.Order))
                                        {
                                            GetPriNDimsInPL(pa, ref LstDimDoms, ref LstPriEles, ref IsScenario);
                                        }
                                        if (objReturn.PropPubLstPreLnkBase == null)
                                        {
                                            lstPreLnkBases.Add(new ClsPreLnkBase()
                                            {
                                                PropPubIntId = lstPreLnkBases.Count + 1,
                                                PropPubStrRoleURI = pl.Role,
                                                PropPubStrName = TaxonomyManaging._DTS.XsdSchemas.Select(c => (c.RoleTypes.Count != 0) ? c.RoleTypes.FirstOrDefault(b => b.RoleUri == pl.Role) : null).First(c => c != null).Definition,
                                                PropPubLstDimDoms = LstDimDoms,
                                                PropPubBoolIsScenario = IsScenario
                                            });
                                        }
                                    }
                                }
                                if (objReturn.PropPubLstPreLnkBase == null)
                                { objReturn.PropPubLstPreLnkBase = lstPreLnkBases.AsEnumerable(); }

                                objReturn.FunPubSavePreLnkBases();
                            }
                            else
                            {
                                // This early return skips FunPubUpdate and the form; the user goes
                                // back to the return list.
                                objReturn.FunPubUpdatePreLnkBases();
                                return RedirectToAction("Index", "Return");
                            }
                        }


                        objReturn.FunPubUpdate();
                    }
                    else
                    {
                        // A new return is saved, and the object the model returns replaces the
                        // posted one.
                        objReturn = objReturn.FunPubSave();
                    }
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "UPLOAD")
                {
                    string path = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy";
                    var file = Request.Files["PropPubStrTaxonomyPath"];
                    if (file.ContentLength > 0)
                    {
                        if (!System.IO.Directory.Exists(path))
                            System.IO.Directory.CreateDirectory(path);
                        file.SaveAs(path + "\\" + Path.GetFileName(file.FileName));
                        ZipUtil.UnZipFiles(path + "\\" + Path.GetFileName(file.FileName), path, "", true);
                        var list = new List<SelectListItem>();
                        foreach (var fil in ZipUtil.GetZipFileNames("", file.InputStream))
                        {
                            if (fil.ToLower().EndsWith(".xsd"))
                            {
                                list.Add(new SelectListItem() { Value = fil, Text = fil });
                            }
                        }
                        objReturn.PropPubXsdFiles = list.AsEnumerable();
                    }
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "RESETTAX")
                {
                    // The whole folder of the return is removed, so its taxonomy must be uploaded
                    // again before the next derivation.
                    string path = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId;
                    Directory.Delete(path, true);
                    objReturn = new ClsReturn() { PropPubIntId = objReturn.PropPubIntId, PropPubStrName = objReturn.PropPubStrName };

                    objReturn.FunPubUpdate();
                }


                // Periods are rebuilt for every outcome because the dropdown is not posted back.
                objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem() { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });

                ModelState.AddModelError("", "Updated Successfully");

                return View(objReturn);
            }
            else
            {
                ModelState.AddModelError("PropPubStrName", "Already Exists");
                objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem() { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                return View(objReturn);
            }
        }

        /// <summary>
        /// A true result lets the caller go on: the postbacks proceed on true and report Already
        /// Exists on false. Id 0 marks a new return and uses the overload that takes only the name;
        /// a nonzero id is passed too. The name is trimmed, so a null name throws.
        /// </summary>
        public bool RetutnNameIsExists(string FormName, int ReturnId)
        {
            if (ReturnId == 0)
                return new ClsReturn().FunPubBoolIsExist(FormName.Trim());
            else
                return new ClsReturn().FunPubBoolIsExist(FormName.Trim(), ReturnId);
        }

        /// <summary>
        /// Same rule for link base names within one return: true lets the caller proceed. PLBId 0
        /// picks the overload without a link base id, and every caller in this controller passes 0.
        /// </summary>
        public bool PreLnkBaseIsExists(string FormName, int ReturnId, int PLBId)
        {
            if (PLBId == 0)
                return new ClsPreLnkBase().FunPubBoolIsExist(FormName.Trim(), ReturnId);
            else
                return new ClsPreLnkBase().FunPubBoolIsExist(FormName.Trim(), ReturnId, PLBId);
        }

        /// <summary>
        /// Depth-first walk below one presentation arc. A child whose substitution group ends in
        /// hypercubeItem is a hypercube: its children are read as dimensions, and the walk goes no
        /// deeper through it. Any other child is a primary item, added and then walked recursively.
        /// IsScenario keeps the value of the last hypercube met, since each one overwrites it.
        /// </summary>
        public void GetPriNDimsInPL(PresentationArc pa, ref List<ClsDimDoms> LstDimDoms, ref List<ClsPriEles> LstPriEles, ref bool IsScenario)
        {
            foreach (PresentationArc paChildren in pa.Children)
            {
                XsdElement xePA = ClsCommon.GetXsdElebyHref((paChildren.ToHref.Split('#')[paChildren.ToHref.Split('#').Count() - 1]));
                LabelArc la = ClsCommon.GetLabelArcById(xePA.Id);
                // Only the part after the last ':' is compared, upper-cased:
                // "xbrldt:hypercubeItem" gives HYPERCUBEITEM and matches.
                if (xePA.SubstitutionGroup.Split(':')[xePA.SubstitutionGroup.Split(':').Count() - 1].ToUpper() == "HYPERCUBEITEM")
                {
                    // The scenario flag comes from the hypercube's name through ClsCommon.
                    IsScenario = ClsCommon.GetIsScenarioByHypercubeName(xePA.Name);
                    foreach (PresentationArc pac in paChildren.Children)
                    {
                        XsdElement xepa = ClsCommon.GetXsdElebyHref((pac.ToHref.Split('#')[pac.ToHref.Split('#').Count() - 1]));
                        LabelArc lapa = ClsCommon.GetLabelArcById(xepa.Id);
                        List<PresentationArc> Doms = new List<PresentationArc>();
                        List<ClsDoms> LstPLDoms = new List<ClsDoms>();
                        // Each dimension's domain list starts with an empty, unselected entry, so
                        // the first option stands for no member.
                        LstPLDoms.Add(new ClsDoms() { PropPubStrDom = string.Empty, PropPubStrDomText = string.Empty, PropPubBoolIsSelected = false });
                        // A null TypedDomainRef means an explicit dimension. Its members are all
                        // arcs below the dimension's first child, gathered by GetDomsInDim, and
                        // the first child itself is not listed; First throws if the dimension arc
                        // has no child.
                        if (xepa.TypedDomainRef == null)
                        {
                            GetDomsInDim(pac.Children.First(), ref Doms);
                            foreach (PresentationArc pa1 in Doms)
                            {
                                XsdElement xePa1 = ClsCommon.GetXsdElebyHref((pa1.ToHref.Split('#')[pa1.ToHref.Split('#').Count() - 1]));
                                LabelArc labelPa1 = ClsCommon.GetLabelArcById(xePa1.Id);
                                LstPLDoms.Add(new ClsDoms()
                                {
                                    PropPubStrDom = ClsCommon.GetPrefixByHref((pa1.ToHref.Split('#')[pa1.ToHref.Split('#').Count() - 1])) + ":" + xePa1.Name,
                                    PropPubStrDomText = labelPa1.LabelValue,
                                    PropPubBoolIsSelected = false
                                });
                            }
                            // Dimension order is the arc order turned into a decimal by parsing
                            // its string form, and explicit dimensions are flagged with
                            // PropPubBoolIsTypeDim false.
                            LstDimDoms.Add(new ClsDimDoms()
                            {
                                PropPubDecDimOrder = decimal.Parse(pac.Order.ToString()),
                                PropPubStrDim = ClsCommon.GetPrefixByHref((pac.ToHref.Split('#')[pac.ToHref.Split('#').Count() - 1])) + ":" + xepa.Name,
                                PropPubStrDimText = lapa.LabelValue,
                                PropPubLstDoms = LstPLDoms.AsEnumerable(),
                                PropPubBoolIsTypeDim = false
                            });
                        }
                        else
                        {
                            // A typed dimension gets a single member after the empty entry, built
                            // from the element its TypedDomainRef points to and labelled with the
                            // fixed text Domain member 1.
                            XsdElement xepaT = ClsCommon.GetXsdElebyHref((xepa.TypedDomainRef.Split('#')[xepa.TypedDomainRef.Split('#').Count() - 1]));
                            LstPLDoms.Add(new ClsDoms()
                            {
                                PropPubStrDom = ClsCommon.GetPrefixByHref((xepa.TypedDomainRef.Split('#')[xepa.TypedDomainRef.Split('#').Count() - 1])) + ":" + xepaT.Name,
                                PropPubStrDomText = "Domain member 1",
                                PropPubBoolIsSelected = false
                            });
                            // Typed dimensions are flagged with PropPubBoolIsTypeDim true so later
                            // code can tell them apart from explicit ones.
                            LstDimDoms.Add(new ClsDimDoms()
                            {
                                PropPubDecDimOrder = decimal.Parse(pac.Order.ToString()),
                                PropPubStrDim = ClsCommon.GetPrefixByHref((pac.ToHref.Split('#')[pac.ToHref.Split('#').Count() - 1])) + ":" + xepa.Name,
                                PropPubStrDimText = lapa.LabelValue,
                                PropPubLstDoms = LstPLDoms.AsEnumerable(),
                                PropPubBoolIsTypeDim = true
                            });
                        }
                    }
                }
                else
                {
                    // A primary item is recorded as prefix:name with its label, and then its own
                    // children are walked with the same lists.
                    LstPriEles.Add(new ClsPriEles() { PropPubStrPri = ClsCommon.GetPrefixByHref((paChildren.ToHref.Split('#')[paChildren.ToHref.Split('#').Count() - 1])) + ":" + xePA.Name, PropPubStrPriText = la.LabelValue });
                    GetPriNDimsInPL(paChildren, ref LstDimDoms, ref LstPriEles, ref IsScenario);
                }
            }
        }

        /// <summary>
        /// Collects every arc below pa, but not pa itself. All direct children are added before any
        /// child is visited: if pa has children A and B, and A has child A1, Doms becomes A, B, A1.
        /// </summary>
        public void GetDomsInDim(PresentationArc pa, ref List<PresentationArc> Doms)
        {
            if (pa.Children.Count > 0)
            {
                Doms.AddRange(pa.Children);
            }
            foreach (PresentationArc paChildren in pa.Children)
            {
                // Leaves are not visited, since a call on them would add nothing.
                if (paChildren.Children.Count > 0)
                {
                    GetDomsInDim(paChildren, ref Doms);
                }
            }
        }

    }
}
