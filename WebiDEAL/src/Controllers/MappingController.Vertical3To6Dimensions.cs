/*
 * Builds the header rows of a vertical table from every combination of selected members across
 * three to six dimensions, with one method per dimension count. Each method nests one loop per
 * dimension, with the last list entry outermost. It numbers each combination with a running
 * counter and adds a column of cells only for counters inside the caller's Start to End window.
 * Row 0 of each column also carries an HTML-encoded hidden input naming the full combination, and
 * each row below holds one member label. Every method writes the count of all combinations back to
 * Total, so the caller gets both the rendered window and the full size.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;

using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {

        /// <summary>
        /// Requires ArrLstDoms to hold at least three entries and Tbl to already have at least
        /// three rows, since ElementAt throws for a missing index. Tbl is not reassigned here; only
        /// its rows receive cells. Entry 2 feeds row 0 and entry 0 feeds row 2, so the list order
        /// is reversed from top to bottom. If any of the three entries has no selected member, no
        /// cell is added and Total becomes 0.
        /// </summary>
        public void CreateVertPriCombDim3(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // One-based number of the current combination. It keeps counting for combinations
            // outside the window, which is why it equals the full combination count at the end.
            int DomCntr = 0;

            List<StringBuilder> ArrLstStb = new List<StringBuilder>();

            // Outer loops change slowest and the innermost entry 0 member varies fastest, so
            // adjacent columns share the same row 0 and row 1 labels. The inner Where filters are
            // enumerated again on each outer pass.
            foreach (ClsDoms _1 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected ))
            {
                foreach (ClsDoms _2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected ))
                {
                    foreach (ClsDoms _3 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected ))
                    {
                        // Example: with 2, 3 and 2 selected members there are 12 combinations.
                        // Start 5 and End 8 add cells only for counters 5 to 8, which is four
                        // columns, and Total is still 12.
                        DomCntr++;
                        if (DomCntr < objContBuild.Start)
                        {
                            continue;
                        }
                        else
                        {
                            // Past End this uses continue rather than break, so the loops run to
                            // completion and the counter reaches the total. A Start above End
                            // leaves the table unchanged.
                            if (DomCntr > objContBuild.End)
                            {
                                continue;
                            }
                        }

                        TblCell TblCell = new TblCell();
                        Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(TblCell);

                        TblCell.text = _1.PropPubStrDomText;
                        // The hidden value joins one Dim~Dom pair per dimension with ||, from
                        // entry 2 down to entry 0. It appends @ plus the member text only for
                        // entries flagged PropPubBoolIsTypeDim, so a dimension D with member M and
                        // text T gives D~M@T when flagged and D~M otherwise. The id uses the
                        // counter, so ids are unique within one call.
                        TblCell.text += "<input type='hidden' id='HidDimDom_" + DomCntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + _1.PropPubStrDom +
                            (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + _1.PropPubStrDomText : string.Empty)
                            + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + _2.PropPubStrDom +
                            (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + _2.PropPubStrDomText : string.Empty)
                            + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + _3.PropPubStrDom +
                            (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + _3.PropPubStrDomText : string.Empty))
                            + "' />";
                        TblCell.attrs += "class='ClsDom'";
                        // DimCntr gives every cell of this column the same counter, linking the
                        // row 0 cell and its hidden input to the labels beneath it.
                        TblCell.DimCntr = DomCntr;

                        TblCell TblCell1 = new TblCell();
                        Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(TblCell1);

                        TblCell1.text = _2.PropPubStrDomText;
                        TblCell1.attrs += "class='ClsDom'";
                        TblCell1.DimCntr = DomCntr;

                        TblCell TblCell2 = new TblCell();
                        Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(TblCell2);

                        TblCell2.text = _3.PropPubStrDomText;
                        TblCell2.attrs += "class='ClsDom'";
                        TblCell2.DimCntr = DomCntr;
                    }
                }
            }

            // Total is set even when no combination fell inside the window.
            objContBuild.Total = DomCntr;
        }

        /// <summary>
        /// Same scheme as the three-dimension builder with a fourth nesting level. It requires at
        /// least four entries and four existing rows, and puts entry 3 in row 0 and entry 0 in row
        /// 3. The combination count is the product of the four selected counts, so with 2 members
        /// each there are 16 columns in total, of which only the Start to End window is rendered.
        /// </summary>
        public void CreateVertPriCombDim4(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int DomCntr = 0;

            List<StringBuilder> ArrLstStb = new List<StringBuilder>();

            foreach (ClsDoms _1 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms _2 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms _3 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms _4 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            DomCntr++;
                            // Counters below Start are skipped, and those above End are counted
                            // but skipped, so Total still covers all combinations.
                            if (DomCntr < objContBuild.Start)
                            {
                                continue;
                            }
                            else
                            {
                                if (DomCntr > objContBuild.End)
                                {
                                    continue;
                                }
                            }

                            TblCell TblCell = new TblCell();
                            Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(TblCell);

                            TblCell.text = _1.PropPubStrDomText;
                            // Four ||-separated pairs, ordered from entry 3 down to entry 0,
                            // matching the order of the rows below.
                            TblCell.text += "<input type='hidden' id='HidDimDom_" + DomCntr + "' value='" 
                                + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + _1.PropPubStrDom +
                                (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + _1.PropPubStrDomText : string.Empty)
                                + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + _2.PropPubStrDom +
                                (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + _2.PropPubStrDomText : string.Empty)
                                + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + _3.PropPubStrDom +
                                (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + _3.PropPubStrDomText : string.Empty)
                                + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + _4.PropPubStrDom +
                                (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + _4.PropPubStrDomText : string.Empty))
                                + "' />";
                            TblCell.attrs += "class='ClsDom'";
                            TblCell.DimCntr = DomCntr;

                            TblCell TblCell1 = new TblCell();
                            Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(TblCell1);

                            TblCell1.text = _2.PropPubStrDomText; 
                            TblCell1.attrs += "class='ClsDom'";
                            TblCell1.DimCntr = DomCntr;

                            TblCell TblCell2 = new TblCell();
                            Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(TblCell2);

                            TblCell2.text = _3.PropPubStrDomText;
                            TblCell2.attrs += "class='ClsDom'";
                            TblCell2.DimCntr = DomCntr;

                            TblCell TblCell3 = new TblCell();
                            // Row 3 takes the innermost member, the label that changes from one
                            // column to the next.
                            Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(TblCell3);

                            TblCell3.text = _4.PropPubStrDomText;
                            TblCell3.attrs += "class='ClsDom'";
                            TblCell3.DimCntr = DomCntr;
                        }
                    }
                }
            }

            objContBuild.Total = DomCntr;
        }

        /// <summary>
        /// Five-level version: needs at least five entries in ArrLstDoms and five rows in Tbl, with
        /// entry 4 in row 0 and entry 0 in row 4. Because counting continues to the end, every
        /// combination is visited even when the window is narrow. With 3 selected members per
        /// dimension that is 243 passes.
        /// </summary>
        public void CreateVertPriCombDim5(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int DomCntr = 0;

            List<StringBuilder> ArrLstStb = new List<StringBuilder>();

            foreach (ClsDoms _1 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms _2 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms _3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms _4 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms _5 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                // The counter is shared by all five levels, so it gives the
                                // column's position in the full ordering, not its position within
                                // the window.
                                DomCntr++;
                                if (DomCntr < objContBuild.Start)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (DomCntr > objContBuild.End)
                                    {
                                        continue;
                                    }
                                }

                                TblCell TblCell = new TblCell();
                                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(TblCell);

                                TblCell.text = _1.PropPubStrDomText;
                                // The encoded value lists five pairs from entry 4 to entry 0, and
                                // a flagged type dimension adds its member text after @.
                                TblCell.text += "<input type='hidden' id='HidDimDom_" + DomCntr + "' value='"
                                    + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + _1.PropPubStrDom +
                                    (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + _1.PropPubStrDomText : string.Empty)
                                    + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + _2.PropPubStrDom +
                                    (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + _2.PropPubStrDomText : string.Empty)
                                    + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + _3.PropPubStrDom +
                                    (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + _3.PropPubStrDomText : string.Empty)
                                    + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + _4.PropPubStrDom +
                                    (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + _4.PropPubStrDomText : string.Empty)
                                    + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + _5.PropPubStrDom +
                                    (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + _5.PropPubStrDomText : string.Empty))
                                    + "' />";
                                TblCell.attrs += "class='ClsDom'";
                                TblCell.DimCntr = DomCntr;

                                TblCell TblCell1 = new TblCell();
                                Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(TblCell1);

								TblCell1.text = _2.PropPubStrDomText;
								TblCell1.attrs += "class='ClsDom'";
                                TblCell1.DimCntr = DomCntr;

                                TblCell TblCell2 = new TblCell();
                                Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(TblCell2);
                                
								TblCell2.text = _3.PropPubStrDomText;
								TblCell2.attrs += "class='ClsDom'";
                                TblCell2.DimCntr = DomCntr;

                                TblCell TblCell3 = new TblCell();
                                Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(TblCell3);
                                
								TblCell3.text = _4.PropPubStrDomText;
								TblCell3.attrs += "class='ClsDom'";
                                TblCell3.DimCntr = DomCntr;

                                // Each combination in the window adds exactly one cell to each of
                                // rows 0 to 4, keeping all five rows the same length.
                                TblCell TblCell4 = new TblCell();
                                Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(TblCell4);
                                
								TblCell4.text = _5.PropPubStrDomText;
								TblCell4.attrs += "class='ClsDom'";
                                TblCell4.DimCntr = DomCntr;
                            }
                        }
                    }
                }
            }

            objContBuild.Total = DomCntr;
        }

        /// <summary>
        /// Six-level version: needs at least six entries and six rows, with entry 5 in row 0 and
        /// entry 0 in row 5. An empty selection in any single entry makes the product zero, so no
        /// column is added and Total is 0.
        /// </summary>
        public void CreateVertPriCombDim6(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int DomCntr = 0;

            List<StringBuilder> ArrLstStb = new List<StringBuilder>();

            foreach (ClsDoms _1 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms _2 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms _3 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms _4 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms _5 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms _6 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    // With 2 selected members in each of six entries, counters run
                                    // from 1 to 64. Start 1 and End 10 render the first ten
                                    // columns, which all share the same entry 5, 4 and 3 members,
                                    // since entry 3 changes only every 16 columns.
                                    DomCntr++;
                                    if (DomCntr < objContBuild.Start)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (DomCntr > objContBuild.End)
                                        {
                                            continue;
                                        }
                                    }

                                    TblCell TblCell = new TblCell();
                                    Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(TblCell);

                                    TblCell.text = _1.PropPubStrDomText;
                                    // Six pairs from entry 5 to entry 0, HTML-encoded as a whole
                                    // before being placed in the single-quoted value attribute.
                                    TblCell.text += "<input type='hidden' id='HidDimDom_" + DomCntr + "' value='"
                                        + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + _1.PropPubStrDom +
                                        (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + _1.PropPubStrDomText : string.Empty)
                                        + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + _2.PropPubStrDom +
                                        (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + _2.PropPubStrDomText : string.Empty)
                                        + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + _3.PropPubStrDom +
                                        (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + _3.PropPubStrDomText : string.Empty)
                                        + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + _4.PropPubStrDom +
                                        (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + _4.PropPubStrDomText : string.Empty)
                                        + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + _5.PropPubStrDom +
                                        (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + _5.PropPubStrDomText : string.Empty)
                                        + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + _6.PropPubStrDom +
                                        (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + _6.PropPubStrDomText : string.Empty))
                                        + "' />";
                                    TblCell.attrs += "class='ClsDom'";
                                    TblCell.DimCntr = DomCntr;

                                    TblCell TblCell1 = new TblCell();
                                    Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(TblCell1);

                                    TblCell1.text = _2.PropPubStrDomText;
                                    TblCell1.attrs += "class='ClsDom'";
                                    TblCell1.DimCntr = DomCntr;

                                    TblCell TblCell2 = new TblCell();
                                    Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(TblCell2);

                                    TblCell2.text = _3.PropPubStrDomText;
                                    TblCell2.attrs += "class='ClsDom'";
                                    TblCell2.DimCntr = DomCntr;

                                    TblCell TblCell3 = new TblCell();
                                    Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(TblCell3);

                                    TblCell3.text = _4.PropPubStrDomText;
                                    TblCell3.attrs += "class='ClsDom'";
                                    TblCell3.DimCntr = DomCntr;

                                    TblCell TblCell4 = new TblCell();
                                    Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(TblCell4);

                                    TblCell4.text = _5.PropPubStrDomText;
                                    TblCell4.attrs += "class='ClsDom'";
                                    TblCell4.DimCntr = DomCntr;

                                    // Row 5 holds the innermost, fastest-changing member.
                                    TblCell TblCell5 = new TblCell();
                                    Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(TblCell5);

                                    TblCell5.text = _6.PropPubStrDomText;
                                    TblCell5.attrs += "class='ClsDom'";
                                    TblCell5.DimCntr = DomCntr;
                                }
                            }
                        }
                    }
                }
            }

            // Total is the product of the six selected counts and does not depend on Start or End.
            objContBuild.Total = DomCntr;
        }
    }
}
