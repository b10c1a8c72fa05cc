/*
 * Lays out every combination of the selected domains across 11 or 12 dimensions as the columns of
 * a vertical grid held in a Tbl supplied by the caller. Each method nests one loop per dimension.
 * The outermost loop walks the last element of the dimension list and the innermost walks its
 * first, so the first dimension's domain changes fastest from one column to the next. A running
 * counter numbers every combination from 1, and only combinations whose number lies between
 * objContBuild.Start and objContBuild.End, inclusive, become cells, which lets a large product be
 * shown one window at a time. After the loops the full count of combinations is written back to
 * objContBuild.Total, so Start and End are read during the call and Total is valid only once it
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Dynamic;
using WebiDEAL.Models;
using System.Data.SqlClient;
using CommonClass;
using System.Data;
using TaxonomyLoader;
using System.Text;
using System.Web;

namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {
        //Anchor Code for vert pri comb 11
        public void CreateVertPriCombDim11(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counts every combination visited, starting at 0 so the first combination is numbered
            // 1. It keeps rising past End, so the final value equals the product of the selected
            // counts of all 11 dimensions, for example 2048 when each dimension has two selected
            // domains.
            int intCntr = 0;
            List<StringBuilder> LstStrBldr = new List<StringBuilder>();
            // The outermost loop takes dimension 10, the last of the 11 that are read, and its
            // domain lands in table row 0. ArrLstDoms must hold at least 11 entries or ElementAt
            // throws here, before any cell is added. Only domains whose PropPubBoolIsSelected is
            // true take part, so a dimension with no selected domain makes the whole product empty
            // and Total ends as 0.
            foreach (var DimDom0 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                // Each inner loop re-runs its Where filter once per pass of the loop around it, so
                // the innermost body runs as many times as the product of the selected counts, not
                // their sum.
                foreach (var DimDom1 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var DimDom2 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var DimDom3 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var DimDom4 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var DimDom5 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var DimDom6 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var DimDom7 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (var DimDom8 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (var DimDom9 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    // The innermost loop reads dimension 0, so its
                                                    // domains vary fastest. With A and B selected here
                                                    // and X and Y in dimension 1, combinations come out
                                                    // as X-A, X-B, Y-A, Y-B across the columns, and the
                                                    // counter numbers them in that order.
                                                    foreach (var DimDom10 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        // Incremented before the range tests so that
                                                        // combinations outside the window are still counted.
                                                        // Moving it below the tests would shift the numbers
                                                        // of later cells and make Total count only the
                                                        // window.
                                                        intCntr++;
                                                        // Start and End are compared inclusively against the
                                                        // 1-based number: with Start 11 and End 20,
                                                        // combinations 11 through 20 each add one column,
                                                        // ten in all.
                                                        if (intCntr < objContBuild.Start) continue;
                                                        // Uses continue rather than leaving the loops, so
                                                        // every remaining combination is still visited and
                                                        // counted after End. The work therefore grows with
                                                        // the whole product even when the window is small.
                                                        if (intCntr > objContBuild.End) continue;
                                                        
                                                            // Each accepted combination adds exactly one cell to
                                                            // each of the 11 rows. Every row grows by the same
                                                            // amount, and the cells at one position across the
                                                            // rows form one column describing one combination.
                                                            TblCell TblCell0 = new TblCell();
                                                            // Row k receives the domain taken from dimension 10
                                                            // minus k, reversing the order of ArrLstDoms. Tbl
                                                            // must already hold at least 11 rows because none
                                                            // are created here; with fewer rows ElementAt throws
                                                            // partway through a column, after the cells of
                                                            // earlier rows have been added.
                                                            Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(TblCell0);
                                                            TblCell0.text = DimDom0.PropPubStrDomText;
                                                            // The class attribute is appended to whatever attrs
                                                            // already holds rather than assigned over it.
                                                            TblCell0.attrs += "class='ClsDom'";
                                                            // DimCntr stores the combination's 1-based number,
                                                            // which is the same on all 11 cells of the column,
                                                            // so each column maps back to its position in the
                                                            // full product whichever window is shown.
                                                            TblCell0.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell1 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(TblCell1);
                                                            TblCell1.text = DimDom1.PropPubStrDomText;
                                                            TblCell1.attrs += "class='ClsDom'";
                                                            TblCell1.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell2 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(TblCell2);
                                                            TblCell2.text = DimDom2.PropPubStrDomText;
                                                            TblCell2.attrs += "class='ClsDom'";
                                                            TblCell2.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell3 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(TblCell3);
                                                            TblCell3.text = DimDom3.PropPubStrDomText;
                                                            TblCell3.attrs += "class='ClsDom'";
                                                            TblCell3.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell4 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(TblCell4);
                                                            TblCell4.text = DimDom4.PropPubStrDomText;
                                                            TblCell4.attrs += "class='ClsDom'";
                                                            TblCell4.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell5 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(TblCell5);
                                                            TblCell5.text = DimDom5.PropPubStrDomText;
                                                            TblCell5.attrs += "class='ClsDom'";
                                                            TblCell5.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell6 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(TblCell6);
                                                            TblCell6.text = DimDom6.PropPubStrDomText;
                                                            TblCell6.attrs += "class='ClsDom'";
                                                            TblCell6.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell7 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(TblCell7);
                                                            TblCell7.text = DimDom7.PropPubStrDomText;
                                                            TblCell7.attrs += "class='ClsDom'";
                                                            TblCell7.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell8 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(TblCell8);
                                                            TblCell8.text = DimDom8.PropPubStrDomText;
                                                            TblCell8.attrs += "class='ClsDom'";
                                                            TblCell8.DimCntr = intCntr;
                                                            
                                                            TblCell TblCell9 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(TblCell9);
                                                            TblCell9.text = DimDom9.PropPubStrDomText;
                                                            TblCell9.attrs += "class='ClsDom'";
                                                            TblCell9.DimCntr = intCntr;
                                                            
                                                            // Row 10 is the last row and is filled from
                                                            // dimension 0, the fastest-changing dimension, so
                                                            // neighbouring columns usually differ only here.
                                                            TblCell TblCell10 = new TblCell();
                                                            Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(TblCell10);
                                                            TblCell10.text = DimDom10.PropPubStrDomText;
                                                            TblCell10.attrs += "class='ClsDom'";
                                                            TblCell10.DimCntr = intCntr;
                                                            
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
            // Set after the loops, so Total is the count of all combinations, not of the columns
            // added. For example, 2048 combinations need 41 windows of 50 to be covered, and the
            // last of those holds 48.
            objContBuild.Total = intCntr;
        }
        //Anchor Code for vert pri comb 12
        public void CreateVertPriCombDim12(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Uses the same counting and windowing as the 11-dimension method with one more loop
            // level, so ArrLstDoms needs at least 12 entries and Tbl at least 12 rows. With two
            // selected domains per dimension the counter ends at 4096.
            int intCntr = 0;
            List<StringBuilder> LstStrBldr = new List<StringBuilder>();
            // Dimension 11 is read first and lands in row 0, so row k again holds the domain of
            // dimension 11 minus k.
            foreach (var DimDom0 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var DimDom1 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var DimDom2 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var DimDom3 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var DimDom4 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var DimDom5 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var DimDom6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var DimDom7 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (var DimDom8 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (var DimDom9 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    foreach (var DimDom10 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        // Dimension 0 is innermost here too, so its selected
                                                        // domains change from one column to the next while
                                                        // all the outer ones hold still.
                                                        foreach (var DimDom11 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                        {
                                                            // Counted before the window test, for the same
                                                            // reason as in the 11-dimension method, so that
                                                            // later numbers and Total stay correct.
                                                            intCntr++;
                                                            // If Start is above the number of combinations, or
                                                            // above End, no cell is added at all, yet Total is
                                                            // still set to the full count; for example, Start
                                                            // 4097 against 4096 combinations leaves the table
                                                            // unchanged and Total at 4096.
                                                            if (intCntr < objContBuild.Start) continue;
                                                            if (intCntr > objContBuild.End) continue;
                                                            
                                                                // Each accepted combination adds twelve cells, one
                                                                // per row, and they all share the same DimCntr.
                                                                TblCell TblCell0 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(TblCell0);
                                                                TblCell0.text = DimDom0.PropPubStrDomText;
                                                                TblCell0.attrs += "class='ClsDom'";
                                                                TblCell0.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell1 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(TblCell1);
                                                                TblCell1.text = DimDom1.PropPubStrDomText;
                                                                TblCell1.attrs += "class='ClsDom'";
                                                                TblCell1.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell2 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(TblCell2);
                                                                TblCell2.text = DimDom2.PropPubStrDomText;
                                                                TblCell2.attrs += "class='ClsDom'";
                                                                TblCell2.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell3 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(TblCell3);
                                                                TblCell3.text = DimDom3.PropPubStrDomText;
                                                                TblCell3.attrs += "class='ClsDom'";
                                                                TblCell3.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell4 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(TblCell4);
                                                                TblCell4.text = DimDom4.PropPubStrDomText;
                                                                TblCell4.attrs += "class='ClsDom'";
                                                                TblCell4.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell5 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(TblCell5);
                                                                TblCell5.text = DimDom5.PropPubStrDomText;
                                                                TblCell5.attrs += "class='ClsDom'";
                                                                TblCell5.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell6 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(TblCell6);
                                                                TblCell6.text = DimDom6.PropPubStrDomText;
                                                                TblCell6.attrs += "class='ClsDom'";
                                                                TblCell6.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell7 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(TblCell7);
                                                                TblCell7.text = DimDom7.PropPubStrDomText;
                                                                TblCell7.attrs += "class='ClsDom'";
                                                                TblCell7.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell8 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(TblCell8);
                                                                TblCell8.text = DimDom8.PropPubStrDomText;
                                                                TblCell8.attrs += "class='ClsDom'";
                                                                TblCell8.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell9 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(TblCell9);
                                                                TblCell9.text = DimDom9.PropPubStrDomText;
                                                                TblCell9.attrs += "class='ClsDom'";
                                                                TblCell9.DimCntr = intCntr;
                                                                
                                                                TblCell TblCell10 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(TblCell10);
                                                                TblCell10.text = DimDom10.PropPubStrDomText;
                                                                TblCell10.attrs += "class='ClsDom'";
                                                                TblCell10.DimCntr = intCntr;
                                                                
                                                                // Row 11 is the last row and takes the innermost
                                                                // dimension 0; the twelfth row must already exist in
                                                                // Tbl.
                                                                TblCell TblCell11 = new TblCell();
                                                                Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(TblCell11);
                                                                TblCell11.text = DimDom11.PropPubStrDomText;
                                                                TblCell11.attrs += "class='ClsDom'";
                                                                TblCell11.DimCntr = intCntr;
                                                                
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
            // Holds the full product of the selected counts across all 12 dimensions, whatever
            // Start and End selected.
            objContBuild.Total = intCntr;
        }
    }
}
