/*
 * Lays out the vertical header of a content table from fifteen dimensions. Every combination of
 * selected domains becomes one column, written as one cell in each of the table's first fifteen
 * rows. Only combinations whose 1-based position falls between the builder's Start and End are
 * written, and the full count is stored back as Total. CreateVertPriCombDim15 fills cells in place
 * on the table passed in, so that table needs at least fifteen rows and the list at least fifteen
 * dimensions. CreateVertPriDomStructSB appends to one row a light-blue cell per domain, repeated a
 * given number of times.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Text;
using WebiDEAL.Models;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using TaxonomyLoader;


namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {
        int IntDimCnt = 0;
        private Color PreviousColor = Color.LightBlue;

        /// <summary>
        /// Creates Vertical Seq Priority 15 (If Dimension are Present)
        /// </summary>
        public void CreateVertPriCombDim15(List<ClsDimDoms> ArrLstDoms,ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // Position of the current combination, counted from 1 across every combination,
            // including skipped ones. After the loops it equals the product of the selected-domain
            // counts of all fifteen dimensions, or 0 when any of them has none selected.
            int Count = 0;
            var LstEachRowStrBuilForColAndSubCol = new List<StringBuilder>();
              // When dimension 15 (index 14) has no selected domain, nothing is added and Total
              // becomes 0. An empty selection in any other dimension gives the same result,
              // because that loop yields nothing.
              if (ArrLstDoms.ElementAt(14).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true).Any())
              {  
                  // Loops nest from dimension 15 outermost down to dimension 1 innermost, so
                  // dimension 1 changes fastest. Example: dimension 1 selects a, b, c, dimension 2
                  // selects x, y, and every other dimension selects one domain; positions 1 to 6
                  // are then (x,a), (x,b), (x,c), (y,a), (y,b), (y,c).
                  foreach (var objEachDims15 in ArrLstDoms.ElementAt(14).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                {
                 
                        // Each inner Where filter is evaluated again for every item of the loop
                        // around it, so the selection flags are read afresh on each pass.
                        foreach (var objEachDims14 in ArrLstDoms.ElementAt(13).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                    {

                        foreach (var objEachDims13 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                        {
                            foreach (var objEachDims12 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                            {
                                foreach (var objEachDims11 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                {
                                    foreach (var objEachDims10 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                    {
                                        foreach (var objEachDims9 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                        {
                                            foreach (var objEachDims8 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                            {
                                                foreach (var objEachDims7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                {
                                                    foreach (var objEachDims6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                    {
                                                        foreach (var objEachDims5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                        {
                                                            foreach (var objEachDims4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                            {
                                                                foreach (var objEachDims3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                {
                                                                    foreach (var objEachDims2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                    {
                                                                        foreach (var objEachDims1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected == true))
                                                                        {
                                                                            Count = Count + 1;
                                                                            // Both bounds are inclusive. In the example above,
                                                                            // Start 2 and End 4 write (x,b), (x,c) and (y,a) and
                                                                            // skip the other three.
                                                                            if (Count < objContBuild.Start)
                                                                                continue;

                                                                            // Uses continue rather than break, so the loops
                                                                            // still run to the end and Count reaches the full
                                                                            // total stored in Total. Every combination is still
                                                                            // visited after End has passed.
                                                                            if (Count > objContBuild.End)
                                                                            {
                                                                                continue;
                                                                            }

                                                                            // Row i receives the domain text of dimension 15
                                                                            // minus i: row 0 holds the outermost dimension 15
                                                                            // and row 14 the innermost dimension 1. Each cell
                                                                            // carries the combination's position in DimCntr, so
                                                                            // all fifteen cells of one column share one number.
                                                                            // A cell is added to its row before its fields are
                                                                            // set; this works because the row holds the same
                                                                            // object. ElementAt throws if the table has fewer
                                                                            // rows than the index used.
                                                                            TblCell Cell = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(Cell);
                                                                            Cell.text = objEachDims15.PropPubStrDomText;
                                                                            // Appends with += to whatever attrs already holds on
                                                                            // the new cell.
                                                                            Cell.attrs += "class='ClsDom'";
                                                                            Cell.DimCntr = Count; 
                                                                            TblCell Cell1 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(Cell1);
                                                                            Cell1.text = objEachDims14.PropPubStrDomText;
                                                                            Cell1.attrs += "class='ClsDom'"; Cell1.DimCntr = Count; 
                                                                            TblCell Cell2 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(Cell2);
                                                                            Cell2.text = objEachDims13.PropPubStrDomText;
                                                                            Cell2.attrs += "class='ClsDom'"; Cell2.DimCntr = Count;
                                                                            TblCell Cell3 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(Cell3);
                                                                            Cell3.text = objEachDims12.PropPubStrDomText;
                                                                            Cell3.attrs += "class='ClsDom'"; Cell3.DimCntr = Count;
                                                                            TblCell Cell4 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(Cell4);
                                                                            Cell4.text = objEachDims11.PropPubStrDomText;
                                                                            Cell4.attrs += "class='ClsDom'"; Cell4.DimCntr = Count;
                                                                            TblCell Cell5 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(Cell5);
                                                                            Cell5.text = objEachDims10.PropPubStrDomText;
                                                                            Cell5.attrs += "class='ClsDom'"; Cell5.DimCntr = Count;
                                                                            TblCell Cell6 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(Cell6);
                                                                            Cell6.text = objEachDims9.PropPubStrDomText;
                                                                            Cell6.attrs += "class='ClsDom'"; Cell6.DimCntr = Count;
                                                                            TblCell Cell7 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(Cell7);
                                                                            Cell7.text = objEachDims8.PropPubStrDomText;
                                                                            Cell7.attrs += "class='ClsDom'"; Cell7.DimCntr = Count;
                                                                            TblCell Cell8 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(Cell8);
                                                                            Cell8.text = objEachDims7.PropPubStrDomText;
                                                                            Cell8.attrs += "class='ClsDom'"; Cell8.DimCntr = Count;
                                                                            TblCell Cell9 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(Cell9);
                                                                            Cell9.text = objEachDims6.PropPubStrDomText;
                                                                            Cell9.attrs += "class='ClsDom'"; Cell9.DimCntr = Count;
                                                                            TblCell Cell10 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(Cell10);
                                                                            Cell10.text = objEachDims5.PropPubStrDomText;
                                                                            Cell10.attrs += "class='ClsDom'"; Cell10.DimCntr = Count;
                                                                            TblCell Cell11 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(Cell11);
                                                                            Cell11.text = objEachDims4.PropPubStrDomText;
                                                                            Cell11.attrs += "class='ClsDom'"; Cell11.DimCntr = Count;
                                                                            TblCell Cell12 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(12).LstTblCells.Add(Cell12);
                                                                            Cell12.text = objEachDims3.PropPubStrDomText;
                                                                            Cell12.attrs += "class='ClsDom'"; Cell12.DimCntr = Count;
                                                                            TblCell Cell13 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(13).LstTblCells.Add(Cell13);
                                                                            Cell13.text = objEachDims2.PropPubStrDomText;
                                                                            Cell13.attrs += "class='ClsDom'"; Cell13.DimCntr = Count;
                                                                            TblCell Cell14 = new TblCell();
                                                                            Tbl.LstTblRows.ElementAt(14).LstTblCells.Add(Cell14);
                                                                            Cell14.text = objEachDims1.PropPubStrDomText;
                                                                            Cell14.attrs += "class='ClsDom'"; Cell14.DimCntr = Count;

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

            // Set even when no cells were written, so Total is the number of all combinations, not
            // only those between Start and End.
            objContBuild.Total = Count;

        } 

        /// <summary>
        /// Creates vertical table of DOM STRUCT 
        /// </summary>
        /// <param name="LstDoms">List of DOM</param>
        /// <param name="Tr">reference, Row or Column</param>
        /// <param name="NoOfDomRepeat">No of Dom Repeat</param>
        public void CreateVertPriDomStructSB(IEnumerable<ClsDoms> LstDoms, ref TblRow Tr, int NoOfDomRepeat)
        {
            // Cells are appended in domain order, with repeats grouped together: domains A and B
            // with NoOfDomRepeat 3 add A, A, A, B, B, B. An empty list or a repeat count of 0 or
            // less adds nothing.
            foreach (ClsDoms objDoms in LstDoms)
                {
                    for (int i = 0; i < NoOfDomRepeat; i++) //DOM REPEAT NO OF TIMES BASED ON COLUMNS AND SUBCOLUMNS
                    {
                        TblCell tdd = new TblCell();
                        // The id takes the domain's PropPubStrDom value, while the visible text
                        // takes PropPubStrDomText.
                        tdd.id = objDoms.PropPubStrDom;
                        tdd.text = objDoms.PropPubStrDomText;
                        // Fixed inline colour, set through style rather than through a class
                        // attribute as in CreateVertPriCombDim15.
                        tdd.style = "background-color: LightBlue";
                        // Only the row's cell list changes; Tr itself is never reassigned, so the
                        // caller sees the new cells through the same row object.
                        Tr.LstTblCells.Add(tdd);

                    }
                }
            
        }
    }   

} 
