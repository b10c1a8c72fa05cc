/*
 * Lays out, as horizontal table rows, every combination that takes one selected entry from each of
 * 9, 10 or 11 dimension lists. Each method nests one foreach per dimension, with the highest list
 * index in the outer loop and list 0 in the innermost loop, and numbers the combinations from 1.
 * Only combinations whose number falls between the builder's Start and End become a TblRow, which
 * is appended to the shared Tbl. After the loops, the builder's Total holds the count of all
 * combinations, not just the rows built, so Start and End pick a window while Total still reports
 * the full size. The three methods differ only in how many dimensions they read and how many cells
 * they write.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Xml.XPath;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {

        /// <summary>
        /// Needs at least nine entries in ArrLstDoms. ElementAt throws ArgumentOutOfRangeException
        /// for a shorter list, and entries after index 8 are ignored. Rows are appended to
        /// Tbl.LstTblRows without clearing it, and objContBuild.Total is overwritten. Example: with
        /// 3, 2 and 1 selected entries in three of the lists and 1 in each of the other six, 6
        /// combinations exist; with Start 2 and End 4 the method adds rows 2, 3 and 4 and sets
        /// Total to 6.
        /// </summary>
        public void CreateHoriPriCombDim9(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            #region Var
            // Running 1-based number of the current combination. It counts every combination,
            // including those skipped outside the Start to End window, and its final value is
            // stored in Total.
            int intCntr = 0;
            #endregion
            #region Generation Loop Processor
            // The outermost loop walks dimension 8, so its entry changes slowest and lands in the
            // first cell of each row. Only entries with PropPubBoolIsSelected true take part. If
            // any of the nine lists has no selected entry, no loop body runs, no row is added and
            // Total becomes 0.
            foreach (ClsDoms a in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
            {
                // Each inner Where is enumerated again for every entry of the loops around it, so
                // the selection filter on a list runs once per combination of the outer
                // dimensions.
                foreach (ClsDoms b in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                {
                    foreach (ClsDoms c in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                    {
                        foreach (ClsDoms d in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                        {
                            foreach (ClsDoms e in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                            {
                                foreach (ClsDoms f in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                {
                                    foreach (ClsDoms g in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                    {
                                        foreach (ClsDoms h in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                        {
                                            // The innermost loop walks dimension 0, which varies
                                            // fastest. With two selected entries per list,
                                            // combinations 1 and 2 share cells one to eight and
                                            // differ only in cell nine.
                                            foreach (ClsDoms i in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                            {
                                                // The counter is incremented before the window
                                                // check, so the first combination is 1 and a Start
                                                // of 1 includes it. A Start of 0 or less behaves the
                                                // same as 1.
                                                intCntr++;
                                                //-----------------------Generation Tbl start end
                                                if (intCntr < objContBuild.Start)
                                                    continue;
                                                // Past End the loop keeps running and counting
                                                // instead of breaking, which lets Total reach the
                                                // full product. If Start is greater than End, no row
                                                // is added at all.
                                                if (intCntr > objContBuild.End)
                                                    continue;
                                                //-----------------------Generation Tbl start end
                                                TblRow TRow = new TblRow();
                                                // The row joins the table before its cells are
                                                // filled. It is the same object, so cells added
                                                // afterwards still appear in Tbl.
                                                Tbl.LstTblRows.Add(TRow);
                                                // Cells are added in loop order from outermost to
                                                // innermost, so cell one holds the text of dimension
                                                // 8 and cell nine that of dimension 0.
                                                TblCell TCell = new TblCell();
                                                TRow.LstTblCells.Add(TCell);
                                                TCell.text = a.PropPubStrDomText;
                                                // Appended with +=, so the class attribute is added
                                                // after whatever attrs already holds on a new
                                                // TblCell.
                                                TCell.attrs += "class='ClsDom'";
                                                // Every cell of the row carries the same combination
                                                // number. This lets any cell be traced back to its
                                                // position in the full product, even though the row
                                                // list only holds the window.
                                                TCell.DimCntr = intCntr;
                                                TblCell TCell2 = new TblCell();
                                                TRow.LstTblCells.Add(TCell2);
                                                TCell2.text = b.PropPubStrDomText;
                                                TCell2.attrs += "class='ClsDom'";
                                                TCell2.DimCntr = intCntr;
                                                TblCell TCell3 = new TblCell();
                                                TRow.LstTblCells.Add(TCell3);
                                                TCell3.text = c.PropPubStrDomText;
                                                TCell3.attrs += "class='ClsDom'";
                                                TCell3.DimCntr = intCntr;
                                                TblCell TCell4 = new TblCell();
                                                TRow.LstTblCells.Add(TCell4);
                                                TCell4.text = d.PropPubStrDomText;
                                                TCell4.attrs += "class='ClsDom'";
                                                TCell4.DimCntr = intCntr;
                                                TblCell TCell5 = new TblCell();
                                                TRow.LstTblCells.Add(TCell5);
                                                TCell5.text = e.PropPubStrDomText;
                                                TCell5.attrs += "class='ClsDom'";
                                                TCell5.DimCntr = intCntr;
                                                TblCell TCell6 = new TblCell();
                                                TRow.LstTblCells.Add(TCell6);
                                                TCell6.text = f.PropPubStrDomText;
                                                TCell6.attrs += "class='ClsDom'";
                                                TCell6.DimCntr = intCntr;
                                                TblCell TCell7 = new TblCell();
                                                TRow.LstTblCells.Add(TCell7);
                                                TCell7.text = g.PropPubStrDomText;
                                                TCell7.attrs += "class='ClsDom'";
                                                TCell7.DimCntr = intCntr;
                                                TblCell TCell8 = new TblCell();
                                                TRow.LstTblCells.Add(TCell8);
                                                TCell8.text = h.PropPubStrDomText;
                                                TCell8.attrs += "class='ClsDom'";
                                                TCell8.DimCntr = intCntr;
                                                TblCell TCell9 = new TblCell();
                                                TRow.LstTblCells.Add(TCell9);
                                                // Last cell, taken from dimension 0, the innermost
                                                // loop variable.
                                                TCell9.text = i.PropPubStrDomText;
                                                TCell9.attrs += "class='ClsDom'";
                                                TCell9.DimCntr = intCntr;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Set once after the loops with the count of every combination, not the number of rows
            // added. With 2 selected entries in each of 9 lists it is 512, whatever Start and End
            // are.
            objContBuild.Total = intCntr;
            #endregion
        }


        /// <summary>
        /// Same procedure as the nine-dimension version, reading ArrLstDoms indexes 9 down to 0 and
        /// writing ten cells per row. At least ten entries are needed for ElementAt(9) to succeed.
        /// With 2 selected entries per list, Total becomes 1024.
        /// </summary>
        public void CreateHoriPriCombDim10(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        { 
            #region Var
            // Counts every ten-way combination from 1 upward, whether or not it falls inside the
            // window.
            int intCntr = 0;
            #endregion
            #region Generation Loop Processor
            // Dimension 9 is outermost and feeds the first cell. An empty selection in any of the
            // ten lists leaves the table unchanged and Total at 0.
            foreach (ClsDoms a in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
            {
                foreach (ClsDoms b in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                {
                    foreach (ClsDoms c in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                    {
                        foreach (ClsDoms d in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                        {
                            foreach (ClsDoms e in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                            {
                                foreach (ClsDoms f in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                {
                                    foreach (ClsDoms g in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                    {
                                        foreach (ClsDoms h in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                        {
                                            foreach (ClsDoms i in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                            {
                                                // Dimension 0 varies fastest and supplies the tenth
                                                // cell.
                                                foreach (ClsDoms j in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                                {
                                                    intCntr++;
                                                    //-----------------------Generation Tbl start end
                                                    if (intCntr < objContBuild.Start)
                                                        continue;
                                                    // Combinations after End are still counted, so Total
                                                    // reports the whole product.
                                                    if (intCntr > objContBuild.End)
                                                        continue;
                                                    //-----------------------Generation Tbl start end
                                                    TblRow TRow = new TblRow();
                                                    // Only rows numbered Start through End are added.
                                                    // With Start 11 and End 20, exactly ten rows are
                                                    // appended, carrying DimCntr 11 to 20.
                                                    Tbl.LstTblRows.Add(TRow);
                                                    TblCell TCell = new TblCell();
                                                    TRow.LstTblCells.Add(TCell);
                                                    // First cell takes the text of the outermost entry,
                                                    // from dimension 9.
                                                    TCell.text = a.PropPubStrDomText;
                                                    TCell.attrs += "class='ClsDom'";
                                                    TCell.DimCntr = intCntr;
                                                    TblCell TCell2 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell2);
                                                    TCell2.text = b.PropPubStrDomText;
                                                    TCell2.attrs += "class='ClsDom'";
                                                    TCell2.DimCntr = intCntr;
                                                    TblCell TCell3 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell3);
                                                    TCell3.text = c.PropPubStrDomText;
                                                    TCell3.attrs += "class='ClsDom'";
                                                    TCell3.DimCntr = intCntr;
                                                    TblCell TCell4 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell4);
                                                    TCell4.text = d.PropPubStrDomText;
                                                    TCell4.attrs += "class='ClsDom'";
                                                    TCell4.DimCntr = intCntr;
                                                    TblCell TCell5 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell5);
                                                    TCell5.text = e.PropPubStrDomText;
                                                    TCell5.attrs += "class='ClsDom'";
                                                    TCell5.DimCntr = intCntr;
                                                    TblCell TCell6 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell6);
                                                    TCell6.text = f.PropPubStrDomText;
                                                    TCell6.attrs += "class='ClsDom'";
                                                    TCell6.DimCntr = intCntr;
                                                    TblCell TCell7 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell7);
                                                    TCell7.text = g.PropPubStrDomText;
                                                    TCell7.attrs += "class='ClsDom'";
                                                    TCell7.DimCntr = intCntr;
                                                    TblCell TCell8 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell8);
                                                    TCell8.text = h.PropPubStrDomText;
                                                    TCell8.attrs += "class='ClsDom'";
                                                    TCell8.DimCntr = intCntr;
                                                    TblCell TCell9 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell9);
                                                    TCell9.text = i.PropPubStrDomText;
                                                    TCell9.attrs += "class='ClsDom'";
                                                    TCell9.DimCntr = intCntr;
                                                    TblCell TCell10 = new TblCell();
                                                    TRow.LstTblCells.Add(TCell10);
                                                    // The tenth cell gets the innermost entry. Like the
                                                    // others, it is tagged with class ClsDom and the
                                                    // shared combination number.
                                                    TCell10.text = j.PropPubStrDomText;
                                                    TCell10.attrs += "class='ClsDom'";
                                                    TCell10.DimCntr = intCntr;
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
            // Total is the full ten-dimension product, overwriting any earlier value on the
            // builder.
            objContBuild.Total = intCntr;
            #endregion
        }

        /// <summary>
        /// Eleven-dimension variant: ArrLstDoms needs at least eleven entries, indexes 10 down to 0
        /// feed cells one to eleven, and rows are built only for combination numbers from Start to
        /// End. The count multiplies across eleven lists, so even 2 selected entries each gives
        /// 2048 combinations. Every one of them is visited to compute Total, even when the window
        /// is small.
        /// </summary>
        public void CreateHoriPriCombDim11(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            #region Var
            // Shared by the window check, the DimCntr of each cell and the final Total.
            int intCntr = 0;
            #endregion
            #region Generation Loop Processor
            // Dimension 10 changes slowest, and its text fills the first cell of each row.
            foreach (ClsDoms a in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
            {
                foreach (ClsDoms b in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                {
                    foreach (ClsDoms c in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                    {
                        foreach (ClsDoms d in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                        {
                            foreach (ClsDoms e in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                            {
                                foreach (ClsDoms f in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                {
                                    foreach (ClsDoms g in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                    {
                                        foreach (ClsDoms h in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                        {
                                            foreach (ClsDoms i in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                            {
                                                foreach (ClsDoms j in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                                {
                                                    // Innermost dimension 0 changes on every step. If
                                                    // that list has only one selected entry, the
                                                    // eleventh cell stays the same across all rows.
                                                    foreach (ClsDoms k in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected == true))
                                                    {
                                                        intCntr++;
                                                        //-----------------------Generation Tbl start end
                                                        if (intCntr < objContBuild.Start)
                                                            continue;
                                                        // Skipping rather than breaking keeps counting past
                                                        // End, so the loops end only after every combination
                                                        // has been numbered.
                                                        if (intCntr > objContBuild.End)
                                                            continue;
                                                        //-----------------------Generation Tbl start end
                                                        TblRow TRow = new TblRow();
                                                        // Rows are appended to any rows Tbl already holds.
                                                        // Numbering restarts at 1 on each call, so two calls
                                                        // into the same table can produce rows with equal
                                                        // DimCntr values.
                                                        Tbl.LstTblRows.Add(TRow);
                                                        TblCell TCell = new TblCell();
                                                        TRow.LstTblCells.Add(TCell);
                                                        // First cell takes the text of the outermost entry,
                                                        // from dimension 10.
                                                        TCell.text = a.PropPubStrDomText;
                                                        TCell.attrs += "class='ClsDom'";
                                                        TCell.DimCntr = intCntr;
                                                        TblCell TCell2 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell2);
                                                        TCell2.text = b.PropPubStrDomText;
                                                        TCell2.attrs += "class='ClsDom'";
                                                        TCell2.DimCntr = intCntr;
                                                        TblCell TCell3 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell3);
                                                        TCell3.text = c.PropPubStrDomText;
                                                        TCell3.attrs += "class='ClsDom'";
                                                        TCell3.DimCntr = intCntr;
                                                        TblCell TCell4 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell4);
                                                        TCell4.text = d.PropPubStrDomText;
                                                        TCell4.attrs += "class='ClsDom'";
                                                        TCell4.DimCntr = intCntr;
                                                        TblCell TCell5 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell5);
                                                        TCell5.text = e.PropPubStrDomText;
                                                        TCell5.attrs += "class='ClsDom'";
                                                        TCell5.DimCntr = intCntr;
                                                        TblCell TCell6 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell6);
                                                        TCell6.text = f.PropPubStrDomText;
                                                        TCell6.attrs += "class='ClsDom'";
                                                        TCell6.DimCntr = intCntr;
                                                        TblCell TCell7 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell7);
                                                        TCell7.text = g.PropPubStrDomText;
                                                        TCell7.attrs += "class='ClsDom'";
                                                        TCell7.DimCntr = intCntr;
                                                        TblCell TCell8 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell8);
                                                        TCell8.text = h.PropPubStrDomText;
                                                        TCell8.attrs += "class='ClsDom'";
                                                        TCell8.DimCntr = intCntr;
                                                        TblCell TCell9 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell9);
                                                        TCell9.text = i.PropPubStrDomText;
                                                        TCell9.attrs += "class='ClsDom'";
                                                        TCell9.DimCntr = intCntr;
                                                        TblCell TCell10 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell10);
                                                        TCell10.text = j.PropPubStrDomText;
                                                        TCell10.attrs += "class='ClsDom'";
                                                        TCell10.DimCntr = intCntr;
                                                        TblCell TCell11 = new TblCell();
                                                        TRow.LstTblCells.Add(TCell11);
                                                        // Eleventh and last cell, taken from dimension 0.
                                                        TCell11.text = k.PropPubStrDomText;
                                                        TCell11.attrs += "class='ClsDom'";
                                                        TCell11.DimCntr = intCntr;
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
            // Reports the full count of combinations to the caller. For example, 3 selected
            // entries in list 0 and 1 in each of the other ten give a Total of 3, and with Start 1
            // and End 2 the table gets two rows.
            objContBuild.Total = intCntr;
            #endregion
        }
    }
}
