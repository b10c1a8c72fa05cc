/*
 * Builds the fourteen header rows of a grid that has one column for each combination of selected
 * members across fourteen dimensions, and appends the cells to rows that already exist in the
 * passed Tbl. Fourteen nested loops go through the selected members of each dimension, with
 * dimension 13 outermost and dimension 0 innermost. A running counter numbers every combination,
 * but only combinations inside the builder's Start to End window get cells. Each column that is
 * built gets one cell per row, all holding the same DimCntr, and the top cell also holds a hidden
 * input with the column's combination key. The method only appends, so a second call on the same
 * Tbl adds a second set of columns, and the full count is written back to objContBuild.Total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Text;
using System.Data;
using System.Runtime.CompilerServices;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        /// <summary>
        /// Builds the fourteen header rows of the grid, one column per combination of selected
        /// members, but only for combinations numbered Start through End. ArrLstDoms needs at least
        /// fourteen entries and Tbl at least fourteen rows, or ElementAt throws. Row 0 shows
        /// dimension 13 and row 13 shows dimension 0.
        /// </summary>
        public void CreateVertPriCombDim14(System.Collections.Generic.List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Cntr is declared outside all fourteen loops, so it never resets when an outer loop
            // moves on and keeps rising across the whole product of selections. Its final value
            // becomes Total after the loops.
            int Cntr = 0;
            List<StringBuilder> LstStrBdr = new List<StringBuilder>();

            // Only selected members take part. If any of the fourteen dimensions has no selected
            // member, no combination exists: no cells are added and Total becomes 0.
            foreach (var objDom13 in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
            {
                // Each inner Where is a deferred query, so it runs again over the full member list
                // on every pass of the loop around it. The PropPubBoolIsSelected flags must stay
                // unchanged while the build runs, or later passes would see a different set of
                // members.
                foreach (var objDom12 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                {
                    foreach (var objDom11 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                    {
                        foreach (var objDom10 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                        {
                            foreach (var objDom9 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                            {
                                foreach (var objDom8 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                {
                                    foreach (var objDom7 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                    {
                                        foreach (var objDom6 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                        {
                                            foreach (var objDom5 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                            {
                                                foreach (var objDom4 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                {
                                                    foreach (var objDom3 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                    {
                                                        foreach (var objDom2 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                        {
                                                            // Dimension 1 moves to its next member only after
                                                            // dimension 0 has gone through all of its selected
                                                            // members. In the 9-combination example below,
                                                            // combinations 1 to 3 share the first member of
                                                            // dimension 1, and 4 to 6 share the second, so the
                                                            // page from 4 to 6 shows exactly that second member.
                                                            foreach (var objDom1 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                            {
                                                                // The body runs once for each combination, on every
                                                                // page. With two members selected in every
                                                                // dimension, that is 2^14 = 16,384 runs, even when
                                                                // only a few columns are built.
                                                                foreach (var objDom0 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
                                                                {
                                                                    // Cntr counts every combination, including those
                                                                    // outside the page, so it is the 1-based position of
                                                                    // the current combination. Dimension 0 is the
                                                                    // innermost loop and changes fastest, so the
                                                                    // numbering stays stable between pages as long as
                                                                    // the selections do not change.
                                                                    Cntr += 1;
                                                                    // Start and End are both inclusive. Skipped
                                                                    // combinations use continue rather than break so
                                                                    // that the loops still run through every combination
                                                                    // and Cntr reaches the full total for paging.
                                                                    if (Cntr < objContBuild.Start)
                                                                        continue;

                                                                    // For example, with 3 members selected in dimensions
                                                                    // 0 and 1 and 1 member in each of the others, there
                                                                    // are 9 combinations. Start = 4 and End = 6 builds
                                                                    // columns 4, 5 and 6, and Total is still 9.
                                                                    if (Cntr > objContBuild.End)
                                                                        continue;

                                                                    // A new TblCell is created for each row of each
                                                                    // combination, so no cell object is shared between
                                                                    // rows or columns.
                                                                    var objTblCell = new TblCell();
                                                                    // Every row gets exactly one cell per combination
                                                                    // that is built, so the fourteen rows keep the same
                                                                    // length and cell i in each row belongs to the same
                                                                    // column.
                                                                    Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(objTblCell);
                                                                    // The text is set with = first, and the hidden input
                                                                    // is then appended with +=. Reversing the order
                                                                    // would let the assignment overwrite the input. The
                                                                    // member text is written as given, with no
                                                                    // HtmlEncode call here. In the key, a dimension "X"
                                                                    // with member "Y" and text "Z" gives the segment
                                                                    // "X~Y", or "X~Y@Z" when the dimension is typed.
                                                                    // Fourteen segments give thirteen "||" separators
                                                                    // and none at the end. HtmlEncode turns characters
                                                                    // such as <, & and quotes into entities but leaves
                                                                    // ~, | and @ as they are, so the separators stay as
                                                                    // written.
                                                                    objTblCell.text = objDom13.PropPubStrDomText;
                                                                    // The hidden field encodes the whole combination as
                                                                    // fourteen segments joined by "||", from dimension
                                                                    // 13 down to dimension 0, which is the same order as
                                                                    // the rows. Each segment is Dim~Dom, and "@" plus
                                                                    // the member text is added only when that
                                                                    // dimension's PropPubBoolIsTypeDim is true. The id
                                                                    // suffix uses the same number as DimCntr, which ties
                                                                    // the field to its column.
                                                                    objTblCell.text += "<input type='hidden' id='HidDimDom_" + Cntr + "' value='" + System.Web.HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(13).PropPubStrDim + "~" + objDom13.PropPubStrDom + (ArrLstDoms.ElementAt(13).PropPubBoolIsTypeDim == true ? "@" + objDom13.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(12).PropPubStrDim + "~" + objDom12.PropPubStrDom + (ArrLstDoms.ElementAt(12).PropPubBoolIsTypeDim == true ? "@" + objDom12.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(11).PropPubStrDim + "~" + objDom11.PropPubStrDom + (ArrLstDoms.ElementAt(11).PropPubBoolIsTypeDim == true ? "@" + objDom11.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + objDom10.PropPubStrDom + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim == true ? "@" + objDom10.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + objDom9.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim == true ? "@" + objDom9.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + objDom8.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim == true ? "@" + objDom8.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + objDom7.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim == true ? "@" + objDom7.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + objDom6.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim == true ? "@" + objDom6.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + objDom5.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim == true ? "@" + objDom5.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + objDom4.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim == true ? "@" + objDom4.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + objDom3.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim == true ? "@" + objDom3.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + objDom2.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim == true ? "@" + objDom2.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + objDom1.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim == true ? "@" + objDom1.PropPubStrDomText : string.Empty) + "||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + objDom0.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim == true ? "@" + objDom0.PropPubStrDomText : string.Empty)) + "' />";

                                                                    // The class is appended with +=, so it adds to
                                                                    // whatever a new TblCell's attrs already holds.
                                                                    // Every header cell in all fourteen rows gets the
                                                                    // same ClsDom class.
                                                                    objTblCell.attrs += "class='ClsDom'";
                                                                    // DimCntr holds the combination's overall position,
                                                                    // not its index within the page, so columns on later
                                                                    // pages keep the numbers they would have in the full
                                                                    // grid.
                                                                    objTblCell.DimCntr = Cntr;

                                                                    // Rows 1 to 13 carry only the member text. The full
                                                                    // combination is read from the hidden field in row
                                                                    // 0.
                                                                    var objTblCell1 = new TblCell();
                                                                    // Row r shows dimension 13 - r, so row 1 takes
                                                                    // objDom12. In every block below, the row index and
                                                                    // the objDom suffix add up to 13.
                                                                    Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(objTblCell1);
                                                                    objTblCell1.text = objDom12.PropPubStrDomText;
                                                                    objTblCell1.attrs += "class='ClsDom'";
                                                                    // All fourteen cells of a built column get the same
                                                                    // Cntr, so a column can be collected from any row by
                                                                    // matching DimCntr.
                                                                    objTblCell1.DimCntr = Cntr;

                                                                    // The blocks for rows 2 to 13 repeat the row 1
                                                                    // pattern. Any change to the text source, class or
                                                                    // DimCntr in one block must be made in all of them,
                                                                    // or the rows will no longer match.
                                                                    var objTblCell2 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(objTblCell2);
                                                                    objTblCell2.text = objDom11.PropPubStrDomText;
                                                                    objTblCell2.attrs += "class='ClsDom'";
                                                                    objTblCell2.DimCntr = Cntr;

                                                                    var objTblCell3 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(objTblCell3);
                                                                    objTblCell3.text = objDom10.PropPubStrDomText;
                                                                    objTblCell3.attrs += "class='ClsDom'";
                                                                    objTblCell3.DimCntr = Cntr;

                                                                    var objTblCell4 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(objTblCell4);
                                                                    objTblCell4.text = objDom9.PropPubStrDomText;
                                                                    objTblCell4.attrs += "class='ClsDom'";
                                                                    objTblCell4.DimCntr = Cntr;

                                                                    var objTblCell5 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(objTblCell5);
                                                                    objTblCell5.text = objDom8.PropPubStrDomText;
                                                                    objTblCell5.attrs += "class='ClsDom'";
                                                                    objTblCell5.DimCntr = Cntr;

                                                                    var objTblCell6 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(objTblCell6);
                                                                    objTblCell6.text = objDom7.PropPubStrDomText;
                                                                    objTblCell6.attrs += "class='ClsDom'";
                                                                    objTblCell6.DimCntr = Cntr;

                                                                    var objTblCell7 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(objTblCell7);
                                                                    objTblCell7.text = objDom6.PropPubStrDomText;
                                                                    objTblCell7.attrs += "class='ClsDom'";
                                                                    objTblCell7.DimCntr = Cntr;

                                                                    var objTblCell8 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(objTblCell8);
                                                                    objTblCell8.text = objDom5.PropPubStrDomText;
                                                                    objTblCell8.attrs += "class='ClsDom'";
                                                                    objTblCell8.DimCntr = Cntr;

                                                                    var objTblCell9 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(objTblCell9);
                                                                    objTblCell9.text = objDom4.PropPubStrDomText;
                                                                    objTblCell9.attrs += "class='ClsDom'";
                                                                    objTblCell9.DimCntr = Cntr;

                                                                    var objTblCell10 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(objTblCell10);
                                                                    objTblCell10.text = objDom3.PropPubStrDomText;
                                                                    objTblCell10.attrs += "class='ClsDom'";
                                                                    objTblCell10.DimCntr = Cntr;

                                                                    var objTblCell11 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(objTblCell11);
                                                                    objTblCell11.text = objDom2.PropPubStrDomText;
                                                                    objTblCell11.attrs += "class='ClsDom'";
                                                                    objTblCell11.DimCntr = Cntr;

                                                                    var objTblCell12 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(12).LstTblCells.Add(objTblCell12);
                                                                    objTblCell12.text = objDom1.PropPubStrDomText;
                                                                    objTblCell12.attrs += "class='ClsDom'";
                                                                    objTblCell12.DimCntr = Cntr;

                                                                    // The last row shows dimension 0, the innermost
                                                                    // loop, so its text changes most often. With three
                                                                    // members selected there, its text repeats every
                                                                    // three columns.
                                                                    var objTblCell13 = new TblCell();
                                                                    Tbl.LstTblRows.ElementAt(13).LstTblCells.Add(objTblCell13);
                                                                    objTblCell13.text = objDom0.PropPubStrDomText;
                                                                    objTblCell13.attrs += "class='ClsDom'";
                                                                    // After this line, each of the fourteen rows has
                                                                    // gained exactly one cell for the current
                                                                    // combination. If any row's Add were removed or made
                                                                    // conditional, that row's later cells would move
                                                                    // left into the wrong columns.
                                                                    objTblCell13.DimCntr = Cntr;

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
            // Total is the product of the selected-member counts across all fourteen dimensions.
            // It does not depend on Start and End, so it gives the full number of columns for
            // paging.
            objContBuild.Total = Cntr;
        }


    }
}
