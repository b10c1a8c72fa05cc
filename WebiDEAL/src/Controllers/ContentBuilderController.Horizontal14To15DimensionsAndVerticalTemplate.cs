/*
 * Builds the table models for a content builder. Two methods expand the selected domain members of
 * 14 or 15 dimension lists into every combination, one row per combination, keeping only the rows
 * whose 1-based position falls in the Start..End window of the shared ClsContentBuilder and
 * reporting the full count back through its Total. A third method stacks domain cells down
 * consecutive rows, and reports through a ref counter the next free row index for the caller's
 * next call. The last method loads a return's taxonomy and lays out each presentation linkbase's
 * arcs as an indented vertical table, collecting their HTML into the builder's content.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Security.Cryptography;
using System.Text;
using System.Web.Configuration;
using System.Web.UI;
using System.Xml.Xsl;
using System.Xml.XPath;

using WebiDEAL.Models;
using CommonClass;
using System.Data.SqlClient;

using System.Collections;
using TaxonomyLoader;

namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {
        /// <summary>
        /// Fills Tbl with one row per combination of selected members across exactly 14 dimension
        /// lists, for the rows in the Start..End window only. Index 13 drives the outermost loop
        /// and index 0 the innermost, so each row's first cell comes from the last list and index 0
        /// changes fastest between rows. ElementAt throws ArgumentOutOfRangeException if ArrLstDoms
        /// has fewer than 14 entries.
        /// </summary>
        public void CreateHoriPriCombDim14(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // 1-based position of the current combination among all combinations. It is
            // incremented before the window check, so skipped combinations are counted too.
            int Count = 0;
            List<StringBuilder> LstStrB = new List<StringBuilder>();
            // Each Where filter keeps only members whose PropPubBoolIsSelected is true. If any
            // list has no selected member, that loop never runs, so no rows are added and Total
            // becomes 0.
            foreach (var item in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var item1 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {

                    foreach (var item2 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {

                        foreach (var item3 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {

                            foreach (var item4 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {

                                foreach (var item5 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {

                                    foreach (var item6 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {

                                        foreach (var item7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        {

                                            foreach (var item8 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                            {

                                                foreach (var item9 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                {

                                                    foreach (var item10 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                    {

                                                        foreach (var item11 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                        {

                                                            foreach (var item12 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                            {

                                                                // The innermost loop runs once per full combination.
                                                                // With 2 selected members in each of the 14 lists,
                                                                // it runs 2^14 = 16384 times in all.
                                                                foreach (var item13 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                {
                                                                    Count++;
                                                                    // Rows outside the inclusive Start..End window are
                                                                    // skipped with continue instead of break, so
                                                                    // enumeration goes on to the end and Count reaches
                                                                    // the full number of combinations. For example, with
                                                                    // Start=51 and End=100, combinations 51 through 100
                                                                    // become rows and the other 16334 are only counted.
                                                                    if (Count < objContBuild.Start) { continue; }
                                                                    else if (Count > objContBuild.End) { continue; }
                                                                    // The row is added to the table before its cells are
                                                                    // filled. Cells are appended to LstTblCells in loop
                                                                    // order, from the outermost list (index 13) to the
                                                                    // innermost (index 0).
                                                                    TblRow TblRow = new TblRow();
                                                                    Tbl.LstTblRows.Add(TblRow);

                                                                    
                                                                    // Every cell in the row follows the same pattern:
                                                                    // the member's display text, the ClsDom class
                                                                    // appended to whatever attrs already holds, and
                                                                    // DimCntr set to the combination's position.
                                                                    TblCell Cell = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell);
                                                                    Cell.text = item.PropPubStrDomText;
                                                                    Cell.attrs += "class='ClsDom'";
                                                                    // All 14 cells of a row share this DimCntr, so the
                                                                    // row can be traced back to its position in the full
                                                                    // enumeration even when only a page of rows is
                                                                    // built.
                                                                    Cell.DimCntr = Count;

                                                                    TblCell Cell1 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell1);
                                                                    Cell1.text = item1.PropPubStrDomText;
                                                                    Cell1.attrs += "class='ClsDom'";
                                                                    Cell1.DimCntr = Count;

                                                                    TblCell Cell2 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell2);
                                                                    Cell2.text = item2.PropPubStrDomText;
                                                                    Cell2.attrs += "class='ClsDom'";
                                                                    Cell2.DimCntr = Count;

                                                                    TblCell Cell3 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell3);
                                                                    Cell3.text = item3.PropPubStrDomText;
                                                                    Cell3.attrs += "class='ClsDom'";
                                                                    Cell3.DimCntr = Count;

                                                                    TblCell Cell4 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell4);
                                                                    Cell4.text = item4.PropPubStrDomText;
                                                                    Cell4.attrs += "class='ClsDom'";
                                                                    Cell4.DimCntr = Count;

                                                                    TblCell Cell5 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell5);
                                                                    Cell5.text = item5.PropPubStrDomText;
                                                                    Cell5.attrs += "class='ClsDom'";
                                                                    Cell5.DimCntr = Count;
                                                                
                                                                    TblCell Cell6 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell6);
                                                                    Cell6.text = item6.PropPubStrDomText;
                                                                    Cell6.attrs += "class='ClsDom'";
                                                                    Cell6.DimCntr = Count;

                                                                    TblCell Cell7 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell7);
                                                                    Cell7.text = item7.PropPubStrDomText;
                                                                    Cell7.attrs += "class='ClsDom'";
                                                                    Cell7.DimCntr = Count;

                                                                    TblCell Cell8 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell8);
                                                                    Cell8.text = item8.PropPubStrDomText;
                                                                    Cell8.attrs += "class='ClsDom'";
                                                                    Cell8.DimCntr = Count;

                                                                    TblCell Cell9 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell9);
                                                                    Cell9.text = item9.PropPubStrDomText;
                                                                    Cell9.attrs += "class='ClsDom'";
                                                                    Cell9.DimCntr = Count;

                                                                    TblCell Cell10 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell10);
                                                                    Cell10.text = item10.PropPubStrDomText;
                                                                    Cell10.attrs += "class='ClsDom'";
                                                                    Cell10.DimCntr = Count;

                                                                    TblCell Cell11 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell11);
                                                                    Cell11.text = item11.PropPubStrDomText;
                                                                    Cell11.attrs += "class='ClsDom'";
                                                                    Cell11.DimCntr = Count;

                                                                    TblCell Cell12 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell12);
                                                                    Cell12.text = item12.PropPubStrDomText;
                                                                    Cell12.attrs += "class='ClsDom'";
                                                                    Cell12.DimCntr = Count;

                                                                    // Last cell of the row, taken from the list at index
                                                                    // 0, the innermost and fastest-changing loop.
                                                                    TblCell Cell13 = new TblCell();
                                                                    TblRow.LstTblCells.Add(Cell13);
                                                                    Cell13.text = item13.PropPubStrDomText;
                                                                    Cell13.attrs += "class='ClsDom'";
                                                                    Cell13.DimCntr = Count;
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
            // After the loops, Count holds the total number of combinations, which is the product
            // of the selected-member counts of all 14 lists, whatever the window was. This is what
            // the builder reports as Total.
            objContBuild.Total = Count;
        }

        /// <summary>
        /// Does the same as CreateHoriPriCombDim14, but over exactly 15 dimension lists. Index 14
        /// is the outermost loop, each row gets 15 cells, and ArrLstDoms must hold at least 15
        /// entries.
        /// </summary>
        public void CreateHoriPriCombDim15(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Combination counter that also drives the paging window and ends as the reported
            // total.
            int Count = 0;
            List<StringBuilder> LstStrB = new List<StringBuilder>();
            // Only selected members take part, so an empty selection in any of the 15 lists yields
            // no rows and a Total of 0.
            foreach (var item in ArrLstDoms.ElementAt(14).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var item1 in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {

                    foreach (var item2 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {

                        foreach (var item3 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {

                            foreach (var item4 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {

                                foreach (var item5 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {

                                    foreach (var item6 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {

                                        foreach (var item7 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        {

                                            foreach (var item8 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                            {

                                                foreach (var item9 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                {

                                                    foreach (var item10 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                    {

                                                        foreach (var item11 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                        {

                                                            foreach (var item12 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                            {

                                                                foreach (var item13 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                {

                                                                    // Innermost loop over index 0. With 2 selected
                                                                    // members per list, it runs 2^15 = 32768 times in
                                                                    // all.
                                                                    foreach (var item14 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                    {
                                                                        // The counter increases before the window test, so
                                                                        // positions stay 1-based and cover skipped
                                                                        // combinations as well.
                                                                        Count++;
                                                                        // Combinations outside the inclusive Start..End
                                                                        // window are counted but produce no row. The loops
                                                                        // still run to the end, so that Count can become the
                                                                        // full total.
                                                                        if (Count < objContBuild.Start) { continue; }
                                                                        else if (Count > objContBuild.End) { continue; }
                                                                        // Each combination in the window gets its own row,
                                                                        // appended after the rows already in Tbl.
                                                                        TblRow TblRow = new TblRow();
                                                                        Tbl.LstTblRows.Add(TblRow);

                                                                        // The first cell comes from the outermost list
                                                                        // (index 14). The cells that follow go inward, down
                                                                        // to index 0.
                                                                        TblCell Cell = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell);
                                                                        Cell.text = item.PropPubStrDomText;
                                                                        Cell.attrs += "class='ClsDom'";
                                                                        Cell.DimCntr = Count;

                                                                        TblCell Cell1 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell1);
                                                                        Cell1.text = item1.PropPubStrDomText;
                                                                        Cell1.attrs += "class='ClsDom'";
                                                                        Cell1.DimCntr = Count;

                                                                        TblCell Cell2 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell2);
                                                                        Cell2.text = item2.PropPubStrDomText;
                                                                        Cell2.attrs += "class='ClsDom'";
                                                                        Cell2.DimCntr = Count;

                                                                        TblCell Cell3 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell3);
                                                                        Cell3.text = item3.PropPubStrDomText;
                                                                        Cell3.attrs += "class='ClsDom'";
                                                                        Cell3.DimCntr = Count;

                                                                        TblCell Cell4 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell4);
                                                                        Cell4.text = item4.PropPubStrDomText;
                                                                        Cell4.attrs += "class='ClsDom'";
                                                                        Cell4.DimCntr = Count;

                                                                        TblCell Cell5 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell5);
                                                                        Cell5.text = item5.PropPubStrDomText;
                                                                        Cell5.attrs += "class='ClsDom'";
                                                                        Cell5.DimCntr = Count;

                                                                        TblCell Cell6 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell6);
                                                                        Cell6.text = item6.PropPubStrDomText;
                                                                        Cell6.attrs += "class='ClsDom'";
                                                                        Cell6.DimCntr = Count;

                                                                        TblCell Cell7 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell7);
                                                                        Cell7.text = item7.PropPubStrDomText;
                                                                        Cell7.attrs += "class='ClsDom'";
                                                                        Cell7.DimCntr = Count;

                                                                        TblCell Cell8 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell8);
                                                                        Cell8.text = item8.PropPubStrDomText;
                                                                        Cell8.attrs += "class='ClsDom'";
                                                                        Cell8.DimCntr = Count;

                                                                        TblCell Cell9 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell9);
                                                                        Cell9.text = item9.PropPubStrDomText;
                                                                        Cell9.attrs += "class='ClsDom'";
                                                                        Cell9.DimCntr = Count;

                                                                        TblCell Cell10 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell10);
                                                                        Cell10.text = item10.PropPubStrDomText;
                                                                        Cell10.attrs += "class='ClsDom'";
                                                                        Cell10.DimCntr = Count;

                                                                        TblCell Cell11 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell11);
                                                                        Cell11.text = item11.PropPubStrDomText;
                                                                        Cell11.attrs += "class='ClsDom'";
                                                                        Cell11.DimCntr = Count;

                                                                        TblCell Cell12 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell12);
                                                                        Cell12.text = item12.PropPubStrDomText;
                                                                        Cell12.attrs += "class='ClsDom'";
                                                                        Cell12.DimCntr = Count;

                                                                        TblCell Cell13 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell13);
                                                                        Cell13.text = item13.PropPubStrDomText;
                                                                        Cell13.attrs += "class='ClsDom'";
                                                                        Cell13.DimCntr = Count;

                                                                        // Fifteenth and last cell, from the innermost list
                                                                        // at index 0.
                                                                        TblCell Cell14 = new TblCell();
                                                                        TblRow.LstTblCells.Add(Cell14);
                                                                        Cell14.text = item14.PropPubStrDomText;
                                                                        Cell14.attrs += "class='ClsDom'";
                                                                        Cell14.DimCntr = Count;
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
            // Total is the product of the selected counts of all 15 lists. For example, with 1
            // selected member in 14 lists and 3 in the last, Total is 3.
            objContBuild.Total = Count;
        }

        /// <summary>
        /// The Authorize filter checks the role only when MVC invokes this as an action. A direct
        /// call from another method in the controller does not run the role check.
        /// </summary>
        [Authorize(Roles = "CONTENTDEVLOPER")]
        public void CreateHoriPriDomStructSB(IEnumerable<ClsDoms> LstDoms, ref Tbl Tbl, int NoOfDomRepeat, ref int NoOfrows)
        {
            // Writes each domain member NoOfDomRepeat times into consecutive rows, starting at row
            // NoOfrows, and leaves NoOfrows at the row after the last one written. For example,
            // with members A and B, a repeat count of 3 and NoOfrows=0 on an empty table, rows 0
            // to 2 get A, rows 3 to 5 get B, and NoOfrows ends at 6.
            foreach (ClsDoms item in LstDoms)
            {
                // With a repeat count of zero or less, no cells are written and NoOfrows stays
                // unchanged.
                for (int i = 0; i < NoOfDomRepeat; i++)
                {
                    TblCell TblCell = new TblCell();
                    TblCell.id = item.PropPubStrDom;
                    TblCell.text = item.PropPubStrDomText;
                    TblCell.style = "background-color: LightBlue";
                    // At most one row is added here, which covers the case where NoOfrows equals
                    // the current row count. An existing row at that index is reused.
                    if (!(Tbl.LstTblRows.Count > NoOfrows))
                    {
                        TblRow TblRow = new TblRow();
                        Tbl.LstTblRows.Add(TblRow);
                    }
                    // Inserting at position 0 puts the domain cell in front of any cells the row
                    // already has. A later call therefore places its cells to the left of cells
                    // from an earlier call.
                    Tbl.LstTblRows[NoOfrows].LstTblCells.Insert(0, TblCell);
                    // NoOfrows is passed by ref, so the caller sees the advanced index and can
                    // continue writing from the next row.
                    NoOfrows = NoOfrows + 1;

                }
            }
        }

        /// <summary>
        /// Builds the vertical layout for the presentation link whose role is
        /// PropPubStrPreLnkBaseRoleURI. It makes one Tbl per presentation linkbase, turns each
        /// top-level arc into an indented row, adds child elements and the dimension structure, and
        /// joins the HTML of every table into PropPubStrContent.
        /// </summary>
        [Authorize(Roles = "CONTENTDEVLOPER")]
        public void GenerateVertPriTemplateViewSB(ref ClsContentBuilder objContBuild)
        {
            ClsReturn objReturn = new ClsReturn();
            // Loads the return record for the builder's return id. Its XSD path selects the schema
            // file to load.
            objReturn = objReturn.FunPubSelect(objContBuild.PropPubIntReturnId);
            TaxonomyLoading Tax = new TaxonomyLoading(null, null, null);
            // The path is made of the RepositoryPath and XmlDataBasePath settings, the return id,
            // the Taxonomy folder and the XSD path. Every forward slash is then turned into a
            // backslash, so the loader always gets a backslash-separated Windows path.
            Tax.LoadEntireTaxonomy((ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + objContBuild.PropPubIntReturnId + "/Taxonomy/" + objReturn.PropPubStrXSDPath).Replace("/", @"\"),true,true);
            var PrevStkVert = Tax.txm;
            string StrContent = string.Empty;
            // The indent for top-level rows. It is never changed here, so these cells get
            // padding-left:0px, and the same value is passed on to CreateVertPriElementsSB for the
            // child rows.
            int PadCnt = 0;

            // Walks the presentation linkbases of the static TaxonomyManaging._DTS rather than the
            // Tax instance, so which linkbases it sees depends on what that shared object holds at
            // this point.
            foreach (PresentationLinkbase LinkBase in TaxonomyManaging._DTS.PresentationLinkbases)
            {
               // The selected role is copied into a local before being used in the lambda below,
               // which matches arcs against it.
               string StrRoleURI = objContBuild.PropPubStrPreLnkBaseRoleURI;
               // The link is the one with the selected role. First throws InvalidOperationException
               // when a linkbase has no matching link, so every linkbase must contain one.
               var PresLnk = LinkBase.PresentationLinks.First(a => a.Role == StrRoleURI);
                   // A new table is started for each linkbase, so every linkbase produces its own
                   // block of HTML.
                   Tbl Tbl = new Tbl();
                   // Arcs are sorted by Order, so rows follow the presentation order of the link
                   // and not the order in which the arcs are stored.
                   foreach (PresentationArc PresLnkArc in PresLnk.PresArcs.OrderBy(a => a.Order))
                   {
                       // Counts every top-level element across all linkbases. The counter is never
                       // reset here, so it keeps adding to any value the builder already held.
                       objContBuild.PropPubPriEleCnt++;
                       TblRow TblRow = new TblRow();
                       Tbl.LstTblRows.Add(TblRow);
                       TblCell Cell = new TblCell();
                       TblRow.LstTblCells.Add(Cell);
                       // The padding is written as an inline style in pixels, so the indent value
                       // maps straight to the depth shown on screen.
                       Cell.style = "padding-left:" + PadCnt + "px;";

                       // The element is looked up by the fragment after the last '#' in ToHref.
                       // For example, "schema.xsd#pfx_Item" gives "pfx_Item", and an href with no
                       // '#' is used whole.
                       XsdElement Ele = ClsCommon.GetXsdElebyHref(PresLnkArc.ToHref.Split('#')[(PresLnkArc.ToHref.Split('#').Count() - 1)]);
                       // Abstract elements get a different CSS class and are flagged on the cell,
                       // so they can be told apart from elements that carry data.
                       if (Ele.IsAbstract)
                       {
                           Cell.attrs += " class='ClsPriAbstr' ";
                           Cell.IsAbstract = true;
                       }
                       else
                       {
                           Cell.attrs += " class='ClsPri' ";
                       }

                       // If the arc names a preferred label role, the label for that role is
                       // fetched. Otherwise the lookup by element id alone is used.
                       LabelArc label =
                           (PresLnkArc.PreferredLabel != null
                            ? ClsCommon.GetLabelArcById(Ele.Id, PresLnkArc.PreferredLabel)
                            :
                           ClsCommon.GetLabelArcById(Ele.Id));

                       // The cell id becomes the qualified name, made of the prefix resolved from
                       // the same href fragment, a colon and the element name.
                       string pre = ClsCommon.GetPrefixByHref(PresLnkArc.ToHref.Split('#')[(PresLnkArc.ToHref.Split('#').Count() - 1)]) + ":" + Ele.Name;
                       Cell.id = pre;
                       // The shown text is the label value, while the qualified name stays in the
                       // id.
                       Cell.text = label.LabelValue;

                       // The child layout is built only for arcs that have children. Leaf elements
                       // stay as single rows.
                       if (PresLnkArc.Children.Count > 0)
                       {
                           // Child rows are added to this same Tbl, starting from the current
                           // indent.
                           CreateVertPriElementsSB(objContBuild, PresLnkArc, PadCnt, ref Tbl);
                       }

                   }
                   // The dimension structure is added after all element rows of this linkbase, so
                   // it works on the complete table.
                   CreateVertPriDimStructSB(objContBuild, ref Tbl);
                   // In SAVE mode, each linkbase's table replaces the one stored before it, so
                   // after the loop the builder holds only the table of the last linkbase.
                   if (objContBuild.PropPubStrPostMode == "SAVE")
                   {
                       objContBuild.PropPubTblContView = Tbl;
                   }
                   // The HTML of each linkbase's table is appended in the order the linkbases are
                   // enumerated.
                   StrContent = StrContent + Tbl.getHtml();
            }
            // The joined HTML is set on the builder only once, after the loop. If there are no
            // linkbases, it is set to the empty string.
            objContBuild.PropPubStrContent = StrContent;
        }
    }
}
