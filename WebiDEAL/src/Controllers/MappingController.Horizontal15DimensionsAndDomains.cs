/*
 * Turns the selected domains of fifteen dimensions into rows of a horizontal table model, one row
 * per combination, and builds label cells for one dimension's domains down consecutive rows.
 * CreateHoriPriCombDim15 walks every combination of selected domains and numbers each from 1. It
 * builds rows only for numbers inside the caller's Start..End window and writes the full count
 * back to Total so the caller can page. CreateHoriPriDomStructSB prepends a coloured label cell
 * per domain into rows and advances a row index the caller passes by reference, so the next call
 * continues where this one stopped.
 */
using CommonClass;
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
        /// ArrLstDoms must hold at least fifteen entries, or ElementAt(14) throws
        /// ArgumentOutOfRangeException. The list at index 14 drives the outermost loop and the
        /// leftmost column. Index 0 drives the innermost loop and the rightmost column, so its
        /// domains change fastest from row to row. objContBuild supplies the inclusive Start and
        /// End window and receives Total. Rows are appended to Tbl and it is never cleared, so
        /// anything already in it stays ahead of the new rows.
        /// </summary>
        public void CreateHoriPriCombDim15(List<ClsDimDoms> ArrLstDoms,
             ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Counter numbers combinations from 1 in loop order. It is incremented for every
            // combination, inside or outside the window, so it ends equal to the product of the
            // selected-domain counts of all fifteen lists.
            int Counter = 0;
            List<StringBuilder> sb1 = new List<StringBuilder>();

            // Only domains with PropPubBoolIsSelected take part. If any of the fifteen lists has
            // none selected, the innermost body never runs, no rows are made and Total becomes 0.
            foreach (ClsDoms dom in ArrLstDoms.ElementAt(14).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                foreach (ClsDoms dom1 in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (ClsDoms dom2 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (ClsDoms dom3 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (ClsDoms dom4 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (ClsDoms dom5 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (ClsDoms dom6 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (ClsDoms dom7 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (ClsDoms dom8 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (ClsDoms dom9 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    foreach (ClsDoms dom10 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        foreach (ClsDoms dom11 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                        {
                                                            foreach (ClsDoms dom12 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                            {
                                                                foreach (ClsDoms dom13 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                                {
                                                                    // Example: with two selected domains in list 0,
                                                                    // three in list 1 and one in every other list, there
                                                                    // are 6 combinations. Counter 1 and 2 pair the first
                                                                    // list-1 domain with each list-0 domain, Counter 3
                                                                    // and 4 pair the second list-1 domain, and so on.
                                                                    foreach (ClsDoms dom14 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                                    {
                                                                        Counter = Counter + 1;
                                                                        // A row is built only when Start <= Counter <= End.
                                                                        // With Start 11 and End 20, exactly ten rows are
                                                                        // made, for combinations 11 through 20, provided at
                                                                        // least 20 exist. If Start is greater than End, no
                                                                        // rows are made, but counting still runs to the end.
                                                                        if (Counter >= objContBuild.Start)
                                                                        {
                                                                            if (Counter <= objContBuild.End)
                                                                            {
                                                                                // The row is added to the table before its cells are
                                                                                // filled. The table holds the same row object, so
                                                                                // cells added afterwards still appear in it.
                                                                                TblRow row = new TblRow();
                                                                                Tbl.LstTblRows.Add(row);
                                                                                TblCell cell = new TblCell();
                                                                                row.LstTblCells.Add(cell);

                                                                                // Domain texts are HTML-encoded, so markup inside a
                                                                                // domain name shows as text. The hidden input
                                                                                // appended next is written as raw markup.
                                                                                cell.text = HttpUtility.HtmlEncode(dom.PropPubStrDomText);
                                                                                // The hidden value has one segment per dimension,
                                                                                // from index 14 down to index 0 to match the column
                                                                                // order, joined by "||". Each segment is the
                                                                                // dimension code, "~" and the domain code;
                                                                                // dimensions flagged PropPubBoolIsTypeDim also add
                                                                                // "@" and the domain text. For example, dimension D1
                                                                                // with domain X followed by a typed D2 with domain Y
                                                                                // whose text is "Yt" gives "D1~X||D2~Y@Yt". The
                                                                                // whole value is attribute-encoded once. The id
                                                                                // suffix is the combination number, so ids are
                                                                                // unique within one call.
                                                                                cell.text = cell.text + "<input type='hidden' id='HidDimDom_" + Counter + "' value='"
                                                                                    + HttpUtility.HtmlAttributeEncode(ArrLstDoms.ElementAt(14).PropPubStrDim + "~" + dom.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(14).PropPubBoolIsTypeDim) ? "@" + dom.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(13).PropPubStrDim + "~" + dom1.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(13).PropPubBoolIsTypeDim) ? "@" + dom1.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(12).PropPubStrDim + "~" + dom2.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(12).PropPubBoolIsTypeDim) ? "@" + dom2.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(11).PropPubStrDim + "~" + dom3.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(11).PropPubBoolIsTypeDim) ? "@" + dom3.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + dom4.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim) ? "@" + dom4.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + dom5.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim) ? "@" + dom5.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + dom6.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim) ? "@" + dom6.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + dom7.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim) ? "@" + dom7.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + dom8.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim) ? "@" + dom8.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + dom9.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim) ? "@" + dom9.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + dom10.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim) ? "@" + dom10.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + dom11.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim) ? "@" + dom11.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + dom12.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim) ? "@" + dom12.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + dom13.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim) ? "@" + dom13.PropPubStrDomText : string.Empty) + "||"
                                                                                    + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + dom14.PropPubStrDom
                                                                                    + ((ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim) ? "@" + dom14.PropPubStrDomText : string.Empty))
                                                                                    + "' />";
                                                                                // The class is appended to whatever attrs already
                                                                                // holds rather than replacing it.
                                                                                cell.attrs = cell.attrs + "class='ClsDom'";
                                                                                // Every cell in the row gets the same DimCntr, the
                                                                                // combination number also used in the hidden input
                                                                                // id. This lets any cell be traced back to its row's
                                                                                // combination.
                                                                                cell.DimCntr = Counter;

                                                                                // The remaining fourteen cells follow the same
                                                                                // pattern without the hidden input. cell1 shows the
                                                                                // domain from list 13, and each following cell steps
                                                                                // one list lower, ending with cell14 for list 0.
                                                                                TblCell cell1 = new TblCell();
                                                                                row.LstTblCells.Add(cell1);
                                                                                cell1.text = HttpUtility.HtmlEncode(dom1.PropPubStrDomText);
                                                                                cell1.attrs = cell1.attrs + "class='ClsDom'";
                                                                                cell1.DimCntr = Counter;

                                                                                TblCell cell2 = new TblCell();
                                                                                row.LstTblCells.Add(cell2);
                                                                                cell2.text = HttpUtility.HtmlEncode(dom2.PropPubStrDomText);
                                                                                cell2.attrs = cell2.attrs + "class='ClsDom'";
                                                                                cell2.DimCntr = Counter;

                                                                                TblCell cell3 = new TblCell();
                                                                                row.LstTblCells.Add(cell3);
                                                                                cell3.text = HttpUtility.HtmlEncode(dom3.PropPubStrDomText);
                                                                                cell3.attrs = cell3.attrs + "class='ClsDom'";
                                                                                cell3.DimCntr = Counter;

                                                                                TblCell cell4 = new TblCell();
                                                                                row.LstTblCells.Add(cell4);
                                                                                cell4.text = HttpUtility.HtmlEncode(dom4.PropPubStrDomText);
                                                                                cell4.attrs = cell4.attrs + "class='ClsDom'";
                                                                                cell4.DimCntr = Counter;

                                                                                TblCell cell5 = new TblCell();
                                                                                row.LstTblCells.Add(cell5);
                                                                                cell5.text = HttpUtility.HtmlEncode(dom5.PropPubStrDomText);
                                                                                cell5.attrs = cell5.attrs + "class='ClsDom'";
                                                                                cell5.DimCntr = Counter;


                                                                                TblCell cell6 = new TblCell();
                                                                                row.LstTblCells.Add(cell6);
                                                                                cell6.text = HttpUtility.HtmlEncode(dom6.PropPubStrDomText);
                                                                                cell6.attrs = cell6.attrs + "class='ClsDom'";
                                                                                cell6.DimCntr = Counter;


                                                                                TblCell cell7 = new TblCell();
                                                                                row.LstTblCells.Add(cell7);
                                                                                cell7.text = HttpUtility.HtmlEncode(dom7.PropPubStrDomText);
                                                                                cell7.attrs = cell7.attrs + "class='ClsDom'";
                                                                                cell7.DimCntr = Counter;

                                                                                TblCell cell8 = new TblCell();
                                                                                row.LstTblCells.Add(cell8);
                                                                                cell8.text = HttpUtility.HtmlEncode(dom8.PropPubStrDomText);
                                                                                cell8.attrs = cell8.attrs + "class='ClsDom'";
                                                                                cell8.DimCntr = Counter;

                                                                                TblCell cell9 = new TblCell();
                                                                                row.LstTblCells.Add(cell9);
                                                                                cell9.text = HttpUtility.HtmlEncode(dom9.PropPubStrDomText);
                                                                                cell9.attrs = cell9.attrs + "class='ClsDom'";
                                                                                cell9.DimCntr = Counter;

                                                                                TblCell cell10 = new TblCell();
                                                                                row.LstTblCells.Add(cell10);
                                                                                cell10.text = HttpUtility.HtmlEncode(dom10.PropPubStrDomText);
                                                                                cell10.attrs = cell10.attrs + "class='ClsDom'";
                                                                                cell10.DimCntr = Counter;

                                                                                TblCell cell11 = new TblCell();
                                                                                row.LstTblCells.Add(cell11);
                                                                                cell11.text = HttpUtility.HtmlEncode(dom11.PropPubStrDomText);
                                                                                cell11.attrs = cell11.attrs + "class='ClsDom'";
                                                                                cell11.DimCntr = Counter;

                                                                                TblCell cell12 = new TblCell();
                                                                                row.LstTblCells.Add(cell12);
                                                                                cell12.text = HttpUtility.HtmlEncode(dom12.PropPubStrDomText);
                                                                                cell12.attrs = cell12.attrs + "class='ClsDom'";
                                                                                cell12.DimCntr = Counter;

                                                                                TblCell cell13 = new TblCell();
                                                                                row.LstTblCells.Add(cell13);
                                                                                cell13.text = HttpUtility.HtmlEncode(dom13.PropPubStrDomText);
                                                                                cell13.attrs = cell13.attrs + "class='ClsDom'";
                                                                                cell13.DimCntr = Counter;

                                                                                // The last cell holds the innermost loop's domain
                                                                                // from list 0, the one that differs between
                                                                                // neighbouring rows.
                                                                                TblCell cell14 = new TblCell();
                                                                                row.LstTblCells.Add(cell14);
                                                                                cell14.text = HttpUtility.HtmlEncode(dom14.PropPubStrDomText);
                                                                                cell14.attrs = cell14.attrs + "class='ClsDom'";
                                                                                cell14.DimCntr = Counter;
                                                                            }
                                                                            else
                                                                            {
                                                                                // This only skips row creation for the current
                                                                                // combination. The loops keep running, so Counter
                                                                                // reaches the full total even after End has been
                                                                                // passed.
                                                                                continue;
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
                            }
                        }
                    }
                }
            }
            // Total is the count of all combinations, not the number of rows made, so a caller can
            // work out page counts. It is written only after all loops finish, and Start and End
            // are left unchanged.
            objContBuild.Total = Counter;
        }
        /// <summary>
        /// Writes one label cell per domain per repeat into consecutive rows starting at NoOfrows,
        /// so each domain spans NoOfDomRepeat rows. NoOfrows must not exceed the current row count,
        /// because at most one row is appended per step; a larger value makes the list indexer
        /// throw. Example: domains A and B, NoOfDomRepeat 3, NoOfrows 0 on an empty table give rows
        /// 0 to 2 labelled A and rows 3 to 5 labelled B, and NoOfrows comes back as 6.
        /// </summary>
        public void CreateHoriPriDomStructSB(IEnumerable<ClsDoms> LstDoms, ref Tbl Tbl,
            int NoOfDomRepeat, ref int NoOfrows)
        {
            // An empty sequence, or a NoOfDomRepeat of zero or less, adds nothing and leaves
            // NoOfrows unchanged.
            foreach (ClsDoms dom in LstDoms)
            {
                for (int a = 0; a < NoOfDomRepeat; a++)
                {
                    TblCell TblCell = new TblCell();
                    // The id is the domain code, so all repeated cells of one domain share the
                    // same id.
                    TblCell.id = dom.PropPubStrDom;
                    TblCell.text = HttpUtility.HtmlEncode(dom.PropPubStrDomText);
                    // Every label cell gets the same inline light blue background, set through
                    // style rather than attrs.
                    TblCell.style = "background-color: LightBlue";
                    // A row is added only when the row at index NoOfrows does not exist yet.
                    // Existing rows, such as those left by an earlier call, are reused.
                    if (!(Tbl.LstTblRows.Count > NoOfrows))
                    {
                        TblRow TblRow = new TblRow();
                        Tbl.LstTblRows.Add(TblRow);
                    }
                    // Inserting at position 0 puts the label before any cells the row already has.
                    // A later call on the same rows therefore places its column to the left of
                    // this one.
                    Tbl.LstTblRows[NoOfrows].LstTblCells.Insert(0, TblCell);
                    // NoOfrows is passed by reference, so after the call the caller holds the next
                    // row index to fill.
                    NoOfrows = NoOfrows + 1;
                }
            }
        }
    }
}
