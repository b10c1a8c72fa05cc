/*
 * Builds the body of a vertical presentation table whose columns are every combination of the
 * selected domains across fifteen dimensions, and fills a header row with repeated domain cells.
 * CreateVertPriCombDim15 walks the selected domains of ArrLstDoms entries 14 down to 0 as nested
 * loops and numbers each combination. For each combination inside the objContBuild Start–End
 * window, it appends one cell to each of the table's first fifteen rows and tags the first of them
 * with a hidden input that encodes the whole combination. It writes the full combination count
 * back to objContBuild.Total, so the rest can be reached page by page. CreateVertPriDomStructSB
 * fills a single row with one light-blue cell per domain, each repeated a given number of times.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Text;
using System.Collections;
using WebiDEAL.Models;
using TaxonomyLoader;
namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        #region FS Presentation
        /// <summary>
        /// Requires at least fifteen entries in ArrLstDoms and at least fifteen rows already in
        /// Tbl, since ElementAt throws ArgumentOutOfRangeException otherwise. Each combination that
        /// is kept becomes one column, and row r receives the domain chosen from ArrLstDoms entry
        /// 14 − r, so row 0 shows entry 14 and row 14 shows entry 0. Because entry 0 is the
        /// innermost loop, it varies fastest, and consecutive columns differ first in the bottom
        /// row.
        /// </summary>
        public void CreateVertPriCombDim15(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counter is the 1-based number of the combination being visited. It keeps rising even
            // outside the page window, so it ends as the total number of combinations.
            int Counter = 0; List<StringBuilder> LstStrBulider = new List<StringBuilder>();
            // Only domains with PropPubBoolIsSelected set take part. If any of the fifteen
            // dimensions has none selected, no combination exists, no cells are added and Total
            // becomes 0. The number of combinations is the product of the selected counts: two
            // selected in every dimension gives 2^15 = 32768. Each inner Where is lazy and is
            // re-run on every pass of the loop around it.
            foreach (ClsDoms objDom in ArrLstDoms.ElementAt(14).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    foreach (ClsDoms objDom2 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        foreach (ClsDoms objDom3 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            foreach (ClsDoms objDom4 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                foreach (ClsDoms objDom5 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    foreach (ClsDoms objDom6 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        foreach (ClsDoms objDom7 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                            foreach (ClsDoms objDom8 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                foreach (ClsDoms objDom9 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                    foreach (ClsDoms objDom10 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                        foreach (ClsDoms objDom11 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                            foreach (ClsDoms objDom12 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                foreach (ClsDoms objDom13 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                    foreach (ClsDoms objDom14 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                    {
                                                                        // Combinations numbered below Start or above End are
                                                                        // skipped but still counted, and both bounds are
                                                                        // inclusive. With Start 11 and End 20, only
                                                                        // combinations 11 through 20 produce columns, while
                                                                        // the loops still run to the end so that Counter
                                                                        // reaches the full product.
                                                                        Counter++; if (Counter < objContBuild.Start) continue; if (Counter > objContBuild.End) continue;
                                                                        // Row 0 gets the domain from ArrLstDoms entry 14,
                                                                        // and its cell alone also carries the hidden input
                                                                        // that describes the whole column.
                                                                        TblCell tc; tc = new TblCell(); Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(tc);
                                                                        // The visible text is the domain's display text, and
                                                                        // the hidden input is appended after it in the same
                                                                        // cell.
                                                                        tc.text = objDom.PropPubStrDomText;
                                                                        // The hidden value lists all fifteen dimensions from
                                                                        // entry 14 down to entry 0, joined by "||", each
                                                                        // written as dimension~domain. When that dimension's
                                                                        // PropPubBoolIsTypeDim is true, "@" and the domain
                                                                        // text are appended. For a typed dimension X with
                                                                        // domain m and text t followed by an untyped Y with
                                                                        // domain n, the value starts X~m@t||Y~n. The whole
                                                                        // value is HTML-encoded as one string, and the id
                                                                        // ends with Counter, so each combination number gets
                                                                        // its own id.
                                                                        tc.text += "<input type='hidden' id='HidDimDom_" + Counter + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(14).PropPubStrDim
                                                                                                              + "~" + objDom.PropPubStrDom + (ArrLstDoms.ElementAt(14).PropPubBoolIsTypeDim ? "@" + objDom.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(13).PropPubStrDim
                                                                                                              + "~" + objDom1.PropPubStrDom + (ArrLstDoms.ElementAt(13).PropPubBoolIsTypeDim ? "@" + objDom1.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(12).PropPubStrDim
                                                                                                              + "~" + objDom2.PropPubStrDom + (ArrLstDoms.ElementAt(12).PropPubBoolIsTypeDim ? "@" + objDom2.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(11).PropPubStrDim
                                                                                                              + "~" + objDom3.PropPubStrDom + (ArrLstDoms.ElementAt(11).PropPubBoolIsTypeDim ? "@" + objDom3.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(10).PropPubStrDim
                                                                                                              + "~" + objDom4.PropPubStrDom + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim ? "@" + objDom4.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(9).PropPubStrDim
                                                                                                              + "~" + objDom5.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim ? "@" + objDom5.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(8).PropPubStrDim
                                                                                                              + "~" + objDom6.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim ? "@" + objDom6.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(7).PropPubStrDim
                                                                                                              + "~" + objDom7.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? "@" + objDom7.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(6).PropPubStrDim
                                                                                                              + "~" + objDom8.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? "@" + objDom8.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(5).PropPubStrDim
                                                                                                              + "~" + objDom9.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + objDom9.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(4).PropPubStrDim
                                                                                                              + "~" + objDom10.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + objDom10.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(3).PropPubStrDim
                                                                                                              + "~" + objDom11.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + objDom11.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(2).PropPubStrDim
                                                                                                              + "~" + objDom12.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + objDom12.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(1).PropPubStrDim
                                                                                                              + "~" + objDom13.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + objDom13.PropPubStrDomText : string.Empty) + "||"
                                                                                                              + ArrLstDoms.ElementAt(0).PropPubStrDim
                                                                                                              + "~" + objDom14.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + objDom14.PropPubStrDomText : string.Empty)) +
                                                                                                              "' />";
                                                                        // attrs is appended to rather than assigned, so any
                                                                        // attribute text already on the cell is kept.
                                                                        // DimCntr records the combination number, which is
                                                                        // the same on all fifteen cells of this column and
                                                                        // ties them together.
                                                                        tc.attrs += "class='ClsDom'"; tc.DimCntr = Counter;
                                                                        // Rows 1 to 14 get plain cells holding the domain
                                                                        // text for entries 13 down to 0, with the same class
                                                                        // and counter but no hidden input.
                                                                        TblCell tcs; tcs = new TblCell(); Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(tcs);
                                                                        tcs.text = objDom1.PropPubStrDomText;
                                                                        tcs.attrs += "class='ClsDom'"; tcs.DimCntr = Counter;

                                                                        TblCell tc3; tc3 = new TblCell(); Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(tc3);
                                                                        tc3.text = objDom2.PropPubStrDomText;
                                                                        tc3.attrs += "class='ClsDom'"; tc3.DimCntr = Counter;

                                                                        TblCell tc4; tc4 = new TblCell(); Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(tc4);
                                                                        tc4.text = objDom3.PropPubStrDomText;
                                                                        tc4.attrs += "class='ClsDom'"; tc4.DimCntr = Counter;

                                                                        TblCell tc5; tc5 = new TblCell(); Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(tc5);
                                                                        tc5.text = objDom4.PropPubStrDomText;
                                                                        tc5.attrs += "class='ClsDom'"; tc5.DimCntr = Counter;

                                                                        TblCell tc6; tc6 = new TblCell(); Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(tc6);
                                                                        tc6.text = objDom5.PropPubStrDomText;
                                                                        tc6.attrs += "class='ClsDom'"; tc6.DimCntr = Counter;

                                                                        TblCell tc7; tc7 = new TblCell(); Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(tc7);
                                                                        tc7.text = objDom6.PropPubStrDomText;
                                                                        tc7.attrs += "class='ClsDom'"; tc7.DimCntr = Counter;

                                                                        TblCell tc8; tc8 = new TblCell(); Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(tc8);
                                                                        tc8.text = objDom7.PropPubStrDomText;
                                                                        tc8.attrs += "class='ClsDom'"; tc8.DimCntr = Counter;

                                                                        TblCell tc9; tc9 = new TblCell(); Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(tc9);
                                                                        tc9.text = objDom8.PropPubStrDomText;
                                                                        tc9.attrs += "class='ClsDom'"; tc9.DimCntr = Counter;

                                                                        TblCell tc10; tc10 = new TblCell(); Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(tc10);
                                                                        tc10.text = objDom9.PropPubStrDomText;
                                                                        tc10.attrs += "class='ClsDom'"; tc10.DimCntr = Counter;

                                                                        TblCell tc11; tc11 = new TblCell(); Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(tc11);
                                                                        tc11.text = objDom10.PropPubStrDomText;
                                                                        tc11.attrs += "class='ClsDom'"; tc11.DimCntr = Counter;

                                                                        TblCell tc12; tc12 = new TblCell(); Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(tc12);
                                                                        tc12.text = objDom11.PropPubStrDomText;
                                                                        tc12.attrs += "class='ClsDom'"; tc12.DimCntr = Counter;

                                                                        TblCell tc13; tc13 = new TblCell(); Tbl.LstTblRows.ElementAt(12).LstTblCells.Add(tc13);
                                                                        tc13.text = objDom12.PropPubStrDomText;
                                                                        tc13.attrs += "class='ClsDom'"; tc13.DimCntr = Counter;

                                                                        TblCell tc14; tc14 = new TblCell(); Tbl.LstTblRows.ElementAt(13).LstTblCells.Add(tc14);
                                                                        tc14.text = objDom13.PropPubStrDomText;
                                                                        tc14.attrs += "class='ClsDom'"; tc14.DimCntr = Counter;

                                                                        // Row 14, the last, holds the domain from ArrLstDoms
                                                                        // entry 0, the fastest-changing loop.
                                                                        TblCell tc15; tc15 = new TblCell(); Tbl.LstTblRows.ElementAt(14).LstTblCells.Add(tc15);
                                                                        tc15.text = objDom14.PropPubStrDomText;
                                                                        tc15.attrs += "class='ClsDom'"; tc15.DimCntr = Counter;
                                                                    }
            // Total is the count of all combinations, not the number of columns added, so a caller
            // can work out how many pages exist; for example, 32768 combinations shown ten at a
            // time make 3277 pages.
            objContBuild.Total = Counter;
        }
        /// <summary>
        /// Adds a header cell for each domain to the given row, repeated NoOfDomRepeat times.
        /// </summary>
        public void CreateVertPriDomStructSB(IEnumerable<ClsDoms> Doms, ref TblRow Tr, int NoOfDomRepeat)
        {
            // Cells come out in domain-major order: domains A and B with NoOfDomRepeat 3 give A,
            // A, A, B, B, B. A NoOfDomRepeat of zero or less adds nothing, and an empty Doms
            // leaves the row unchanged.
            foreach (ClsDoms Dom in Doms)
            {
                for (int i = 0; i < NoOfDomRepeat; i++)
                {
                    // Every repeated cell gets the same id, the domain code, so a domain repeated
                    // three times yields three cells that share one id. The fixed inline style
                    // colours every header cell light blue.
                    TblCell tc = new TblCell(); tc.id = Dom.PropPubStrDom; tc.text = Dom.PropPubStrDomText; tc.style = "background-color: LightBlue";
                    Tr.LstTblCells.Add(tc);
                }
            }
        }
        #endregion FS Presentation 
    }
}
