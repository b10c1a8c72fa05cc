/*
 * Serves the mapping screen. When a return and role URI are posted, it loads that return's
 * taxonomy and builds an HTML grid: primary elements run across the header, each row is one
 * combination of dimension members, and each value cell carries an id of the form
 * "element~combination" along with any codes already mapped to it. Both Index actions send the
 * user to Login without a session and to NoAccess when the role has none of New, Edit or View. The
 * posted Index picks the vertical or horizontal generator under a shared lock. The horizontal path
 * builds the header through CreateHoriPriElementsSB, then calls CreateHoriPriDimStructSB for the
 * dimension and value cells. The JSON actions store, remove or read one cell's mapping and answer
 * with a list whose first item is true or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Configuration;
using System.Diagnostics;
using WebiDEAL.Models;


namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        #region IndexView

        /// <summary>
        /// Opens the screen before any return is chosen, so the pre-link-base list is an empty
        /// sequence and no grid is built.
        /// </summary>
        public ActionResult Index()
        {
            if (Session["LoginId"] == null)
            { return RedirectToAction("Login", "Login"); }

            // Access is looked up by login id and this controller's route name; any one of New,
            // Edit or View is enough to open the page.
            ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (!objRoleAccess.PropPubIntHasNew && !objRoleAccess.PropPubIntHasEdit && !objRoleAccess.PropPubIntHasView)
            { return RedirectToAction("Index", "NoAccess"); }

            // The three rights, the menu and the active returns for this login travel to the view
            // on the model.
            ClsMapping objMapping = new ClsMapping();
            objMapping.PropPubHasNew = objRoleAccess.PropPubIntHasNew;
            objMapping.PropPubHasEdit = objRoleAccess.PropPubIntHasEdit;
            objMapping.PropPubHasView = objRoleAccess.PropPubIntHasView;
            objMapping.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            objMapping.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
            objMapping.PropPubLstPreLnkBases = new List<ClsPreLnkBase>().AsEnumerable();

            objMapping.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();

            return View(objMapping);
        }

        /// <summary>
        /// The same session and access checks as the GET run again, since the posted model carries
        /// the chosen return id, role URI and paging window but no rights.
        /// </summary>
        [HttpPost]
        public ActionResult Index(ClsMapping objMapping)
        {
            if (Session["LoginId"] == null)
            { return RedirectToAction("Login", "Login"); }

            ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (!objRoleAccess.PropPubIntHasNew && !objRoleAccess.PropPubIntHasEdit && !objRoleAccess.PropPubIntHasView)
            { return RedirectToAction("Index", "NoAccess"); }

            objMapping.PropPubHasNew = objRoleAccess.PropPubIntHasNew;
            objMapping.PropPubHasEdit = objRoleAccess.PropPubIntHasEdit;
            objMapping.PropPubHasView = objRoleAccess.PropPubIntHasView;
            objMapping.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            objMapping.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
            // Pre-link bases are reloaded for the posted return id so that list is filled for the
            // chosen return after the post.
            objMapping.PropPubLstPreLnkBases = new ClsPreLnkBase().FunPubSelectByReturnId(objMapping.PropPubIntReturnId);


            // A grid is built only once a role URI is chosen; when it is null or empty, the model
            // is returned without a grid.
            if (objMapping.PropPubStrPreLnkBaseRoleURI != null && objMapping.PropPubStrPreLnkBaseRoleURI != string.Empty)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();


                // To generate content
                ClsPreLnkBase objPreLnkBase = new ClsPreLnkBase().FunPubSelect(objMapping.PropPubIntReturnId, objMapping.PropPubStrPreLnkBaseRoleURI);
                // The content builder holds the return, role URI and dimensions for the chosen
                // link base, and the posted Start, End and Total are copied in so the combination
                // code knows which rows to emit.
                ClsContentBuilder objContBuild = new ClsContentBuilder().FunPubSelect(objMapping.PropPubIntReturnId, objMapping.PropPubStrPreLnkBaseRoleURI);
                objContBuild.Start = objMapping.Start;
                objContBuild.End = objMapping.End;
                objContBuild.Total = objMapping.Total;

                // This id comes from the same lookup that gave objPreLnkBase and keys the staging
                // query below.
                int intPreLnkBaseId = new ClsPreLnkBase().FunPubSelect(objMapping.PropPubIntReturnId, objMapping.PropPubStrPreLnkBaseRoleURI).PropPubIntId;
                objContBuild.PropPubCustEles = objPreLnkBase.PropPubCustEles;


                //To get Mapped Details
                objMapping.PropPubLstStaging = new ClsStaging().FunPubSelectByPreLnkBaseId(objMapping.PropPubIntReturnId, intPreLnkBaseId);


                // PropPubIsPriEleVert picks the layout; when false, primaries run across the
                // header as GenerateHoriPriTemplateViewSB builds them.
                if (objContBuild.PropPubIsPriEleVert)
                {
                    // Both generators run under ClsCommon.ObjPubTaxonomyLock, so no two requests
                    // build a template at the same time; the horizontal one loads a taxonomy and
                    // then reads linkbases from the static TaxonomyManaging._DTS.
                    lock (ClsCommon.ObjPubTaxonomyLock) GenerateVertPriTemplateViewSB(ref objContBuild);
                }
                else
                {
                    lock (ClsCommon.ObjPubTaxonomyLock) GenerateHoriPriTemplateViewSB(ref objContBuild);
                }
                
                objMapping.PropPubStrContent = objContBuild.PropPubStrContent;

                objMapping.PropPubPriEleCnt = objContBuild.PropPubPriEleCnt;

                sw.Stop();
                // Start, End and Total are read back from the builder, where the combination code
                // writes Total as the full number of combinations, so the view can page.
                objMapping.Start = objContBuild.Start;
                objMapping.End = objContBuild.End;
                objMapping.Total = objContBuild.Total;
                // The time covers both lookups and generation, formatted by TimeSpan.ToString,
                // e.g. 00:00:01.2345678.
                ViewData["timetaken"] = (sw.Elapsed).ToString();
            }

            // Unit scale details are filled on the post path as well, after generation.
            objMapping.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();
            return View(objMapping);
        }

        #endregion IndexView

        #region JSON

        /// <summary>
        /// Answers [true] on success or [false, text], where text is a session or access message or
        /// an exception's message followed by its stack trace. The anti-forgery attribute rejects a
        /// post without a matching token before this body runs.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult FunPubApplyMapping(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                { return Json(new List<Object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet); }

                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // Changing mappings needs New or Edit; a role with View alone is refused.
                if (!objRoleAccess.PropPubIntHasNew && !objRoleAccess.PropPubIntHasEdit)
                { return Json(new List<Object>() { false, "Access denied" }, JsonRequestBehavior.AllowGet); }

                new ClsMapping().FunPubSaveMapping(objMappingEle);

                return Json(new List<Object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.Message + e.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Same checks and response shape as FunPubApplyMapping, but passes the element to
        /// FunPubSaveProperties.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult FunPubSaveProperties(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                { return Json(new List<Object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet); }

                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!objRoleAccess.PropPubIntHasNew && !objRoleAccess.PropPubIntHasEdit)
                { return Json(new List<Object>() { false, "Access denied" }, JsonRequestBehavior.AllowGet); }

                new ClsMapping().FunPubSaveProperties(objMappingEle);

                return Json(new List<Object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.Message + e.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Same checks and response shape as FunPubApplyMapping, but passes the element to
        /// FunPubDeleteMapping.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult FunPubRemoveMapping(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                { return Json(new List<Object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet); }

                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!objRoleAccess.PropPubIntHasNew && !objRoleAccess.PropPubIntHasEdit)
                { return Json(new List<Object>() { false, "Access denied" }, JsonRequestBehavior.AllowGet); }

                new ClsMapping().FunPubDeleteMapping(objMappingEle);

                return Json(new List<Object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.Message + e.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Reads one cell's stored details; only the session is checked here, and on success the
        /// second list item is the element itself.
        /// </summary>
        public JsonResult FunPubGetProperties(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                { return Json(new List<Object>() { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet); }

                // The call's return value is not kept, so the element sent back holds whatever
                // this call sets on objMappingEle.
                objMappingEle.FunPubSelectByCell(objMappingEle);

                return Json(new List<Object>() { true, objMappingEle }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.Message + e.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }
        #endregion

        #region methods
        
        /// <summary>
        /// Builds the horizontal grid for the builder's return and role URI: a header row of
        /// primary elements, then dimension and value cells from CreateHoriPriDimStructSB, then a
        /// separate table of custom elements, all joined into PropPubStrContent.
        /// </summary>
        public void GenerateHoriPriTemplateViewSB(ref ClsContentBuilder objContBuild)
        {
            ClsReturn objReturn = new ClsReturn().FunPubSelect(objContBuild.PropPubIntReturnId);

            TaxonomyLoader.TaxonomyLoading objTaxLoad = new TaxonomyLoader.TaxonomyLoading(null, null, null);
            // The path is RepositoryPath, XmlDataBasePath, the return id, "/Taxonomy/" and the
            // return's XSD path, with every slash turned into a backslash, e.g. "R/", "D/", 12,
            // "a/b.xsd" gives "R\D\12\Taxonomy\a\b.xsd".
            objTaxLoad.LoadEntireTaxonomy((ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objContBuild.PropPubIntReturnId + "/Taxonomy/" + objReturn.PropPubStrXSDPath).Replace("/", "\\"), true, true);
            TaxonomyLoader.TaxonomyManaging taxm = objTaxLoad.txm;

            string strPerContent = string.Empty;

            int dbl = 0;
            // One table is shared across all presentation linkbases; each pass adds a row to it
            // and appends the whole table's HTML so far to strPerContent.
            Tbl objTempTbl = new Tbl();

            // Linkbases are read from the static TaxonomyManaging._DTS, not from taxm.
            foreach (TaxonomyLoader.PresentationLinkbase pl in TaxonomyLoader.TaxonomyManaging._DTS.PresentationLinkbases)
            {
                string strRoleURI = objContBuild.PropPubStrPreLnkBaseRoleURI;
                // First throws InvalidOperationException when a linkbase has no link with the
                // chosen role.
                TaxonomyLoader.PresentationLink pr1 = pl.PresentationLinks.First(p => p.Role == strRoleURI);
                TblRow objTempTblRow = new TblRow();

                objTempTbl.LstTblRows.Add(objTempTblRow);

                // newCellCounter numbers header cells from 1 in the order they are added, and
                // CreateHoriPriElementsSB advances it by ref, so the HidPriId numbers match the
                // first part of the value cell ids built later.
                int newCellCounter = 1;
                foreach (TaxonomyLoader.PresentationArc pa1 in pr1.PresArcs.OrderBy(a => a.Order))
                {
                    // PropPubPriEleCnt counts every arc visited, including hypercube items that
                    // get no cell, and later sets where custom element numbers begin.
                    objContBuild.PropPubPriEleCnt += 1;

                    TblCell objTblCell = new TblCell();
                    objTempTblRow.LstTblCells.Add(objTblCell);

                    // Only the part after the last "#" in the href names the element, e.g.
                    // "a.xsd#x_Y" gives "x_Y".
                    TaxonomyLoader.XsdElement xsde = ClsCommon.GetXsdElebyHref(pa1.ToHref.Split('#')[pa1.ToHref.Split('#').Count() - 1]);

                    if (xsde.IsAbstract)
                    {
                        objTblCell.attrs += "class='ClsPriAbstr'";
                        // IsAbstract is read again in CreateHoriPriDimStructSB to give the value
                        // cells under this header no id.
                        objTblCell.IsAbstract = true;
                    }
                    else
                    {
                        objTblCell.attrs += "class='ClsPri'";
                    }

                    // The arc's preferred label role, when present, picks the label; otherwise the
                    // lookup uses the element id alone.
                    TaxonomyLoader.LabelArc la1 = (pa1.PreferredLabel != null) ? ClsCommon.GetLabelArcById(xsde.Id, pa1.PreferredLabel) : ClsCommon.GetLabelArcById(xsde.Id);


                    string strPrefix = ClsCommon.GetPrefixByHref(pa1.ToHref.Split('#')[pa1.ToHref.Split('#').Count() - 1]);

                    string strPriName = strPrefix + ":" + xsde.Name;


                    

                    objTblCell.text = la1.LabelValue;

                    objTblCell.text += "<input type='hidden' id='HidPriId_" + newCellCounter + "' value='" + strPriName + "' />";
                    // Period and data type keep only the text after the last colon, e.g.
                    // "xbrli:instant" becomes "instant".
                    objTblCell.text += "<input type='hidden' id='HidPerType_" + newCellCounter + "' value='" + xsde.PeriodType.Split(':')[xsde.PeriodType.Split(':').Length - 1] + "' />";
                    objTblCell.text += "<input type='hidden' id='HidDataType_" + newCellCounter + "' value='" + xsde.Type.Split(':')[xsde.Type.Split(':').Length - 1] + "' />";

                    newCellCounter++;
                    // Child elements go into the same row right after their parent, depth first.
                    if (pa1.Children.Count > 0)
                    {
                        CreateHoriPriElementsSB(objContBuild, pa1, dbl, ref objTempTblRow, ref objTempTbl, ref newCellCounter);
                    }

                }

                // Runs after the header row is complete, since it prepends dimension cells and
                // counts header cells to lay out the value cells.
                CreateHoriPriDimStructSB(ref objContBuild, ref objTempTblRow, ref objTempTbl);

                // In SAVE mode the table object is also kept on the builder.
                if (objContBuild.PropPubStrPostMode == "SAVE")
                {
                    objContBuild.PropPubTblContView = objTempTbl;

                }

                strPerContent += objTempTbl.getHtml();
            }


            // Get Mapped Details
            IEnumerable<ClsMappingEle> objMappingEles = new ClsMappingEle().FunPubSelectByPreLnkId(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);



            //Add Raw Custom Elements
            int intCustEleCnt = objContBuild.PropPubPriEleCnt + 1;

            

            // Custom elements continue the primary numbering with combination 1: with
            // PropPubPriEleCnt at 5, they get "6~1", "7~1" and so on.
            Tbl tbl = new Tbl();

            TblRow tr0 = new TblRow();
            tbl.LstTblRows.Add(tr0);

            TblCell tc1 = new TblCell();
            TblCell tc2 = new TblCell();

            tc1.attrs += " class='ClsDim' ";
            tc2.attrs += " class='ClsDom' ";

            tc1.text += "Custom Elements";
            tc2.text += "Value";

            tr0.LstTblCells.Add(tc1);
            tr0.LstTblCells.Add(tc2);


            foreach (string strCustEle in objContBuild.PropPubCustEles)
            {
                TblRow tr = new TblRow();
                tbl.LstTblRows.Add(tr);


                TblCell tc11 = new TblCell();
                TblCell tc21 = new TblCell();

                tr.LstTblCells.Add(tc11);
                tr.LstTblCells.Add(tc21);

                tc11.attrs += " class='ClsPri' ";
                tc21.attrs += " class='ClsField' ";

                tc11.text = strCustEle;

                tc21.text = intCustEleCnt + "~1";
                tc21.text = tc21.text + "<input type='hidden' id='HidCellId' value='" + intCustEleCnt + "~1' />";
                tc21.text += "<input type='hidden' id='HidIsCust' value='true' />";

                if (objMappingEles != null)
                {
                    // Codes match on the number before "~" alone; each non-empty code is
                    // HTML-encoded and shown with a close control.
                    foreach (ClsMappingEle objMappingEle in objMappingEles.Where(a => a.PropPubStrCellId.Split('~')[0] == intCustEleCnt.ToString()))
                    {
                        if (objMappingEle.PropPubStrCode != string.Empty)
                        {
                            tc21.text = tc21.text + "<div id='MapCodeCont'><span id='MapCode'>" + HttpUtility.HtmlEncode(objMappingEle.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span></div>";
                        }
                    }
                }
                intCustEleCnt++;
            }
            strPerContent += tbl.getHtml();

            // Final Content
            objContBuild.PropPubStrContent = strPerContent;
        }

        /// <summary>
        /// Adds one header cell for each child of pa in Order and recurses, so the whole subtree
        /// lands in Tr after its parent.
        /// </summary>
        public void CreateHoriPriElementsSB(ClsContentBuilder objContBuild, TaxonomyLoader.PresentationArc pa, int padding, ref TblRow Tr, ref Tbl Tbl, ref int PriCnt)
        {
            padding += 25;

            string strVal = (string.Empty);

            foreach (TaxonomyLoader.PresentationArc _pa in pa.Children.OrderBy(a => a.Order))
            {
                objContBuild.PropPubPriEleCnt += 1;

                TaxonomyLoader.XsdElement xsde = ClsCommon.GetXsdElebyHref(_pa.ToHref.Split('#')[_pa.ToHref.Split('#').Count() - 1]);

                TaxonomyLoader.LabelArc la = (_pa.PreferredLabel != null) ? ClsCommon.GetLabelArcById(xsde.Id, _pa.PreferredLabel) : ClsCommon.GetLabelArcById(xsde.Id);

                // An element whose substitution group's local name is hypercubeItem, in any case,
                // gets no cell; its children are skipped too, since the recursion sits inside this
                // test, and PriCnt does not advance for it.
                if (xsde.SubstitutionGroup.Split(':')[xsde.SubstitutionGroup.Split(':').Count() - 1].ToUpper() != "HYPERCUBEITEM")
                {
                    TblCell objTblCell = new TblCell();
                    Tr.LstTblCells.Add(objTblCell);

                    if (xsde.IsAbstract)
                    {
                        objTblCell.attrs += "class='ClsPriAbstr'";
                        objTblCell.IsAbstract = true;
                    }
                    else
                    {
                        objTblCell.attrs += "class='ClsPri'";
                    }

                    string strPrefix = ClsCommon.GetPrefixByHref(_pa.ToHref.Split('#')[_pa.ToHref.Split('#').Count() - 1]);
                    string strPriName = strPrefix + ":" + xsde.Name;

                    objTblCell.text = la.LabelValue;

                    objTblCell.text += "<input type='hidden' id='HidPriId_" + PriCnt + "' value='" + strPriName + "' />";

                    objTblCell.text += "<input type='hidden' id='HidPerType_" + PriCnt + "' value='" + xsde.PeriodType.Split(':')[xsde.PeriodType.Split(':').Length - 1] + "' />";

                    objTblCell.text += "<input type='hidden' id='HidDataType_" + PriCnt + "' value='" + xsde.Type.Split(':')[xsde.Type.Split(':').Length - 1] + "' />";

                    PriCnt += 1;
                    if (_pa.Children.Count > 0)
                    {
                        CreateHoriPriElementsSB(objContBuild, _pa, padding, ref Tr, ref Tbl, ref PriCnt);
                    }
                }
            }
        }

        /// <summary>
        /// Prepends dimension heading cells to the header row, has combination rows added, then
        /// appends one value cell per primary element to each row after the header.
        /// </summary>
        public void CreateHoriPriDimStructSB(ref ClsContentBuilder objContBuild, ref TblRow Tr, ref Tbl Tbl)
        {
            int ctr = 1;

            if (objContBuild.PropPubLstDimDoms != null)
            {
                foreach (ClsDimDoms objDimDoms in objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder))
                {
                    TblCell objTblCell = new TblCell();

                    objTblCell.id = objDimDoms.PropPubStrDim;
                    objTblCell.text = objDimDoms.PropPubStrDimText;
                    objTblCell.attrs += " class='ClsDim' ";

                    // Each cell goes to the front, so the order reverses: dimensions with orders
                    // 1, 2, 3 end up left to right as 3, 2, 1.
                    Tr.LstTblCells.Insert(0, objTblCell);
                    ctr++;
                }


                // Called only when PropPubLstDimDoms is not null; the loop further down reads the
                // rows after the header through each row's first cell's DimCntr.
                CreateHoriPriCombDimAll(ref objContBuild, ref Tbl);
            }


            //Get Mapped elements
            IEnumerable<ClsMappingEle> objMappingEles = new ClsMappingEle().FunPubSelectByPreLnkId(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);

            // With no dimensions there is a single value row, and every cell id ends in "~1".
            if (objContBuild.PropPubLstDimDoms == null || objContBuild.PropPubLstDimDoms.Count() == 0)
            {
                TblRow objTempTblRow = new TblRow();
                TblCell objTempTblCell = new TblCell();

                objTempTblCell.text = "Value";

                // A blank corner cell shifts the header so that index i holds primary element i,
                // matching the "i~1" ids.
                Tbl.LstTblRows[0].LstTblCells.Insert(0, new TblCell());
                objTempTblRow.LstTblCells.Add(objTempTblCell);
                Tbl.LstTblRows.Add(objTempTblRow);

                for (int i = 1; i < Tbl.LstTblRows[0].LstTblCells.Count; i++)
                {
                    string strCellId = i.ToString() + "~1";

                    TblCell objTempTblCell1 = new TblCell();

                    if (Tbl.LstTblRows[0].LstTblCells[i].IsAbstract)
                    {
                        // An abstract element's value cell gets a class but no text or id, so no
                        // code shows in it.
                        objTempTblCell1.attrs += " class='ClsFieldAbstr' ";
                    }
                    else
                    {
                        objTempTblCell1.attrs += " class='ClsField' ";
                        objTempTblCell1.text = strCellId + "<input type='hidden' id='HidCellId' value='" + strCellId + "' />";


                        if (objMappingEles != null)
                        {
                            foreach (ClsMappingEle objMappingEleFin in objMappingEles.Where(a => a.PropPubStrCellId == strCellId))
                            {
                                if (objMappingEleFin.PropPubStrCode != string.Empty)
                                {
                                    objTempTblCell1.text = objTempTblCell1.text + "<div id='MapCodeCont'><span id='MapCode'>" + HttpUtility.HtmlEncode(objMappingEleFin.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span></div>";
                                }

                                // A non-blank formula prefixes ClsFormula to the class list, e.g.
                                // class='ClsFormula ClsField'.
                                if (objMappingEleFin.PropPubStrFormula != null && objMappingEleFin.PropPubStrFormula.Trim() != string.Empty)
                                {
                                    objTempTblCell1.attrs = objTempTblCell1.attrs.Replace("class='", "class='ClsFormula ");
                                }
                            }
                        }

                    }
                    // Index 1 is the value row added above only if the table held just the header
                    // row before it.
                    Tbl.LstTblRows[1].LstTblCells.Add(objTempTblCell1);
                }
            }
            else
            {
                // Each row after the header is one combination; its first cell's DimCntr gives the
                // combination number.
                for (int i = 1; i < Tbl.LstTblRows.Count; i++)
                {
                    // cnt1 walks header positions from the first primary cell, which sits just
                    // after the dimension cells, while cnt0 numbers primaries from 1. With 2
                    // dimensions, 3 primaries and combination 7, the cells get "1~7", "2~7" and
                    // "3~7".
                    int cnt1 = objContBuild.PropPubLstDimDoms.Count();
                    int cnt0 = 1;

                    while (cnt1 < Tbl.LstTblRows[0].LstTblCells.Count)
                    {
                        string strCellId = cnt0.ToString() + "~" + Tbl.LstTblRows[i].LstTblCells.First().DimCntr;

                        TblCell objTempTblCell1 = new TblCell();

                        if (Tbl.LstTblRows[0].LstTblCells[cnt1].IsAbstract)
                        {
                            objTempTblCell1.attrs += " class='ClsFieldAbstr' ";
                        }
                        else
                        {
                            objTempTblCell1.attrs += " class='ClsField' ";
                            objTempTblCell1.text = strCellId + "<input type='hidden' id='HidCellId' value='" + strCellId + "' />";


                            if (objMappingEles != null)
                            {
                                foreach (ClsMappingEle objMappingEleFin in objMappingEles.Where(a => a.PropPubStrCellId == strCellId))
                                {
                                    if (objMappingEleFin.PropPubStrCode != string.Empty)
                                    {
                                        objTempTblCell1.text = objTempTblCell1.text + "<div id='MapCodeCont'><span id='MapCode'>" + HttpUtility.HtmlEncode(objMappingEleFin.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span></div>";
                                    }

                                    if (objMappingEleFin.PropPubStrFormula != null && objMappingEleFin.PropPubStrFormula.Trim() != string.Empty )
                                    {
                                        objTempTblCell1.attrs = objTempTblCell1.attrs.Replace("class='", "class='ClsFormula ");
                                    }
                                }
                            }
                        }
                        Tbl.LstTblRows[i].LstTblCells.Add(objTempTblCell1);

                        cnt1++;
                        cnt0++;
                    }
                }
            }
        }
        #endregion
    }
}
