/*
 * Lays out the column headers of a vertical grid whose columns are every combination of the
 * selected members across seven or eight dimension lists. Each method walks the selected members
 * of each list in nested loops, counts every combination and adds header cells only for
 * combinations whose 1-based count falls within objContBuild.Start through objContBuild.End, so
 * callers can page through a large product. List i of ArrLstDoms feeds header row (n-1-i), so the
 * last list is the top row and the innermost loop fills the bottom row. The full combination count
 * is written back to objContBuild.Total, and the top cell of each column carries a hidden input
 * that encodes the column's dimension/member path.
 */
#region Includes

using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Xsl;

using WebiDEAL.Models;

#endregion

namespace  WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {     
//---------------------------------------------------------------------------------------------        
        public void CreateVertPriCombDim7(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Running 1-based index of the current combination; it counts every combination,
            // including those outside the page window, so it also becomes the grand total.
            int cntr = 0;
            List<StringBuilder> ArrHidDims = new List<StringBuilder>();
            // List 6 drives the outermost loop and list 0 the innermost, so list 0's members
            // change fastest from one column to the next. ArrLstDoms needs at least seven entries,
            // or ElementAt throws. If any list has no selected member, no cell is built and Total
            // ends at 0.
            foreach (ClsDoms AppliSubItemCurLvl in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (ClsDoms SubItemCurLvl in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (ClsDoms BoolSubItemCurLvl in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (ClsDoms EntitySubItemCurLvl in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (ClsDoms PeriodSubItemCurLvl in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (ClsDoms InstUnitSubItemCurLvl in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    // Worked example: with selected counts of 2 in list 6, 3 in
                                    // list 0 and 1 in each other list, there are 6 combinations:
                                    // columns 1 to 3 pair the first list-6 member with each list-0
                                    // member, and columns 4 to 6 do the same for the second list-6
                                    // member.
                                    foreach (ClsDoms ValSubItemCurLvl in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {
                                        cntr += 1;
                                        // Start and End form an inclusive window over cntr.
                                        // Combinations outside it are skipped with continue rather
                                        // than break, so the loops still run to the end and cntr
                                        // reaches the full count. With Start=3 and End=4 in the
                                        // example above, only columns 3 and 4 get cells.
                                        if (cntr < objContBuild.Start) continue;
                                        if (cntr > objContBuild.End) continue;
                                        
                                        TblCell objTblCell1;
                                        TblCell objTblCell2;
                                        TblCell objTblCell3;
                                        TblCell objTblCell4;
                                        TblCell objTblCell5;
                                        TblCell objTblCell6;
                                        TblCell objTblCell7;

                                        // Each in-window combination appends exactly one cell to
                                        // each of the first seven rows of Tbl. Every row therefore
                                        // grows by the same amount and the columns stay aligned.
                                        // Tbl needs at least seven rows, or ElementAt throws.
                                        objTblCell1 = new TblCell();
                                        Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(objTblCell1);
                                        objTblCell1.text = HttpUtility.HtmlEncode(AppliSubItemCurLvl.PropPubStrDomText);
                                        // The hidden input's id carries the combination index. Its
                                        // value lists the segments from list 6 down to list 0,
                                        // separated by "||". Each segment is the list's dimension,
                                        // "~", and the member, with "@" and the member's display
                                        // text added only when that list's PropPubBoolIsTypeDim is
                                        // true. The joined string is HTML-encoded as a whole,
                                        // while the visible text before it is encoded on its own.
                                        objTblCell1.text += "<input type='hidden' id='HidDimDom_" + cntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + AppliSubItemCurLvl.PropPubStrDom +                                                             (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? "@" + AppliSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                              ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + SubItemCurLvl.PropPubStrDom +                                                             (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + SubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                              ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + BoolSubItemCurLvl.PropPubStrDom +                                                             (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + BoolSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                              ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + EntitySubItemCurLvl.PropPubStrDom +                                                             (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + EntitySubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                              ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + PeriodSubItemCurLvl.PropPubStrDom +                                                             (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + PeriodSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                              ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + InstUnitSubItemCurLvl.PropPubStrDom +                                                             (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + InstUnitSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                              ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + ValSubItemCurLvl.PropPubStrDom +                                                             (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + ValSubItemCurLvl.PropPubStrDomText : string.Empty)) + "' />";
                                        // The class string is appended to whatever attrs already
                                        // holds. DimCntr records the same combination index on
                                        // every cell in the column, which links the lower rows to
                                        // the hidden input in the top row.
                                        objTblCell1.attrs += "class='ClsDom'";
                                        objTblCell1.DimCntr = cntr;

                                        // Rows 1 to 6 repeat the top-row pattern for lists 5 down
                                        // to 0, but carry only the encoded display text and no
                                        // hidden input.
                                        objTblCell2 = new TblCell();
                                        Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(objTblCell2);
                                        objTblCell2.text = HttpUtility.HtmlEncode(SubItemCurLvl.PropPubStrDomText);
                                        objTblCell2.attrs += "class='ClsDom'";
                                        objTblCell2.DimCntr = cntr;

                                        objTblCell3 = new TblCell();
                                        Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(objTblCell3);
                                        objTblCell3.text = HttpUtility.HtmlEncode(BoolSubItemCurLvl.PropPubStrDomText);
                                        objTblCell3.attrs += "class='ClsDom'";
                                        objTblCell3.DimCntr = cntr;

                                        objTblCell4 = new TblCell();
                                        Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(objTblCell4);
                                        objTblCell4.text = HttpUtility.HtmlEncode(EntitySubItemCurLvl.PropPubStrDomText);
                                        objTblCell4.attrs += "class='ClsDom'";
                                        objTblCell4.DimCntr = cntr;

                                        objTblCell5 = new TblCell();
                                        Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(objTblCell5);
                                        objTblCell5.text = HttpUtility.HtmlEncode(PeriodSubItemCurLvl.PropPubStrDomText);
                                        objTblCell5.attrs += "class='ClsDom'";
                                        objTblCell5.DimCntr = cntr;

                                        objTblCell6 = new TblCell();
                                        Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(objTblCell6);
                                        objTblCell6.text = HttpUtility.HtmlEncode(InstUnitSubItemCurLvl.PropPubStrDomText);
                                        objTblCell6.attrs += "class='ClsDom'";
                                        objTblCell6.DimCntr = cntr;

                                        // The bottom row shows list 0's member, the one that
                                        // changes with every column.
                                        objTblCell7 = new TblCell();
                                        Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(objTblCell7);
                                        objTblCell7.text = HttpUtility.HtmlEncode(ValSubItemCurLvl.PropPubStrDomText);
                                        objTblCell7.attrs += "class='ClsDom'";
                                        objTblCell7.DimCntr = cntr;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Total is the full product of the selected counts, not the number of cells added for
            // this page. Callers can compare it with End to tell whether more pages remain.
            objContBuild.Total = cntr;
        }
//---------------------------------------------------------------------------------------------        
        public void CreateVertPriCombDim8(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Same procedure as the seven-list version with one more list. List 7 becomes the
            // outermost loop and the top row, and every other list moves down one row. ArrLstDoms
            // needs at least eight entries and Tbl at least eight rows.
            int cntr = 0;
            List<StringBuilder> ArrHidDims = new List<StringBuilder>();
            // Every list contributes only its selected members, so the column count multiplies
            // the selected counts of all eight lists.
            foreach (ClsDoms OrphanSubItemCurLvl in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (ClsDoms AppliSubItemCurLvl in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (ClsDoms SubItemCurLvl in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (ClsDoms BoolSubItemCurLvl in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (ClsDoms EntitySubItemCurLvl in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (ClsDoms PeriodSubItemCurLvl in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    foreach (ClsDoms InstUnitSubItemCurLvl in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {
                                        // List 0 is still the innermost loop. With selected counts
                                        // 2 in list 7 and 1 everywhere else, for example, there
                                        // are 2 columns, and the top-row member is the only thing
                                        // that differs between them.
                                        foreach (ClsDoms ValSubItemCurLvl in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        {
                                            cntr += 1;
                                            // The same inclusive Start..End window applies.
                                            // Out-of-window combinations are still counted, so
                                            // cntr finishes at the full product even when the
                                            // window covers only a few columns.
                                            if (cntr < objContBuild.Start) continue;
                                            if (cntr > objContBuild.End) continue;
                                            
                                            TblCell objTblCell1;
                                            TblCell objTblCell2;
                                            TblCell objTblCell3;
                                            TblCell objTblCell4;
                                            TblCell objTblCell5;
                                            TblCell objTblCell6;
                                            TblCell objTblCell7;
                                            TblCell objTblCell8;

                                            objTblCell1 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(objTblCell1);
                                            objTblCell1.text = HttpUtility.HtmlEncode(OrphanSubItemCurLvl.PropPubStrDomText);
                                            // The hidden value now has eight "||"-separated
                                            // segments, starting with list 7 and ending with list
                                            // 0. The "@" display-text suffix is still controlled
                                            // per list by PropPubBoolIsTypeDim, so segments from
                                            // different lists can differ in shape within one
                                            // value.
                                            objTblCell1.text += "<input type='hidden' id='HidDimDom_" + cntr + "' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + OrphanSubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? "@" + OrphanSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                                  ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + AppliSubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? "@" + AppliSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                                  ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + SubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + SubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                                  ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + BoolSubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + BoolSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                                  ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + EntitySubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + EntitySubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                                  ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + PeriodSubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + PeriodSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                                  ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + InstUnitSubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + InstUnitSubItemCurLvl.PropPubStrDomText : string.Empty) + "||" +
                                                                                  ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + ValSubItemCurLvl.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + ValSubItemCurLvl.PropPubStrDomText : string.Empty)) + "' />";
                                            objTblCell1.attrs += "class='ClsDom'";
                                            objTblCell1.DimCntr = cntr;

                                            // Rows 1 to 7 take lists 6 down to 0 in turn. This is
                                            // one row lower than in CreateVertPriCombDim7, because
                                            // the top row now belongs to list 7.
                                            objTblCell2 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(objTblCell2);
                                            objTblCell2.text = HttpUtility.HtmlEncode(AppliSubItemCurLvl.PropPubStrDomText);
                                            objTblCell2.attrs += "class='ClsDom'";
                                            objTblCell2.DimCntr = cntr;

                                            objTblCell3 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(objTblCell3);
                                            objTblCell3.text = HttpUtility.HtmlEncode(SubItemCurLvl.PropPubStrDomText);
                                            objTblCell3.attrs += "class='ClsDom'";
                                            objTblCell3.DimCntr = cntr;

                                            objTblCell4 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(objTblCell4);
                                            objTblCell4.text = HttpUtility.HtmlEncode(BoolSubItemCurLvl.PropPubStrDomText);
                                            objTblCell4.attrs += "class='ClsDom'";
                                            objTblCell4.DimCntr = cntr;

                                            objTblCell5 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(objTblCell5);
                                            objTblCell5.text = HttpUtility.HtmlEncode(EntitySubItemCurLvl.PropPubStrDomText);
                                            objTblCell5.attrs += "class='ClsDom'";
                                            objTblCell5.DimCntr = cntr;

                                            objTblCell6 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(objTblCell6);
                                            objTblCell6.text = HttpUtility.HtmlEncode(PeriodSubItemCurLvl.PropPubStrDomText);
                                            objTblCell6.attrs += "class='ClsDom'";
                                            objTblCell6.DimCntr = cntr;

                                            objTblCell7 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(objTblCell7);
                                            objTblCell7.text = HttpUtility.HtmlEncode(InstUnitSubItemCurLvl.PropPubStrDomText);
                                            objTblCell7.attrs += "class='ClsDom'";
                                            objTblCell7.DimCntr = cntr;

                                            // The eighth row holds list 0's member, and its
                                            // DimCntr matches the top cell that carries this
                                            // column's hidden input.
                                            objTblCell8 = new TblCell();
                                            Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(objTblCell8);
                                            objTblCell8.text = HttpUtility.HtmlEncode(ValSubItemCurLvl.PropPubStrDomText);
                                            objTblCell8.attrs += "class='ClsDom'";
                                            objTblCell8.DimCntr = cntr;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // As in the seven-list version, Total is the total combination count regardless of the
            // page window, and it is overwritten on every call.
            objContBuild.Total = cntr;
        }
    //---------------------------------------------------------------------------------------------            
    }
}
