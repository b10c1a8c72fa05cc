/*
 * Builds one page of an HTML-style table listing every combination of selected members across
 * eleven dimension lists, one row per combination. Eleven nested loops walk the selected members
 * with dimension 11 outermost and dimension 1 innermost, so dimension 1 changes fastest. A running
 * counter numbers each combination, and only numbers inside the objContBuild.Start..End window get
 * a row appended to Tbl. The first cell of each row also carries a hidden input holding the
 * HTML-encoded key of the whole combination. The counter's final value is written back to
 * objContBuild.Total, so the caller learns the full combination count while receiving only one
 * page of rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        /// <summary>
        /// ArrLstDoms must hold at least eleven entries, or ElementAt(10) throws
        /// ArgumentOutOfRangeException; entry 10 is dimension 11 and entry 0 is dimension 1.
        /// objContBuild supplies Start and End and receives Total, and Tbl only ever gains rows
        /// here, never loses them. If any dimension has no selected member, the loops produce
        /// nothing, no rows are added and Total becomes 0.
        /// </summary>
        public void CreateHoriPriCombDim11(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counts every combination visited, including those outside the page window. It is
            // incremented before the window test, so combinations are numbered from 1.
            int Dimcntr = 0;
            List<StringBuilder> lstSb = new List<StringBuilder>();
            // The number of combinations is the product of the selected counts per dimension. For
            // example, two selected members in dimension 1, three in dimension 2 and one in each
            // other dimension give 2 × 3 = 6 combinations, numbered 1 to 6. Each inner Where
            // filter is re-run every time its loop restarts.
            foreach (ClsDoms dom11 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms dom10 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms dom9 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms dom8 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms dom7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {

                                foreach (ClsDoms dom6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (ClsDoms dom5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (ClsDoms dom4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (ClsDoms dom3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (ClsDoms dom2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    // As the innermost loop, dimension 1 advances on
                                                    // every counter step. In the example above, counters
                                                    // 1 and 2 share the same dimension 2 member and
                                                    // differ only in dimension 1.
                                                    foreach (ClsDoms dom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        Dimcntr++;
                                                        // The window is inclusive at both ends. With Start =
                                                        // 11 and End = 20, combinations 11 through 20
                                                        // produce exactly ten rows.
                                                        if (Dimcntr < objContBuild.Start) continue;
                                                        // This uses continue rather than break so that the
                                                        // loops still visit every remaining combination.
                                                        // Breaking out early would leave Dimcntr short of
                                                        // the full count that is stored in Total at the end.
                                                        if (Dimcntr > objContBuild.End) continue;

                                                        TblRow Trow = new TblRow();
                                                        // The row is attached to the table before its cells
                                                        // are filled, and cells are then added to the same
                                                        // row object.
                                                        Tbl.LstTblRows.Add(Trow);
                                                        TblCell LabelCell = new TblCell();
                                                        Trow.LstTblCells.Add(LabelCell);
                                                        // The cell shows dimension 11's member text,
                                                        // followed by a hidden input whose id suffix equals
                                                        // the counter. Its value joins eleven segments from
                                                        // dimension 11 down to 1 with "||". Each segment is
                                                        // "Dim~Dom", with "@DomText" appended only when that
                                                        // dimension's PropPubBoolIsTypeDim is true. For
                                                        // instance, a typed dimension A with member x and
                                                        // text t gives "A~x@t", and an untyped one gives
                                                        // "A~x". The whole value is HTML-encoded so that
                                                        // quotes in the texts cannot end the single-quoted
                                                        // attribute early.
                                                        LabelCell.text = dom11.PropPubStrDomText; LabelCell.text += "<input type='hidden' id='HidDimDom_" + Dimcntr + "' value='" + System.Web.HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + dom11.PropPubStrDom + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim ? "@" + dom11.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + dom10.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim ? "@" + dom10.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + dom9.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim ? "@" + dom9.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + dom8.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? "@" + dom8.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + dom7.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? "@" + dom7.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + dom6.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + dom6.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + dom5.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + dom5.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + dom4.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + dom4.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + dom3.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + dom3.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + dom2.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + dom2.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + dom1.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + dom1.PropPubStrDomText : string.Empty)) + "' />";
                                                        // The attribute is appended with += rather than
                                                        // assigned, so it is added after any text the cell's
                                                        // attrs already holds.
                                                        LabelCell.attrs += "class='ClsDom'";
                                                        // Every cell in the row stores the same counter,
                                                        // which matches the HidDimDom_ suffix and so links
                                                        // each cell to its combination key.
                                                        LabelCell.DimCntr = Dimcntr;


                                                        // The remaining cells follow in order from dimension
                                                        // 10 down to dimension 1, so the column order
                                                        // matches the segment order in the hidden value.
                                                        // These cells show member text only; the key lives
                                                        // solely in the first cell.
                                                        TblCell dometext10Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext10Cell);
                                                        dometext10Cell.text = dom10.PropPubStrDomText;
                                                        dometext10Cell.attrs += "class='ClsDom'";
                                                        dometext10Cell.DimCntr = Dimcntr;


                                                        TblCell dometext9Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext9Cell);
                                                        dometext9Cell.text = dom9.PropPubStrDomText;
                                                        dometext9Cell.attrs += "class='ClsDom'";
                                                        dometext9Cell.DimCntr = Dimcntr;


                                                        TblCell dometext8Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext8Cell);
                                                        dometext8Cell.text = dom8.PropPubStrDomText;
                                                        dometext8Cell.attrs += "class='ClsDom'";
                                                        dometext8Cell.DimCntr = Dimcntr;


                                                        TblCell dometext7Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext7Cell);
                                                        dometext7Cell.text = dom7.PropPubStrDomText;
                                                        dometext7Cell.attrs += "class='ClsDom'";
                                                        dometext7Cell.DimCntr = Dimcntr;


                                                        TblCell dometext6Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext6Cell);
                                                        dometext6Cell.text = dom6.PropPubStrDomText;
                                                        dometext6Cell.attrs += "class='ClsDom'";
                                                        dometext6Cell.DimCntr = Dimcntr;


                                                        TblCell dometext5Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext5Cell);
                                                        dometext5Cell.text = dom5.PropPubStrDomText;
                                                        dometext5Cell.attrs += "class='ClsDom'";
                                                        dometext5Cell.DimCntr = Dimcntr;


                                                        TblCell dometext4Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext4Cell);
                                                        dometext4Cell.text = dom4.PropPubStrDomText;
                                                        dometext4Cell.attrs += "class='ClsDom'";
                                                        dometext4Cell.DimCntr = Dimcntr;


                                                        TblCell dometext3Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext3Cell);
                                                        dometext3Cell.text = dom3.PropPubStrDomText;
                                                        dometext3Cell.attrs += "class='ClsDom'";
                                                        dometext3Cell.DimCntr = Dimcntr;


                                                        TblCell dometext2Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext2Cell);
                                                        dometext2Cell.text = dom2.PropPubStrDomText;
                                                        dometext2Cell.attrs += "class='ClsDom'";
                                                        dometext2Cell.DimCntr = Dimcntr;


                                                        TblCell dometext1Cell = new TblCell();
                                                        Trow.LstTblCells.Add(dometext1Cell);
                                                        dometext1Cell.text = dom1.PropPubStrDomText;
                                                        dometext1Cell.attrs += "class='ClsDom'";
                                                        dometext1Cell.DimCntr = Dimcntr;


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
            // Total is the count of all combinations, not the number of rows added. In the Start =
            // 11, End = 20 example with 45 combinations, Total becomes 45 while ten rows are
            // added.
            objContBuild.Total = Dimcntr;

        }
    }
}
