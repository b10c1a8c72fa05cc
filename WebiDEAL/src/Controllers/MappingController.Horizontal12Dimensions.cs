/*
 * Builds the rows of an HTML table for twelve dimensions by enumerating every combination of their
 * selected domains. Combinations are numbered in a fixed nesting order. Only those whose running
 * number falls within the content builder's Start and End window become rows, while the full count
 * is written back to its Total. Each generated row holds twelve domain-text cells, and its first
 * cell also carries a hidden input that encodes the whole combination, with an id keyed by the
 * row's running number.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using CommonClass;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
	public partial class MappingController : Controller
	{		
		#region "Create Table Row Combination Wise In Table On Table UI"
		/// <summary>
		/// ArrLstDoms must hold at least twelve entries, because ElementAt(11) throws
		/// ArgumentOutOfRangeException otherwise. New rows are appended to Tbl.LstTblRows after any
		/// rows already there.
		/// </summary>
		public void CreateHoriPriCombDim12(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
		{
			#region "Combination Method"
			// SNO is the 1-based running number of each combination, and it counts the skipped
			// combinations as well as the rendered ones.
			int SNO = 0; List<StringBuilder> arr_sb = new List<StringBuilder>();
			// Index 11 is the outermost loop and index 0 the innermost, so the list at index 0
			// varies fastest. If any of the twelve lists has no selected domain, no row is built
			// and Total ends at 0.
			foreach (ClsDoms ObjDimDom_0 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
			{
				foreach (ClsDoms ObjDimDom_2 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
				{
					foreach (ClsDoms ObjDimDom_3 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
					{
						foreach (ClsDoms ObjDimDom_4 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
						{ 
							foreach (ClsDoms ObjDimDom_5 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
							{
								foreach (ClsDoms ObjDimDom_6 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
								{
									foreach (ClsDoms ObjDimDom_7 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
									{
										foreach (ClsDoms ObjDimDom_8 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
										{
											foreach (ClsDoms ObjDimDom_9 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
											{
												foreach (ClsDoms ObjDimDom_10 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
												{
													foreach (ClsDoms ObjDimDom_11 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
													{
														foreach (ClsDoms ObjDimDom in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
														{
															// Incrementing before the window check makes the
															// first combination number 1. Example: with two
															// selected domains at index 11 and at index 0 and
															// one selected domain elsewhere, there are 4
															// combinations. With Start=1 and End=2, rows 1 and 2
															// pair index 11's first domain with each of index
															// 0's two domains.
															SNO += 1;
															// Using continue rather than break keeps the loops
															// running past End, so SNO still reaches the full
															// combination count for Total. Both bounds are
															// inclusive.
															if (SNO < objContBuild.Start) continue;
															if (SNO > objContBuild.End) continue;

															#region "Creating Table Row Default And Putting Original Dimension And Domain" 
															// Each combination inside the window gets exactly
															// one row, added in SNO order.
															TblRow ObjTRow = new TblRow(); Tbl.LstTblRows.Add(ObjTRow);

															// The first cell shows the domain text from index 11
															// and also holds the hidden input for the whole row.
															TblCell ObjTCell = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell); ObjTCell.text = ObjDimDom_0.PropPubStrDomText;
															// The hidden value has one segment per dimension,
															// from index 11 down to 0, joined by "||". Each
															// segment is the dimension, "~" and the domain, with
															// "@" and the domain text appended when that
															// dimension's IsTypeDim flag is set. The whole
															// string is HTML-encoded to sit inside the
															// single-quoted attribute. Basing the id on SNO
															// makes each row's input distinct within one call.
															ObjTCell.text += "<input type='hidden' id='HidDimDom_" + SNO +
															"' value='" + HttpUtility.HtmlEncode(ArrLstDoms.ElementAt(11).PropPubStrDim + "~" + ObjDimDom_0.PropPubStrDom + (ArrLstDoms.ElementAt(11).PropPubBoolIsTypeDim ? "@" + ObjDimDom_0.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(10).PropPubStrDim + "~" + ObjDimDom_2.PropPubStrDom + (ArrLstDoms.ElementAt(10).PropPubBoolIsTypeDim ? "@" + ObjDimDom_2.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(9).PropPubStrDim + "~" + ObjDimDom_3.PropPubStrDom + (ArrLstDoms.ElementAt(9).PropPubBoolIsTypeDim ? "@" + ObjDimDom_3.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(8).PropPubStrDim + "~" + ObjDimDom_4.PropPubStrDom + (ArrLstDoms.ElementAt(8).PropPubBoolIsTypeDim ? "@" + ObjDimDom_4.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(7).PropPubStrDim + "~" + ObjDimDom_5.PropPubStrDom + (ArrLstDoms.ElementAt(7).PropPubBoolIsTypeDim ? "@" + ObjDimDom_5.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(6).PropPubStrDim + "~" + ObjDimDom_6.PropPubStrDom + (ArrLstDoms.ElementAt(6).PropPubBoolIsTypeDim ? "@" + ObjDimDom_6.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(5).PropPubStrDim + "~" + ObjDimDom_7.PropPubStrDom + (ArrLstDoms.ElementAt(5).PropPubBoolIsTypeDim ? "@" + ObjDimDom_7.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(4).PropPubStrDim + "~" + ObjDimDom_8.PropPubStrDom + (ArrLstDoms.ElementAt(4).PropPubBoolIsTypeDim ? "@" + ObjDimDom_8.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(3).PropPubStrDim + "~" + ObjDimDom_9.PropPubStrDom + (ArrLstDoms.ElementAt(3).PropPubBoolIsTypeDim ? "@" + ObjDimDom_9.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(2).PropPubStrDim + "~" + ObjDimDom_10.PropPubStrDom + (ArrLstDoms.ElementAt(2).PropPubBoolIsTypeDim ? "@" + ObjDimDom_10.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(1).PropPubStrDim + "~" + ObjDimDom_11.PropPubStrDom + (ArrLstDoms.ElementAt(1).PropPubBoolIsTypeDim ? "@" + ObjDimDom_11.PropPubStrDomText : string.Empty) +
															"||" + ArrLstDoms.ElementAt(0).PropPubStrDim + "~" + ObjDimDom.PropPubStrDom + (ArrLstDoms.ElementAt(0).PropPubBoolIsTypeDim ? "@" + ObjDimDom.PropPubStrDomText : string.Empty)) +
															"' />";
															// DimCntr ties every cell of the row to the same
															// running number used in the hidden input's id.
															ObjTCell.attrs += "class='ClsDom'"; ObjTCell.DimCntr = SNO;

															// The remaining eleven cells follow indexes 10 down
															// to 0, in the same order as the segments of the
															// hidden value, so each row has twelve cells.
															TblCell ObjTCell_0 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_0); ObjTCell_0.text = ObjDimDom_2.PropPubStrDomText;
															ObjTCell_0.attrs += "class='ClsDom'"; ObjTCell_0.DimCntr = SNO;

															TblCell ObjTCell_1 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_1); ObjTCell_1.text = ObjDimDom_3.PropPubStrDomText;
															ObjTCell_1.attrs += "class='ClsDom'"; ObjTCell_1.DimCntr = SNO;

															TblCell ObjTCell_2 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_2); ObjTCell_2.text = ObjDimDom_4.PropPubStrDomText;
															ObjTCell_2.attrs += "class='ClsDom'"; ObjTCell_2.DimCntr = SNO;

															TblCell ObjTCell_3 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_3); ObjTCell_3.text = ObjDimDom_5.PropPubStrDomText;
															ObjTCell_3.attrs += "class='ClsDom'"; ObjTCell_3.DimCntr = SNO;

															TblCell ObjTCell_4 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_4); ObjTCell_4.text = ObjDimDom_6.PropPubStrDomText;
															ObjTCell_4.attrs += "class='ClsDom'"; ObjTCell_4.DimCntr = SNO;

															TblCell ObjTCell_5 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_5); ObjTCell_5.text = ObjDimDom_7.PropPubStrDomText;
															ObjTCell_5.attrs += "class='ClsDom'"; ObjTCell_5.DimCntr = SNO;

															TblCell ObjTCell_6 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_6); ObjTCell_6.text = ObjDimDom_8.PropPubStrDomText;
															ObjTCell_6.attrs += "class='ClsDom'"; ObjTCell_6.DimCntr = SNO;

															TblCell ObjTCell_7 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_7); ObjTCell_7.text = ObjDimDom_9.PropPubStrDomText;
															ObjTCell_7.attrs += "class='ClsDom'"; ObjTCell_7.DimCntr = SNO;

															TblCell ObjTCell_8 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_8); ObjTCell_8.text = ObjDimDom_10.PropPubStrDomText;
															ObjTCell_8.attrs += "class='ClsDom'"; ObjTCell_8.DimCntr = SNO;

															TblCell ObjTCell_9 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_9); ObjTCell_9.text = ObjDimDom_11.PropPubStrDomText;
															ObjTCell_9.attrs += "class='ClsDom'"; ObjTCell_9.DimCntr = SNO;

															// The last cell shows the domain from index 0, the
															// innermost loop, so it is the cell that changes
															// from one row to the next.
															TblCell ObjTCell_10 = new TblCell(); ObjTRow.LstTblCells.Add(ObjTCell_10); ObjTCell_10.text = ObjDimDom.PropPubStrDomText;
															ObjTCell_10.attrs += "class='ClsDom'"; ObjTCell_10.DimCntr = SNO;
															#endregion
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
			// Total is the product of the selected counts in all twelve lists, regardless of the
			// window. For example, counts of 2 and 2 at indexes 11 and 0 with 1 elsewhere give 4.
			objContBuild.Total = SNO; /*Total Rows to be Created for specific generic table combination default*/
			#endregion
		}
		#endregion

		}
}
