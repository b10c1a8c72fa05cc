/*
 * Builds horizontally laid-out table rows for every combination of the selected members across
 * nine or ten dimensions, with one cell per dimension. Each method runs nested loops over the
 * selected members of each dimension. The last dimension in the list is the outermost loop and
 * index 0 is the innermost, so index 0 changes fastest from row to row. A running counter numbers
 * each combination, and only those whose number falls between objContBuild.Start and End become
 * rows in Tbl. The first cell of each row also holds a hidden input that encodes the whole
 * combination, and after the loops objContBuild.Total receives the count of all combinations, so
 * callers can page through them.
 */
#region using

using CommonClass;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Text;


using WebiDEAL.Models;
#endregion
namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        #region OneDimOneDom

        /// <summary>
        /// Handles exactly nine dimensions: ArrLstDoms must hold at least nine entries, or
        /// ElementAt(8) throws, and any entries after index 8 are ignored. The method only adds
        /// rows to Tbl.LstTblRows and sets fields on objContBuild; it reads Start and End but never
        /// reassigns either ref parameter, so the caller must set Start and End before calling.
        /// Example with index 0 selecting {a,b}, index 1 selecting {x,y} and every other dimension
        /// selecting one member: combination 1 is (x,a), 2 is (x,b), 3 is (y,a) and 4 is (y,b),
        /// with the outer seven members fixed.
        /// </summary>
        public void CreateHoriPriCombDim9(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // 1-based number of the current combination in loop order. It is incremented for every
            // combination, including those outside the requested window, so a combination keeps
            // the same number on every page.
            int cntr = 0;
            var ThirdDimColl = new List<StringBuilder>();

            // Each Where is a deferred query, so every inner list is filtered again on each pass
            // of the loops around it. If any dimension has no selected member, its loop body never
            // runs, no rows are added and Total ends at 0.
            foreach (var objClsCCTDDomain9 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var objClsCCTDDomain8 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (var objClsCCTDDomain7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (var objClsCCTDDomain6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (var objClsCCTDDomain5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (var objClsCCTDDomain4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    foreach (var objClsCCTDDomain3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {
                                        foreach (var objClsCCTDDomain2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        {
                                            foreach (var objClsCCTDDomain1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                            {
                                                // The counter is incremented before the range
                                                // checks, so skipped combinations still take a
                                                // number.
                                                cntr++;
                                                // Skips combinations before the window. With
                                                // Start=11 and End=20, only combinations 11 to 20
                                                // become rows, and their hidden inputs get ids
                                                // HidDimDom_11 to HidDimDom_20. A Start of 0 or less
                                                // lets everything from combination 1 through.
                                                if (cntr < objContBuild.Start)
                                                    continue;
                                                // Uses continue rather than break, so the loops keep
                                                // running past End. That makes cntr reach the full
                                                // combination count, which Total needs, but the work
                                                // always grows with the full product, not with the
                                                // page size. If Start is greater than End, no rows
                                                // are added, yet Total is still set.
                                                if (cntr > objContBuild.End)
                                                    continue;

                                                // The row is appended to Tbl as soon as it is
                                                // created, so table rows appear in counter order,
                                                // and consecutive rows differ first in the index-0
                                                // member.
                                                var newRow1 = new TblRow();
                                                Tbl.LstTblRows.Add(newRow1);

                                                // The first column shows the outermost dimension,
                                                // index 8, so the columns run from index 8 down to
                                                // index 0.
                                                var newCell1 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell1);
                                                // The display text is followed by the hidden input
                                                // in the same cell text.
                                                newCell1.text = objClsCCTDDomain9.PropPubStrDomText;
                                                // Encodes the combination as one segment per
                                                // dimension, from index 8 down to index 0, joined by
                                                // "||". A segment is PropPubStrDim + "~" +
                                                // PropPubStrDom, followed by "@" + PropPubStrDomText
                                                // only when that dimension's PropPubBoolIsTypeDim is
                                                // true. Example: a typed dimension "R" with member
                                                // "r1" shown as "North", followed by an untyped "C"
                                                // with member "c2", gives "R~r1@North||C~c2||..."
                                                // for nine segments. Only the joined value goes
                                                // through HttpUtility.HtmlEncode; the id, built from
                                                // cntr, and the tag markup are plain concatenation.
                                                newCell1.text += "<input type='hidden' id='HidDimDom_" + cntr + "' value='" +
                                                   HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + objClsCCTDDomain9.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain9.PropPubStrDomText) : (string.Empty))
                                                    + "||" +

                                                   // combining roweach v 8  
                                                   ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + objClsCCTDDomain8.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain8.PropPubStrDomText) : (string.Empty))
                                                      + "||" +


                                                   //     combining row 7th dimesntion 
                                                   ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + objClsCCTDDomain7.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain7.PropPubStrDomText) : (string.Empty))
                                                      + "||" +



                                                       //     combining row 6th dimesntion
                                                       ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + objClsCCTDDomain6.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain6.PropPubStrDomText) : (string.Empty))
                                                      + "||" +

                                                         //     combining row 5th dimesntion 
                                                         ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + objClsCCTDDomain5.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain5.PropPubStrDomText) : (string.Empty))
                                                      + "||" +

                                                           //     combining row 4th dimesntion 
                                                           ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + objClsCCTDDomain4.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain4.PropPubStrDomText) : (string.Empty))
                                                      + "||" +

                                                             //     combining row 3rd dimesntion 

                                                             ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + objClsCCTDDomain3.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain3.PropPubStrDomText) : (string.Empty))
                                                      + "||" +

                                                               //     combining row 2nd dimesntion 

                                                               ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + objClsCCTDDomain2.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain2.PropPubStrDomText) : (string.Empty))
                                                      + "||" +


                                                                 //     combining row 1st dimesntion 

                                                                 ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + objClsCCTDDomain1.PropPubStrDom +
                                                   ((ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain1.PropPubStrDomText) : (string.Empty)))
                                                                    +
                                                   "' />";
                                                // Every cell in a row gets the same class and the
                                                // same DimCntr, so each cell can be tied back to its
                                                // combination number, which matches the hidden
                                                // input's id suffix.
                                                newCell1.attrs += "class='ClsDom'";
                                                // DimCntr is the same cntr value used in the hidden
                                                // input id HidDimDom_ in the first cell.
                                                newCell1.DimCntr = cntr;

                                                // The remaining eight cells hold display text only,
                                                // with no hidden data, in the same descending order
                                                // as the segments of the hidden value. Column k of
                                                // the row therefore matches segment k of the encoded
                                                // string.
                                                var newCell2 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell2);
                                                // The second column shows index 7, the next loop in
                                                // from the outermost.
                                                newCell2.text = objClsCCTDDomain8.PropPubStrDomText;
                                                newCell2.attrs += "class='ClsDom'";
                                                newCell2.DimCntr = cntr;

                                                var newCell3 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell3);
                                                newCell3.text = objClsCCTDDomain7.PropPubStrDomText;
                                                newCell3.attrs += "class='ClsDom'";
                                                newCell3.DimCntr = cntr;

                                                var newCell4 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell4);
                                                newCell4.text = objClsCCTDDomain6.PropPubStrDomText;
                                                newCell4.attrs += "class='ClsDom'";
                                                newCell4.DimCntr = cntr;


                                                // The fifth column shows index 4; the order stays
                                                // strictly descending by dimension index.
                                                var newCell5 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell5);
                                                newCell5.text = objClsCCTDDomain5.PropPubStrDomText;
                                                newCell5.attrs += "class='ClsDom'";
                                                newCell5.DimCntr = cntr;

                                                var newCell6 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell6);
                                                newCell6.text = objClsCCTDDomain4.PropPubStrDomText;
                                                newCell6.attrs += "class='ClsDom'";
                                                newCell6.DimCntr = cntr;


                                                var newCell7 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell7);
                                                newCell7.text = objClsCCTDDomain3.PropPubStrDomText;
                                                newCell7.attrs += "class='ClsDom'";
                                                newCell7.DimCntr = cntr;


                                                var newCell8 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell8);
                                                newCell8.text = objClsCCTDDomain2.PropPubStrDomText;
                                                newCell8.attrs += "class='ClsDom'";
                                                newCell8.DimCntr = cntr;

                                                // The ninth and last column shows index 0, the
                                                // innermost loop, so this column changes on every
                                                // consecutive row.
                                                var newCell9 = new TblCell();
                                                newRow1.LstTblCells.Add(newCell9);
                                                newCell9.text = objClsCCTDDomain1.PropPubStrDomText;
                                                newCell9.attrs += "class='ClsDom'";
                                                newCell9.DimCntr = cntr;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // Set after the loops finish, so it holds the number of all combinations, not just the
            // rows added: the product of the selected-member counts across all nine dimensions.
            // For example, selections of 2, 3 and seven dimensions of 1 give Total 6, with rows
            // built only for the numbers inside Start..End. Total is written even when it is 0.
            objContBuild.Total = cntr;
        }

        /// <summary>
        /// Same algorithm as CreateHoriPriCombDim9, widened to ten dimensions. ArrLstDoms needs at
        /// least ten entries, since ElementAt(9) throws otherwise, and later entries are ignored.
        /// Index 9 is now the outermost loop and the first column, and each row gets ten cells and
        /// ten segments in its hidden value.
        /// </summary>
        public void CreateHoriPriCombDim10(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Numbers every combination from 1 in loop order, whether or not it lands on the
            // current page, so numbers and HidDimDom_ ids stay stable across pages.
            int cntr = 0;
            var ThirdDimColl = new List<StringBuilder>();

            // Outermost loop over the selected members of index 9. As in the nine-dimension
            // version, each inner Where is evaluated again on every pass, and a dimension with no
            // selected member produces no rows and a Total of 0.
            foreach (var objClsCCTDDomain10 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
            {
                foreach (var objClsCCTDDomain9 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                    foreach (var objClsCCTDDomain8 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {
                        foreach (var objClsCCTDDomain7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (var objClsCCTDDomain6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (var objClsCCTDDomain5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    foreach (var objClsCCTDDomain4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {
                                        foreach (var objClsCCTDDomain3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        {
                                            foreach (var objClsCCTDDomain2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                            {
                                                foreach (var objClsCCTDDomain1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                {
                                                    // Every combination takes a number before the window
                                                    // test, keeping numbering independent of Start and
                                                    // End.
                                                    cntr++;
                                                    // Combinations numbered below Start are counted but
                                                    // get no row. With Start=1 and End=50, the first 50
                                                    // combinations in loop order become rows.
                                                    if (cntr < objContBuild.Start)
                                                        continue;
                                                    // Continues instead of breaking, so enumeration runs
                                                    // to the last combination and cntr ends at the full
                                                    // total, while only rows up to End are built.
                                                    if (cntr > objContBuild.End)
                                                        continue;

                                                    // Rows are appended in counter order, with index 0
                                                    // as the fastest-changing member between consecutive
                                                    // rows.
                                                    var newRow1 = new TblRow();
                                                    Tbl.LstTblRows.Add(newRow1);

                                                    var newCell1 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell1);
                                                    // The first column shows index 9, and the hidden
                                                    // input is appended to that same cell text.
                                                    newCell1.text = objClsCCTDDomain10.PropPubStrDomText;
                                                    // The hidden value has ten "||"-joined segments from
                                                    // index 9 down to index 0. Each segment is
                                                    // PropPubStrDim + "~" + PropPubStrDom, plus "@" +
                                                    // PropPubStrDomText when that dimension's
                                                    // PropPubBoolIsTypeDim is true. Only the joined
                                                    // value goes through HttpUtility.HtmlEncode; the id
                                                    // HidDimDom_ + cntr ties the input to this
                                                    // combination's number.
                                                    newCell1.text += "<input type='hidden' id='HidDimDom_" + cntr + "' value='" +
                                                       HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + objClsCCTDDomain10.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain10.PropPubStrDomText) : (string.Empty))
                                                        + "||" +

                                                       //     combining row 9th dimesntion 
                                                       ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + objClsCCTDDomain9.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain9.PropPubStrDomText) : (string.Empty))
                                                          + "||" +

                                                       // combining roweach v 8  
                                                       ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + objClsCCTDDomain8.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain8.PropPubStrDomText) : (string.Empty))
                                                          + "||" +


                                                       //     combining row 7th dimesntion 
                                                       ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + objClsCCTDDomain7.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain7.PropPubStrDomText) : (string.Empty))
                                                          + "||" +



                                                           //     combining row 6th dimesntion
                                                           ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + objClsCCTDDomain6.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain6.PropPubStrDomText) : (string.Empty))
                                                          + "||" +

                                                             //     combining row 5th dimesntion 
                                                             ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + objClsCCTDDomain5.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain5.PropPubStrDomText) : (string.Empty))
                                                          + "||" +

                                                               //     combining row 4th dimesntion 
                                                               ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + objClsCCTDDomain4.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain4.PropPubStrDomText) : (string.Empty))
                                                          + "||" +

                                                                 //     combining row 3rd dimesntion 

                                                                 ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + objClsCCTDDomain3.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain3.PropPubStrDomText) : (string.Empty))
                                                          + "||" +

                                                                   //     combining row 2nd dimesntion 

                                                                   ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + objClsCCTDDomain2.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain2.PropPubStrDomText) : (string.Empty))
                                                          + "||" +


                                                                     //     combining row 1st dimesntion 

                                                                     ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + objClsCCTDDomain1.PropPubStrDom +
                                                       ((ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim == true) ? ("@" + objClsCCTDDomain1.PropPubStrDomText) : (string.Empty)))
                                                                        +
                                                       "' />";

                                                    // Each cell in the row shares the class and the
                                                    // DimCntr, so any cell can be matched to the hidden
                                                    // input whose id ends with the same number.
                                                    newCell1.attrs += "class='ClsDom'";
                                                    newCell1.DimCntr = cntr;

                                                    // The nine following cells carry only display text,
                                                    // in descending index order, matching the order of
                                                    // the encoded segments.
                                                    var newCell2 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell2);
                                                    newCell2.text = objClsCCTDDomain9.PropPubStrDomText;
                                                    newCell2.attrs += "class='ClsDom'";
                                                    newCell2.DimCntr = cntr;

                                                    var newCell3 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell3);
                                                    newCell3.text = objClsCCTDDomain8.PropPubStrDomText;
                                                    newCell3.attrs += "class='ClsDom'";
                                                    newCell3.DimCntr = cntr;

                                                    var newCell4 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell4);
                                                    newCell4.text = objClsCCTDDomain7.PropPubStrDomText;
                                                    newCell4.attrs += "class='ClsDom'";
                                                    newCell4.DimCntr = cntr;


                                                    // The fifth column shows index 6; the column
                                                    // position is always ten minus the dimension index.
                                                    var newCell5 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell5);
                                                    newCell5.text = objClsCCTDDomain6.PropPubStrDomText;
                                                    newCell5.attrs += "class='ClsDom'";
                                                    newCell5.DimCntr = cntr;

                                                    var newCell6 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell6);
                                                    newCell6.text = objClsCCTDDomain5.PropPubStrDomText;
                                                    newCell6.attrs += "class='ClsDom'";
                                                    newCell6.DimCntr = cntr;


                                                    var newCell7 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell7);
                                                    newCell7.text = objClsCCTDDomain4.PropPubStrDomText;
                                                    newCell7.attrs += "class='ClsDom'";
                                                    newCell7.DimCntr = cntr;


                                                    var newCell8 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell8);
                                                    newCell8.text = objClsCCTDDomain3.PropPubStrDomText;
                                                    newCell8.attrs += "class='ClsDom'";
                                                    newCell8.DimCntr = cntr;

                                                    var newCell9 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell9);
                                                    newCell9.text = objClsCCTDDomain2.PropPubStrDomText;
                                                    newCell9.attrs += "class='ClsDom'";
                                                    newCell9.DimCntr = cntr;

                                                    // The tenth and last column shows index 0, the
                                                    // innermost loop dimension.
                                                    var newCell10 = new TblCell();
                                                    newRow1.LstTblCells.Add(newCell10);
                                                    newCell10.text = objClsCCTDDomain1.PropPubStrDomText;
                                                    newCell10.attrs += "class='ClsDom'";
                                                    newCell10.DimCntr = cntr;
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
            // Assigned after the full enumeration: the product of the selected-member counts
            // across the ten dimensions, such as 2×2×3 with the other dimensions at 1 giving 12,
            // whatever the size of the Start..End window.
            objContBuild.Total = cntr;
        }
        #endregion
    }
}
