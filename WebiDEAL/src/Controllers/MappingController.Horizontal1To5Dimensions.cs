/*
 * Builds the rows of a table listing every combination of selected domain members across a content
 * builder's dimensions, one row per combination, limited to a Start..End window.
 * CreateHoriPriCombDimAll sorts the dimensions by PropPubDecDimOrder and hands the sorted list to
 * the method matching the dimension count. Each of those methods nests one loop per dimension,
 * with the last sorted dimension outermost and the first innermost, so the first dimension varies
 * fastest. A running counter numbers every combination, only those inside the window become rows,
 * and the final counter is written to objContBuild.Total. Each row's first cell carries a hidden
 * input encoding the whole combination, while the other cells hold only display text.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Text;
using System.Web;
using System.Linq;
using WebiDEAL.Models;
using CommonClass;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {

        #region Create Concept Corresponding to Primary and Horizontal Dimension on which Combined Dimension is based
        // Create Concept Corresponding to Primary and Horizontal Dimension on which Combined Dimension is based
        public void CreateHoriPriCombDimAll(ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // The list is first padded with one placeholder per dimension, and each placeholder is
            // then replaced by the element at the same position in the sorted sequence, so
            // ArrLstDoms ends up holding the dimensions in ascending PropPubDecDimOrder.
            List<ClsDimDoms> ArrLstDoms = new List<ClsDimDoms>();

            // The OrderBy does not change the count; this loop only sizes the list to the number
            // of dimensions.
            for (int i = 0; i < objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).Count(); i++)
            {
                ArrLstDoms.Add(new ClsDimDoms());
            }

            for (int i = 0; i < objContBuild.PropPubLstDimDoms.Count(); i++)
            {
                // Removing and then inserting at the same index replaces the placeholder; both
                // loops run over the same count, so index i always exists.
                ArrLstDoms.RemoveAt(i);
                // The sort is run again on every pass, and ElementAt(i) picks the i-th dimension
                // of the ascending order.
                ArrLstDoms.Insert(i, objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).ElementAt(i));
            }

            // The number of dimensions picks the builder; a count matching no case, including
            // zero, adds no rows and leaves objContBuild.Total unchanged.
            switch (ArrLstDoms.Count)
            {
                case 1:
                    CreateHoriPriCombDim1(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 2:
                    CreateHoriPriCombDim2(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 3:
                    CreateHoriPriCombDim3(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 4:
                    CreateHoriPriCombDim4(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 5:
                    CreateHoriPriCombDim5(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 6:
                    CreateHoriPriCombDim6(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 7:
                    CreateHoriPriCombDim7(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 8:
                    CreateHoriPriCombDim8(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 9:
                    CreateHoriPriCombDim9(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 10:
                    CreateHoriPriCombDim10(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 11:
                    CreateHoriPriCombDim11(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 12:
                    CreateHoriPriCombDim12(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 13:
                    CreateHoriPriCombDim13(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 14:
                    CreateHoriPriCombDim14(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
                case 15:
                    CreateHoriPriCombDim15(ArrLstDoms, ref objContBuild, ref Tbl);
                    break;
            }

        }

        /// <summary>
        /// Handles a single dimension, with one row per selected member. For example, with 25
        /// selected members, Start 11 and End 20, members 1 to 10 are counted but skipped, 11 to 20
        /// are rendered, 21 to 25 are only counted, and Total becomes 25.
        /// </summary>
        public void CreateHoriPriCombDim1(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int Val = 0;
            List<StringBuilder> ArrLstConMapName = new List<StringBuilder>();

            foreach (ClsDoms Obj in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                Val = Val + 1;
                // The checks use continue rather than break, so Val keeps counting past End and
                // ends up as the full number of combinations, not the number of rendered rows.
                if (Val < objContBuild.Start)
                    continue;
                if (Val > objContBuild.End)
                    continue;

                TblRow tr = new TblRow();
                Tbl.LstTblRows.Add(tr);

                TblCell td1 = new TblCell();
                td1.text = Obj.PropPubStrDomText;
                // The hidden value has the form dimension~member, and "@" plus the member's
                // display text is appended when the dimension is flagged PropPubBoolIsTypeDim. The
                // whole value is HTML-encoded, and the id suffix is the combination number, so
                // each id is unique within the table.
                td1.text = td1.text + "<input type='hidden' id='HidDimDom_" + Val + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + Obj.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? ("@" + Obj.PropPubStrDomText) : string.Empty)) + "' />";
                td1.attrs = td1.attrs + "class='ClsDom'";
                // DimCntr ties the cell to its combination number; in the methods for more
                // dimensions every cell of a row gets the same value.
                td1.DimCntr = Val;
                tr.LstTblCells.Add(td1);
            }

            // Total reflects all selected members, including those outside the window.
            objContBuild.Total = Val;
        }

        /// <summary>
        /// Handles two dimensions. The outer loop walks the second sorted dimension and the inner
        /// loop walks the first. With first A={a1,a2} and second B={b1,b2}, the rows are (b1,a1),
        /// (b1,a2), (b2,a1), (b2,a2), numbered 1 to 4. If either dimension has no selected member,
        /// no row is built and Total is 0.
        /// </summary>
        public void CreateHoriPriCombDim2(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int Val = 0;

            List<StringBuilder> ArrLstConMapName = new List<StringBuilder>();

            // The Where filters are enumerated again for every pass of the enclosing loop, so
            // changes to selection flags during the loop would affect later passes.
            foreach (ClsDoms Obj0 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms Obj1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    Val = Val + 1;
                    if (Val < objContBuild.Start)
                        continue;
                    if (Val > objContBuild.End)
                        continue;

                    TblRow tr = new TblRow();
                    Tbl.LstTblRows.Add(tr);

                    TblCell td1 = new TblCell();
                    tr.LstTblCells.Add(td1);
                    td1.text = Obj0.PropPubStrDomText;
                    // Segments are joined with "||" in the same order as the cells, outer
                    // dimension first, so the hidden value and the visible cells list the members
                    // in matching order.
                    td1.text = td1.text + "<input type='hidden' id='HidDimDom_" + Val + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + Obj0.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? ("@" + Obj0.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + Obj1.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? ("@" + Obj1.PropPubStrDomText) : string.Empty)) + "' />";
                    td1.attrs = td1.attrs + "class='ClsDom'";
                    td1.DimCntr = Val;

                    // Only the first cell carries the hidden input; the remaining cells show the
                    // member text and share the combination number.
                    TblCell td2 = new TblCell();
                    tr.LstTblCells.Add(td2);
                    td2.text = Obj1.PropPubStrDomText;
                    td2.attrs = td2.attrs + "class='ClsDom'";
                    td2.DimCntr = Val;

                }
            }
            objContBuild.Total = Val;
        }

        /// <summary>
        /// Handles three dimensions with the same pattern; the number of combinations is the
        /// product of the selected counts, for example 2 × 3 × 4 = 24, numbered with the innermost
        /// (first sorted) dimension changing fastest.
        /// </summary>
        public void CreateHoriPriCombDim3(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int Val = 0;

            List<StringBuilder> ArrLstConMapName = new List<StringBuilder>();

            foreach (ClsDoms Obj0 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms Obj1 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms Obj2 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        Val = Val + 1;
                        // Every combination is still visited even when the window is narrow, so
                        // the cost grows with the full product and not with End − Start.
                        if (Val < objContBuild.Start)
                            continue;
                        if (Val > objContBuild.End)
                            continue;

                        TblRow tr = new TblRow();
                        Tbl.LstTblRows.Add(tr);

                        TblCell td1 = new TblCell();
                        tr.LstTblCells.Add(td1);
                        td1.text = Obj0.PropPubStrDomText;
                        // The value holds three "||"-separated segments, from the third sorted
                        // dimension down to the first.
                        td1.text = td1.text + "<input type='hidden' id='HidDimDom_" + Val + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + Obj0.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? ("@" + Obj0.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + Obj1.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? ("@" + Obj1.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + Obj2.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? ("@" + Obj2.PropPubStrDomText) : string.Empty)) + "' />";
                        td1.attrs = td1.attrs + "class='ClsDom'";
                        td1.DimCntr = Val;

                        TblCell td2 = new TblCell();
                        tr.LstTblCells.Add(td2);
                        td2.text = Obj1.PropPubStrDomText;
                        td2.attrs = td2.attrs + "class='ClsDom'";
                        td2.DimCntr = Val;

                        // The third cell shows the innermost member, which belongs to the first
                        // dimension in PropPubDecDimOrder.
                        TblCell td3 = new TblCell();
                        tr.LstTblCells.Add(td3);
                        td3.text = Obj2.PropPubStrDomText;
                        td3.attrs = td3.attrs + "class='ClsDom'";
                        td3.DimCntr = Val;

                    }
                }
            }
            // Total is the full product of the selected counts, even when Start and End exclude
            // most of them.
            objContBuild.Total = Val;
        }


        /// <summary>
        /// Handles four dimensions with the same pattern. With 10 selected members in each, Val
        /// runs to 10,000 and every one of those iterations is made, even if only rows 1 to 20 are
        /// rendered.
        /// </summary>
        public void CreateHoriPriCombDim4(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int Val = 0;

            List<StringBuilder> ArrLstConMapName = new List<StringBuilder>();

            foreach (ClsDoms Obj0 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms Obj1 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms Obj2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms Obj3 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            // Val is the 1-based position of the combination in the full nested
                            // order, which lets Start and End select a page anywhere in that
                            // order.
                            Val = Val + 1;
                            if (Val < objContBuild.Start)
                                continue;
                            if (Val > objContBuild.End)
                                continue;

                            TblRow tr = new TblRow();
                            Tbl.LstTblRows.Add(tr);

                            TblCell td1 = new TblCell();
                            tr.LstTblCells.Add(td1);
                            td1.text = Obj0.PropPubStrDomText;
                            // The value holds four segments, from the fourth sorted dimension down
                            // to the first, each optionally suffixed with "@" and the display text
                            // when its dimension is flagged PropPubBoolIsTypeDim.
                            td1.text = td1.text + "<input type='hidden' id='HidDimDom_" + Val + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + Obj0.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? ("@" + Obj0.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + Obj1.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? ("@" + Obj1.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + Obj2.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? ("@" + Obj2.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + Obj3.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? ("@" + Obj3.PropPubStrDomText) : string.Empty)) + "' />";
                            td1.attrs = td1.attrs + "class='ClsDom'";
                            td1.DimCntr = Val;

                            TblCell td2 = new TblCell();
                            tr.LstTblCells.Add(td2);
                            td2.text = Obj1.PropPubStrDomText;
                            td2.attrs = td2.attrs + "class='ClsDom'";
                            td2.DimCntr = Val;

                            TblCell td3 = new TblCell();
                            tr.LstTblCells.Add(td3);
                            td3.text = Obj2.PropPubStrDomText;
                            td3.attrs = td3.attrs + "class='ClsDom'";
                            td3.DimCntr = Val;

                            // The fourth cell shows the innermost member, which belongs to the
                            // first sorted dimension.
                            TblCell td4 = new TblCell();
                            tr.LstTblCells.Add(td4);
                            td4.text = Obj3.PropPubStrDomText;
                            td4.attrs = td4.attrs + "class='ClsDom'";
                            td4.DimCntr = Val;
                        }
                    }
                }
            }
            // Written once after all loops, so the caller sees the complete count and not a
            // partial one.
            objContBuild.Total = Val;
        }

        /// <summary>
        /// Handles five dimensions with the same pattern: the fifth sorted dimension is outermost
        /// and the first is innermost. A row has five cells, and only the first carries the hidden
        /// input.
        /// </summary>
        public void CreateHoriPriCombDim5(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int Val = 0;

            List<StringBuilder> ArrLstConMapName = new List<StringBuilder>();

            foreach (ClsDoms Obj0 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms Obj1 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms Obj2 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms Obj3 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms Obj4 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                // Counting happens before the window checks, so skipped
                                // combinations still advance the number used for ids and DimCntr.
                                Val = Val + 1;
                                if (Val < objContBuild.Start)
                                    continue;
                                if (Val > objContBuild.End)
                                    continue;

                                TblRow tr = new TblRow();
                                Tbl.LstTblRows.Add(tr);

                                TblCell td1 = new TblCell();
                                tr.LstTblCells.Add(td1);
                                td1.text = Obj0.PropPubStrDomText;
                                // The value holds five segments in outer-to-inner order, matching
                                // cells td1 to td5.
                                td1.text = td1.text + "<input type='hidden' id='HidDimDom_" + Val + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + Obj0.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? ("@" + Obj0.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + Obj1.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? ("@" + Obj1.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + Obj2.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? ("@" + Obj2.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + Obj3.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? ("@" + Obj3.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + Obj4.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? ("@" + Obj4.PropPubStrDomText) : string.Empty)) + "' />";
                                td1.attrs = td1.attrs + "class='ClsDom'";
                                td1.DimCntr = Val;

                                TblCell td2 = new TblCell();
                                tr.LstTblCells.Add(td2);
                                td2.text = Obj1.PropPubStrDomText;
                                td2.attrs = td2.attrs + "class='ClsDom'";
                                td2.DimCntr = Val;

                                TblCell td3 = new TblCell();
                                tr.LstTblCells.Add(td3);
                                td3.text = Obj2.PropPubStrDomText;
                                td3.attrs = td3.attrs + "class='ClsDom'";
                                td3.DimCntr = Val;

                                TblCell td4 = new TblCell();
                                tr.LstTblCells.Add(td4);
                                td4.text = Obj3.PropPubStrDomText;
                                td4.attrs = td4.attrs + "class='ClsDom'";
                                td4.DimCntr = Val;

                                // The last cell shows the member of the first sorted dimension,
                                // which changes on every iteration.
                                TblCell td5 = new TblCell();
                                tr.LstTblCells.Add(td5);
                                td5.text = Obj4.PropPubStrDomText;
                                td5.attrs = td5.attrs + "class='ClsDom'";
                                td5.DimCntr = Val;
                            }
                        }
                    }
                }
            }
            // With selected counts of 2, 2, 2, 2 and 3, Total becomes 48 however many rows fall
            // within Start and End.
            objContBuild.Total = Val;
        }
        #endregion
    }
}
