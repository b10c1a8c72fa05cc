/*
 * Builds a vertical table that lists every combination of selected options across nine or ten
 * dimensions, with one table row per dimension and one column per combination. Each method nests
 * one loop per dimension. The outermost loop runs over the last dimension in the list and the
 * innermost over the first, so the first dimension's value changes fastest from one column to the
 * next. A running counter numbers every combination, but only those numbered from
 * objContBuild.Start to objContBuild.End get cells. The full count is then written back to
 * objContBuild.Total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Text;

namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {
        /// <summary>
        /// Expects ArrLstDoms to hold at least nine dimensions and Tbl to hold at least nine rows,
        /// because both are indexed directly. The mapping is reversed: ArrLstDoms[8] fills row 0
        /// and ArrLstDoms[0] fills row 8. For example, with two selected options in each of the
        /// nine dimensions, there are 2^9 = 512 combinations, and Total becomes 512.
        /// </summary>
        public void CreateVertPriCombDim9(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Cntr counts every combination visited, including those outside the Start–End window,
            // so it serves as both the one-based column number and the final total.
            int Cntr = 0; List<StringBuilder> SbLst = new List<StringBuilder>();
            TblCell TblCell1; TblCell TblCell2; TblCell TblCell3; TblCell TblCell4; TblCell TblCell5; TblCell TblCell6; TblCell TblCell7; TblCell TblCell8; TblCell TblCell9;

            // Only options with PropPubBoolIsSelected set take part. If any dimension has none
            // selected, the innermost body never runs, no cells are added and Total ends at 0.
            foreach (var dom in ArrLstDoms[8].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var dom2 in ArrLstDoms[7].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var dom3 in ArrLstDoms[6].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var dom4 in ArrLstDoms[5].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var dom5 in ArrLstDoms[4].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var dom6 in ArrLstDoms[3].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var dom7 in ArrLstDoms[2].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var dom8 in ArrLstDoms[1].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            // The innermost loop over the first dimension advances
                                            // fastest. Neighbouring columns therefore differ only
                                            // in the bottom row until its options are used up.
                                            foreach (var dom9 in ArrLstDoms[0].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                // Cntr is incremented before the window checks, so
                                                // numbering starts at 1 and stays the same whatever
                                                // window is requested. For example, with Start = 11
                                                // and End = 20, only combinations 11 through 20
                                                // become columns.
                                                Cntr++;
                                                if (Cntr < objContBuild.Start) { continue; }
                                                // These checks use continue rather than break, so
                                                // enumeration always runs to the last combination.
                                                // That keeps the count complete for Total, at the
                                                // cost of visiting every combination even for an
                                                // early page.
                                                if (Cntr > objContBuild.End) { continue; }
                                                // The nine cells of one combination are appended to
                                                // rows 0 to 8 in the same pass. Column k of every
                                                // row therefore belongs to the same combination, and
                                                // DimCntr records its number. The class attribute is
                                                // appended to attrs instead of replacing it.
                                                TblCell1 = new TblCell(); Tbl.LstTblRows[0].LstTblCells.Add(TblCell1); TblCell1.text = dom.PropPubStrDomText; TblCell1.attrs += "class='ClsDom'"; TblCell1.DimCntr = Cntr;
                                                TblCell2 = new TblCell(); Tbl.LstTblRows[1].LstTblCells.Add(TblCell2); TblCell2.text = dom2.PropPubStrDomText; TblCell2.attrs += "class='ClsDom'"; TblCell2.DimCntr = Cntr;
                                                TblCell3 = new TblCell(); Tbl.LstTblRows[2].LstTblCells.Add(TblCell3); TblCell3.text = dom3.PropPubStrDomText; TblCell3.attrs += "class='ClsDom'"; TblCell3.DimCntr = Cntr;
                                                TblCell4 = new TblCell(); Tbl.LstTblRows[3].LstTblCells.Add(TblCell4); TblCell4.text = dom4.PropPubStrDomText; TblCell4.attrs += "class='ClsDom'"; TblCell4.DimCntr = Cntr;
                                                TblCell5 = new TblCell(); Tbl.LstTblRows[4].LstTblCells.Add(TblCell5); TblCell5.text = dom5.PropPubStrDomText; TblCell5.attrs += "class='ClsDom'"; TblCell5.DimCntr = Cntr;
                                                TblCell6 = new TblCell(); Tbl.LstTblRows[5].LstTblCells.Add(TblCell6); TblCell6.text = dom6.PropPubStrDomText; TblCell6.attrs += "class='ClsDom'"; TblCell6.DimCntr = Cntr;
                                                TblCell7 = new TblCell(); Tbl.LstTblRows[6].LstTblCells.Add(TblCell7); TblCell7.text = dom7.PropPubStrDomText; TblCell7.attrs += "class='ClsDom'"; TblCell7.DimCntr = Cntr;
                                                TblCell8 = new TblCell(); Tbl.LstTblRows[7].LstTblCells.Add(TblCell8); TblCell8.text = dom8.PropPubStrDomText; TblCell8.attrs += "class='ClsDom'"; TblCell8.DimCntr = Cntr;
                                                TblCell9 = new TblCell(); Tbl.LstTblRows[8].LstTblCells.Add(TblCell9); TblCell9.text = dom9.PropPubStrDomText; TblCell9.attrs += "class='ClsDom'"; TblCell9.DimCntr = Cntr;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Total holds the number of all combinations, not just those inside the window. A
            // caller can use it to work out how many pages exist.
            objContBuild.Total = Cntr;
        }


        /// <summary>
        /// Ten-dimension form of the method above. It needs at least ten entries in ArrLstDoms and
        /// ten rows in Tbl. ArrLstDoms[9] fills row 0 and ArrLstDoms[0] fills row 9. The column
        /// count grows as the product of the selected counts, for example 3^10 = 59049 when three
        /// options are selected per dimension.
        /// </summary>
        public void CreateVertPriCombDim10(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int Cntr = 0; List<StringBuilder> SbLst = new List<StringBuilder>();
            TblCell TblCell1; TblCell TblCell2; TblCell TblCell3; TblCell TblCell4; TblCell TblCell5; TblCell TblCell6; TblCell TblCell7; TblCell TblCell8; TblCell TblCell9; TblCell TblCell10;
            foreach (var dom in ArrLstDoms[9].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var dom2 in ArrLstDoms[8].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var dom3 in ArrLstDoms[7].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var dom4 in ArrLstDoms[6].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var dom5 in ArrLstDoms[5].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var dom6 in ArrLstDoms[4].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var dom7 in ArrLstDoms[3].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var dom8 in ArrLstDoms[2].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (var dom9 in ArrLstDoms[1].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                // The first dimension is again the fastest-changing
                                                // one, so it fills the bottom row, row 9.
                                                foreach (var dom10 in ArrLstDoms[0].PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    // The same one-based numbering and Start–End window
                                                    // apply as in the nine-dimension form. Combinations
                                                    // outside the window are counted but get no cells.
                                                    Cntr++;
                                                    if (Cntr < objContBuild.Start) { continue; }
                                                    if (Cntr > objContBuild.End) { continue; }
                                                    // All ten cells of one combination are added in a
                                                    // single pass, which keeps the ten rows the same
                                                    // length and aligned by column.
                                                    TblCell1 = new TblCell(); Tbl.LstTblRows[0].LstTblCells.Add(TblCell1); TblCell1.text = dom.PropPubStrDomText; TblCell1.attrs += "class='ClsDom'"; TblCell1.DimCntr = Cntr;
                                                    TblCell2 = new TblCell(); Tbl.LstTblRows[1].LstTblCells.Add(TblCell2); TblCell2.text = dom2.PropPubStrDomText; TblCell2.attrs += "class='ClsDom'"; TblCell2.DimCntr = Cntr;
                                                    TblCell3 = new TblCell(); Tbl.LstTblRows[2].LstTblCells.Add(TblCell3); TblCell3.text = dom3.PropPubStrDomText; TblCell3.attrs += "class='ClsDom'"; TblCell3.DimCntr = Cntr;
                                                    TblCell4 = new TblCell(); Tbl.LstTblRows[3].LstTblCells.Add(TblCell4); TblCell4.text = dom4.PropPubStrDomText; TblCell4.attrs += "class='ClsDom'"; TblCell4.DimCntr = Cntr;
                                                    TblCell5 = new TblCell(); Tbl.LstTblRows[4].LstTblCells.Add(TblCell5); TblCell5.text = dom5.PropPubStrDomText; TblCell5.attrs += "class='ClsDom'"; TblCell5.DimCntr = Cntr;
                                                    TblCell6 = new TblCell(); Tbl.LstTblRows[5].LstTblCells.Add(TblCell6); TblCell6.text = dom6.PropPubStrDomText; TblCell6.attrs += "class='ClsDom'"; TblCell6.DimCntr = Cntr;
                                                    TblCell7 = new TblCell(); Tbl.LstTblRows[6].LstTblCells.Add(TblCell7); TblCell7.text = dom7.PropPubStrDomText; TblCell7.attrs += "class='ClsDom'"; TblCell7.DimCntr = Cntr;
                                                    TblCell8 = new TblCell(); Tbl.LstTblRows[7].LstTblCells.Add(TblCell8); TblCell8.text = dom8.PropPubStrDomText; TblCell8.attrs += "class='ClsDom'"; TblCell8.DimCntr = Cntr;
                                                    TblCell9 = new TblCell(); Tbl.LstTblRows[8].LstTblCells.Add(TblCell9); TblCell9.text = dom9.PropPubStrDomText; TblCell9.attrs += "class='ClsDom'"; TblCell9.DimCntr = Cntr;
                                                    TblCell10 = new TblCell(); Tbl.LstTblRows[9].LstTblCells.Add(TblCell10); TblCell10.text = dom10.PropPubStrDomText; TblCell10.attrs += "class='ClsDom'"; TblCell10.DimCntr = Cntr;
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
            // Records the full combination count regardless of the window, in the same way as the
            // nine-dimension form.
            objContBuild.Total = Cntr;
        }

    }
}
