/*
 * Builds the body rows of a horizontal grid where each row is one combination of the selected
 * members of six, seven or eight dimensions. Each method walks every combination in nested loops
 * and numbers them with a running counter. It fills table rows only for the counter values inside
 * the builder's Start..End window. The first cell of every row carries a hidden input that encodes
 * the whole combination. After the loops, the method writes the full combination count back to the
 * builder as Total so paging can be worked out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Mvc;
using CommonClass;
using System.Xml.Serialization;
using WebiDEAL.Models;
using System.Xml.Schema;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Security.AccessControl;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {

      

        #region "HORI PRI COMB"      


        /// <summary>
        /// Handles six dimensions. ArrLstDoms must hold at least six entries, or ElementAt throws
        /// ArgumentOutOfRangeException, and any entries past index 5 are ignored. One TblRow is
        /// appended to Tbl for each combination of selected members whose 1-based position falls
        /// within objContBuild.Start..End. objContBuild.Total is then set to the number of all
        /// combinations, not just the rows built.
        /// </summary>
        public void CreateHoriPriCombDim6(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counts every combination, including the ones skipped by the window. Its final value
            // becomes Total, and each value in range becomes the row's DimCntr and its
            // hidden-input id suffix.
            int DVcntr = 0;
            // Entry 5 is the outermost loop and entry 0 the innermost, so entry 0 changes fastest
            // between rows. With 2 selected members in each of six dimensions the counter runs
            // from 1 to 64. If any dimension has no selected member, no row is built and Total
            // ends at 0.
            foreach (var White6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var White5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var White4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var White3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var White2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                // Each inner Where is enumerated again for every item of the loops
                                // around it, so the selection flags are read again on each pass.
                                foreach (var White1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    // The counter is bumped before the window test, so positions
                                    // are 1-based and the Start and End bounds are both inclusive.
                                    DVcntr += 1;
                                    // Combinations before the page start are counted but not
                                    // built.
                                    if (DVcntr < objContBuild.Start)
                                    {
                                        continue;
                                    }
                                    // Uses continue rather than break, so the loops keep running
                                    // after the page end only to finish the count. With Start=11
                                    // and End=20, rows 11 through 20 are built, and the counter
                                    // still reaches the full product for Total.
                                    if (DVcntr > objContBuild.End)
                                    {
                                        continue;
                                    }

                                     // The row is added to the table before its cells are filled.
                                     // Cells are appended in the same order as the loops,
                                     // outermost dimension first.
                                     var TblRow = new TblRow();
                                    Tbl.LstTblRows.Add(TblRow);

                                    // The first cell shows the member of entry 5 and also holds
                                    // the hidden input that records the full combination for this
                                    // row.
                                    var TblCell = new TblCell();
                                    TblRow.LstTblCells.Add(TblCell);
                                    TblCell.text = White6.PropPubStrDomText;
                                    // The hidden value lists each dimension as Dim~Dom, adding
                                    // @DomText when that dimension's PropPubBoolIsTypeDim is set,
                                    // and joins them with || from entry 5 down to entry 0. For
                                    // example, "A~a1@X||B~b2||…". The whole value is HTML-encoded
                                    // as one string. The id HidDimDom_ plus the counter ties it to
                                    // the DimCntr of the row's cells.
                                    TblCell.text += "<input type='hidden' id='HidDimDom_" + DVcntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + White6.PropPubStrDom + ((ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim) ? "@" + White6.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + White5.PropPubStrDom + ((ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim) ? "@" + White5.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + White4.PropPubStrDom + ((ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim) ? "@" + White4.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + White3.PropPubStrDom + ((ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim) ? "@" + White3.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + White2.PropPubStrDom + ((ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim) ? "@" + White2.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + White1.PropPubStrDom + ((ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim) ? "@" + White1.PropPubStrDomText : string.Empty)) + "' />";
                                    // attrs is appended to rather than assigned, so any value the
                                    // cell already holds is kept in front of the class.
                                    TblCell.attrs += "class='ClsDom'";
                                    // Every cell in the row gets the same DimCntr, which links it
                                    // back to its combination number.
                                    TblCell.DimCntr = DVcntr;


                                     // The remaining cells show display text only. Just the first
                                     // cell carries the encoded combination.
                                     var TblCell2 = new TblCell();
                                    TblRow.LstTblCells.Add(TblCell2);
                                    TblCell2.text = White5.PropPubStrDomText;
                                    TblCell2.attrs += "class='ClsDom'";
                                    TblCell2.DimCntr = DVcntr;


                                     var TblCell3 = new TblCell();
                                    TblRow.LstTblCells.Add(TblCell3);
                                    TblCell3.text = White4.PropPubStrDomText;
                                    TblCell3.attrs += "class='ClsDom'";
                                    TblCell3.DimCntr = DVcntr;


                                     var TblCell4 = new TblCell();
                                    TblRow.LstTblCells.Add(TblCell4);
                                    TblCell4.text = White3.PropPubStrDomText;
                                    TblCell4.attrs += "class='ClsDom'";
                                    TblCell4.DimCntr = DVcntr;


                                     var TblCell5 = new TblCell();
                                    TblRow.LstTblCells.Add(TblCell5);
                                    TblCell5.text = White2.PropPubStrDomText;
                                    TblCell5.attrs += "class='ClsDom'";
                                    TblCell5.DimCntr = DVcntr;


                                     // The last cell shows the innermost member, from entry 0.
                                     var TblCell6 = new TblCell();
                                    TblRow.LstTblCells.Add(TblCell6);
                                    TblCell6.text = White1.PropPubStrDomText;
                                    TblCell6.attrs += "class='ClsDom'";
                                    TblCell6.DimCntr = DVcntr;

                                }
                            }
                        }
                    }
                }
            }
            // will be used for paging
            objContBuild.Total = DVcntr;

        }

        /// <summary>
        /// Same as the six-dimension builder but with seven nested loops. ArrLstDoms needs at least
        /// seven entries. Each row gets seven cells, ordered from entry 6 down to entry 0.
        /// </summary>
        public void CreateHoriPriCombDim7(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counts all combinations so that Total holds the full product of the selected counts.
            // For example, with 3, 1, 2, 1, 1, 2 and 1 selected members, Total is 12.
            int DVcntr = 0;
            // Entry 6 is the outermost loop and changes slowest between consecutive counter
            // values.
            foreach (var White7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var White6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var White5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var White4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var White3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var White2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    // The innermost loop over entry 0 gives consecutive counter
                                    // values to rows that differ only in their entry-0 member.
                                    foreach (var White1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        // The counter advances before the window test, so the
                                        // positions compared with Start and End are 1-based.
                                        DVcntr += 1;
                                        // Both bounds are inclusive. Positions outside them are
                                        // still counted but produce no row.
                                        if (DVcntr < objContBuild.Start)
                                        {
                                            continue;
                                        }
                                        if (DVcntr > objContBuild.End)
                                        {
                                            continue;
                                        }

                                         // Only combinations inside the window reach this point,
                                         // so Tbl gains at most End - Start + 1 rows per call.
                                         var TblRow = new TblRow();
                                        Tbl.LstTblRows.Add(TblRow);

                                        var TblCell = new TblCell();
                                        TblRow.LstTblCells.Add(TblCell);
                                        TblCell.text = White7.PropPubStrDomText;
                                        // Encodes seven Dim~Dom segments from entry 6 down to
                                        // entry 0, each with an optional @DomText. The segments
                                        // are joined by || and the result is HTML-encoded as a
                                        // whole.
                                        TblCell.text += "<input type='hidden' id='HidDimDom_" + DVcntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + White7.PropPubStrDom + ((ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim) ? "@" + White7.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + White6.PropPubStrDom + ((ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim) ? "@" + White6.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + White5.PropPubStrDom + ((ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim) ? "@" + White5.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + White4.PropPubStrDom + ((ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim) ? "@" + White4.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + White3.PropPubStrDom + ((ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim) ? "@" + White3.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + White2.PropPubStrDom + ((ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim) ? "@" + White2.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + White1.PropPubStrDom + ((ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim) ? "@" + White1.PropPubStrDomText : string.Empty)) + "' />";
                                        TblCell.attrs += "class='ClsDom'";
                                        // Matches the HidDimDom_ id suffix above, so the cell and
                                        // its hidden input share one combination number.
                                        TblCell.DimCntr = DVcntr;


                                         var TblCell2 = new TblCell();
                                        TblRow.LstTblCells.Add(TblCell2);
                                        TblCell2.text = White6.PropPubStrDomText;
                                        TblCell2.attrs += "class='ClsDom'";
                                        TblCell2.DimCntr = DVcntr;


                                         var TblCell3 = new TblCell();
                                        TblRow.LstTblCells.Add(TblCell3);
                                        TblCell3.text = White5.PropPubStrDomText;
                                        TblCell3.attrs += "class='ClsDom'";
                                        TblCell3.DimCntr = DVcntr;


                                         var TblCell4 = new TblCell();
                                        TblRow.LstTblCells.Add(TblCell4);
                                        TblCell4.text = White4.PropPubStrDomText;
                                        TblCell4.attrs += "class='ClsDom'";
                                        TblCell4.DimCntr = DVcntr;


                                         var TblCell5 = new TblCell();
                                        TblRow.LstTblCells.Add(TblCell5);
                                        TblCell5.text = White3.PropPubStrDomText;
                                        TblCell5.attrs += "class='ClsDom'";
                                        TblCell5.DimCntr = DVcntr;


                                         var TblCell6 = new TblCell();
                                        TblRow.LstTblCells.Add(TblCell6);
                                        TblCell6.text = White2.PropPubStrDomText;
                                        TblCell6.attrs += "class='ClsDom'";
                                        TblCell6.DimCntr = DVcntr;


                                         // The seventh cell shows the entry-0 member, which closes
                                         // the row in loop order.
                                         var TblCell7 = new TblCell();
                                        TblRow.LstTblCells.Add(TblCell7);
                                        TblCell7.text = White1.PropPubStrDomText;
                                        TblCell7.attrs += "class='ClsDom'";
                                        TblCell7.DimCntr = DVcntr;

                                    }
                                }
                            }
                        }
                    }
                }
            }
            // will be used for paging
            objContBuild.Total = DVcntr;

        }

        /// <summary>
        /// Eight-dimension version of the same combination grid. ArrLstDoms needs at least eight
        /// entries. Each row gets eight cells, with the first holding the encoded combination.
        /// </summary>
        public void CreateHoriPriCombDim8(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counts every combination, including those outside the window, so Total becomes the
            // product of the selected counts of all eight dimensions.
            int DVcntr = 0;
            // Entry 7 is the outermost loop. The nesting runs down to entry 0, which is innermost.
            foreach (var White8 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var White7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var White6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var White5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var White4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var White3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var White2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        // With 2 selected members in each of eight dimensions,
                                        // this body runs 256 times whatever the window. The
                                        // continue statements skip only the row building, not the
                                        // iteration.
                                        foreach (var White1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            // Positions start at 1, so with Start=1 and End=10 the
                                            // first ten combinations become rows.
                                            DVcntr += 1;
                                            // Skips rows before the window but keeps counting.
                                            if (DVcntr < objContBuild.Start)
                                            {
                                                continue;
                                            }
                                            // Past End, the loops go on only to finish the count
                                            // for Total.
                                            if (DVcntr > objContBuild.End)
                                            {
                                                continue;
                                            }

                                             // Cells go into this row in loop order, from entry 7
                                             // to entry 0.
                                             var TblRow = new TblRow();
                                            Tbl.LstTblRows.Add(TblRow);

                                            // The lead cell shows the entry-7 member and also
                                            // holds the hidden combination value.
                                            var TblCell = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell);
                                            TblCell.text = White8.PropPubStrDomText;
                                            // Same encoding as the smaller builders, extended to
                                            // eight segments from entry 7 down to entry 0. Each
                                            // segment is Dim~Dom plus @DomText when
                                            // PropPubBoolIsTypeDim is set. The segments are joined
                                            // by || and then HTML-encoded.
                                            TblCell.text += "<input type='hidden' id='HidDimDom_" + DVcntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + White8.PropPubStrDom + ((ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim) ? "@" + White8.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + White7.PropPubStrDom + ((ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim) ? "@" + White7.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + White6.PropPubStrDom + ((ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim) ? "@" + White6.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + White5.PropPubStrDom + ((ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim) ? "@" + White5.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + White4.PropPubStrDom + ((ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim) ? "@" + White4.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + White3.PropPubStrDom + ((ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim) ? "@" + White3.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + White2.PropPubStrDom + ((ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim) ? "@" + White2.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + White1.PropPubStrDom + ((ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim) ? "@" + White1.PropPubStrDomText : string.Empty)) + "' />";
                                            TblCell.attrs += "class='ClsDom'";
                                            // This DimCntr equals the hidden input's id suffix and
                                            // is shared by all eight cells in the row.
                                            TblCell.DimCntr = DVcntr;


                                             var TblCell2 = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell2);
                                            TblCell2.text = White7.PropPubStrDomText;
                                            TblCell2.attrs += "class='ClsDom'";
                                            TblCell2.DimCntr = DVcntr;


                                             var TblCell3 = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell3);
                                            TblCell3.text = White6.PropPubStrDomText;
                                            TblCell3.attrs += "class='ClsDom'";
                                            TblCell3.DimCntr = DVcntr;


                                             var TblCell4 = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell4);
                                            TblCell4.text = White5.PropPubStrDomText;
                                            TblCell4.attrs += "class='ClsDom'";
                                            TblCell4.DimCntr = DVcntr;


                                             var TblCell5 = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell5);
                                            TblCell5.text = White4.PropPubStrDomText;
                                            TblCell5.attrs += "class='ClsDom'";
                                            TblCell5.DimCntr = DVcntr;


                                             var TblCell6 = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell6);
                                            TblCell6.text = White3.PropPubStrDomText;
                                            TblCell6.attrs += "class='ClsDom'";
                                            TblCell6.DimCntr = DVcntr;


                                             var TblCell7 = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell7);
                                            TblCell7.text = White2.PropPubStrDomText;
                                            TblCell7.attrs += "class='ClsDom'";
                                            TblCell7.DimCntr = DVcntr;


                                             // The eighth and last cell shows the entry-0 member.
                                             var TblCell8 = new TblCell();
                                            TblRow.LstTblCells.Add(TblCell8);
                                            TblCell8.text = White1.PropPubStrDomText;
                                            TblCell8.attrs += "class='ClsDom'";
                                            TblCell8.DimCntr = DVcntr;

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // will be used for paging
            objContBuild.Total = DVcntr;

        }
        #endregion
    }
}
