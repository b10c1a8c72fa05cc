/*
 * Builds the columns of a 13-dimension table, one column per combination of selected members. It
 * walks the selected members of all 13 dimension lists in nested loops, with list 12 outermost and
 * list 0 innermost, and numbers each combination with a running counter. Only combinations whose
 * number lies in the inclusive objContBuild.Start..End window produce cells. Each such combination
 * adds one cell to each of rows 0 to 12 of Tbl, so it becomes one column of thirteen stacked
 * cells. The first row's cell also carries a hidden input that encodes the whole combination.
 * After the loops, the count of every combination is written back to objContBuild.Total, whether
 * or not it was rendered.
 */
#region NameSpaces
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using WebiDEAL.Models;


#endregion

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        #region CreateVertPriCombDim13
        /// <summary>
        /// 13D -  TYPED DEFAULT
        /// </summary>
        /// <param name="ArrLstDoms"></param>
        /// <param name="objContBuild"></param>
        /// <param name="Tbl"></param>

        public void CreateVertPriCombDim13(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Running 1-based number of the current combination. It is incremented for every
            // combination, including those outside the window, so that it can serve as the total
            // at the end and give each column a stable index across pages.
            int Cntr = 0;

            List<StringBuilder> LstSBuilders = new List<StringBuilder>();

            #region ddddd

            // Outermost loop over the selected members of list 12. ElementAt requires ArrLstDoms
            // to hold at least 13 entries. If any of the 13 lists has no selected member, the
            // innermost body never runs, nothing is added to Tbl, and Total ends as 0. The number
            // of combinations is the product of the selected counts per list. For example,
            // selections of 2, 3 and 1 in three lists and 1 in each of the other ten give 6
            // combinations.
            foreach (ClsDoms PubLstDoms12 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms PubLstDoms11 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms PubLstDoms10 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms PubLstDoms9 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms PubLstDoms8 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms PubLstDoms7 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    // The nesting order fixes the numbering. The list closer to
                                    // index 0 is iterated further inside, so it changes faster as
                                    // Cntr rises.
                                    foreach (ClsDoms PubLstDoms6 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (ClsDoms PubLstDoms5 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (ClsDoms PubLstDoms4 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (ClsDoms PubLstDoms3 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    foreach (ClsDoms PubLstDoms2 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        foreach (ClsDoms PubLstDoms1 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                        {
                                                            // Innermost loop over list 0, whose member changes
                                                            // on every step. Two consecutive combination numbers
                                                            // differ in their list 0 member, unless list 0 has a
                                                            // single selected member.
                                                            foreach (ClsDoms PubLstDoms0 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                            {

                                                                #endregion

                                                                // Incremented before the window test, so the first
                                                                // combination is number 1 and skipped combinations
                                                                // still consume numbers.
                                                                Cntr++;
                                                                // Both window bounds are inclusive. With Start = 11
                                                                // and End = 20, combinations 11 to 20 are rendered,
                                                                // giving ten columns.
                                                                if (Cntr < objContBuild.Start)
                                                                {
                                                                    continue;
                                                                }
                                                                // Combinations past End use continue rather than
                                                                // leaving the loops. Enumeration therefore always
                                                                // runs to the end, and Cntr reaches the full count
                                                                // needed for Total.
                                                                if (Cntr > objContBuild.End)
                                                                    continue;

                                                                #region td1
                                                                // The cell is added to row 0 before its text is set.
                                                                // Row 0 shows the list 12 member, the outermost
                                                                // dimension. ElementAt on LstTblRows requires Tbl to
                                                                // already have at least 13 rows once any combination
                                                                // falls inside the window.
                                                                TblCell td1 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(td1);
                                                                // The visible text of the row 0 cell is the
                                                                // HTML-encoded display text of the list 12 member.
                                                                td1.text = HttpUtility.HtmlEncode(PubLstDoms12.PropPubStrDomText);
                                                                // A hidden input is appended with id HidDimDom_
                                                                // followed by the combination number, so each
                                                                // column's id stays unique across windows. Its value
                                                                // lists every dimension from list 12 down to list 0
                                                                // as dimension code, "~", member code. For a
                                                                // dimension flagged as typed, it adds "@" and the
                                                                // member's display text. The pairs are joined with
                                                                // "||", for example "A~x||B~y@text||…" with thirteen
                                                                // pairs. The whole value is HTML-encoded before
                                                                // going into the single-quoted attribute.
                                                                td1.text += "<input type='hidden' id='HidDimDom_" + Cntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(12).PropPubStrDim + "~" + PubLstDoms12.PropPubStrDom + (ArrLstDoms.ElementAt(12).PropPubBoolIsTypeDim ? "@" + PubLstDoms12.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(11).PropPubStrDim + "~" + PubLstDoms11.PropPubStrDom + (ArrLstDoms.ElementAt(11).PropPubBoolIsTypeDim ? "@" + PubLstDoms11.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + PubLstDoms10.PropPubStrDom + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim ? "@" + PubLstDoms10.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + PubLstDoms9.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim ? "@" + PubLstDoms9.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + PubLstDoms8.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim ? "@" + PubLstDoms8.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + PubLstDoms7.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? "@" + PubLstDoms7.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + PubLstDoms6.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? "@" + PubLstDoms6.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + PubLstDoms5.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + PubLstDoms5.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + PubLstDoms4.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + PubLstDoms4.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + PubLstDoms3.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + PubLstDoms3.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + PubLstDoms2.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + PubLstDoms2.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + PubLstDoms1.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + PubLstDoms1.PropPubStrDomText : string.Empty) + "||"
                                                                                                                                                    + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + PubLstDoms0.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + PubLstDoms0.PropPubStrDomText : string.Empty)) + "' />";
                                                                // Marks the cell with the ClsDom class. Every cell
                                                                // added by this method gets the same class.
                                                                td1.attrs += "class='ClsDom'";
                                                                // Records the combination number on the cell. All
                                                                // thirteen cells of one column share the same
                                                                // DimCntr, which links them back to the same hidden
                                                                // input.
                                                                td1.DimCntr = Cntr;
                                                                #endregion

                                                                #region td2
                                                                // Row 1 shows list 11. Throughout the method, row
                                                                // index and list index add up to 12, so the table
                                                                // reads from the outermost dimension at the top to
                                                                // the innermost at the bottom.
                                                                TblCell td2 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(td2);
                                                                // Only the display text is placed here. The member
                                                                // and dimension codes for this row exist solely in
                                                                // the row 0 hidden input.
                                                                td2.text = HttpUtility.HtmlEncode(PubLstDoms11.PropPubStrDomText);
                                                                td2.attrs += "class='ClsDom'";
                                                                td2.DimCntr = Cntr;
                                                                #endregion

                                                                #region td3
                                                                TblCell td3 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(td3);
                                                                td3.text = HttpUtility.HtmlEncode(PubLstDoms10.PropPubStrDomText);
                                                                td3.attrs += "class='ClsDom'";
                                                                td3.DimCntr = Cntr;
                                                                #endregion

                                                                #region td4
                                                                TblCell td4 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(td4);
                                                                td4.text = HttpUtility.HtmlEncode(PubLstDoms9.PropPubStrDomText);
                                                                td4.attrs += "class='ClsDom'";
                                                                td4.DimCntr = Cntr;
                                                                #endregion

                                                                #region td5
                                                                // Row 4 takes the list 8 member, following the same
                                                                // 12-minus-index mapping. Cells are appended in
                                                                // window order, so each row grows by exactly one
                                                                // cell per rendered combination.
                                                                TblCell td5 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(td5);
                                                                td5.text = HttpUtility.HtmlEncode(PubLstDoms8.PropPubStrDomText);
                                                                td5.attrs += "class='ClsDom'";
                                                                td5.DimCntr = Cntr;
                                                                #endregion

                                                                #region td6
                                                                TblCell td6 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(td6);
                                                                td6.text = HttpUtility.HtmlEncode(PubLstDoms7.PropPubStrDomText);
                                                                td6.attrs += "class='ClsDom'";
                                                                td6.DimCntr = Cntr;
                                                                #endregion

                                                                #region td7
                                                                TblCell td7 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(td7);
                                                                td7.text = HttpUtility.HtmlEncode(PubLstDoms6.PropPubStrDomText);
                                                                td7.attrs += "class='ClsDom'";
                                                                td7.DimCntr = Cntr;
                                                                #endregion

                                                                #region td8
                                                                TblCell td8 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(td8);
                                                                td8.text = HttpUtility.HtmlEncode(PubLstDoms5.PropPubStrDomText);
                                                                td8.attrs += "class='ClsDom'";
                                                                td8.DimCntr = Cntr;
                                                                #endregion

                                                                #region td9
                                                                // Row 8 takes the list 4 member. Because every
                                                                // rendered combination appends to all thirteen rows,
                                                                // the rows keep equal lengths, and the nth cell of
                                                                // each row belongs to the same column.
                                                                TblCell td9 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(td9);
                                                                td9.text = HttpUtility.HtmlEncode(PubLstDoms4.PropPubStrDomText);
                                                                td9.attrs += "class='ClsDom'";
                                                                td9.DimCntr = Cntr;
                                                                #endregion

                                                                #region td10
                                                                TblCell td10 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(td10);
                                                                td10.text = HttpUtility.HtmlEncode(PubLstDoms3.PropPubStrDomText);
                                                                td10.attrs += "class='ClsDom'";
                                                                td10.DimCntr = Cntr;
                                                                #endregion

                                                                #region td11
                                                                // Row 10 takes the list 2 member.
                                                                TblCell td11 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(td11);
                                                                td11.text = HttpUtility.HtmlEncode(PubLstDoms2.PropPubStrDomText);
                                                                td11.attrs += "class='ClsDom'";
                                                                td11.DimCntr = Cntr;
                                                                #endregion

                                                                #region td12
                                                                TblCell td12 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(td12);
                                                                td12.text = HttpUtility.HtmlEncode(PubLstDoms1.PropPubStrDomText);
                                                                td12.attrs += "class='ClsDom'";
                                                                td12.DimCntr = Cntr;
                                                                #endregion

                                                                #region td13
                                                                // The last row, index 12, takes the innermost list 0
                                                                // member. Row 12 is the cell that changes from one
                                                                // column to the next.
                                                                TblCell td13 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(12).LstTblCells.Add(td13);
                                                                // As in every row, the text is HTML-encoded display
                                                                // text, with no hidden data added below row 0.
                                                                td13.text = HttpUtility.HtmlEncode(PubLstDoms0.PropPubStrDomText);
                                                                td13.attrs += "class='ClsDom'";
                                                                td13.DimCntr = Cntr;
                                                                #endregion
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

            // Total receives the count of all combinations, not just the rendered window. For
            // example, with Start = 11, End = 20 and 45 combinations, ten columns are added and
            // Total becomes 45. When Start is larger than the count, no cells are added, but Total
            // is still set.
            objContBuild.Total = Cntr;
        }
        #endregion
    }
}
