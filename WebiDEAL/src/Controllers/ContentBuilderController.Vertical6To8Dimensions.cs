/*
 * Builds a paged, column-per-combination table for six, seven or eight dimensions by walking the
 * Cartesian product of each dimension's selected domains. The three methods share one pattern:
 * nested loops run from the last dimension outward to dimension 0 innermost, and a running 1-based
 * counter numbers every combination. Only combinations whose number falls inside
 * objContBuild.Start..End add cells. Each one adds exactly one cell to every row, so all rows stay
 * the same length and a column reads as one combination. Afterwards objContBuild.Total holds the
 * full combination count, not just the page size.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using WebiDEAL.Models;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using System.Web.Hosting;
using System.Xml.Xsl;
using DataTable = System.Data.DataTable;
using TaxonomyLoader;


/// <summary>
/// Namespace which contains Controller classes of MVC architecture
/// </summary>
namespace WebiDEAL.Controllers
{
    /// <summary>
    /// Controller class for all actions of ContentBuilder
    /// </summary>
    public partial class ContentBuilderController : Controller
    {
        /// <summary>
        /// Fills the first six rows of Tbl with the selected-domain combinations of six dimensions.
        /// ArrLstDoms needs at least six entries and Tbl.LstTblRows at least six rows; otherwise
        /// ElementAt throws ArgumentOutOfRangeException. Row 0 takes dimension 5 (outermost,
        /// changing slowest) and row 5 takes dimension 0 (innermost, changing every column).
        /// Example: selected counts 3,1,1,1,1,2 for dimensions 0..5 give 2*1*1*1*1*3 = 6
        /// combinations. With Start=2 and End=4, each row receives three cells with DimCntr 2, 3
        /// and 4, and Total becomes 6.
        /// </summary>
        public void CreateVertPriCombDim6(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild,
            ref Tbl Tbl)
        {
            // Counter of combinations seen so far, including those outside the page. The first
            // combination is numbered 1, which makes Start and End inclusive 1-based bounds.
            int Cntr = 0;
            List<StringBuilder> result = new List<StringBuilder>();
            // Each Where filter is deferred, so inner dimensions are re-filtered on every pass of
            // the enclosing loop. If any dimension has no selected domain, the product is empty:
            // no cells are added and Total ends at 0.
            foreach (var strText1 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var strText2 in
                    ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (var strText3 in
                        ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (var strText4 in
                            ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (var strText5 in
                                ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                // Innermost loop over dimension 0, so its domain changes from one
                                // combination to the next while dimension 5 changes only after all
                                // inner combinations are exhausted.
                                foreach (var strText6 in
                                    ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    // The counter advances before the page check so numbering
                                    // stays global. Both checks use continue rather than break, so
                                    // iteration runs through every combination even after End.
                                    // That is what lets Total report the full product. If Start
                                    // exceeds End, no cell is ever added.
                                    Cntr = Cntr + 1;
                                    if (Cntr < objContBuild.Start) continue;
                                    if (Cntr > objContBuild.End) continue;

                                    // From here on, each row index k receives the text of the loop
                                    // variable for dimension (5 - k), and each cell is tagged with
                                    // the same DimCntr. That tag lets cells in different rows be
                                    // matched as one column.
                                    TblCell tbl_Cell;

                                    tbl_Cell = new TblCell();
                                    // The cell is added to the row before its fields are set. This
                                    // works because the list holds the same object that is then
                                    // filled in.
                                    Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(tbl_Cell);
                                    tbl_Cell.text = strText1.PropPubStrDomText;
                                    tbl_Cell.attrs += "class='ClsDom'";
                                    tbl_Cell.DimCntr = Cntr;

                                    tbl_Cell = new TblCell();
                                    Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(tbl_Cell);
                                    tbl_Cell.text = strText2.PropPubStrDomText;
                                    tbl_Cell.attrs += "class='ClsDom'";
                                    tbl_Cell.DimCntr = Cntr;

                                    tbl_Cell = new TblCell();
                                    Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(tbl_Cell);
                                    tbl_Cell.text = strText3.PropPubStrDomText;
                                    tbl_Cell.attrs += "class='ClsDom'";
                                    tbl_Cell.DimCntr = Cntr;

                                    tbl_Cell = new TblCell();
                                    Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(tbl_Cell);
                                    tbl_Cell.text = strText4.PropPubStrDomText;
                                    tbl_Cell.attrs += "class='ClsDom'";
                                    tbl_Cell.DimCntr = Cntr;

                                    tbl_Cell = new TblCell();
                                    Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(tbl_Cell);
                                    tbl_Cell.text = strText5.PropPubStrDomText;
                                    tbl_Cell.attrs += "class='ClsDom'";
                                    tbl_Cell.DimCntr = Cntr;


                                    tbl_Cell = new TblCell();
                                    Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(tbl_Cell);
                                    tbl_Cell.text = strText6.PropPubStrDomText;
                                    tbl_Cell.attrs += "class='ClsDom'";
                                    tbl_Cell.DimCntr = Cntr;



                                }
                            }
                        }
                    }
                }
            }
            // Total is the full product of selected counts across the six dimensions, independent
            // of Start and End. A caller can use it to work out how many pages exist.
            objContBuild.Total = Cntr;
        }



        /// <summary>
        /// Seven-dimension form of the same walk. ArrLstDoms needs at least seven entries and Tbl
        /// at least seven rows. Row 0 is fed by dimension 6 and row 6 by dimension 0. Example: two
        /// selected domains in every dimension give 2^7 = 128 combinations. With Start=1 and
        /// End=10, each of the seven rows gains ten cells numbered 1 to 10, while Total becomes
        /// 128.
        /// </summary>
        public void CreateVertPriCombDim7(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild,
            ref Tbl Tbl)
        {
            int Cntr = 0;
            List<StringBuilder> result = new List<StringBuilder>();
            // The outermost loop reads the highest dimension index, 6, so its domain stays fixed
            // across the largest blocks of consecutive columns.
            foreach (var strText1 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var strText2 in
                    ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (var strText3 in
                        ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (var strText4 in
                            ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (var strText5 in
                                ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (var strText6 in
                                    ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    // Dimension 0 is innermost and supplies the seventh row, which
                                    // differs in every adjacent column whenever it has more than
                                    // one selected domain.
                                    foreach (var strText7 in
                                        ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(
                                            a => a.PropPubBoolIsSelected == true))
                                    {
                                        // Counting happens for every combination; the two continue
                                        // checks only decide whether cells are written. This keeps
                                        // DimCntr values equal to the global combination number.
                                        Cntr = Cntr + 1;
                                        if (Cntr < objContBuild.Start) continue;
                                        if (Cntr > objContBuild.End) continue;

                                        TblCell tbl_Cell;

                                        // Seven cells are appended per in-range combination, one
                                        // per row, which keeps every row the same length as every
                                        // other row.
                                        tbl_Cell = new TblCell();
                                        Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(tbl_Cell);
                                        tbl_Cell.text = strText1.PropPubStrDomText;
                                        tbl_Cell.attrs += "class='ClsDom'";
                                        tbl_Cell.DimCntr = Cntr;

                                        tbl_Cell = new TblCell();
                                        Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(tbl_Cell);
                                        tbl_Cell.text = strText2.PropPubStrDomText;
                                        tbl_Cell.attrs += "class='ClsDom'";
                                        tbl_Cell.DimCntr = Cntr;

                                        tbl_Cell = new TblCell();
                                        Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(tbl_Cell);
                                        tbl_Cell.text = strText3.PropPubStrDomText;
                                        tbl_Cell.attrs += "class='ClsDom'";
                                        tbl_Cell.DimCntr = Cntr;

                                        tbl_Cell = new TblCell();
                                        Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(tbl_Cell);
                                        tbl_Cell.text = strText4.PropPubStrDomText;
                                        tbl_Cell.attrs += "class='ClsDom'";
                                        tbl_Cell.DimCntr = Cntr;

                                        tbl_Cell = new TblCell();
                                        Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(tbl_Cell);
                                        tbl_Cell.text = strText5.PropPubStrDomText;
                                        tbl_Cell.attrs += "class='ClsDom'";
                                        tbl_Cell.DimCntr = Cntr;


                                        tbl_Cell = new TblCell();
                                        Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(tbl_Cell);
                                        tbl_Cell.text = strText6.PropPubStrDomText;
                                        tbl_Cell.attrs += "class='ClsDom'";
                                        tbl_Cell.DimCntr = Cntr;

                                        // The last row of this layout, index 6, takes the
                                        // innermost dimension's text.
                                        tbl_Cell = new TblCell();
                                        Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(tbl_Cell);
                                        tbl_Cell.text = strText7.PropPubStrDomText;
                                        tbl_Cell.attrs += "class='ClsDom'";
                                        tbl_Cell.DimCntr = Cntr;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Set only after the full walk, so it reflects all combinations even when the page
            // window ended early.
            objContBuild.Total = Cntr;
        }



        /// <summary>
        /// Eight-dimension form of the same walk. It requires at least eight entries in ArrLstDoms
        /// and eight rows in Tbl. Row 0 is fed by dimension 7 and row 7 by dimension 0. The
        /// combination count grows multiplicatively: three selected domains in every dimension give
        /// 3^8 = 6561 combinations. All of them are still enumerated even when the page holds only
        /// a few.
        /// </summary>
        public void CreateVertPriCombDim8(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild,
    ref Tbl Tbl)
        {
            int Cntr = 0;
            List<StringBuilder> result = new List<StringBuilder>();
            // Dimension 7 drives the outermost loop. For each of its selected domains, the loop
            // body runs once per combination of dimensions 6 through 0.
            foreach (var strText1 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var strText2 in
                    ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (var strText3 in
                        ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (var strText4 in
                            ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (var strText5 in
                                ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (var strText6 in
                                    ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    foreach (var strText7 in
                                        ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(
                                            a => a.PropPubBoolIsSelected == true))
                                    {
                                        // Innermost loop over dimension 0; each pass is one
                                        // candidate column.
                                        foreach (var strText8 in
                                            ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(
                                                a => a.PropPubBoolIsSelected == true))
                                        {
                                            // The global counter and page window work as in the
                                            // six- and seven-dimension forms. A combination
                                            // numbered n is written only when Start <= n <= End,
                                            // and numbering does not restart per page.
                                            Cntr = Cntr + 1;
                                            if (Cntr < objContBuild.Start) continue;
                                            if (Cntr > objContBuild.End) continue;

                                            TblCell tbl_Cell;

                                            // Row k receives dimension (7 - k). All eight cells
                                            // for a combination carry the same DimCntr, so a
                                            // column can be reassembled from any row.
                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText1.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;

                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText2.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;

                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText3.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;

                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText4.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;

                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText5.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;


                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText6.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;

                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText7.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;

                                            // The eighth row, index 7, holds dimension 0's text
                                            // and is the fastest-changing row of the table.
                                            tbl_Cell = new TblCell();
                                            Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(tbl_Cell);
                                            tbl_Cell.text = strText8.PropPubStrDomText;
                                            tbl_Cell.attrs += "class='ClsDom'";
                                            tbl_Cell.DimCntr = Cntr;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The stored total is the product of selected counts over all eight dimensions and is
            // unaffected by the page bounds.
            objContBuild.Total = Cntr;
        }
    }
}
