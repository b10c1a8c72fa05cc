/*
 * Builds one page of HTML table rows, one row for each combination of selected members drawn from
 * fourteen member lists, with the lists nested as loops from list 13 (outermost) down to list 0
 * (innermost). A running counter numbers every combination in that nesting order, and a row is
 * emitted only when its number falls within the inclusive window objContBuild.Start to
 * objContBuild.End. Each emitted row gets fourteen cells in list order 13 down to 0, and the first
 * cell also carries a hidden input that encodes the whole combination. After the loops,
 * objContBuild.Total holds the count of all combinations, not just those on the page.
 */
#region Namespaces

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;

#endregion


namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        /// <summary>
        /// Function to generate dimension mapping Priority Combination 14 content type
        /// </summary>
        public void CreateHoriPriCombDim14(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // One-based position of the current combination across the full enumeration. It is
            // incremented before the window checks, so combinations outside the page are still
            // counted. Its final value is the product of the selected counts of all fourteen
            // lists. The ref arguments are only mutated through their members here and are never
            // reassigned.
            int intLoopCnt = 0;

            // ElementAt(13) needs ArrLstDoms to hold at least fourteen entries, otherwise it
            // throws. Each loop keeps only members whose PropPubBoolIsSelected is true, so if any
            // list has no selected member no rows are built and Total ends as 0.
            foreach (ClsDoms clsdom13 in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (ClsDoms clsdom12 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (ClsDoms clsdom11 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (ClsDoms clsdom10 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (ClsDoms clsdom9 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (ClsDoms clsdom8 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    foreach (ClsDoms clsdom7 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {
                                        foreach (ClsDoms clsdom6 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        {
                                            foreach (ClsDoms clsdom5 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                            {
                                                foreach (ClsDoms clsdom4 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                {
                                                    foreach (ClsDoms clsdom3 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                    {
                                                        foreach (ClsDoms clsdom2 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                        {
                                                            foreach (ClsDoms clsdom1 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                            {
                                                                // List 0 is innermost, so it varies fastest.
                                                                // Example: if list 0 has 3 selected members, list 1
                                                                // has 2 and every other list has 1, counts 1 to 3
                                                                // pair list 1's first member with list 0's three
                                                                // members, and counts 4 to 6 pair list 1's second
                                                                // member with them.
                                                                foreach (ClsDoms clsdom0 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                {
                                                                    intLoopCnt++;
                                                                    // Both bounds are inclusive. For example, Start = 11
                                                                    // and End = 20 yields the ten rows for counts 11
                                                                    // through 20. Skipped combinations use continue
                                                                    // rather than leaving the loops, so the enumeration
                                                                    // runs to the end and the counter reaches the full
                                                                    // total needed at the bottom.
                                                                    if (intLoopCnt < objContBuild.Start)
                                                                        continue;
                                                                    if (intLoopCnt > objContBuild.End)
                                                                        continue;
                                                                    // The row is attached to the table before its cells
                                                                    // are filled. Because the row is the same object,
                                                                    // cells added to it afterwards still show up in the
                                                                    // table.
                                                                    TblRow row = new TblRow();
                                                                    Tbl.LstTblRows.Add(row);

                                                                    TblCell cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    // The first cell shows list 13's member text,
                                                                    // followed by the hidden input for the row.
                                                                    cell.text = clsdom13.PropPubStrDomText;
                                                                    // The id suffix is the global count, so it is unique
                                                                    // across pages. The value joins fourteen segments
                                                                    // with "||" in list order 13 down to 0, matching the
                                                                    // cell order. Each segment is "dimension~member".
                                                                    // When that list's PropPubBoolIsTypeDim is true, "@"
                                                                    // plus the member's display text is appended. For
                                                                    // example, dimension X, member 1 and text Red give
                                                                    // "X~1@Red" if the flag is set and "X~1" otherwise.
                                                                    // The whole value is HTML-encoded once, so quotes or
                                                                    // angle brackets in the parts cannot end the
                                                                    // attribute early.
                                                                    cell.text += "<input type='hidden' id='HidDimDom_" + intLoopCnt + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(13).PropPubStrDim + "~" + clsdom13.PropPubStrDom + (ArrLstDoms.ElementAt(13).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom13.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(12).PropPubStrDim + "~" + clsdom12.PropPubStrDom + (ArrLstDoms.ElementAt(12).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom12.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(11).PropPubStrDim + "~" + clsdom11.PropPubStrDom + (ArrLstDoms.ElementAt(11).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom11.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + clsdom10.PropPubStrDom + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom10.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + clsdom9.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom9.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + clsdom8.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom8.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + clsdom7.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom7.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + clsdom6.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom6.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + clsdom5.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom5.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + clsdom4.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom4.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + clsdom3.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom3.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + clsdom2.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom2.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + clsdom1.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom1.PropPubStrDomText) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + clsdom0.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim == false ? string.Empty : "@" + clsdom0.PropPubStrDomText)) + "' />";
                                                                    // Every cell in the row gets the same class, and
                                                                    // DimCntr is set to the row's count. This ties each
                                                                    // cell back to its hidden input through the shared
                                                                    // number.
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    // Reassigning the local variable does not affect the
                                                                    // cell already added, because the row still holds
                                                                    // that reference. This cell and the twelve that
                                                                    // follow carry only display text, with no hidden
                                                                    // input.
                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    // Second column: list 12's member text.
                                                                    cell.text = clsdom12.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    // The pattern repeats, with each block taking the
                                                                    // next lower list, so column n + 1 shows list 13 -
                                                                    // n.
                                                                    cell.text = clsdom11.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom10.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom9.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom8.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom7.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom6.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom5.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom4.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom3.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom2.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    cell.text = clsdom1.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    cell.DimCntr = intLoopCnt;

                                                                    cell = new TblCell();
                                                                    row.LstTblCells.Add(cell);
                                                                    // The last column is list 0, the member that changes
                                                                    // from one row to the next within a page.
                                                                    cell.text = clsdom0.PropPubStrDomText;
                                                                    cell.attrs += "class='ClsDom'";
                                                                    // As in every other block, DimCntr repeats the row's
                                                                    // count so all fourteen cells of one row share a
                                                                    // single number.
                                                                    cell.DimCntr = intLoopCnt;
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
            // Total is the size of the whole product, independent of the window, so a caller can
            // work out page counts. If Start is greater than this value, the table gets no rows
            // but Total is still set.
            objContBuild.Total = intLoopCnt;
        }
    }
}
