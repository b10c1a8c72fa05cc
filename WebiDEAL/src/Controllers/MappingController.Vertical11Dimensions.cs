/*
 * Builds the header block of an eleven-dimension table by walking every combination of the
 * selected members of eleven dimensions in a fixed nested order. Each combination gets a running
 * number, and only those whose number falls inside the caller's Start..End window become columns.
 * A column adds one cell to each of Tbl's first eleven rows and is tagged with its combination
 * number. The first row's cell also carries a hidden field encoding the whole combination. The
 * caller must set Start and End and supply the rows beforehand, then read Total afterwards to know
 * how many combinations exist.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;
using CommonClass;
using TaxonomyLoader;
using WebiDEAL.Models;
using System.Net.Mail;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;



namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller        
    {        
        /// <summary>
        /// Appends one column to each of the eleven rows of Tbl for every combination inside the
        /// Start..End window, and records the full combination count in objContBuild.Total.
        /// ArrLstDoms must hold at least eleven dimensions, or ElementAt throws.
        /// </summary>
        public void CreateVertPriCombDim11(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // IntCntr starts at 0 and rises once for every combination visited, whether inside the
            // window or not, so the first combination is number 1 and the last equals the final
            // Total.
            int IntCntr = 0;
            var arrStrId = new List<StringBuilder>();

            #region DOMAIN

            // Dimension 10 is the outermost loop and dimension 0 the innermost, so dimension 0
            // varies fastest. Changing the nesting order changes which combination gets which
            // number, and so which columns fall on each page.
            foreach (var DomOne in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                // Each inner Where is lazy and is enumerated again on every pass of its enclosing
                // loop. The total work therefore grows with the full product of selected counts,
                // not with the window size. With two members selected in each of eleven
                // dimensions, 2048 combinations are visited even when only ten become columns.
                foreach (var DomTwo in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    // The rows are numbered from the outside in, so this loop feeds row 1 from
                    // dimension 9 and the next loop feeds row 2 from dimension 8.
                    foreach (var DomThree in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var DomFour in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var DomFive in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var DomSix in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var DomSeven in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var DomEight in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (var DomNine in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                // Dimension 1 changes only after dimension 0 has run
                                                // through all of its selected members.
                                                foreach (var DomTen in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    // Consecutive numbers differ first in dimension 0.
                                                    // Take dimension 0 with members a, b, c, dimension 1
                                                    // with members x, y, and the rest with one member
                                                    // each. Then 1 to 3 are x with a, b, c, and 4 to 6
                                                    // are y with a, b, c. A window of 3 to 4 yields
                                                    // columns (x, c) and (y, a).
                                                    foreach (var Dom11 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        // The counter is bumped before the window check, so
                                                        // numbering is 1-based and a given combination keeps
                                                        // the same number on every page.
                                                        IntCntr += 1;
                                                        #region INITIAL DATA LOADER

                                                        // Combinations outside the window are skipped with
                                                        // continue, not break, so the loops still visit
                                                        // every combination and IntCntr ends as the full
                                                        // count. Start and End are 1-based and both
                                                        // inclusive. With Start 3 and End 4, only
                                                        // combinations 3 and 4 become columns.
                                                        if (IntCntr < objContBuild.Start) { continue; }
                                                        // When End is below Start, every combination fails
                                                        // one of the two checks. No column is added, yet
                                                        // Total still receives the full count.
                                                        if (IntCntr > objContBuild.End) { continue; }

                                                        // Every combination in the window adds exactly one
                                                        // cell to each of the eleven rows. The rows
                                                        // therefore stay the same length, and position k in
                                                        // every row belongs to the same combination.
                                                        var CellOne = new TblCell();
                                                        // Row r receives the member of dimension 10 - r, so
                                                        // row 0 shows dimension 10 and row 10 shows
                                                        // dimension 0. Tbl must already have at least eleven
                                                        // rows, or ElementAt throws.
                                                        Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(CellOne);
                                                        // The visible label comes first and the hidden input
                                                        // is appended after it in the same string. The
                                                        // cell's text is thus HTML markup, not plain text.
                                                        CellOne.text = DomOne.PropPubStrDomText;
                                                        // Only the first row's cell carries the hidden
                                                        // field, and its id holds the combination number.
                                                        // Its value lists all eleven dimensions from index
                                                        // 10 down to 0 as Dim~Dom pairs joined by "||". For
                                                        // a typed dimension, the member text follows after
                                                        // "@", as in "D1~M1||D2~M2@abc||...".
                                                        CellOne.text += "<input type='hidden' id='HidDimDom_" + IntCntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + DomOne.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim ? ("@" + DomOne.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + DomTwo.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim ? ("@" + DomTwo.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + DomThree.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim ? ("@" + DomThree.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + DomFour.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? ("@" + DomFour.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + DomFive.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? ("@" + DomFive.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + DomSix.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? ("@" + DomSix.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + DomSeven.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? ("@" + DomSeven.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + DomEight.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? ("@" + DomEight.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + DomNine.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? ("@" + DomNine.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + DomTen.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? ("@" + DomTen.PropPubStrDomText) : string.Empty) + 
                                                                    "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + Dom11.PropPubStrDom
                                                            + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? ("@" + Dom11.PropPubStrDomText) : string.Empty)) + "' />";

                                                        // Every cell in all eleven rows gets the same ClsDom
                                                        // class. Anything selecting that class reaches every
                                                        // header cell produced for this window.
                                                        CellOne.attrs += "class='ClsDom'";
                                                        // DimCntr ties every cell of a column to the same
                                                        // combination number used in the hidden field's id.
                                                        CellOne.DimCntr = IntCntr;

                                                        // Rows 1 to 10 carry only a label and no hidden
                                                        // field. To recover a column's full combination,
                                                        // read the row 0 hidden field whose id ends with
                                                        // that column's DimCntr.
                                                        var CellTwo = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(CellTwo);
                                                        // The label here is always the member text, whether
                                                        // or not the dimension is typed. The typed flag only
                                                        // affects the hidden field in row 0.
                                                        CellTwo.text = DomTwo.PropPubStrDomText;
                                                        CellTwo.attrs += "class='ClsDom'";
                                                        CellTwo.DimCntr = IntCntr;

                                                        // Row 2 takes dimension 8, keeping the rule that row
                                                        // r shows dimension 10 - r.
                                                        var CellThree = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(CellThree);
                                                        CellThree.text = DomThree.PropPubStrDomText;
                                                        CellThree.attrs += "class='ClsDom'";
                                                        CellThree.DimCntr = IntCntr;

                                                        var CellFour = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(CellFour);
                                                        CellFour.text = DomFour.PropPubStrDomText;
                                                        CellFour.attrs += "class='ClsDom'";
                                                        CellFour.DimCntr = IntCntr;

                                                        // Row 4 takes dimension 6.
                                                        var CellFive = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(CellFive);
                                                        CellFive.text = DomFive.PropPubStrDomText;
                                                        CellFive.attrs += "class='ClsDom'";
                                                        CellFive.DimCntr = IntCntr;

                                                        var CellSix = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(CellSix);
                                                        CellSix.text = DomSix.PropPubStrDomText;
                                                        CellSix.attrs += "class='ClsDom'";
                                                        CellSix.DimCntr = IntCntr;

                                                        // Row 6 takes dimension 4.
                                                        var CellSeven = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(CellSeven);
                                                        CellSeven.text = DomSeven.PropPubStrDomText;
                                                        CellSeven.attrs += "class='ClsDom'";
                                                        CellSeven.DimCntr = IntCntr;

                                                        var CellEight = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(CellEight);
                                                        CellEight.text = DomEight.PropPubStrDomText;
                                                        CellEight.attrs += "class='ClsDom'";
                                                        CellEight.DimCntr = IntCntr;

                                                        // Row 8 takes dimension 2.
                                                        var CellNine = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(CellNine);
                                                        CellNine.text = DomNine.PropPubStrDomText;
                                                        CellNine.attrs += "class='ClsDom'";
                                                        CellNine.DimCntr = IntCntr;

                                                        // Row 9 takes dimension 1, whose label changes each
                                                        // time dimension 0 wraps around.
                                                        var CellTen = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(CellTen);
                                                        CellTen.text = DomTen.PropPubStrDomText;
                                                        CellTen.attrs += "class='ClsDom'";
                                                        CellTen.DimCntr = IntCntr;
                                                        // Row 10 takes dimension 0 from the innermost loop,
                                                        // so its label changes on every column and cycles
                                                        // through that dimension's selected members. Row 0
                                                        // changes least often, only when all inner
                                                        // dimensions have been exhausted.
                                                        var Cell11 = new TblCell();
                                                        Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(Cell11);
                                                        Cell11.text = Dom11.PropPubStrDomText;
                                                        Cell11.attrs += "class='ClsDom'";
                                                        // DimCntr is set after the cell is already in the
                                                        // row. All eleven cells of this column end up with
                                                        // the same number, the one also used in the hidden
                                                        // field's id.
                                                        Cell11.DimCntr = IntCntr;

                                                        #endregion INITIAL DATA LOADER
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Total is the product of the selected-member counts of all eleven dimensions. For
            // example, with 2, 3 and then nine 1s selected, Total is 6. If any dimension has
            // nothing selected, no loop body runs, no cells are added and Total is 0.
            objContBuild.Total = IntCntr;
            #endregion DOMAIN
        }
    }
}
