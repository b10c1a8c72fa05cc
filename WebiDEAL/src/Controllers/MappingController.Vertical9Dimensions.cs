/*
 * Builds a nine-level vertical header table from nine dimension lists. Nested loops walk every
 * combination of the selected members of each list and number each combination with a running
 * counter. Only combinations whose number falls inside objContBuild.Start..End become table cells;
 * the rest are counted but skipped. Each kept combination adds one cell to each of Tbl's first
 * nine rows. Row r shows the member taken from list 8 − r, and the row-0 cell also carries a
 * hidden input describing the whole combination. After the loops, the full combination count is
 * written back to objContBuild.Total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Text;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {

        #region Vertical Primary combined 9
        /// <summary>
        /// Requires ArrLstDoms to hold at least nine entries and Tbl to hold at least nine rows,
        /// since ElementAt(8) throws ArgumentOutOfRangeException otherwise. Cells are appended to
        /// the existing rows, so each kept combination adds one column to the table.
        /// </summary>
        public void CreateVertPriCombDim9(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // One-based index of the current combination, counting every combination whether or
            // not it falls in the window.
            int Counter = 0;
            List<StringBuilder> ltstr = new List<StringBuilder>();

            // List 8 drives the outermost loop, so it changes slowest, and list 0 drives the
            // innermost, so it changes fastest. For example, with two selected members in list 8,
            // three in list 0 and one in each other list, combinations 1–3 pair the first list-8
            // member with each list-0 member, and 4–6 pair the second. If any list has no selected
            // member, no combination exists and Total becomes 0.
            foreach (var DomUtem0 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (var DomUtem1 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var DomUtem2 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var DomUtem3 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var DomUtem4 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var DomUtem5 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var DomUtem6 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var DomUtem7 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (var DomUtem8 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                // Incremented before the window test, so the first
                                                // combination is numbered 1.
                                                Counter++;

                                                // The window is inclusive at both ends. For example,
                                                // Start = 11 and End = 20 emit combinations 11
                                                // through 20, which is ten columns. The loops keep
                                                // running past End so that Counter still reaches the
                                                // full count.
                                                if (Counter < objContBuild.Start) continue;
                                                else if (Counter > objContBuild.End) continue;

                                                TblCell tblcl = new TblCell();
                                                // The cell is added to row 0 before its fields are
                                                // set. This works because the row holds the same
                                                // object that is filled in below.
                                                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(tblcl);
                                                tblcl.text = HttpUtility.HtmlEncode(DomUtem0.PropPubStrDomText);
                                                // Sets the hidden input's id to HidDimDom_ plus the
                                                // combination number. Its value joins nine segments
                                                // with "||", ordered from list 8 down to list 0 to
                                                // match rows 0–8. Each segment is Dim~Dom, with
                                                // @DomText appended when that list's IsTypeDim is
                                                // true. The whole value is attribute-encoded, while
                                                // the visible text is HTML-encoded.
                                                tblcl.text += "<input type='hidden' id='HidDimDom_" + Counter + "' value='" + HttpUtility.HtmlAttributeEncode(ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + DomUtem0.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim ? ("@" + DomUtem0.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + DomUtem1.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? ("@" + DomUtem1.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + DomUtem2.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? ("@" + DomUtem2.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + DomUtem3.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? ("@" + DomUtem3.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + DomUtem4.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? ("@" + DomUtem4.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + DomUtem5.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? ("@" + DomUtem5.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + DomUtem6.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? ("@" + DomUtem6.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + DomUtem7.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? ("@" + DomUtem7.PropPubStrDomText) : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + DomUtem8.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? ("@" + DomUtem8.PropPubStrDomText) : string.Empty)) + "' />";
                                                tblcl.attrs += "class='ClsDom'";
                                                // Every cell in one column gets the same DimCntr,
                                                // which ties the nine cells to a single combination
                                                // number and to the matching hidden input id.
                                                tblcl.DimCntr = Counter;

                                                TblCell tblcl1 = new TblCell();
                                                // Row 1 shows the member from list 7, and each
                                                // following row steps one list lower.
                                                Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(tblcl1);
                                                tblcl1.text = HttpUtility.HtmlEncode(DomUtem1.PropPubStrDomText);
                                                tblcl1.attrs += "class='ClsDom'";
                                                tblcl1.DimCntr = Counter;

                                                TblCell tblcl2 = new TblCell();
                                                Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(tblcl2);
                                                tblcl2.text = HttpUtility.HtmlEncode(DomUtem2.PropPubStrDomText);
                                                tblcl2.attrs += "class='ClsDom'";
                                                tblcl2.DimCntr = Counter;

                                                TblCell tblcl3 = new TblCell();
                                                Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(tblcl3);
                                                tblcl3.text = HttpUtility.HtmlEncode(DomUtem3.PropPubStrDomText);
                                                tblcl3.attrs += "class='ClsDom'";
                                                tblcl3.DimCntr = Counter;

                                                TblCell tblcl4 = new TblCell();
                                                Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(tblcl4);
                                                tblcl4.text = HttpUtility.HtmlEncode(DomUtem4.PropPubStrDomText);
                                                tblcl4.attrs += "class='ClsDom'";
                                                tblcl4.DimCntr = Counter;

                                                TblCell tblcl5 = new TblCell();
                                                Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(tblcl5);
                                                tblcl5.text = HttpUtility.HtmlEncode(DomUtem5.PropPubStrDomText);
                                                tblcl5.attrs += "class='ClsDom'";
                                                tblcl5.DimCntr = Counter;

                                                TblCell tblcl6 = new TblCell();
                                                Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(tblcl6);
                                                tblcl6.text = HttpUtility.HtmlEncode(DomUtem6.PropPubStrDomText);
                                                tblcl6.attrs += "class='ClsDom'";
                                                tblcl6.DimCntr = Counter;

                                                TblCell tblcl7 = new TblCell();
                                                Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(tblcl7);
                                                tblcl7.text = HttpUtility.HtmlEncode(DomUtem7.PropPubStrDomText);
                                                tblcl7.attrs += "class='ClsDom'";
                                                tblcl7.DimCntr = Counter;

                                                TblCell tblcl8 = new TblCell();
                                                // Row 8 holds list 0, the fastest-changing
                                                // dimension, so neighbouring columns usually differ
                                                // in this row first.
                                                Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(tblcl8);
                                                tblcl8.text = HttpUtility.HtmlEncode(DomUtem8.PropPubStrDomText);
                                                tblcl8.attrs += "class='ClsDom'";
                                                tblcl8.DimCntr = Counter;
                                            }
                                        }

                                    }
                                }
                            }
                        }

                    }
                }
            }
            // Stores the total number of combinations across all nine lists, not the number of
            // columns emitted for the current window.
            objContBuild.Total = Counter;
        }
        #endregion
    }
}
