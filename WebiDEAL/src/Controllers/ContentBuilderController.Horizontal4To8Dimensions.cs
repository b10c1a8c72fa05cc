/*
 * Lays out a table row by row for four to eight dimensions, one method per dimension count,
 * placing every dimension as its own column. Each method nests one loop per dimension over that
 * dimension's selected items, outermost on the last list entry and innermost on the first, so each
 * pass through the innermost body is one combination. A single running counter numbers all
 * combinations in that order. Only combinations numbered from objContBuild.Start to
 * objContBuild.End become rows in Tbl. The full combination count is written back to
 * objContBuild.Total, whether or not any row was added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using CommonClass;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Web.UI;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net.Mail;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    //Controller for creating reports from the Excel sheets based on the selected parameters from the View
    //This includes all the input from the user
    public partial class ContentBuilderController : Controller
    {

        //To create table for all dimension where all the dimensions are horizontal i.e. in the columns
        public void CreateHoriPriCombDim4(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {

            // Numbers every combination from 1, including those outside the Start to End window.
            // By the end it equals the product of the four dimensions' selected item counts.
            int intRowCntr = 0;
            List<StringBuilder> LstOuterSB = new List<StringBuilder>();

            // The outermost loop reads list entry 3, so ArrLstDoms needs at least four entries or
            // ElementAt throws ArgumentOutOfRangeException; entries past index 3 are ignored. Only
            // items whose PropPubBoolIsSelected is true take part. The Where filter is lazy, so it
            // runs again each time an inner loop starts.
            foreach (ClsDoms AClsDoms in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms BClsDoms in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms CClsDoms in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        // Index 0 is the innermost loop, so the first dimension changes fastest.
                        // With A1, A2 selected at index 3, D1, D2 at index 0 and one item
                        // elsewhere, the order is (A1,D1), (A1,D2), (A2,D1), (A2,D2).
                        foreach (ClsDoms DClsDoms in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            // Incremented before the window test, so skipped combinations still
                            // use up a number and later rows keep their place in the full order.
                            intRowCntr = intRowCntr + 1;

                            // Start and End are inclusive 1-based positions. With three selected
                            // items in each of the four dimensions there are 81 combinations, and
                            // Start=11, End=20 gives ten rows numbered 11 through 20.
                            if (intRowCntr < objContBuild.Start)
                            {
                                continue;
                            }
                            // The loops use continue, not break, so they run past End to finish
                            // counting, and Total below is the full count rather than the number
                            // of rows added.
                            if (intRowCntr > objContBuild.End)
                            {
                                continue;
                            }

                            // The row is added to the table before its cells are filled; since it
                            // is an object reference, the cells added next still show in the
                            // table. New rows go after any already in Tbl.LstTblRows, which is
                            // never cleared here.
                            TblRow objRow = new TblRow();
                            Tbl.LstTblRows.Add(objRow);

                            // Cells follow loop order, outermost first, so the first cell shows
                            // the item from list entry 3 and the fourth cell the item from entry
                            // 0.
                            TblCell DimTd = new TblCell();
                            objRow.LstTblCells.Add(DimTd);
                            DimTd.text = AClsDoms.PropPubStrDomText;

                            DimTd.attrs += "class='ClsDom'";
                            // All cells of a row carry the same DimCntr, the combination's
                            // position in the full order rather than within the current window.
                            DimTd.DimCntr = intRowCntr;

                            TblCell DimTd2 = new TblCell();
                            objRow.LstTblCells.Add(DimTd2);
                            DimTd2.text = BClsDoms.PropPubStrDomText;

                            DimTd2.attrs += "class='ClsDom'";
                            DimTd2.DimCntr = intRowCntr;

                            TblCell DimTd3 = new TblCell();
                            objRow.LstTblCells.Add(DimTd3);
                            DimTd3.text = CClsDoms.PropPubStrDomText;

                            DimTd3.attrs += "class='ClsDom'";
                            DimTd3.DimCntr = intRowCntr;

                            TblCell DimTd4 = new TblCell();
                            objRow.LstTblCells.Add(DimTd4);
                            DimTd4.text = DClsDoms.PropPubStrDomText;

                            DimTd4.attrs += "class='ClsDom'";
                            DimTd4.DimCntr = intRowCntr;
                        }
                    }
                }
            }

            // Set even when no row was added. If any dimension has no selected item, the counter
            // is never reached and Total is 0. If Start is above End, no rows are added but Total
            // still holds the full count.
            objContBuild.Total = intRowCntr;
        }
                
        //To create table for all dimension where all the dimensions are horizontal i.e. in the columns
        public void CreateHoriPriCombDim5(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Same counting scheme as the four-dimension version, with five nested loops. The
            // counter ends at the product of the five selected counts.
            int intRowCntr = 0;
            List<StringBuilder> LstOuterSB = new List<StringBuilder>();

            // Reads list entry 4 first, so ArrLstDoms needs at least five entries; index 0 is the
            // innermost loop and changes fastest.
            foreach (ClsDoms AClsDoms in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms BClsDoms in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms CClsDoms in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms DClsDoms in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms EClsDoms in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                // Counted before the window test. With two selected items in each
                                // of the five dimensions there are 32 combinations. Start=1 and
                                // End=10 add the first ten as rows, and the loops still run
                                // through all 32.
                                intRowCntr = intRowCntr + 1;

                                if (intRowCntr < objContBuild.Start)
                                {
                                    continue;
                                }
                                if (intRowCntr > objContBuild.End)
                                {
                                    continue;
                                }

                                // Each row gets five cells, from list entry 4 down to entry 0,
                                // each holding that item's PropPubStrDomText.
                                TblRow objRow = new TblRow();
                                Tbl.LstTblRows.Add(objRow);

                                TblCell DimTd = new TblCell();
                                objRow.LstTblCells.Add(DimTd);
                                DimTd.text = AClsDoms.PropPubStrDomText;

                                DimTd.attrs += "class='ClsDom'";
                                DimTd.DimCntr = intRowCntr;

                                TblCell DimTd2 = new TblCell();
                                objRow.LstTblCells.Add(DimTd2);
                                DimTd2.text = BClsDoms.PropPubStrDomText;

                                DimTd2.attrs += "class='ClsDom'";
                                DimTd2.DimCntr = intRowCntr;

                                TblCell DimTd3 = new TblCell();
                                objRow.LstTblCells.Add(DimTd3);
                                DimTd3.text = CClsDoms.PropPubStrDomText;

                                DimTd3.attrs += "class='ClsDom'";
                                DimTd3.DimCntr = intRowCntr;

                                TblCell DimTd4 = new TblCell();
                                objRow.LstTblCells.Add(DimTd4);
                                DimTd4.text = DClsDoms.PropPubStrDomText;

                                DimTd4.attrs += "class='ClsDom'";
                                DimTd4.DimCntr = intRowCntr;

                                // The fifth cell comes from the innermost loop, list entry 0. Like
                                // the other four cells, its DimCntr is the row's combination
                                // number.
                                TblCell DimTd5 = new TblCell();
                                objRow.LstTblCells.Add(DimTd5);
                                DimTd5.text = EClsDoms.PropPubStrDomText;

                                DimTd5.attrs += "class='ClsDom'";
                                DimTd5.DimCntr = intRowCntr;
                            }
                        }
                    }
                }
            }

            // Total is the full product, 32 in the example above, not the count of rows added to
            // Tbl.
            objContBuild.Total = intRowCntr;
        }

        //To create table for all dimension where all the dimensions are horizontal i.e. in the columns
        public void CreateHoriPriCombDim6(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {

            // Six nested loops follow the same scheme; the counter ends at the product of the six
            // selected counts.
            int intRowCntr = 0;
            List<StringBuilder> LstOuterSB = new List<StringBuilder>();

            // Reads list entry 5 first, so ArrLstDoms needs at least six entries. Selected counts
            // of 2, 1, 3, 1, 1 and 2 give 12 combinations.
            foreach (ClsDoms AClsDoms in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms BClsDoms in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms CClsDoms in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms DClsDoms in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms EClsDoms in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms FClsDoms in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    // Counted before the window test. With the 12 combinations
                                    // above, Start=5 and End=8 give four rows, numbered 5 to 8.
                                    intRowCntr = intRowCntr + 1;

                                    if (intRowCntr < objContBuild.Start)
                                    {
                                        continue;
                                    }
                                    if (intRowCntr > objContBuild.End)
                                    {
                                        continue;
                                    }

                                    // New rows are appended after any already in Tbl, and each
                                    // gets six cells in loop order.
                                    TblRow objRow = new TblRow();
                                    Tbl.LstTblRows.Add(objRow);

                                    TblCell DimTd = new TblCell();
                                    objRow.LstTblCells.Add(DimTd);
                                    DimTd.text = AClsDoms.PropPubStrDomText;

                                    DimTd.attrs += "class='ClsDom'";
                                    DimTd.DimCntr = intRowCntr;

                                    TblCell DimTd2 = new TblCell();
                                    objRow.LstTblCells.Add(DimTd2);
                                    DimTd2.text = BClsDoms.PropPubStrDomText;

                                    DimTd2.attrs += "class='ClsDom'";
                                    DimTd2.DimCntr = intRowCntr;

                                    TblCell DimTd3 = new TblCell();
                                    objRow.LstTblCells.Add(DimTd3);
                                    DimTd3.text = CClsDoms.PropPubStrDomText;

                                    DimTd3.attrs += "class='ClsDom'";
                                    DimTd3.DimCntr = intRowCntr;

                                    TblCell DimTd4 = new TblCell();
                                    objRow.LstTblCells.Add(DimTd4);
                                    DimTd4.text = DClsDoms.PropPubStrDomText;

                                    DimTd4.attrs += "class='ClsDom'";
                                    DimTd4.DimCntr = intRowCntr;

                                    TblCell DimTd5 = new TblCell();
                                    objRow.LstTblCells.Add(DimTd5);
                                    DimTd5.text = EClsDoms.PropPubStrDomText;

                                    DimTd5.attrs += "class='ClsDom'";
                                    DimTd5.DimCntr = intRowCntr;

                                    // The sixth cell holds the item from list entry 0, the
                                    // fastest-changing dimension.
                                    TblCell DimTd6 = new TblCell();
                                    objRow.LstTblCells.Add(DimTd6);
                                    DimTd6.text = FClsDoms.PropPubStrDomText;

                                    DimTd6.attrs += "class='ClsDom'";
                                    DimTd6.DimCntr = intRowCntr;
                                }
                            }
                        }
                    }
                }
            }

            // Total is the full product whatever the window: 12 in the example, even though only
            // four rows were added.
            objContBuild.Total = intRowCntr;
        }

        //To create table for all dimension where all the dimensions are horizontal i.e. in the columns
        public void CreateHoriPriCombDim7(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {

            // Seven nested loops; the counter ends at the product of the seven selected counts.
            int intRowCntr = 0;
            List<StringBuilder> LstOuterSB = new List<StringBuilder>();

            // Reads list entry 6 first, so ArrLstDoms needs at least seven entries; index 0 is
            // innermost.
            foreach (ClsDoms AClsDoms in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms BClsDoms in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms CClsDoms in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms DClsDoms in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms EClsDoms in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms FClsDoms in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (ClsDoms GClsDoms in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        // Every combination is visited even when the window is
                                        // small. Three selected items in each of seven dimensions
                                        // make 2187 passes, whatever Start and End are.
                                        intRowCntr = intRowCntr + 1;

                                        if (intRowCntr < objContBuild.Start)
                                        {
                                            continue;
                                        }
                                        if (intRowCntr > objContBuild.End)
                                        {
                                            continue;
                                        }

                                        // Only combinations inside Start to End reach this point,
                                        // and each adds one row of seven cells.
                                        TblRow objRow = new TblRow();
                                        Tbl.LstTblRows.Add(objRow);

                                        TblCell DimTd = new TblCell();
                                        objRow.LstTblCells.Add(DimTd);
                                        DimTd.text = AClsDoms.PropPubStrDomText;

                                        DimTd.attrs += "class='ClsDom'";
                                        DimTd.DimCntr = intRowCntr;

                                        TblCell DimTd2 = new TblCell();
                                        objRow.LstTblCells.Add(DimTd2);
                                        DimTd2.text = BClsDoms.PropPubStrDomText;

                                        DimTd2.attrs += "class='ClsDom'";
                                        DimTd2.DimCntr = intRowCntr;

                                        TblCell DimTd3 = new TblCell();
                                        objRow.LstTblCells.Add(DimTd3);
                                        DimTd3.text = CClsDoms.PropPubStrDomText;

                                        DimTd3.attrs += "class='ClsDom'";
                                        DimTd3.DimCntr = intRowCntr;

                                        TblCell DimTd4 = new TblCell();
                                        objRow.LstTblCells.Add(DimTd4);
                                        DimTd4.text = DClsDoms.PropPubStrDomText;

                                        DimTd4.attrs += "class='ClsDom'";
                                        DimTd4.DimCntr = intRowCntr;

                                        TblCell DimTd5 = new TblCell();
                                        objRow.LstTblCells.Add(DimTd5);
                                        DimTd5.text = EClsDoms.PropPubStrDomText;

                                        DimTd5.attrs += "class='ClsDom'";
                                        DimTd5.DimCntr = intRowCntr;

                                        TblCell DimTd6 = new TblCell();
                                        objRow.LstTblCells.Add(DimTd6);
                                        DimTd6.text = FClsDoms.PropPubStrDomText;

                                        DimTd6.attrs += "class='ClsDom'";
                                        DimTd6.DimCntr = intRowCntr;

                                        // The seventh cell holds the item from list entry 0. All
                                        // seven cells share the same DimCntr.
                                        TblCell DimTd7 = new TblCell();
                                        objRow.LstTblCells.Add(DimTd7);
                                        DimTd7.text = GClsDoms.PropPubStrDomText;

                                        DimTd7.attrs += "class='ClsDom'";
                                        DimTd7.DimCntr = intRowCntr;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Total holds the full count, such as 2187 in the example above.
            objContBuild.Total = intRowCntr;
        }

        //To create table for all dimension where all the dimensions are horizontal i.e. in the columns
        public void CreateHoriPriCombDim8(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {

            // Eight nested loops, the largest count these methods handle; the counter ends at the
            // product of the eight selected counts.
            int intRowCntr = 0;
            List<StringBuilder> LstOuterSB = new List<StringBuilder>();

            // Reads list entry 7 first, so ArrLstDoms needs at least eight entries. Any dimension
            // with no selected item means no rows and a Total of 0.
            foreach (ClsDoms AClsDoms in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms BClsDoms in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms CClsDoms in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms DClsDoms in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms EClsDoms in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms FClsDoms in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (ClsDoms GClsDoms in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (ClsDoms HClsDoms in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            // Counted before the window test. Two selected items
                                            // in each of eight dimensions give 256 combinations.
                                            // Start=251 and End=256 add the last six.
                                            intRowCntr = intRowCntr + 1;

                                            if (intRowCntr < objContBuild.Start)
                                            {
                                                continue;
                                            }
                                            if (intRowCntr > objContBuild.End)
                                            {
                                                continue;
                                            }

                                            // Each row in the window gets eight cells, in loop
                                            // order from list entry 7 down to entry 0.
                                            TblRow objRow = new TblRow();
                                            Tbl.LstTblRows.Add(objRow);

                                            TblCell DimTd = new TblCell();
                                            objRow.LstTblCells.Add(DimTd);
                                            DimTd.text = AClsDoms.PropPubStrDomText;

                                            DimTd.attrs += "class='ClsDom'";
                                            DimTd.DimCntr = intRowCntr;

                                            TblCell DimTd2 = new TblCell();
                                            objRow.LstTblCells.Add(DimTd2);
                                            DimTd2.text = BClsDoms.PropPubStrDomText;

                                            DimTd2.attrs += "class='ClsDom'";
                                            DimTd2.DimCntr = intRowCntr;

                                            TblCell DimTd3 = new TblCell();
                                            objRow.LstTblCells.Add(DimTd3);
                                            DimTd3.text = CClsDoms.PropPubStrDomText;

                                            DimTd3.attrs += "class='ClsDom'";
                                            DimTd3.DimCntr = intRowCntr;

                                            TblCell DimTd4 = new TblCell();
                                            objRow.LstTblCells.Add(DimTd4);
                                            DimTd4.text = DClsDoms.PropPubStrDomText;

                                            DimTd4.attrs += "class='ClsDom'";
                                            DimTd4.DimCntr = intRowCntr;

                                            TblCell DimTd5 = new TblCell();
                                            objRow.LstTblCells.Add(DimTd5);
                                            DimTd5.text = EClsDoms.PropPubStrDomText;

                                            DimTd5.attrs += "class='ClsDom'";
                                            DimTd5.DimCntr = intRowCntr;

                                            TblCell DimTd6 = new TblCell();
                                            objRow.LstTblCells.Add(DimTd6);
                                            DimTd6.text = FClsDoms.PropPubStrDomText;

                                            DimTd6.attrs += "class='ClsDom'";
                                            DimTd6.DimCntr = intRowCntr;

                                            TblCell DimTd7 = new TblCell();
                                            objRow.LstTblCells.Add(DimTd7);
                                            DimTd7.text = GClsDoms.PropPubStrDomText;

                                            DimTd7.attrs += "class='ClsDom'";
                                            DimTd7.DimCntr = intRowCntr;

                                            // The eighth cell holds the item from list entry 0,
                                            // the innermost and fastest-changing dimension.
                                            TblCell DimTd8 = new TblCell();
                                            objRow.LstTblCells.Add(DimTd8);
                                            DimTd8.text = HClsDoms.PropPubStrDomText;

                                            DimTd8.attrs += "class='ClsDom'";
                                            DimTd8.DimCntr = intRowCntr;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Total is the full product, 256 in the example, which can be much larger than the
            // number of rows added to Tbl.
            objContBuild.Total = intRowCntr;
        }
    } //End of Controller
}
