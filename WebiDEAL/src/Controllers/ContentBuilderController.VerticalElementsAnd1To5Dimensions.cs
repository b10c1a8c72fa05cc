/*
 * Builds a table model for a vertical layout, with presentation elements running down the rows and
 * dimension-domain combinations running across the columns. CreateVertPriElementsSB walks a
 * presentation arc tree and appends one indented row for each element that is not a hypercube
 * item. CreateVertPriDimStructSB then places one header row per dimension above those rows and has
 * CreateVertPriCombDimAll sort the dimensions and pick a combination method by dimension count.
 * Last, it appends one value cell for each element row and header column. The combination methods
 * write only the columns whose running counter lies between objContBuild.Start and
 * objContBuild.End, and they store the full combination count in objContBuild.Total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TaxonomyLoader;
using WebiDEAL.Models;
using System.Text;
using System.Web.Security;

namespace WebiDEAL.Controllers
{
    public partial class ContentBuilderController : Controller
    {
        #region Vert Pri Tat
        /// <summary>
        /// Appends rows to Tbl recursively in depth-first order, so each parent row is followed
        /// directly by the rows of its descendants. Children are visited in ascending Order.
        /// </summary>
        public void CreateVertPriElementsSB(ClsContentBuilder objContBuild, PresentationArc pa, int padding, ref Tbl Tbl)
        {

            // Indentation grows by 25 pixels per tree level. Called with 0, the direct children
            // are padded 25px and their children 50px. Because padding is passed by value, all
            // siblings share the same indent.
            padding = padding + 25;
           
            string strLineStight = string.Empty;

            foreach (PresentationArc item in pa.Children.OrderBy(a => a.Order))
            {
                    // The element count goes up for every child visited, hypercube items included,
                    // even though those produce no row.
                    objContBuild.PropPubPriEleCnt++;
                    // The element is looked up by the fragment after the last '#' in the arc's
                    // href. An href with no '#' is used whole.
                    XsdElement ele = ClsCommon.GetXsdElebyHref(item.ToHref.Split('#')[item.ToHref.Split('#').Count() - 1]);
                    // If the arc has a preferred label role, that label is used; otherwise the
                    // lookup runs without a role. This label supplies the row text.
                    LabelArc label = (item.PreferredLabel != null) ? ClsCommon.GetLabelArcById(ele.Id, item.PreferredLabel) : ClsCommon.GetLabelArcById(ele.Id);
                    
                    #region CreatePriElements

                    //Create TblRow
                    if (ele.SubstitutionGroup.Split(':')[ele.SubstitutionGroup.Split(':').Count() - 1].ToUpper() == "HYPERCUBEITEM")
                    {
                    }
                    else
                    {
                        // Hypercube items get no row, and the recursion below is skipped for them,
                        // so nothing under a hypercube item appears in the table.
                        TblRow r = new TblRow();
                        Tbl.LstTblRows.Add(r);
                        //Create TblCell
                        TblCell c = new TblCell();
                        r.LstTblCells.Add(c);
                        // The padding becomes an inline left indent on the label cell.
                        c.style = "padding-left:" + padding.ToString() + "px;";
                        // CreateVertPriDimStructSB later reads IsAbstract on this first cell. It
                        // decides whether the row's value cells get ClsFieldAbstr with no text, or
                        // ClsField with their id as text.
                        if (ele.IsAbstract)
                        {
                            c.attrs += " class='ClsPriAbstr' ";
                            c.IsAbstract = true;
                        }
                        else
                        {
                            c.attrs += " class='ClsPri' ";
                        }
                        // The cell id joins the prefix found for the href fragment and the element
                        // name, separated by a colon.
                        string strEleId = ClsCommon.GetPrefixByHref(item.ToHref.Split('#')[(item.ToHref.Split('#').Count() - 1)]) + ":" + ele.Name;
                        c.id = strEleId;
                        c.text = label.LabelValue;

                        if (item.Children.Count > 0)
                        {
                            // Tbl is passed by reference, so the nested rows land in the same list
                            // right after this row.
                            CreateVertPriElementsSB(objContBuild, item, padding, ref Tbl);
                        }
                    }
                    #endregion
                }
        }

      
        /// <summary>
        /// Expects the element rows to already be in Tbl. It inserts header rows above them and
        /// then adds value cells to every row below the headers. Value cell ids take the form
        /// "row~column", where row counts element rows from 1.
        /// </summary>
        public void CreateVertPriDimStructSB(ClsContentBuilder objContBuild, ref Tbl Tbl)
        {   
            #region PopulateDimAndDomCells
            // Each dimension gets its own header row inserted at index 0, so the rows end up in
            // reverse list order. For dimensions A, B, C the top three rows are C, B, A, followed
            // by the element rows. Each header row starts with a ClsDim cell holding the dimension
            // label.
            if (objContBuild.PropPubLstDimDoms != null)
            {   
                foreach (ClsDimDoms item in objContBuild.PropPubLstDimDoms)
                {
                    TblRow row = new TblRow();
                    Tbl.LstTblRows.Insert(0, row);
                    TblCell cell = new TblCell();
                    cell.id = item.PropPubStrDim;
                    cell.text = item.PropPubStrDimText;
                    cell.attrs += " class='ClsDim' ";
                    row.LstTblCells.Insert(0, cell);
                }
                // Domain cells are added to the header rows only after all the header rows exist,
                // because the combination methods address those rows by index from 0 upward. With
                // a non-null but empty list, no header row is added, no combination method runs,
                // and the zero-dimension branch below still applies.
                CreateVertPriCombDimAll(objContBuild, ref Tbl);
            }
            #endregion

            #region PopulateDomCells //just main domain in case of 0 dims
            if (objContBuild.PropPubLstDimDoms == null || objContBuild.PropPubLstDimDoms.Count() == 0)
            {
                TblRow rDom = new TblRow();
                TblCell cellDom = new TblCell();
                cellDom.text = "Value";
                // With no dimensions, a single header row goes on top: an empty cell over the
                // label column and a "Value" cell over the one value column.
                rDom.LstTblCells.Add(new TblCell());
                rDom.LstTblCells.Add(cellDom);
                Tbl.LstTblRows.Insert(0, rDom);

                // Row 0 is the new header, so i runs over the element rows and doubles as their
                // 1-based number. Each row gets one value cell with id "i~1"; for example, the
                // third element row gets "3~1".
                for (int i = 1; i < Tbl.LstTblRows.Count; i++)
                {
                    string strCellId = i.ToString() + "~1";
                    TblCell tblcell = new TblCell();

                    // The label cell that CreateVertPriElementsSB added decides the style.
                    if (Tbl.LstTblRows[i].LstTblCells[0].IsAbstract)
                    {
                        tblcell.attrs += " class='ClsFieldAbstr' ";
                    }
                    else
                    {
                        tblcell.attrs += " class='ClsField' ";
                        tblcell.text = strCellId;
                    }
                    Tbl.LstTblRows[i].LstTblCells.Add(tblcell);
                }
            }
            else//PopulateDomCells
            {
                // rowNo numbers the element rows from 1, while i starts past the header rows. With
                // 2 dimensions, Tbl row 2 is element row 1.
                int rowNo = 1;
                for (int i = objContBuild.PropPubLstDimDoms.Count(); i < Tbl.LstTblRows.Count; i++, rowNo++)
                {
                    // Column j starts at 1 to skip the dimension label cell in header row 0. Every
                    // later cell is a domain cell whose DimCntr holds the combination counter, so
                    // one value cell is created per emitted combination column.
                    for (int j = 1; j < Tbl.LstTblRows[0].LstTblCells.Count; j++)
                    {
                        // The id pairs the element row number with that counter, not with j. With
                        // Start 11, the first value cell of element row 2 gets "2~11".
                        string strCellId = rowNo.ToString() + "~" + Tbl.LstTblRows.First().LstTblCells[j].DimCntr;
                        TblCell tblcell = new TblCell();

                        if (Tbl.LstTblRows[i].LstTblCells[0].IsAbstract)
                        {
                            tblcell.attrs += " class='ClsFieldAbstr' ";
                        }
                        else
                        {
                            tblcell.attrs += " class='ClsField' ";
                            tblcell.text = strCellId;
                        }
                        Tbl.LstTblRows[i].LstTblCells.Add(tblcell);
                    }
                }
            }
            #endregion
        }

        #region  PopulateCombDims
        /// <summary>
        /// Copies the dimensions into a list ordered by PropPubDecDimOrder and passes it to the
        /// combination method for that many dimensions.
        /// </summary>
        public void CreateVertPriCombDimAll(ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            List<ClsDimDoms> ArrLstDoms = new List<ClsDimDoms>();
            // The first loop fills the list with one placeholder object per dimension. The second
            // loop replaces each slot i with the i-th dimension in ascending PropPubDecDimOrder,
            // so ArrLstDoms ends up fully sorted with the same count.
            for (int i = 0; i < objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).Count(); i = i + 1)
            {
                ArrLstDoms.Add(new ClsDimDoms());
            }
            for (int i = 0; i < objContBuild.PropPubLstDimDoms.Count(); i++)
            {
                ArrLstDoms.RemoveAt(i);
                ArrLstDoms.Insert(i, objContBuild.PropPubLstDimDoms.OrderBy(a => a.PropPubDecDimOrder).ElementAt(i));
            }

            #region SwitchNoofDims
            // Only counts from 1 to 15 have a method. Any other count adds no domain cells and
            // leaves objContBuild.Total unchanged.
            switch (ArrLstDoms.Count)
            {
                case 1:
                    CreateVertPriCombDim1(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 2:
                    CreateVertPriCombDim2(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 3:
                    CreateVertPriCombDim3(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 4:
                    CreateVertPriCombDim4(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 5:
                    CreateVertPriCombDim5(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 6:
                    CreateVertPriCombDim6(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 7:
                    CreateVertPriCombDim7(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 8:
                    CreateVertPriCombDim8(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 9:
                    CreateVertPriCombDim9(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 10:
                    CreateVertPriCombDim10(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 11:
                    CreateVertPriCombDim11(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 12:
                    CreateVertPriCombDim12(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 13:
                    CreateVertPriCombDim13(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 14:
                    CreateVertPriCombDim14(ArrLstDoms, objContBuild, ref Tbl);
                    break;
                case 15:
                    CreateVertPriCombDim15(ArrLstDoms, objContBuild, ref Tbl);
                    break;
            }
            #endregion
        }

        #region CombDims 1 to 5
        /// <summary>
        /// Each combination method uses the same scheme. Nested loops run over the selected domains
        /// of each dimension, with the dimension at index 0 innermost so it changes fastest. A
        /// counter numbers every combination, and only those in the Start..End window become
        /// columns. Header row k receives the domains of ArrLstDoms[n-1-k], where n is the
        /// dimension count.
        /// </summary>
        public void CreateVertPriCombDim1(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> ArrStBldDims = new List<StringBuilder>();

            // Only domains flagged as selected take part. If none are selected, no column is added
            // and Total becomes 0.
            foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
            {
                counter++;
                // Combinations before Start and after End are skipped with continue rather than
                // break, so the counter still reaches the full count stored in Total. For example,
                // Start 3, End 4 and 6 selected domains give columns for the 3rd and 4th domain,
                // with Total 6.
                if (counter < objContBuild.Start)
                {//Until Start no q need to get doms
                    continue;
                }
                else
                {
                    if (counter > objContBuild.End)
                    {
                        continue;

                    }
                    else
                    {
                        #region WriteDom1
                        //Create TblCell
                        TblCell cell1member = new TblCell();
                        cell1member.text = objDom1.PropPubStrDomText;
                        cell1member.attrs += "class='ClsDom'";
                        // DimCntr keeps the combination's overall number, which
                        // CreateVertPriDimStructSB uses as the column part of the value cell ids.
                        cell1member.DimCntr = counter;
                        Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(cell1member);
                        #endregion
                    }
                }
            }
            // Total is the number of all selected combinations, not the number of columns written.
            objContBuild.Total = counter;

        }
        /// <summary>
        /// With two dimensions, ArrLstDoms[1] drives the outer loop and fills header row 0, while
        /// ArrLstDoms[0] drives the inner loop and fills header row 1. With outer domains X1, X2
        /// and inner domains Y1..Y3, counters 1..6 are X1Y1, X1Y2, X1Y3, X2Y1, X2Y2, X2Y3. With
        /// Start 2 and End 4, the columns are X1Y2, X1Y3, X2Y1, and Total is 6.
        /// </summary>
        public void CreateVertPriCombDim2(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> ArrStBldDims = new List<StringBuilder>();

            foreach (ClsDoms objDom2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
            {
                // The inner selection is evaluated again on each pass of the outer loop, giving
                // the same domain order every time.
                foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                {
                    counter++;
                    if (counter < objContBuild.Start)
                    {//Until Start no q need to get doms
                        continue;
                    }
                    else
                    {
                        if (counter > objContBuild.End)
                        {
                            continue;

                        }
                        else
                        {
                            #region WriteDom1
                            //Create TblCell
                            TblCell cell1member = new TblCell();
                            // Both header cells of one combination get the same DimCntr, which
                            // keeps the header rows aligned column by column.
                            Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(cell1member);
                            cell1member.text = objDom2.PropPubStrDomText;
                            cell1member.attrs += "class='ClsDom'";
                            cell1member.DimCntr = counter;
                            #endregion

                            #region WriteDom2
                            TblCell cell2member = new TblCell();
                            Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(cell2member);
                            cell2member.text = objDom1.PropPubStrDomText;
                            cell2member.attrs += "class='ClsDom'";
                            cell2member.DimCntr = counter;
                            #endregion
                        }
                    }
                }
            }
            // Total is the product of the selected-domain counts of both dimensions.
            objContBuild.Total = counter;
        }
        /// <summary>
        /// With three dimensions, header rows 0, 1, 2 take the domains of ArrLstDoms[2], [1], [0].
        /// The combination count is the product of the three selected counts, for example 2×2×3 =
        /// 12.
        /// </summary>
        public void CreateVertPriCombDim3(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> ArrStBldDims = new List<StringBuilder>();

            foreach (ClsDoms objDom3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
            {
                foreach (ClsDoms objDom2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                {
                    foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                    {
                        counter++;
                        if (counter < objContBuild.Start)
                        {//Until Start no q need to get doms
                            continue;
                        }
                        else
                        {
                            if (counter > objContBuild.End)
                            {
                                continue;

                            }
                            else
                            {
                                #region WriteDom1
                                //Create TblCell
                                TblCell cell1member = new TblCell();
                                // Each of the three header rows gains exactly one cell per emitted
                                // combination, so all header rows stay the same length.
                                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(cell1member);
                                cell1member.text = objDom3.PropPubStrDomText;
                                cell1member.attrs += "class='ClsDom'";
                                cell1member.DimCntr = counter;
                                #endregion

                                #region WriteDom2
                                TblCell cell2member = new TblCell();
                                Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(cell2member);
                                cell2member.text = objDom2.PropPubStrDomText;
                                cell2member.attrs += "class='ClsDom'";
                                cell2member.DimCntr = counter;
                                #endregion

                                #region WriteDom3
                                TblCell cell3member = new TblCell();
                                Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(cell3member);
                                cell3member.text = objDom1.PropPubStrDomText;
                                cell3member.attrs += "class='ClsDom'";
                                cell3member.DimCntr = counter;
                                #endregion
                            }
                        }
                    }
                }
            }
            objContBuild.Total = counter;

        }
        /// <summary>
        /// Four dimensions follow the same scheme: row 0 comes from ArrLstDoms[3] in the outermost
        /// loop, down to row 3 from ArrLstDoms[0] in the innermost.
        /// </summary>
        public void CreateVertPriCombDim4(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> ArrStBldDims = new List<StringBuilder>();

            foreach (ClsDoms objDom4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
            {
                foreach (ClsDoms objDom3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                {
                    foreach (ClsDoms objDom2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                    {
                        foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                        {
                            counter++;
                            if (counter < objContBuild.Start)
                            {//Until Start no q need to get doms
                                continue;
                            }
                            else
                            {
                                if (counter > objContBuild.End)
                                {
                                    continue;

                                }
                                else
                                {
                                    #region WriteDom1
                                    //Create TblCell
                                    TblCell cell1member = new TblCell();
                                    // The cell text is the domain's display text, and the counter
                                    // goes into DimCntr.
                                    Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(cell1member);
                                    cell1member.text = objDom4.PropPubStrDomText;
                                    cell1member.attrs += "class='ClsDom'";
                                    cell1member.DimCntr = counter;
                                    #endregion

                                    #region WriteDom2
                                    TblCell cell2member = new TblCell();
                                    Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(cell2member);
                                    cell2member.text = objDom3.PropPubStrDomText;
                                    cell2member.attrs += "class='ClsDom'";
                                    cell2member.DimCntr = counter;
                                    #endregion

                                    #region WriteDom3
                                    TblCell cell3member = new TblCell();
                                    Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(cell3member);
                                    cell3member.text = objDom2.PropPubStrDomText;
                                    cell3member.attrs += "class='ClsDom'";
                                    cell3member.DimCntr = counter;
                                    #endregion

                                    #region WriteDom4
                                    TblCell cell4member = new TblCell();
                                    Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(cell4member);
                                    cell4member.text = objDom1.PropPubStrDomText;
                                    cell4member.attrs += "class='ClsDom'";
                                    cell4member.DimCntr = counter;
                                    #endregion
                                }
                            }
                        }
                    }
                }
            }
            objContBuild.Total = counter;

        }
        /// <summary>
        /// With five dimensions, header rows 0 to 4 take the domains of ArrLstDoms[4] down to
        /// ArrLstDoms[0]. The loops run through the product of all five selected counts even when
        /// the Start..End window is small, because every combination is still counted.
        /// </summary>
        public void CreateVertPriCombDim5(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            int counter = 0;
            List<StringBuilder> ArrStBldDims = new List<StringBuilder>();

            foreach (ClsDoms objDom5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
            {
                foreach (ClsDoms objDom4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                {
                    foreach (ClsDoms objDom3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                    {
                        foreach (ClsDoms objDom2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                        {
                            foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => (a.PropPubBoolIsSelected)))
                            {
                                counter++;
                                if (counter < objContBuild.Start)
                                {//Until Start no q need to get doms
                                    continue;
                                }
                                else
                                {
                                    if (counter > objContBuild.End)
                                    {
                                        continue;

                                    }
                                    else
                                    {
                                        #region WriteDom1
                                        //Create TblCell
                                        TblCell cell1member = new TblCell();
                                        Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(cell1member);
                                        cell1member.text = objDom5.PropPubStrDomText;
                                        cell1member.attrs += "class='ClsDom'";
                                        cell1member.DimCntr = counter;
                                        #endregion

                                        #region WriteDom2
                                        TblCell cell2member = new TblCell();
                                        Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(cell2member);
                                        cell2member.text = objDom4.PropPubStrDomText;
                                        cell2member.attrs += "class='ClsDom'";
                                        cell2member.DimCntr = counter;
                                        #endregion

                                        #region WriteDom3
                                        TblCell cell3member = new TblCell();
                                        Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(cell3member);
                                        cell3member.text = objDom3.PropPubStrDomText;
                                        cell3member.attrs += "class='ClsDom'";
                                        cell3member.DimCntr = counter;
                                        #endregion

                                        #region WriteDom4
                                        TblCell cell4member = new TblCell();
                                        Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(cell4member);
                                        cell4member.text = objDom2.PropPubStrDomText;
                                        cell4member.attrs += "class='ClsDom'";
                                        cell4member.DimCntr = counter;
                                        #endregion

                                        #region WriteDom5
                                        TblCell cell5member = new TblCell();
                                        Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(cell5member);
                                        cell5member.text = objDom1.PropPubStrDomText;
                                        cell5member.attrs += "class='ClsDom'";
                                        cell5member.DimCntr = counter;
                                        #endregion
                                    }
                                }//end of if not start
                            }
                        }
                    }
                }
            }
            // Total again counts every combination across all five dimensions, for example
            // 2×2×2×2×3 = 48, regardless of Start and End.
            objContBuild.Total = counter;
        }
        #endregion
        #endregion

        #endregion

    }

}
