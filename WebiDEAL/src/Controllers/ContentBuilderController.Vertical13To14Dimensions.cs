/*
 * Builds the column headings of a vertical table from 13 or 14 dimensions by walking every
 * combination of their selected members. Each method nests one loop per dimension. The last entry
 * of ArrLstDoms is the outermost loop and entry 0 is the innermost, so entry 0 changes fastest
 * from column to column. Every combination gets a 1-based ordinal. Only combinations whose ordinal
 * falls between objContBuild.Start and objContBuild.End add cells, with one cell per dimension
 * appended to the matching row of Tbl. After the walk, objContBuild.Total holds the count of all
 * combinations, not just the written ones, so a caller can show one page at a time by changing
 * Start and End and calling again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Text;
using CommonClass;
using TaxonomyLoader;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {


        /// <summary>
        /// Needs at least 13 entries in ArrLstDoms and at least 13 rows in Tbl.LstTblRows, or
        /// ElementAt throws ArgumentOutOfRangeException. Row k is filled from ArrLstDoms index 12 -
        /// k, so row 0 shows the slowest-changing dimension and row 12 the fastest. If any
        /// dimension has no selected member, no loop body runs, nothing is added and Total becomes
        /// 0. Cells are only appended, so rows already holding cells keep them and the new ones go
        /// after.
        /// </summary>
        public void CreateVertPriCombDim13(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counts every combination visited, including ones outside the window, so it ends as
            // the product of the selected counts. For example, selected counts 2 and 3 in two
            // dimensions with 1 in the other eleven give 6.
            int intDSCnt = 0;
            List<StringBuilder> ArrLst = new List<StringBuilder>();
            // Index 12 is the outermost loop and feeds row 0. Each Where is lazy and scans its
            // whole member list again every time an enclosing loop advances.
            foreach (ClsDoms objDomsDim0 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms objDomsDim1 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms objDomsDim2 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms objDomsDim3 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms objDomsDim4 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms objDomsDim5 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (ClsDoms objDomsDim6 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (ClsDoms objDomsDim7 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (ClsDoms objDomsDim8 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (ClsDoms objDomsDim9 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    foreach (ClsDoms objDomsDim10 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        foreach (ClsDoms objDomsDim11 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                        {
                                                            // Index 0 is the innermost loop and feeds row 12.
                                                            // With ArrLstDoms[0] selected {A,B}, ArrLstDoms[1]
                                                            // selected {X,Y} and one member elsewhere, the
                                                            // ordinals are 1=(X,A), 2=(X,B), 3=(Y,A), 4=(Y,B).
                                                            // Row 12 reads A,B,A,B and row 11 reads X,X,Y,Y.
                                                            foreach (ClsDoms objDomsDim12 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                            {
                                                                // The increment comes before the window checks so
                                                                // skipped combinations still count toward Total and
                                                                // later ordinals stay fixed no matter which page is
                                                                // requested.
                                                                ++intDSCnt;

                                                                // Start is inclusive. In the four-combination
                                                                // example, Start = 3 and End = 4 skip (X,A) and
                                                                // (X,B) and write only (Y,A) and (Y,B). Start at 0
                                                                // or 1 writes from the first combination.
                                                                if (intDSCnt < objContBuild.Start)
                                                                {
                                                                    continue;
                                                                }

                                                                // End is inclusive. The code uses continue here, not
                                                                // break, so the walk always visits every combination
                                                                // to finish the count, and the cost follows the full
                                                                // product even for a small page. If End is below
                                                                // Start, nothing is written but Total is still
                                                                // computed.
                                                                if (intDSCnt > objContBuild.End)
                                                                {
                                                                    continue;
                                                                }

                                                                // One new cell per row is made for each combination
                                                                // in the window, so all 13 rows grow by exactly one
                                                                // cell together and stay the same length as columns.
                                                                var objRw0 = new TblCell();
                                                                // Row 0 takes the member from the outermost loop.
                                                                // Its text therefore repeats across runs of adjacent
                                                                // columns as long as the product of the inner
                                                                // selected counts.
                                                                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(objRw0);
                                                                // Only the member's display text is copied into the
                                                                // cell. The ClsDoms object itself is not kept on the
                                                                // cell.
                                                                objRw0.text = objDomsDim0.PropPubStrDomText;
                                                                // += appends to whatever attrs already holds,
                                                                // without adding a separator. The class attribute is
                                                                // the only attribute this code sets.
                                                                objRw0.attrs += "class='ClsDom'";
                                                                // The same ordinal goes on every row's cell for this
                                                                // combination, so the cells of one column can be
                                                                // matched across rows by DimCntr, not just by
                                                                // position.
                                                                objRw0.DimCntr = intDSCnt;

                                                                var objRw1 = new TblCell();
                                                                // Row 1 is filled from ArrLstDoms index 11, the
                                                                // second loop from the outside.
                                                                Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(objRw1);
                                                                objRw1.text = objDomsDim1.PropPubStrDomText;
                                                                objRw1.attrs += "class='ClsDom'";
                                                                objRw1.DimCntr = intDSCnt;

                                                                var objRw2 = new TblCell();
                                                                // Each row index plus its source list index always
                                                                // adds up to 12, which is what pairs each dimension
                                                                // with its row.
                                                                Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(objRw2);
                                                                objRw2.text = objDomsDim2.PropPubStrDomText;
                                                                objRw2.attrs += "class='ClsDom'";
                                                                objRw2.DimCntr = intDSCnt;

                                                                var objRw3 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(objRw3);
                                                                objRw3.text = objDomsDim3.PropPubStrDomText;
                                                                objRw3.attrs += "class='ClsDom'";
                                                                objRw3.DimCntr = intDSCnt;

                                                                var objRw4 = new TblCell();
                                                                // The middle rows follow the same pattern: text from
                                                                // the member picked by the loop at that depth, the
                                                                // same class attribute, and the shared ordinal.
                                                                Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(objRw4);
                                                                objRw4.text = objDomsDim4.PropPubStrDomText;
                                                                objRw4.attrs += "class='ClsDom'";
                                                                objRw4.DimCntr = intDSCnt;

                                                                var objRw5 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(objRw5);
                                                                objRw5.text = objDomsDim5.PropPubStrDomText;
                                                                objRw5.attrs += "class='ClsDom'";
                                                                objRw5.DimCntr = intDSCnt;

                                                                var objRw6 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(objRw6);
                                                                objRw6.text = objDomsDim6.PropPubStrDomText;
                                                                objRw6.attrs += "class='ClsDom'";
                                                                objRw6.DimCntr = intDSCnt;

                                                                var objRw7 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(objRw7);
                                                                objRw7.text = objDomsDim7.PropPubStrDomText;
                                                                objRw7.attrs += "class='ClsDom'";
                                                                objRw7.DimCntr = intDSCnt;

                                                                var objRw8 = new TblCell();
                                                                // Row 8 takes ArrLstDoms index 4, so its text
                                                                // changes every time the product of the selected
                                                                // counts of indices 0 to 3 is passed.
                                                                Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(objRw8);
                                                                objRw8.text = objDomsDim8.PropPubStrDomText;
                                                                objRw8.attrs += "class='ClsDom'";
                                                                objRw8.DimCntr = intDSCnt;

                                                                var objRw9 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(objRw9);
                                                                objRw9.text = objDomsDim9.PropPubStrDomText;
                                                                objRw9.attrs += "class='ClsDom'";
                                                                objRw9.DimCntr = intDSCnt;

                                                                var objRw10 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(objRw10);
                                                                objRw10.text = objDomsDim10.PropPubStrDomText;
                                                                objRw10.attrs += "class='ClsDom'";
                                                                objRw10.DimCntr = intDSCnt;

                                                                var objRw11 = new TblCell();
                                                                // Row 11 is filled from ArrLstDoms index 1. Its text
                                                                // changes once per full pass over the selected
                                                                // members of index 0.
                                                                Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(objRw11);
                                                                objRw11.text = objDomsDim11.PropPubStrDomText;
                                                                objRw11.attrs += "class='ClsDom'";
                                                                objRw11.DimCntr = intDSCnt;

                                                                var objRw12 = new TblCell();
                                                                // The last row is filled from ArrLstDoms index 0, so
                                                                // its text changes on every column.
                                                                Tbl.LstTblRows.ElementAt(12).LstTblCells.Add(objRw12);
                                                                objRw12.text = objDomsDim12.PropPubStrDomText;
                                                                objRw12.attrs += "class='ClsDom'";
                                                                objRw12.DimCntr = intDSCnt;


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
            // Total is set on every call, even when the window wrote nothing. It is the full
            // combination count, so it can be larger than the number of cells just added to a row.
            objContBuild.Total = intDSCnt;
        }
        /// <summary>
        /// Same walk as the 13-dimension method with one more nesting level. It needs at least 14
        /// entries in ArrLstDoms and 14 rows in Tbl, and row k is filled from ArrLstDoms index 13 -
        /// k. With selected counts 2, 2 and 3 in three dimensions and 1 in the rest, there are 12
        /// combinations. Start = 5 and End = 8 add four cells to each of the 14 rows, and Total is
        /// 12.
        /// </summary>
        public void CreateVertPriCombDim14(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Ordinal of the current combination across all fourteen loops, starting from 1 at the
            // first one visited.
            int intDSCnt = 0;
            List<StringBuilder> ArrLst = new List<StringBuilder>();
            // Index 13 is the outermost loop and feeds row 0, the slowest-changing row.
            foreach (ClsDoms objDomsDim0 in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms objDomsDim1 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms objDomsDim2 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms objDomsDim3 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms objDomsDim4 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms objDomsDim5 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    // The loop variable number is the row index and 13 minus it is
                                    // the list index. Here objDomsDim6 iterates ArrLstDoms index 7
                                    // and fills row 6.
                                    foreach (ClsDoms objDomsDim6 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (ClsDoms objDomsDim7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (ClsDoms objDomsDim8 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (ClsDoms objDomsDim9 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    foreach (ClsDoms objDomsDim10 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        foreach (ClsDoms objDomsDim11 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                        {
                                                            foreach (ClsDoms objDomsDim12 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                            {
                                                                // Index 0 is the innermost loop and feeds row 13. If
                                                                // its selection is empty, no cell is made anywhere
                                                                // and Total stays 0.
                                                                foreach (ClsDoms objDomsDim13 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                                {
                                                                    // Incremented for every combination so the ordinals
                                                                    // line up with those of any earlier or later page
                                                                    // over the same selections.
                                                                    ++intDSCnt;

                                                                    // Combinations before Start are counted but not
                                                                    // written.
                                                                    if (intDSCnt < objContBuild.Start)
                                                                    {
                                                                        continue;
                                                                    }

                                                                    // Combinations after End still run the count to the
                                                                    // end because continue keeps the loops going, so
                                                                    // Total is complete.
                                                                    if (intDSCnt > objContBuild.End)
                                                                    {
                                                                        continue;
                                                                    }

                                                                    // Fourteen cells are appended per written
                                                                    // combination, one to each of rows 0 to 13.
                                                                    var objRw0 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(objRw0);
                                                                    objRw0.text = objDomsDim0.PropPubStrDomText;
                                                                    // Every cell gets the same class attribute, appended
                                                                    // to any attrs the new cell starts with.
                                                                    objRw0.attrs += "class='ClsDom'";
                                                                    // Shared ordinal for all fourteen cells of this
                                                                    // column.
                                                                    objRw0.DimCntr = intDSCnt;

                                                                    var objRw1 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(objRw1);
                                                                    objRw1.text = objDomsDim1.PropPubStrDomText;
                                                                    objRw1.attrs += "class='ClsDom'";
                                                                    objRw1.DimCntr = intDSCnt;

                                                                    var objRw2 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(objRw2);
                                                                    objRw2.text = objDomsDim2.PropPubStrDomText;
                                                                    objRw2.attrs += "class='ClsDom'";
                                                                    objRw2.DimCntr = intDSCnt;

                                                                    var objRw3 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(objRw3);
                                                                    objRw3.text = objDomsDim3.PropPubStrDomText;
                                                                    objRw3.attrs += "class='ClsDom'";
                                                                    objRw3.DimCntr = intDSCnt;

                                                                    var objRw4 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(objRw4);
                                                                    objRw4.text = objDomsDim4.PropPubStrDomText;
                                                                    objRw4.attrs += "class='ClsDom'";
                                                                    objRw4.DimCntr = intDSCnt;

                                                                    var objRw5 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(objRw5);
                                                                    objRw5.text = objDomsDim5.PropPubStrDomText;
                                                                    objRw5.attrs += "class='ClsDom'";
                                                                    objRw5.DimCntr = intDSCnt;

                                                                    var objRw6 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(objRw6);
                                                                    objRw6.text = objDomsDim6.PropPubStrDomText;
                                                                    objRw6.attrs += "class='ClsDom'";
                                                                    objRw6.DimCntr = intDSCnt;

                                                                    var objRw7 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(objRw7);
                                                                    objRw7.text = objDomsDim7.PropPubStrDomText;
                                                                    objRw7.attrs += "class='ClsDom'";
                                                                    objRw7.DimCntr = intDSCnt;

                                                                    var objRw8 = new TblCell();
                                                                    // Row 8 takes ArrLstDoms index 5 here, one higher
                                                                    // than in the 13-dimension method, because the index
                                                                    // offset is 13 rather than 12.
                                                                    Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(objRw8);
                                                                    objRw8.text = objDomsDim8.PropPubStrDomText;
                                                                    objRw8.attrs += "class='ClsDom'";
                                                                    objRw8.DimCntr = intDSCnt;

                                                                    var objRw9 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(objRw9);
                                                                    objRw9.text = objDomsDim9.PropPubStrDomText;
                                                                    objRw9.attrs += "class='ClsDom'";
                                                                    objRw9.DimCntr = intDSCnt;

                                                                    var objRw10 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(objRw10);
                                                                    objRw10.text = objDomsDim10.PropPubStrDomText;
                                                                    objRw10.attrs += "class='ClsDom'";
                                                                    objRw10.DimCntr = intDSCnt;

                                                                    var objRw11 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(objRw11);
                                                                    objRw11.text = objDomsDim11.PropPubStrDomText;
                                                                    objRw11.attrs += "class='ClsDom'";
                                                                    objRw11.DimCntr = intDSCnt;

                                                                    var objRw12 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(12).LstTblCells.Add(objRw12);
                                                                    objRw12.text = objDomsDim12.PropPubStrDomText;
                                                                    objRw12.attrs += "class='ClsDom'";
                                                                    objRw12.DimCntr = intDSCnt;

                                                                    var objRw13 = new TblCell();
                                                                    // Row 13 exists only in this method. A Tbl with only
                                                                    // 13 rows makes ElementAt throw at this step, after
                                                                    // the first thirteen cells of the column were
                                                                    // already added.
                                                                    Tbl.LstTblRows.ElementAt(13).LstTblCells.Add(objRw13);
                                                                    objRw13.text = objDomsDim13.PropPubStrDomText;
                                                                    objRw13.attrs += "class='ClsDom'";
                                                                    objRw13.DimCntr = intDSCnt;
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
            // Same rule as the 13-dimension method: the product of all fourteen selected counts,
            // whatever Start and End were.
            objContBuild.Total = intDSCnt;
        }

    }
}
