/*
 * Builds the rows of an HTML table for a horizontal layout with thirteen dimensions, one row for
 * each combination of the members selected in those dimensions. Thirteen nested loops walk the
 * cartesian product of the selected members, and a running counter numbers every combination. Only
 * combinations whose number lies in the Start..End window of the content builder become rows in
 * the shared table. The count of every combination, including those outside the window, is written
 * back to the builder as Total. The first cell of each row also carries a hidden input that
 * encodes the whole combination.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using System.Text;
using WebiDEAL.Models;

    namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        /// <summary>
        /// ArrLstDoms must hold at least thirteen entries, because ElementAt(12) is read on entry
        /// and throws for shorter lists. Each entry is one dimension and its candidate members.
        /// Neither ref parameter is reassigned here. Rows are appended to Tbl.LstTblRows, so
        /// existing rows stay in place, and only Total is set on objContBuild.
        /// </summary>
        public void CreateHoriPriCombDim13(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // One-based number of the current combination across the whole product. It is counted
            // for every combination, not only for those in the page window, so the numbering is
            // the same on every page.
            int intCounter = 0;
            List<StringBuilder> strrows = new List<StringBuilder>();
            // The row and cell locals are reassigned on each matching combination. Every cell is
            // added to the row before its text is set, so later writes still reach the cell held
            // in the row's list.
            TblRow tblrow;
            TblCell tblcell;
            TblCell tblcell1;
            TblCell tblcell2;
            TblCell tblcell3;
            TblCell tblcell4;
            TblCell tblcell5;
            TblCell tblcell6;
            TblCell tblcell7;
            TblCell tblcell8;
            TblCell tblcell9;
            TblCell tblcell10;
            TblCell tblcell11;
            // Dimension index 12 is the outermost loop and changes slowest, while index 0 is
            // innermost and changes fastest. If any dimension has no selected members, its loop
            // runs zero times, so no rows are built and Total ends as 0. Each inner Where filter
            // is evaluated again every time its loop is entered.
            foreach (var objDom13 in (ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
            {
                foreach (var objDom12 in (ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                {
                    foreach (var objDom11 in (ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                    {
                        foreach (var objDom10 in (ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                        {
                            foreach (var objDom9 in (ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                            {
                                foreach (var objDom8 in (ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                {
                                    foreach (var objDom7 in (ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                    {
                                        foreach (var objDom6 in (ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                        {
                                            foreach (var objDom5 in (ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                            {
                                                foreach (var objDom4 in (ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                                {
                                                    foreach (var objDom3 in (ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                                    {
                                                        foreach (var objDom2 in (ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                                        {
                                                            // This loop runs once per full combination. For
                                                            // example, with two selected members in dimensions 0
                                                            // and 1 and one in each other dimension, it runs
                                                            // four times in total. The counter takes the values
                                                            // 1 to 4, and dimension 0 alternates fastest.
                                                            foreach (var objDom1 in (ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true)))
                                                            {
                                                                // The counter is incremented before the window
                                                                // check, so the first combination is numbered 1.
                                                                // This matches a Start that counts from 1.
                                                                intCounter = intCounter + 1;
                                                                // Both bounds are inclusive. For example, Start=11
                                                                // and End=20 build the rows for combinations 11
                                                                // through 20, which is ten rows, and still count
                                                                // every other combination. If Start is greater than
                                                                // End, no row is built, but Total is still set.
                                                                if (intCounter >= objContBuild.Start && intCounter <= objContBuild.End)
                                                                {
                                                                    tblrow = new TblRow();
                                                                    // The row is added to the table before its cells are
                                                                    // filled. The row's position in the table follows
                                                                    // the combination order within the window.
                                                                    Tbl.LstTblRows.Add(tblrow);
                                                                    tblcell = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell);
                                                                    // The visible columns run from dimension index 12 on
                                                                    // the left down to index 0 on the right, mirroring
                                                                    // the nesting of the loops.
                                                                    tblcell.text = objDom13.PropPubStrDomText;
                                                                    // The hidden input's id ends with the combination
                                                                    // number, which ties it to the DimCntr of every cell
                                                                    // in this row. Its value joins thirteen segments
                                                                    // with "||", ordered from index 12 down to 0. Each
                                                                    // segment is the dimension string, "~" and the
                                                                    // member string. When that dimension's
                                                                    // PropPubBoolIsTypeDim is true, "@" and the member's
                                                                    // display text are appended. For example, dimension
                                                                    // A with member x gives "A~x", or "A~x@X" when typed
                                                                    // with text X. HtmlEncode is applied once to the
                                                                    // whole joined string before it is placed inside the
                                                                    // single-quoted attribute.
                                                                    tblcell.text += "<input type='hidden' id='HidDimDom_" + intCounter + "' value='" + System.Web.HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(12).PropPubStrDim + "~" + objDom13.PropPubStrDom + (ArrLstDoms.ElementAt(12).PropPubBoolIsTypeDim == true ? "@" + objDom13.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(11).PropPubStrDim + "~" + objDom12.PropPubStrDom + (ArrLstDoms.ElementAt(11).PropPubBoolIsTypeDim == true ? "@" + objDom12.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + objDom11.PropPubStrDom + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim == true ? "@" + objDom11.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + objDom10.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim == true ? "@" + objDom10.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + objDom9.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim == true ? "@" + objDom9.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + objDom8.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim == true ? "@" + objDom8.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + objDom7.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim == true ? "@" + objDom7.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + objDom6.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim == true ? "@" + objDom6.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + objDom5.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim == true ? "@" + objDom5.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + objDom4.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim == true ? "@" + objDom4.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + objDom3.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim == true ? "@" + objDom3.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + objDom2.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim == true ? "@" + objDom2.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + objDom1.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim == true ? "@" + objDom1.PropPubStrDomText : string.Empty)) + "' />";
                                                                    // Every cell in the row gets the same class, and
                                                                    // DimCntr holds the combination number. Client code
                                                                    // can therefore match any cell to its hidden input
                                                                    // HidDimDom_ followed by that number.
                                                                    tblcell.attrs += "class='ClsDom'";
                                                                    tblcell.DimCntr = intCounter;
                                                                    // The remaining cells repeat the same three steps,
                                                                    // each with the display text of the next lower
                                                                    // dimension index.
                                                                    tblcell1 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell1);
                                                                    tblcell1.text = objDom12.PropPubStrDomText;
                                                                    tblcell1.attrs += "class='ClsDom'";
                                                                    tblcell1.DimCntr = intCounter;
                                                                    tblcell2 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell2);
                                                                    tblcell2.text = objDom11.PropPubStrDomText;
                                                                    tblcell2.attrs += "class='ClsDom'";
                                                                    tblcell2.DimCntr = intCounter;
                                                                    tblcell3 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell3);
                                                                    tblcell3.text = objDom10.PropPubStrDomText;
                                                                    tblcell3.attrs += "class='ClsDom'";
                                                                    tblcell3.DimCntr = intCounter;
                                                                    tblcell4 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell4);
                                                                    tblcell4.text = objDom9.PropPubStrDomText;
                                                                    tblcell4.attrs += "class='ClsDom'";
                                                                    tblcell4.DimCntr = intCounter;
                                                                    tblcell5 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell5);
                                                                    tblcell5.text = objDom8.PropPubStrDomText;
                                                                    tblcell5.attrs += "class='ClsDom'";
                                                                    tblcell5.DimCntr = intCounter;
                                                                    tblcell6 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell6);
                                                                    tblcell6.text = objDom7.PropPubStrDomText;
                                                                    tblcell6.attrs += "class='ClsDom'";
                                                                    tblcell6.DimCntr = intCounter;
                                                                    tblcell7 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell7);
                                                                    tblcell7.text = objDom6.PropPubStrDomText;
                                                                    tblcell7.attrs += "class='ClsDom'";
                                                                    tblcell7.DimCntr = intCounter;
                                                                    tblcell8 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell8);
                                                                    tblcell8.text = objDom5.PropPubStrDomText;
                                                                    tblcell8.attrs += "class='ClsDom'";
                                                                    tblcell8.DimCntr = intCounter;
                                                                    tblcell9 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell9);
                                                                    tblcell9.text = objDom4.PropPubStrDomText;
                                                                    tblcell9.attrs += "class='ClsDom'";
                                                                    tblcell9.DimCntr = intCounter;
                                                                    tblcell10 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell10);
                                                                    tblcell10.text = objDom3.PropPubStrDomText;
                                                                    tblcell10.attrs += "class='ClsDom'";
                                                                    tblcell10.DimCntr = intCounter;
                                                                    tblcell11 = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell11);
                                                                    tblcell11.text = objDom2.PropPubStrDomText;
                                                                    tblcell11.attrs += "class='ClsDom'";
                                                                    tblcell11.DimCntr = intCounter;
                                                                    // The tblcell variable is reused for the last
                                                                    // column. The first cell was already added to the
                                                                    // row's list, so it stays in the row while the
                                                                    // variable now points at the new cell for dimension
                                                                    // index 0. The row ends with thirteen cells.
                                                                    tblcell = new TblCell();
                                                                    tblrow.LstTblCells.Add(tblcell);
                                                                    tblcell.text = objDom1.PropPubStrDomText;
                                                                    tblcell.attrs += "class='ClsDom'";
                                                                    tblcell.DimCntr = intCounter;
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
                    }
                }
            }
            // Total is the size of the full product of selected members, not the number of rows
            // built. For example, three selected members in one dimension, four in another and one
            // in each of the rest give Total 12, even if the window builds only rows 1 to 10. A
            // caller can use this value to work out how many pages exist.
            objContBuild.Total = intCounter;
        }
    }
}
