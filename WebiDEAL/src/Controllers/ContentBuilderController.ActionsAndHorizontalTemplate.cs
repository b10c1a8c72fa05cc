/*
 * Builds the content builder page for a return. The GET action shows an empty selection. Once a
 * presentation linkbase role is chosen, the POST action loads that linkbase's dimensions and
 * either reuses a stored table or generates one from the taxonomy. Horizontal generation fills one
 * Tbl: a header row of primary elements taken from the presentation arcs, dimension header cells
 * placed in front of it, one row per combination of selected dimension members, and field cells
 * coded as position~combination. The JSON actions add, delete and rename custom elements for users
 * with new or edit rights. Generation runs under ClsCommon.ObjPubTaxonomyLock because horizontal
 * generation reads taxonomy data through the static TaxonomyManaging._DTS after loading a return's
 * taxonomy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Configuration;
using System.Diagnostics;
using System.Text;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {
        /// <summary>
        /// Shows the page with role flags, menus and the user's active returns. The linkbase list
        /// starts empty because no return has been chosen yet.
        /// </summary>
        public ActionResult Index()
        {
            // Without a LoginId in session the user is sent to login before the role lookup, which
            // calls ToString on that session value.
            if (Session["LoginId"] == null)
                return RedirectToAction("Login", "Login");

            // Rights are looked up by the controller name taken from route data.
            var objStatus = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

            // Any one of the new, edit or view rights is enough to see the page.
            if (!objStatus.PropPubIntHasNew && !objStatus.PropPubIntHasEdit && !objStatus.PropPubIntHasView)
                return RedirectToAction("Index", "NoAccess");

            var objContBuild = new ClsContentBuilder();
           
            objContBuild.PropPubHasNew = objStatus.PropPubIntHasNew;
            objContBuild.PropPubHasEdit = objStatus.PropPubIntHasEdit;
            objContBuild.PropPubHasView = objStatus.PropPubIntHasView;
            objContBuild.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            objContBuild.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
            objContBuild.PropPubLstPreLnkBases = new List<ClsPreLnkBase>().AsEnumerable();

            return View(objContBuild);
        }

        /// <summary>
        /// Handles every post of the page. PropPubStrPostMode tells which step is wanted: only
        /// SELPRELNK and SAVE get special handling, and any other mode rebuilds the table from the
        /// posted model.
        /// </summary>
        [HttpPost]
        public ActionResult Index(FormCollection frm, ClsContentBuilder objContBuild)
        {
            if (Session["LoginId"] == null)
                return RedirectToAction("Login", "Login");

            var objStatus = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

            if (!objStatus.PropPubIntHasNew && !objStatus.PropPubIntHasEdit && !objStatus.PropPubIntHasView)
                return RedirectToAction("Index", "NoAccess");

            objContBuild.PropPubHasNew = objStatus.PropPubIntHasNew;
            objContBuild.PropPubHasEdit = objStatus.PropPubIntHasEdit;
            objContBuild.PropPubHasView = objStatus.PropPubIntHasView;
            objContBuild.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            objContBuild.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
            // The linkbase list is reloaded from the posted return id on every post; the SELPRELNK
            // step below looks up the chosen role in it.
            objContBuild.PropPubLstPreLnkBases = new ClsPreLnkBase().FunPubSelectByReturnId(objContBuild.PropPubIntReturnId);

            // Until a linkbase role is chosen, the page comes back with lists only and no table.
            if (objContBuild.PropPubStrPreLnkBaseRoleURI != null && objContBuild.PropPubStrPreLnkBaseRoleURI != String.Empty)
            {
                // On the first post with a role, dimensions are loaded from storage. On later
                // posts the posted dimensions, with their selection flags, are kept instead.
                if (objContBuild.PropPubLstDimDoms == null)
                {
                    objContBuild.PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);
                }
                else
                {
                    foreach (var objDimDoms in objContBuild.PropPubLstDimDoms)
                    {
                        // Members flagged as removed are dropped before generation, so they
                        // produce neither rows nor combination numbers.
                        objDimDoms.PropPubLstDoms = objDimDoms.PropPubLstDoms.Where(a => a.PropPubBoolIsRemoved == false);
                    }
                }

                // The timing spans loading the linkbase and generating the table. It stops before
                // SAVE, so saving is not included in timetaken.
                var objStopWatch = new Stopwatch();
                objStopWatch.Start();

                var objPreLnkBase = new ClsPreLnkBase().FunPubSelect(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);
                objContBuild.PropPubCustEles = objPreLnkBase.PropPubCustEles;

                if(objContBuild.PropPubStrPostMode == "SELPRELNK")
                { 
                    // When a linkbase is selected, orientation comes from the matching entry in
                    // the reloaded list rather than from the posted value. First throws if the
                    // role is not among that return's linkbases.
                    objContBuild.PropPubIsPriEleVert = objContBuild.PropPubLstPreLnkBases.First(a => a.PropPubStrRoleURI == objContBuild.PropPubStrPreLnkBaseRoleURI).PropPubBoolIsPriEleVert;

                    // A table stored for this return and linkbase id is shown as is, and no
                    // taxonomy is loaded at all.
                    Tbl objTbl = new Tbl().FunPubSelect(objContBuild.PropPubIntReturnId, objPreLnkBase.PropPubIntId);

                    if (objTbl != null)
                    {
                        objContBuild.PropPubTblContView = objTbl;
                        objContBuild.PropPubStrContent = objContBuild.PropPubTblContView.getHtml();
                    }
                    else
                    {
                        if (objContBuild.PropPubIsPriEleVert)
                        {
                            // The lock is shared across requests: generation loads a taxonomy and
                            // then reads it through static members, so two requests must not
                            // interleave.
                            lock (ClsCommon.ObjPubTaxonomyLock) GenerateVertPriTemplateViewSB(ref objContBuild);
                        }
                        else
                        {
                            lock (ClsCommon.ObjPubTaxonomyLock) GenerateHoriPriTemplateViewSB(ref objContBuild);
                        }
                    }
                }
                else
                {
                    // For any other mode, including SAVE, the posted orientation decides and the
                    // table is always generated again.
                    if (objContBuild.PropPubIsPriEleVert)
                    {
                        lock (ClsCommon.ObjPubTaxonomyLock) GenerateVertPriTemplateViewSB(ref objContBuild);
                    }
                    else
                    {
                        lock (ClsCommon.ObjPubTaxonomyLock) GenerateHoriPriTemplateViewSB(ref objContBuild);
                    }
                }

                objStopWatch.Stop();

                switch (objContBuild.PropPubStrPostMode)
                {
                    case "SAVE":
                        {
                            // FunPubSave runs after generation; in horizontal layout, generation
                            // has just put the table into PropPubTblContView for this mode.
                            objContBuild.FunPubSave();
                            break;
                        }
                }

                ViewData["timetaken"] = objStopWatch.Elapsed.ToString();
            }

            return View(objContBuild);
        }

        /// <summary>
        /// Edit actions need new or edit rights. View-only users and sessions without LoginId get
        /// false.
        /// </summary>
        private bool FunPrivCanEdit()
        {
            if (Session["LoginId"] == null)
                return false;

            var objStatus = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            return objStatus.PropPubIntHasNew || objStatus.PropPubIntHasEdit;
        }

        /// <summary>
        /// Returns a JSON array: [1] when FunPubInsertCustEle reports 1, [2] for any other status,
        /// and [0, message] on denied access or an exception.
        /// </summary>
        public JsonResult FunPubCreateCustEle(int ReturnId, string PreLinkBase, string CustEleName)
        {
            if (!FunPrivCanEdit())
                return Json(new List<object>() { 0, "Access denied" }, JsonRequestBehavior.AllowGet);

            try
            {
                int Status = new ClsPreLnkBase().FunPubInsertCustEle(ReturnId, PreLinkBase, CustEleName);

                if (Status == 1)
                {
                    return Json(new List<object>() { 1 }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new List<object>() { 2 }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception Ex)
            {
                return Json(new List<object>() { 0, Ex.Message + Ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Reports [true] when the delete call returns without an exception and [false, message]
        /// otherwise. There is no status code to inspect, unlike create and rename.
        /// </summary>
        public JsonResult FunPubDeleteCustEle(int ReturnId, string PreLinkBase, string CustEleName, string StrCellId)
        {
            if (!FunPrivCanEdit())
                return Json(new List<object>() { false, "Access denied" }, JsonRequestBehavior.AllowGet);

            try
            {
                new ClsPreLnkBase().FunPubDeleteCustEle(ReturnId, PreLinkBase, CustEleName, StrCellId);

                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception Ex)
            {
                return Json(new List<object>() { false, Ex.Message + Ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Same JSON shape as create: [1] on status 1, [2] for any other status, and 0 with a
        /// message on denial or an exception.
        /// </summary>
        public JsonResult FunPubRenameCustEle(int ReturnId, string PreLinkBase, string CustEleName, string CustEleNewName)
        {
            if (!FunPrivCanEdit())
                return Json(new List<object>() { 0, "Access denied" }, JsonRequestBehavior.AllowGet);

            try
            {
                int Status = new ClsPreLnkBase().FunPubRenameCustEle(ReturnId, PreLinkBase, CustEleName, CustEleNewName);

                if (Status == 1)
                {
                    return Json(new List<object>() { 1 }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new List<object>() { 2 }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception Ex)
            {
                return Json(new List<object>() { 0, Ex.Message + Ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        public void GenerateHoriPriTemplateViewSB(ref ClsContentBuilder objContBuild)
        {
            var objReturn = new ClsReturn().FunPubSelect(objContBuild.PropPubIntReturnId);
            TaxonomyLoader.TaxonomyLoading objTaxonomyLoading = new TaxonomyLoader.TaxonomyLoading(null, null, null);
            // The path joins RepositoryPath, XmlDataBasePath, the return id, "/Taxonomy/" and the
            // return's XSD path, then turns every forward slash into a backslash. For return 7 and
            // XSD path "a/b.xsd", the tail is "7\Taxonomy\a\b.xsd".
            objTaxonomyLoading.LoadEntireTaxonomy((ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objContBuild.PropPubIntReturnId + "/Taxonomy/" + objReturn.PropPubStrXSDPath).Replace("/", "\\"), true, true);

            TaxonomyLoader.TaxonomyManaging txm = objTaxonomyLoading.txm;
            String strHTMLHeader = String.Empty;
            int Locpadding = 0;

            // One table serves all linkbases: rows from each pass accumulate, and each pass
            // appends the HTML of the whole table so far to strHTMLHeader.
            var objTbl = new Tbl();

            foreach (var pslBase in TaxonomyLoader.TaxonomyManaging._DTS.PresentationLinkbases)
            {
                #region Primary elements
                var StrRoleURI = objContBuild.PropPubStrPreLnkBaseRoleURI;
                // First throws when a linkbase has no presentation link with the selected role.
                var priRoleType = pslBase.PresentationLinks.First(a => a.Role == StrRoleURI);
                var objTbltrpri = new TblRow();

                // The dimension helpers treat LstTblRows[0] as the header row. That holds for the
                // first linkbase processed.
                objTbl.LstTblRows.Add(objTbltrpri);

                foreach (var pres in priRoleType.PresArcs.OrderBy(a => a.Order))
                {
                    // PropPubPriEleCnt accumulates on the model across all calls and is not reset
                    // here.
                    objContBuild.PropPubPriEleCnt++;

                    var objTblTdpri = new TblCell();

                    objTbltrpri.LstTblCells.Add(objTblTdpri);

                    // The element is looked up by the fragment after the last '#', so
                    // "a.xsd#x_Item" gives "x_Item". An href without '#' is used whole.
                    var objPriElement = ClsCommon.GetXsdElebyHref(pres.ToHref.Split('#')[pres.ToHref.Split('#').Count() - 1]);

                    // Abstract header cells are marked so that the field rows later leave their
                    // cells empty.
                    if (objPriElement.IsAbstract)
                    {
                        objTblTdpri.attrs += "class='ClsPriAbstr'";
                        objTblTdpri.IsAbstract = true;
                    }
                    else
                    {
                        objTblTdpri.attrs += "class='ClsPri'";
                    }

                    var objLabelArc = pres.PreferredLabel != null ? ClsCommon.GetLabelArcById(objPriElement.Id, pres.PreferredLabel) : ClsCommon.GetLabelArcById(objPriElement.Id);

                    string pref = ClsCommon.GetPrefixByHref(pres.ToHref.Split('#')[pres.ToHref.Split('#').Count() - 1]);

                    // The cell id joins prefix and element name, for example "x:Item".
                    objTblTdpri.id = pref + ":" + objPriElement.Name;
                    objTblTdpri.text = objLabelArc.LabelValue;

                    if (pres.Children.Count > 0)
                    {
                        // Descendants are appended to the same row, so the whole tree flattens
                        // into one header row in depth-first order.
                        CreateHoriPriElementsSB(objContBuild, pres, Locpadding, ref objTbltrpri, ref objTbl);
                    }
                }
                #endregion

                // Dimension headers and member rows are added only after all primary columns
                // exist, because field cells are matched to header columns by index.
                CreateHoriPriDimStructSB(ref objContBuild, ref objTbltrpri, ref objTbl);
                if (objContBuild.PropPubStrPostMode == "SAVE")
                {
                    // Only in SAVE mode is the generated table kept on the model.
                    objContBuild.PropPubTblContView = objTbl;
                }
                strHTMLHeader = strHTMLHeader + objTbl.getHtml();
            }
            objContBuild.PropPubStrContent = strHTMLHeader;
        }

        /// <summary>
        /// Appends the descendants of pa to Tr depth-first: each child comes right after its parent
        /// and before the parent's next sibling.
        /// </summary>
        public void CreateHoriPriElementsSB(ClsContentBuilder objContBuild, TaxonomyLoader.PresentationArc pa, int padding, ref TblRow Tr, ref Tbl Tbl)
        {
            padding = padding + 25;
            String Abstrstr = String.Empty;

            foreach (var p in pa.Children.OrderBy(a => a.Order))
            {
                // The count is taken before the hypercube check, so skipped items still add to
                // PropPubPriEleCnt.
                objContBuild.PropPubPriEleCnt++;
                var objXsdElement = ClsCommon.GetXsdElebyHref(p.ToHref.Split('#')[p.ToHref.Split('#').Count() - 1]);
                var objPriLabelArc = p.PreferredLabel != null ? ClsCommon.GetLabelArcById(objXsdElement.Id, p.PreferredLabel) : ClsCommon.GetLabelArcById(objXsdElement.Id);

                // The substitution group's local name after the last ':' is compared in upper
                // case. "xbrldt:hypercubeItem" gives "HYPERCUBEITEM", so that item and its whole
                // subtree get no column.
                if (objXsdElement.SubstitutionGroup.Split(':')[objXsdElement.SubstitutionGroup.Split(':').Count() - 1].ToUpper() != "HYPERCUBEITEM")
                {
                    var objTdLocpri = new TblCell();

                    Tr.LstTblCells.Add(objTdLocpri);

                    if (objXsdElement.IsAbstract)
                    {
                        objTdLocpri.attrs += "class='ClsPriAbstr'";
                        objTdLocpri.IsAbstract = true;
                    }
                    else
                    {
                        objTdLocpri.attrs += "class='ClsPri'";
                    }

                    string LocPref = ClsCommon.GetPrefixByHref(p.ToHref.Split('#')[p.ToHref.Split('#').Count() - 1]);

                    objTdLocpri.id = LocPref + ":" + objXsdElement.Name;
                    objTdLocpri.text = objPriLabelArc.LabelValue;

                    if (p.Children.Count > 0)
                    {
                        CreateHoriPriElementsSB(objContBuild, p, padding, ref Tr, ref Tbl);
                    }
                }
            }
        }

        public void CreateHoriPriDimStructSB(ref ClsContentBuilder objContBuild, ref TblRow Tr, ref Tbl Tbl)
        {
            int Cntr = 1;

            if (objContBuild.PropPubLstDimDoms != null)
            {
                foreach (var objDimDom in objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder))
                {
                    TblCell objTblDimTd = new TblCell();
                    objTblDimTd.id = objDimDom.PropPubStrDim;
                    objTblDimTd.text = objDimDom.PropPubStrDimText;
                    objTblDimTd.attrs += " class='ClsDim' ";

                    // Inserting each cell at index 0 reverses the order. DimOrder 1, 2, 3 gives a
                    // header of Dim3, Dim2, Dim1 followed by the primaries, which matches member
                    // rows whose first cell comes from the last dimension.
                    Tr.LstTblCells.Insert(0, objTblDimTd);
                    Cntr++;
                }
                // Member rows are appended after the header, so they become LstTblRows[1] onward.
                CreateHoriPriCombDimAll(ref objContBuild, ref Tbl);
            }

            // An empty but non-null list also reaches this branch, after CreateHoriPriCombDimAll
            // has matched no case.
            if (objContBuild.PropPubLstDimDoms == null || objContBuild.PropPubLstDimDoms.Count() == 0)
            {
                TblRow objTRlocpri = new TblRow();

                TblCell objTdprilocpri = new TblCell();
                objTdprilocpri.text = "Value";

                // A blank corner cell shifts the primaries to index 1 and up, so the header lines
                // up with the new row's "Value" label cell.
                Tbl.LstTblRows[0].LstTblCells.Insert(0, new TblCell());

                objTRlocpri.LstTblCells.Add(objTdprilocpri);
                Tbl.LstTblRows.Add(objTRlocpri);

                // Field text is "j~1", where j is the primary's column. For a header of blank, A,
                // B (abstract), C, the row is Value, "1~1", empty, "3~1".
                for (int j = 1; j < (Tbl.LstTblRows[0].LstTblCells.Count); j++)
                {
                    var StrDimCount = j.ToString() + "~1";
                    TblCell objTdloc = new TblCell();

                    if (Tbl.LstTblRows[0].LstTblCells[j].IsAbstract)
                    {
                        objTdloc.attrs += " class='ClsFieldAbstr' ";
                    }
                    else
                    {
                        objTdloc.attrs += " class='ClsField' ";
                        objTdloc.text = StrDimCount;
                    }

                    // This writes into LstTblRows[1], which is the Value row only while the header
                    // was the table's sole earlier row.
                    Tbl.LstTblRows[1].LstTblCells.Add(objTdloc);
                }
            }
            else
            {
                // Each member row i gets one field per primary column. j starts at the number of
                // dimensions because that many dimension cells sit in front of the primaries in
                // the header.
                for (int i = 1; i < (Tbl.LstTblRows.Count); i++)
                {
                    int j = objContBuild.PropPubLstDimDoms.Count();
                    int Start = 1;

                    while (j < (Tbl.LstTblRows[0].LstTblCells.Count))
                    {
                        // With two dimensions and three primaries the header has five cells. For a
                        // row whose first cell has DimCntr 7, columns 2, 3 and 4 get "1~7", "2~7"
                        // and "3~7".
                        var StrDimCount = Start.ToString() + "~" + Tbl.LstTblRows[i].LstTblCells.First().DimCntr;
                        TblCell objTdloc = new TblCell();

                        if (Tbl.LstTblRows[0].LstTblCells[j].IsAbstract)
                        {
                            objTdloc.attrs += " class='ClsFieldAbstr' ";
                        }
                        else
                        {
                            objTdloc.attrs += " class='ClsField' ";
                            objTdloc.text = StrDimCount;
                        }

                        Tbl.LstTblRows[i].LstTblCells.Add(objTdloc);
                        j++;
                        Start++;
                    }
                }
            }
        }

        public void CreateHoriPriCombDimAll(ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            var tmp = new List<ClsDimDoms>();

            // The list is pre-filled with placeholders so that each index can be replaced in the
            // next loop.
            for (int k = 0; k < objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).Count(); k++)
            {
                tmp.Add(new ClsDimDoms());
            }

            for (int k = 0; k < objContBuild.PropPubLstDimDoms.Count(); k++)
            {
                tmp.RemoveAt(k);
                // tmp[k] becomes the k-th dimension by ascending PropPubDecDimOrder, so tmp ends
                // up sorted by dimension order.
                tmp.Insert(k, objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).ElementAt(k));
            }

            // Counts 1 to 15 each have a builder. Zero, or more than fifteen, matches no case,
            // which adds no member rows and leaves Total as it was.
            switch (tmp.Count)
            {
                case 1:
                    {
                        CreateHoriPriCombDim1(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 2:
                    {
                        CreateHoriPriCombDim2(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 3:
                    {
                        CreateHoriPriCombDim3(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 4:
                    {
                        CreateHoriPriCombDim4(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 5:
                    {
                        CreateHoriPriCombDim5(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 6:
                    {
                        CreateHoriPriCombDim6(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 7:
                    {
                        CreateHoriPriCombDim7(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 8:
                    {
                        CreateHoriPriCombDim8(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 9:
                    {
                        CreateHoriPriCombDim9(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 10:
                    {
                        CreateHoriPriCombDim10(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 11:
                    {
                        CreateHoriPriCombDim11(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 12:
                    {
                        CreateHoriPriCombDim12(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 13:
                    {
                        CreateHoriPriCombDim13(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 14:
                    {
                        CreateHoriPriCombDim14(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
                case 15:
                    {
                        CreateHoriPriCombDim15(tmp, ref objContBuild, ref Tbl);
                        break;
                    }
            }
        }

        /// <summary>
        /// Five selected members with Start 2 and End 3 give rows for members 2 and 3, each with
        /// one ClsDom cell, and a Total of 5.
        /// </summary>
        public void CreateHoriPriCombDim1(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> objlstSB = new List<StringBuilder>();

            foreach (var objDoms in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                counter++;

                // Start and End are inclusive one-based bounds. Using continue instead of break
                // lets the loop count every selected member into Total.
                if (counter < objContBuild.Start)
                    continue;

                if (counter > objContBuild.End)
                    continue;

                #region Dim1

                TblRow objTblTrPri = new TblRow();

                Tbl.LstTblRows.Add(objTblTrPri);

                var objTdPri = new TblCell();
                objTdPri.text = objDoms.PropPubStrDomText;
                objTdPri.attrs += "class='ClsDom'";
                // DimCntr becomes the part after '~' in this row's field codes.
                objTdPri.DimCntr = counter;

                objTblTrPri.LstTblCells.Add(objTdPri);

                #endregion
            }

            // Total counts every selected member, not only the rows emitted.
            objContBuild.Total = counter;
        }

        /// <summary>
        /// Entry 1 drives the outer loop and entry 0 varies fastest, and cells follow the same
        /// order. With A, B and x, y, z, combinations 1 to 6 run A-x, A-y, A-z, B-x, B-y, B-z, so
        /// Start 3 and End 4 give rows (A, z) and (B, x) with a Total of 6.
        /// </summary>
        public void CreateHoriPriCombDim2(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> objlstSB = new List<StringBuilder>();

            foreach (var objDoms in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var objDoms1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    counter++;

                    if (counter < objContBuild.Start)
                        continue;

                    if (counter > objContBuild.End)
                        continue;

                    #region Dim1

                    TblRow objTblTrPri = new TblRow();

                    Tbl.LstTblRows.Add(objTblTrPri);

                    var objTdPri = new TblCell();
                    objTblTrPri.LstTblCells.Add(objTdPri);
                    objTdPri.text = objDoms.PropPubStrDomText;
                    objTdPri.attrs += "class='ClsDom'";
                    objTdPri.DimCntr = counter;

                    var objTdPri1 = new TblCell();
                    objTblTrPri.LstTblCells.Add(objTdPri1);
                    objTdPri1.text = objDoms1.PropPubStrDomText;
                    objTdPri1.attrs += "class='ClsDom'";
                    objTdPri1.DimCntr = counter;

                    #endregion
                }
            }

            // Total is the full product of selected counts, even when Start and End emit fewer
            // rows.
            objContBuild.Total = counter;
        }

        /// <summary>
        /// Entry 2 drives the outermost loop and the columns run entry 2, 1, 0. With two selected
        /// members in each dimension there are 8 combinations, so Start 1 and End 8 emit all of
        /// them with DimCntr 1 to 8. Any dimension with no selected member yields no rows.
        /// </summary>
        public void CreateHoriPriCombDim3(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> objlstSB = new List<StringBuilder>();

            foreach (var objDoms in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var objDoms1 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (var objDoms2 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        counter++;

                        if (counter < objContBuild.Start)
                            continue;

                        if (counter > objContBuild.End)
                            continue;

                        #region Dim1

                        TblRow objTblTrPri = new TblRow();

                        Tbl.LstTblRows.Add(objTblTrPri);

                        var objTdPri = new TblCell();
                        objTblTrPri.LstTblCells.Add(objTdPri);
                        objTdPri.text = objDoms.PropPubStrDomText;
                        objTdPri.attrs += "class='ClsDom'";
                        objTdPri.DimCntr = counter;

                        var objTdPri1 = new TblCell();
                        objTblTrPri.LstTblCells.Add(objTdPri1);
                        objTdPri1.text = objDoms1.PropPubStrDomText;
                        objTdPri1.attrs += "class='ClsDom'";
                        objTdPri1.DimCntr = counter;

                        var objTdPri2 = new TblCell();
                        objTblTrPri.LstTblCells.Add(objTdPri2);
                        objTdPri2.text = objDoms2.PropPubStrDomText;
                        objTdPri2.attrs += "class='ClsDom'";
                        objTdPri2.DimCntr = counter;

                        #endregion
                    }
                }
            }

            // Total covers all combinations, independent of the requested range.
            objContBuild.Total = counter;
        }
    }
}
