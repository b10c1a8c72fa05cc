/*
 * Builds the HTML mapping grid for one presentation role of a return in vertical form: primary
 * taxonomy elements become indented rows, selected dimension domains become header columns, and
 * each field cell carries an id of the form row~column along with any mapping codes already stored
 * for that id. GenerateVertPriTemplateViewSB loads the taxonomy and walks the presentation arcs
 * top-down, recursing through CreateVertPriElementsSB. It then calls CreateVertPriDimStructSB,
 * which inserts dimension header rows, has CreateVertPriCombDimAll order the dimensions and fill
 * the headers with the current page of domain combinations, and finally appends value cells to
 * every body row. A separate custom-elements table follows the taxonomy tables. The
 * ClsContentBuilder passed through supplies the inputs (role URI, dimensions, custom elements,
 * paging window) and receives the outputs (element count, combination total, saved table, HTML
 * content).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.ComponentModel;
using System.Xml.Linq;
using System.Net.Mail;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        #region SB Build

        /// <summary>
        /// Function to generate vertical template view of rendering models
        /// </summary>
        /// <param name="objContBuild">Reference to an instance of class WebiDEAL.Models.ClsContentBuilder</param>
        public void GenerateVertPriTemplateViewSB(ref ClsContentBuilder objContBuild)
        {
            // Loads the return record only to get its XSD path; the taxonomy is then read from the
            // repository folder for this return id, with forward slashes turned into backslashes
            // so the result is a Windows file path.
            ClsReturn objReturns = new ClsReturn().FunPubSelect(objContBuild.PropPubIntReturnId);
            TaxonomyLoader.TaxonomyLoading objLoad = new TaxonomyLoader.TaxonomyLoading(null, null, null);

            objLoad.LoadEntireTaxonomy((System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objContBuild.PropPubIntReturnId + "/Taxonomy/" + objReturns.PropPubStrXSDPath).Replace("/", "\\"), true, true);

            TaxonomyLoader.TaxonomyManaging txm = objLoad.txm;

            string StrContent = string.Empty;

            int padding = 0;
            // Iterates the static DTS filled by LoadEntireTaxonomy rather than objLoad or txm;
            // each presentation linkbase yields its own table, and all of them are concatenated
            // into StrContent.
            foreach (TaxonomyLoader.PresentationLinkbase pl in TaxonomyLoader.TaxonomyManaging._DTS.PresentationLinkbases)
            {
                string StrRoleURI = objContBuild.PropPubStrPreLnkBaseRoleURI;
                // First throws InvalidOperationException if a linkbase has no link with the
                // requested role, so every loaded linkbase must contain that role.
                TaxonomyLoader.PresentationLink p = pl.PresentationLinks.First(a => a.Role == StrRoleURI);

                Tbl Tbl = new Tbl();
                // priCnt numbers the hidden inputs of primary rows from 1 and is passed by ref
                // into the recursion, so numbering runs in document order across all depths; e.g.
                // a top-level item with two children yields HidPriId_1, _2 and _3.
                int priCnt = 1;
                foreach (TaxonomyLoader.PresentationArc pa in p.PresArcs.OrderBy(a => a.Order))
                {
                    // PropPubPriEleCnt is not reset here, so it accumulates over every linkbase
                    // and later seeds the custom element numbering.
                    objContBuild.PropPubPriEleCnt++;

                    TblRow Tblr = new TblRow();
                    Tbl.LstTblRows.Add(Tblr);

                    TblCell Tblc = new TblCell();
                    Tblr.LstTblCells.Add(Tblc);
                    
                    // Top-level rows keep padding 0; each nested level adds 25 px in
                    // CreateVertPriElementsSB.
                    Tblc.style = "padding-left:" + padding + "px;";

                    // The element is looked up by the fragment after the last '#' of the arc
                    // target, e.g. 'x.xsd#ns_Assets' gives 'ns_Assets'.
                    TaxonomyLoader.XsdElement xel = ClsCommon.GetXsdElebyHref(pa.ToHref.Split('#')[(pa.ToHref.Split('#')).Count() - 1]);
                    // Abstract elements are flagged on the cell so CreateVertPriDimStructSB later
                    // gives their row ClsFieldAbstr cells with no id.
                    if (xel.IsAbstract)
                    {
                        Tblc.attrs += " class='ClsPriAbstr' ";
                        Tblc.IsAbstract = true;
                    }
                    else
                    {
                        Tblc.attrs += " class='ClsPri' ";
                    }

                    // Uses the arc's preferred label role when present, otherwise the default
                    // label lookup.
                    TaxonomyLoader.LabelArc la = pa.PreferredLabel != null ? ClsCommon.GetLabelArcById(xel.Id, pa.PreferredLabel) : ClsCommon.GetLabelArcById(xel.Id);
                    string StrPriEleName = ClsCommon.GetPrefixByHref(pa.ToHref.Split('#')[(pa.ToHref.Split('#')).Count() - 1]) + ":" + xel.Name;

                    Tblc.text = HttpUtility.HtmlEncode(la.LabelValue);
                    Tblc.text += "<input type='hidden' id='HidPriId_" + priCnt + "' value='" + HttpUtility.HtmlEncode(StrPriEleName) + "' />";
                    // Only the local part after the last ':' of the period type and data type is
                    // kept, e.g. 'xbrli:monetaryItemType' becomes 'monetaryItemType'; a value
                    // without ':' is kept whole.
                    Tblc.text += "<input type='hidden' id='HidPerType_" + priCnt + "' value='" + HttpUtility.HtmlEncode(xel.PeriodType.Split(':')[xel.PeriodType.Split(':').Length - 1]) + "' />";
                    Tblc.text += "<input type='hidden' id='HidDataType_" + priCnt + "' value='" + HttpUtility.HtmlEncode(xel.Type.Split(':')[xel.Type.Split(':').Length - 1]) + "' />";
                    priCnt++;

                    if (pa.Children.Count > 0)
                    {
                        CreateVertPriElementsSB(objContBuild, pa, padding, ref Tbl, ref priCnt);
                    }
                }
                // Runs once per linkbase after all primary rows exist, because it inserts header
                // rows at the top and appends value cells to every existing row.
                CreateVertPriDimStructSB(objContBuild, ref Tbl);
                // In SAVE mode the table object itself is kept on the builder; with several
                // linkbases the last table assigned is the one that remains.
                if (objContBuild.PropPubStrPostMode == "SAVE")
                {
                    objContBuild.PropPubTblContView = Tbl;
                }

                StrContent += Tbl.getHtml();
            }

            // Stored mappings for this return and role are fetched to show existing codes on the
            // custom element cells.
            IEnumerable<ClsMappingEle> LstMaps = new ClsMappingEle().FunPubSelectByPreLnkId(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);

            // Custom element ids continue after the primary element count; e.g. with 5 counted
            // primary elements the first custom element gets '6~1' and the next '7~1'. The count
            // includes hypercube items that CreateVertPriElementsSB skipped.
            int custEleCnt = objContBuild.PropPubPriEleCnt + 1;
            Tbl ctbl = new Tbl();
            TblRow headerRow = new TblRow();
            ctbl.LstTblRows.Add(headerRow);

            TblCell hcell = new TblCell();
            TblCell hcell1 = new TblCell();

            hcell.attrs += " class='ClsDim' ";
            hcell1.attrs += " class='ClsDom' ";

            hcell.text += "Custom Elements";
            hcell1.text += "Value";

            headerRow.LstTblCells.Add(hcell);
            headerRow.LstTblCells.Add(hcell1);

            foreach (string StrCustEle in objContBuild.PropPubCustEles)
            {
                TblRow row = new TblRow();
                ctbl.LstTblRows.Add(row);

                TblCell cell = new TblCell();
                TblCell cell1 = new TblCell();

                row.LstTblCells.Add(cell);
                row.LstTblCells.Add(cell1);

                cell.attrs += " class='ClsPri' ";
                cell1.attrs += " class='ClsField' ";

                cell.text = HttpUtility.HtmlEncode(StrCustEle);
                cell1.text = custEleCnt.ToString() + "~1";

                cell1.text += "<input type='hidden' id='HidCellId' value='" + custEleCnt.ToString() + "~1' />";
                cell1.text += "<input type='hidden' id='HidIsCust' value='true' />";

                // Each stored mapping whose cell id matches and whose code is non-empty adds a
                // removable code badge whose X calls BindDelCurrMapCode on the client.
                if (LstMaps != null)
                {
                    foreach (ClsMappingEle pl in LstMaps.Where(a => a.PropPubStrCellId == custEleCnt.ToString() + "~1"))
                    {
                        if (pl.PropPubStrCode != string.Empty)
                        {
                            cell1.text += "<div id='MapCodeCont'><span id='MapCode'>" + HttpUtility.HtmlEncode(pl.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span></div>";
                        }
                    }
                }

                custEleCnt++;
            }

            StrContent += ctbl.getHtml();

            // The combined HTML of all taxonomy tables plus the custom table replaces any earlier
            // content.
            objContBuild.PropPubStrContent = StrContent;
        }

        /// <summary>
        /// Adds rows for the children of a presentation arc, ordered by Order, recursing
        /// depth-first so each child is followed by its own descendants. padding is a by-value copy
        /// raised by 25 px per call, so siblings share one indent and the caller's value is
        /// unchanged, while Tbl and PriCnt are shared by ref with the caller. Hypercube items are
        /// skipped together with their whole subtree, because the continue comes before the
        /// recursion, yet they still raise PropPubPriEleCnt because the counter is bumped first.
        /// </summary>
        public void CreateVertPriElementsSB(ClsContentBuilder objContBuild, TaxonomyLoader.PresentationArc pa, int padding, ref Tbl Tbl, ref int PriCnt)
        {
            padding += 25;
            string ContEle = string.Empty;
            foreach (TaxonomyLoader.PresentationArc parc in pa.Children.OrderBy(a => a.Order))
            {
                objContBuild.PropPubPriEleCnt++;

                TaxonomyLoader.XsdElement xel = ClsCommon.GetXsdElebyHref(parc.ToHref.Split('#')[(parc.ToHref.Split('#')).Count() - 1]);
                TaxonomyLoader.LabelArc la = parc.PreferredLabel != null ? ClsCommon.GetLabelArcById(xel.Id, parc.PreferredLabel) : ClsCommon.GetLabelArcById(xel.Id);


                // The local part of the substitution group is compared with HYPERCUBEITEM after
                // upper-casing, so the match ignores case.
                if (xel.SubstitutionGroup.Split(':')[xel.SubstitutionGroup.Split(':').Count() - 1].ToUpper() == "HYPERCUBEITEM")
                {
                    continue;
                }

                TblRow Tblr = new TblRow();
                Tbl.LstTblRows.Add(Tblr);

                TblCell Tblc = new TblCell();
                Tblr.LstTblCells.Add(Tblc);

                Tblc.style = "padding-left:" + padding + "px;";

                if (xel.IsAbstract)
                {
                    Tblc.attrs += " class='ClsPriAbstr' ";
                    Tblc.IsAbstract = true;
                }
                else
                {
                    Tblc.attrs += " class='ClsPri' ";
                }
                

                string StrPriEleName = ClsCommon.GetPrefixByHref(parc.ToHref.Split('#')[(parc.ToHref.Split('#')).Count() - 1]) + ":" + xel.Name;

                // Hidden input ids use the shared PriCnt, which advances only for rows actually
                // written.
                Tblc.text = HttpUtility.HtmlEncode(la.LabelValue);
                Tblc.text += "<input type='hidden' id='HidPriId_" + PriCnt + "' value='" + HttpUtility.HtmlEncode(StrPriEleName) + "' />";
                Tblc.text += "<input type='hidden' id='HidPerType_" + PriCnt + "' value='" + HttpUtility.HtmlEncode(xel.PeriodType.Split(':')[xel.PeriodType.Split(':').Length - 1]) + "' />";
                Tblc.text += "<input type='hidden' id='HidDataType_" + PriCnt + "' value='" + HttpUtility.HtmlEncode(xel.Type.Split(':')[xel.Type.Split(':').Length - 1]) + "' />";
                PriCnt++;

                if (parc.Children.Count > 0)
                {
                    CreateVertPriElementsSB(objContBuild, parc, padding, ref Tbl, ref PriCnt);
                }
            }
        }

        /// <summary>
        /// Completes the table after the primary rows. With dimensions it inserts one header row
        /// per dimension at the top, fills them with domain columns, and appends one value cell per
        /// column to each body row; without dimensions it adds a single 'Value' column. Field cell
        /// ids are 'row~column' and are matched against stored mappings to show codes and formula
        /// styling.
        /// </summary>
        public void CreateVertPriDimStructSB(ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            if (objContBuild.PropPubLstDimDoms != null)
            {
                // Each header row is inserted at index 0, so the rows end up in reverse list
                // order: for dimensions [A, B] row 0 is B's header and row 1 is A's. The dimension
                // label sits in cell 0, and domain cells are appended after it.
                foreach (ClsDimDoms cdd in objContBuild.PropPubLstDimDoms)
                {
                    TblRow headerRow = new TblRow();
                    Tbl.LstTblRows.Insert(0, headerRow);

                    TblCell hcell = new TblCell();
                    hcell.id = cdd.PropPubStrDim;
                    hcell.text = HttpUtility.HtmlEncode(cdd.PropPubStrDimText);
                    hcell.attrs += " class='ClsDim' ";
                    headerRow.LstTblCells.Insert(0, hcell);
                }
                // Adds the domain cells to the header rows and sets the combination total; header
                // cells from column 1 on carry the DimCntr used below.
                CreateVertPriCombDimAll(objContBuild, ref Tbl);
            }

            IEnumerable<ClsMappingEle> LstMaps = new ClsMappingEle().FunPubSelectByPreLnkId(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);

            // An empty but non-null list reaches here after the block above added no header rows,
            // so it is laid out the same as having no dimensions.
            if (objContBuild.PropPubLstDimDoms == null || objContBuild.PropPubLstDimDoms.Count() == 0)
            {
                TblRow headerRow = new TblRow();
                TblCell hcell1 = new TblCell();

                hcell1.text = "Value";
                headerRow.LstTblCells.Add(new TblCell());
                headerRow.LstTblCells.Add(hcell1);

                Tbl.LstTblRows.Insert(0, headerRow);

                // Row 0 is the header, so body row i gets id 'i~1', and the first primary element
                // is '1~1'.
                for (int i = 1; i < Tbl.LstTblRows.Count; i++)
                {
                    string StrCellId = i.ToString() + "~1";
                    TblCell cell = new TblCell();
                    // Abstract rows get a styled empty cell with no id, so nothing can be mapped
                    // to them, but they still use up a row number.
                    if (Tbl.LstTblRows[i].LstTblCells[0].IsAbstract)
                    {
                        cell.attrs += " class='ClsFieldAbstr' ";
                    }
                    else
                    {
                        cell.attrs += " class='ClsField' ";
                        cell.text = StrCellId + "<input type='hidden' id='HidCellId' value='" + StrCellId + "' />";

                        if (LstMaps != null)
                        {
                            foreach (ClsMappingEle pl in LstMaps.Where(a => a.PropPubStrCellId == StrCellId))
                            {
                                if (pl.PropPubStrCode != string.Empty)
                                {
                                    cell.text += "<div id='MapCodeCont'><span id='MapCode'>" + HttpUtility.HtmlEncode(pl.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span></div>";
                                }

                                if (pl.PropPubStrFormula != null && pl.PropPubStrFormula.Trim() != string.Empty)
                                {
                                    // A non-blank formula in a matching mapping prepends
                                    // ClsFormula to the class attribute so the cell is styled as
                                    // formula-driven.
                                    cell.attrs = cell.attrs.Replace("class='", "class='ClsFormula ");
                                }
                            }
                        }
                    }

                    Tbl.LstTblRows[i].LstTblCells.Add(cell);

                }
            }
            else
            {
                // Body rows start after the dimension header rows, and CellCnt renumbers them from
                // 1, so row ids match the numbering of the no-dimension layout.
                int i = objContBuild.PropPubLstDimDoms.Count();
                int CellCnt = 1;
                for (; i < Tbl.LstTblRows.Count; i++, CellCnt++)
                {
                    // Columns are taken from header row 0, and column j's id uses that cell's
                    // DimCntr, the combination number, not j. E.g. with Start 11 and End 20 the
                    // first value column of body row 3 is '3~11', so ids stay the same whichever
                    // page is shown.
                    for (int j = 1; j < Tbl.LstTblRows[0].LstTblCells.Count; j++)
                    {
                        string StrCellId = CellCnt + "~" + Tbl.LstTblRows.First().LstTblCells[j].DimCntr;
                        TblCell cell = new TblCell();
                        if (Tbl.LstTblRows[i].LstTblCells[0].IsAbstract)
                        {
                            cell.attrs += " class='ClsFieldAbstr' ";
                        }
                        else
                        {
                            cell.attrs += " class='ClsField' ";
                            cell.text = StrCellId + "<input type='hidden' id='HidCellId' value='" + StrCellId + "' />";

                            if (LstMaps != null)
                            {
                                foreach (ClsMappingEle pl in LstMaps.Where(a => a.PropPubStrCellId == StrCellId))
                                {
                                    if (pl.PropPubStrCode != string.Empty)
                                    {
                                        cell.text += "<div id='MapCodeCont'><span id='MapCode'>" + HttpUtility.HtmlEncode(pl.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span></div>";
                                    }

                                    if (pl.PropPubStrFormula != null && pl.PropPubStrFormula.Trim() != string.Empty)
                                    {
                                        cell.attrs = cell.attrs.Replace("class='", "class='ClsFormula ");
                                    }
                                }
                            }
                        }

                        Tbl.LstTblRows[i].LstTblCells.Add(cell);
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the dimensions by PropPubDecDimOrder into LstTemp and dispatches on their count to
        /// the builder for that many dimensions. The placeholder list is filled first and each slot
        /// is then replaced by the sorted element at the same index, leaving LstTemp in ascending
        /// order. A count of 0 or above 15 matches no case, so no domain columns are added and
        /// Total is left as it was.
        /// </summary>
        public void CreateVertPriCombDimAll(ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            List<ClsDimDoms> LstTemp = new List<ClsDimDoms>();
            for (int i = 0; i < objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).Count(); i++)
            {
                LstTemp.Add(new ClsDimDoms());
            }

            for (int i = 0; i < objContBuild.PropPubLstDimDoms.Count(); i++)
            {
                LstTemp.RemoveAt(i);
                LstTemp.Insert(i, objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).ElementAt(i));
            }

            switch (LstTemp.Count)
            {
                case 1:
                    CreateVertPriCombDim1(LstTemp, objContBuild, ref Tbl);
                    break;
                case 2:
                    CreateVertPriCombDim2(LstTemp, objContBuild, ref Tbl);
                    break;
                case 3:
                    CreateVertPriCombDim3(LstTemp, objContBuild, ref Tbl);
                    break;
                case 4:
                    CreateVertPriCombDim4(LstTemp, objContBuild, ref Tbl);
                    break;
                case 5:
                    CreateVertPriCombDim5(LstTemp, objContBuild, ref Tbl);
                    break;
                case 6:
                    CreateVertPriCombDim6(LstTemp, objContBuild, ref Tbl);
                    break;
                case 7:
                    CreateVertPriCombDim7(LstTemp, objContBuild, ref Tbl);
                    break;
                case 8:
                    CreateVertPriCombDim8(LstTemp, objContBuild, ref Tbl);
                    break;
                case 9:
                    CreateVertPriCombDim9(LstTemp, objContBuild, ref Tbl);
                    break;
                case 10:
                    CreateVertPriCombDim10(LstTemp, objContBuild, ref Tbl);
                    break;
                case 11:
                    CreateVertPriCombDim11(LstTemp, objContBuild, ref Tbl);
                    break;
                case 12:
                    CreateVertPriCombDim12(LstTemp, objContBuild, ref Tbl);
                    break;
                case 13:
                    CreateVertPriCombDim13(LstTemp, objContBuild, ref Tbl);
                    break;
                case 14:
                    CreateVertPriCombDim14(LstTemp, objContBuild, ref Tbl);
                    break;
                case 15:
                    CreateVertPriCombDim15(LstTemp, objContBuild, ref Tbl);
                    break;
            }
        }

        /// <summary>
        /// Builds header columns for a single dimension. iter numbers each selected domain from 1,
        /// and only those with Start &lt;= iter &lt;= End get a column, which gives paging; the
        /// loop keeps counting past End, so Total holds the full number of selected domains. E.g.
        /// 25 selected domains with Start 11 and End 20 yield columns 11 to 20 and Total 25.
        /// </summary>
        public void CreateVertPriCombDim1(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int iter = 0;
            List<StringBuilder> LstStr = new List<StringBuilder>();

            foreach (ClsDoms cd1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                iter++;

                if (iter < objContBuild.Start)
                {
                    continue;
                }
                if (iter > objContBuild.End)
                {
                    continue;
                }

                TblCell cell1 = new TblCell();
                cell1.text = HttpUtility.HtmlEncode(cd1.PropPubStrDomText);
                // The hidden value is 'dimension~domain', with '@' and the domain text appended
                // for a typed dimension, and the input id carries the combination number.
                cell1.text += "<input type='hidden' id='HidDimDom_" + iter + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + cd1.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + cd1.PropPubStrDomText : string.Empty)) + "' />";
                cell1.attrs += "class='ClsDom'";
                // DimCntr links this column to its value cells in CreateVertPriDimStructSB.
                cell1.DimCntr = iter;

                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(cell1);
            }

            objContBuild.Total = iter;
        }

        /// <summary>
        /// Builds columns for every pair of selected domains of two dimensions sorted by order. The
        /// dimension at index 1 is the outer loop and the one at index 0 the inner, so the first
        /// dimension varies fastest. E.g. 2 and 3 selected domains give combinations 1 to 6, where
        /// 4 is the second outer domain with the first inner domain. Paging and Total work as in
        /// CreateVertPriCombDim1.
        /// </summary>
        public void CreateVertPriCombDim2(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int iter = 0;
            List<StringBuilder> LstStr = new List<StringBuilder>();

            foreach (ClsDoms cd1 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms cd2 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    iter++;

                    if (iter < objContBuild.Start)
                    {
                        continue;
                    }
                    if (iter > objContBuild.End)
                    {
                        continue;
                    }

                    TblCell cell = new TblCell();
                    cell.DimCntr = iter;
                    // Row 0 gets the outer domain label plus a hidden input holding both members
                    // joined by '||', outer dimension first, while row 1 gets only the inner
                    // domain label, so the two header rows stay aligned column by column.
                    Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(cell);

                    cell.text = HttpUtility.HtmlEncode(cd1.PropPubStrDomText); 
                    cell.text += "<input type='hidden' id='HidDimDom_" + iter + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + cd1.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + cd1.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + cd2.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + cd2.PropPubStrDomText : string.Empty)) + "' />";
                    cell.attrs += "class='ClsDom'";

                    TblCell cell1 = new TblCell();
                    Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(cell1);

                    cell1.text = HttpUtility.HtmlEncode(cd2.PropPubStrDomText);
                    cell1.attrs += "class='ClsDom'";
                }
            }

            // Total counts all combinations, not just the page shown.
            objContBuild.Total = iter;
        }
    }
    #endregion
}
