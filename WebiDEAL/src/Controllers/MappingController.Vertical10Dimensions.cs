/*
 * Lays out every combination of the selected members of ten dimensions as columns of a header
 * table, with one table row per dimension. CreateVertPriCombDim10 walks the selections with ten
 * nested loops and numbers each combination with a running counter. For combinations inside
 * objContBuild's Start..End window, it adds one cell to each of the first ten rows of Tbl. The
 * first row's cell also carries a hidden input that holds the full dimension/member key of its
 * column. The total number of combinations is written back to objContBuild, whatever window was
 * asked for.
 */
using CommonClass;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : System.Web.Mvc.Controller
    {
        /// <summary>
        /// Requires ArrLstDoms to hold at least ten entries and Tbl to have at least ten rows,
        /// since positions 0 to 9 of both are read with ElementAt. Row r of Tbl receives the member
        /// from ArrLstDoms at index 9 - r, so the last dimension in the list becomes the top header
        /// row. Cells are only added, so any cells Tbl's rows already held stay in front of the new
        /// ones.
        /// </summary>
        public void CreateVertPriCombDim10(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // One-based number of the current combination. It counts every combination, including
            // those outside the window, and ends up as the Total.
            int Cntr = 0;
            List<StringBuilder> LstB = new List<StringBuilder>();
            // The outermost loop runs over ArrLstDoms[9], so that dimension changes slowest. Only
            // members flagged as selected take part. A dimension with no selected member makes the
            // whole nest empty, so no cells are added and Total is 0.
            foreach (var Dom0 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var Dom1 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var Dom2 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var Dom3 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var Dom4 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var Dom5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var Dom6 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var Dom7 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (var Dom8 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                // The innermost loop runs over ArrLstDoms[0], so
                                                // that dimension changes fastest. For example, with
                                                // 2 selected members in ArrLstDoms[9], 3 in
                                                // ArrLstDoms[0] and 1 in each of the others,
                                                // combinations 1 to 3 share the first outer member,
                                                // 4 to 6 share the second, and Total ends at 6.
                                                foreach (var Dom9 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    // Incremented before the window checks, so the first
                                                    // combination is numbered 1 and Start and End act as
                                                    // inclusive one-based bounds.
                                                    Cntr++;
                                                    // With Start 3 and End 4 in the example above,
                                                    // combinations 1, 2, 5 and 6 are skipped and only
                                                    // two columns are built. Skipped combinations still
                                                    // advance the counter, so a given combination keeps
                                                    // the same number in every window.
                                                    if (Cntr < objContBuild.Start) continue;
                                                    // Uses continue rather than leaving the loops, so
                                                    // the nest always runs to the end and Cntr reaches
                                                    // the full combination count.
                                                    if (Cntr > objContBuild.End) continue;

                                                    TblCell T0 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(T0);
                                                    // The member text is HTML-encoded for display, while
                                                    // the hidden input appended below is raw markup.
                                                    // T0.text therefore ends up mixing encoded text and
                                                    // HTML.
                                                    T0.text = System.Web.HttpUtility.HtmlEncode(Dom0.PropPubStrDomText);
                                                    // Builds the column key from all ten dimensions in
                                                    // table row order, index 9 first. Each part is the
                                                    // dimension code, "~" and the member code, plus "@"
                                                    // and the member text when that dimension's type
                                                    // flag is set. The parts are joined by "||".
                                                    // Shortened to two dimensions with only the last
                                                    // flagged, the shape is D9~m9||D0~m0@text.
                                                    string HidVal = ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + Dom0.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim ? "@" + Dom0.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + Dom1.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim ? "@" + Dom1.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + Dom2.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? "@" + Dom2.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + Dom3.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? "@" + Dom3.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + Dom4.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + Dom4.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + Dom5.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + Dom5.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + Dom6.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + Dom6.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + Dom7.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + Dom7.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + Dom8.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + Dom8.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + Dom9.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + Dom9.PropPubStrDomText : string.Empty);
                                                    // The hidden input's id carries the combination
                                                    // number, so ids from different windows do not
                                                    // collide. The key is attribute-encoded so that
                                                    // quotes or ampersands in member text cannot break
                                                    // out of the value attribute.
                                                    T0.text += "<input type='hidden' id='HidDimDom_" + Cntr + "' value='" + System.Web.HttpUtility.HtmlAttributeEncode(HidVal) + "' />";
                                                    // attrs is appended to rather than replaced. DimCntr
                                                    // ties every cell of the column to the same
                                                    // combination number.
                                                    T0.attrs += "class='ClsDom'";
                                                    T0.DimCntr = Cntr;

                                                    TblCell T1 = new TblCell();
                                                    // Rows 1 to 9 get display text only; the full key
                                                    // for the column lives in the row 0 cell.
                                                    Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(T1);
                                                    T1.text = System.Web.HttpUtility.HtmlEncode(Dom1.PropPubStrDomText);
                                                    T1.attrs += "class='ClsDom'";
                                                    T1.DimCntr = Cntr;

                                                    TblCell T2 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(T2);
                                                    T2.text = System.Web.HttpUtility.HtmlEncode(Dom2.PropPubStrDomText);
                                                    T2.attrs += "class='ClsDom'";
                                                    T2.DimCntr = Cntr;

                                                    TblCell T3 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(T3);
                                                    T3.text = System.Web.HttpUtility.HtmlEncode(Dom3.PropPubStrDomText);
                                                    T3.attrs += "class='ClsDom'";
                                                    T3.DimCntr = Cntr;

                                                    TblCell T4 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(T4);
                                                    T4.text = System.Web.HttpUtility.HtmlEncode(Dom4.PropPubStrDomText);
                                                    T4.attrs += "class='ClsDom'";
                                                    T4.DimCntr = Cntr;

                                                    TblCell T5 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(T5);
                                                    T5.text = System.Web.HttpUtility.HtmlEncode(Dom5.PropPubStrDomText);
                                                    T5.attrs += "class='ClsDom'";
                                                    T5.DimCntr = Cntr;

                                                    TblCell T6 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(T6);
                                                    T6.text = System.Web.HttpUtility.HtmlEncode(Dom6.PropPubStrDomText);
                                                    T6.attrs += "class='ClsDom'";
                                                    T6.DimCntr = Cntr;

                                                    TblCell T7 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(T7);
                                                    T7.text = System.Web.HttpUtility.HtmlEncode(Dom7.PropPubStrDomText);
                                                    T7.attrs += "class='ClsDom'";
                                                    T7.DimCntr = Cntr;

                                                    TblCell T8 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(T8);
                                                    T8.text = System.Web.HttpUtility.HtmlEncode(Dom8.PropPubStrDomText);
                                                    T8.attrs += "class='ClsDom'";
                                                    T8.DimCntr = Cntr;

                                                    TblCell T9 = new TblCell();
                                                    Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(T9);
                                                    T9.text = System.Web.HttpUtility.HtmlEncode(Dom9.PropPubStrDomText);
                                                    T9.attrs += "class='ClsDom'";
                                                    T9.DimCntr = Cntr;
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
            // Total is the count of all combinations, which is the product of the selected member
            // counts across the ten dimensions. It is not the number of columns built in this
            // window.
            objContBuild.Total = Cntr;
        }
    }
}
