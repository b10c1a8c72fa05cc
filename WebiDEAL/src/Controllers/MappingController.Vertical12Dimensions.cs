/*
 * Builds one page of a table that lists every combination of selected members across twelve
 * dimensions. Each combination becomes a column: it adds one cell to each of the twelve rows.
 * CreateVertPriCombDim12 numbers every combination, emits cells only for those inside the
 * Start–End window of the content builder, and writes the full combination count back to it.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CommonClass;
using TaxonomyLoader;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public partial class MappingController : Controller
    {
        /// <summary>
        /// ArrLstDoms and Tbl.LstTblRows each need at least twelve entries, or ElementAt throws
        /// ArgumentOutOfRangeException. Dimension 11 feeds row 0 and dimension 0 feeds row 11, so
        /// the rows run in reverse dimension order.
        /// </summary>
        public void CreateVertPriCombDim12(List<ClsDimDoms> ArrLstDoms, ClsContentBuilder objContBuild, ref Tbl Tbl)
        {
            // This 1-based counter numbers every combination, whether or not it is emitted. It
            // serves as the paging key, the hidden input id suffix and the shared DimCntr of a
            // column.
            var intCnt = 0;
            // Dimension 11 is the outermost loop and dimension 0 the innermost, so the last
            // dimension changes fastest. The number of combinations is the product of the selected
            // counts. If any dimension has nothing selected, the body never runs and Total ends at
            // 0.
            foreach (var a in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var b in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var c in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var d in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var e in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var f in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var g in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var h in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var i in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var j in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var k in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            foreach (var l in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(x => x.PropPubBoolIsSelected))
            {
                // The counter goes up before the window test, so Start and End are inclusive
                // 1-based positions. Example: dimensions 11 and 10 have two selected members each
                // and the rest one each, so there are four combinations. With Start=2 and End=3,
                // only combinations 2 and 3 produce cells, and Total is still 4.
                intCnt = intCnt + 1;
                if (intCnt < objContBuild.Start) continue;
                // Combinations past End skip the body but keep the loops running, so the full
                // count still reaches Total.
                if (intCnt > objContBuild.End) continue;
                var TblCellA = new TblCell();
                Tbl.LstTblRows.ElementAt(0).LstTblCells.Add(TblCellA);
                TblCellA.text = a.PropPubStrDomText;
                // Only the top cell carries the hidden input. Its value lists every
                // dimension~member pair of this combination, joined by "||", from dimension 11
                // down to dimension 0.
                TblCellA.text += "<input type='hidden' id='HidDimDom_" + intCnt + "' value='"
                                 + ArrLstDoms.ElementAt(11).PropPubStrDim + "~" + a.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + b.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + c.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + d.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + e.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + f.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + g.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + h.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + i.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + j.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + k.PropPubStrDom + "||"
                                 + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + l.PropPubStrDom + "' />";
                TblCellA.attrs += "class='ClsDom'";
                // All twelve cells of one combination share this DimCntr. That value and the
                // HidDimDom_ id link a column back to its combination.
                TblCellA.DimCntr = intCnt;
                var TblCellB = new TblCell();
                // Rows 1 to 11 get the matching cell from dimensions 10 down to 0 in the same way.
                // Each row gains exactly one cell per emitted combination, so all rows stay the
                // same length.
                Tbl.LstTblRows.ElementAt(1).LstTblCells.Add(TblCellB);
                TblCellB.text = b.PropPubStrDomText;
                TblCellB.attrs += "class='ClsDom'";
                TblCellB.DimCntr = intCnt;
                var TblCellC = new TblCell();
                Tbl.LstTblRows.ElementAt(2).LstTblCells.Add(TblCellC);
                TblCellC.text = c.PropPubStrDomText;
                TblCellC.attrs += "class='ClsDom'";
                TblCellC.DimCntr = intCnt;
                var TblCellD = new TblCell();
                Tbl.LstTblRows.ElementAt(3).LstTblCells.Add(TblCellD);
                TblCellD.text = d.PropPubStrDomText;
                TblCellD.attrs += "class='ClsDom'";
                TblCellD.DimCntr = intCnt;
                var TblCellE = new TblCell();
                Tbl.LstTblRows.ElementAt(4).LstTblCells.Add(TblCellE);
                TblCellE.text = e.PropPubStrDomText;
                TblCellE.attrs += "class='ClsDom'";
                TblCellE.DimCntr = intCnt;
                var TblCellF = new TblCell();
                Tbl.LstTblRows.ElementAt(5).LstTblCells.Add(TblCellF);
                TblCellF.text = f.PropPubStrDomText;
                TblCellF.attrs += "class='ClsDom'";
                TblCellF.DimCntr = intCnt;
                var TblCellG = new TblCell();
                Tbl.LstTblRows.ElementAt(6).LstTblCells.Add(TblCellG);
                TblCellG.text = g.PropPubStrDomText;
                TblCellG.attrs += "class='ClsDom'";
                TblCellG.DimCntr = intCnt;
                var TblCellH = new TblCell();
                Tbl.LstTblRows.ElementAt(7).LstTblCells.Add(TblCellH);
                TblCellH.text = h.PropPubStrDomText;
                TblCellH.attrs += "class='ClsDom'";
                TblCellH.DimCntr = intCnt;
                var TblCellI = new TblCell();
                Tbl.LstTblRows.ElementAt(8).LstTblCells.Add(TblCellI);
                TblCellI.text = i.PropPubStrDomText;
                TblCellI.attrs += "class='ClsDom'";
                TblCellI.DimCntr = intCnt;
                var TblCellJ = new TblCell();
                Tbl.LstTblRows.ElementAt(9).LstTblCells.Add(TblCellJ);
                TblCellJ.text = j.PropPubStrDomText;
                TblCellJ.attrs += "class='ClsDom'";
                TblCellJ.DimCntr = intCnt;
                var TblCellK = new TblCell();
                Tbl.LstTblRows.ElementAt(10).LstTblCells.Add(TblCellK);
                TblCellK.text = k.PropPubStrDomText;
                TblCellK.attrs += "class='ClsDom'";
                TblCellK.DimCntr = intCnt;
                var TblCellL = new TblCell();
                Tbl.LstTblRows.ElementAt(11).LstTblCells.Add(TblCellL);
                TblCellL.text = l.PropPubStrDomText;
                TblCellL.attrs += "class='ClsDom'";
                TblCellL.DimCntr = intCnt;
            }
            // Total holds the number of combinations across all pages, not just the emitted ones.
            // Callers can compare it with Start and End to page through.
            objContBuild.Total = intCnt;
        }
    }
}
