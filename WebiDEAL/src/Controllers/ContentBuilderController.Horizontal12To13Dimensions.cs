/*
 * Builds the rows of a paged table, one row per combination of selected items taken across twelve
 * or thirteen dimensions. Each method runs one nested loop per dimension. It numbers each
 * combination from 1 with a counter and turns into a row only those whose number falls between
 * objContBuild.Start and objContBuild.End, inclusive. Each row gets one text cell per dimension,
 * and the rows are appended to the caller's Tbl. After the loops, objContBuild.Total receives the
 * count of every combination, including those outside the page, so the caller can work out paging.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Text;
using System.Data.SqlClient;
using WebiDEAL.Models;
using System.Web.SessionState;
using System.Xml.XPath;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace WebiDEAL.Controllers
{
	public partial class ContentBuilderController : Controller
	{
		/// <summary>
		/// Handles exactly twelve dimensions. Only items whose PropPubBoolIsSelected is true take
		/// part, so the number of combinations is the product of the selected counts per dimension.
		/// For example, two selected items in each dimension gives 2^12 = 4096 combinations. If any
		/// dimension has nothing selected, no rows are added and Total becomes 0.
		/// </summary>
		public void CreateHoriPriCombDim12(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
		{
			// One-based number of the current combination. It decides whether the combination
			// falls on the requested page, and it is also written into every cell of the row built
			// for it.
			int count = 0;
			List<StringBuilder> _ArrLstStrgBldr = new List<StringBuilder>();
			// The outermost loop walks the last dimension (index 11), so ArrLstDoms must hold at
			// least twelve entries or ElementAt throws. The selection filter is enumerated again
			// for each pass of the loops that enclose it.
			foreach (ClsDoms objDom12 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
			{
				foreach (ClsDoms objDom11 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
				{
					foreach (ClsDoms objDom10 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
					{
						foreach (ClsDoms objDom9 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
						{
							foreach (ClsDoms objDom81 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
							{
								foreach (ClsDoms objDom8 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
								{
									foreach (ClsDoms objDom7 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
									{
										foreach (ClsDoms objDom6 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
										{
											foreach (ClsDoms objDom5 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
											{
												foreach (ClsDoms objDom3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
												{
													foreach (ClsDoms objDom2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
													{
														// The innermost loop walks dimension index 0, so
														// that dimension changes fastest. With two items
														// selected per dimension, combination 1 is the first
														// item everywhere and combination 2 differs only in
														// dimension 0.
														foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
														{
															count++;
															// Start and End are both inclusive. A Start of 1 or
															// less includes the first combination, and an End
															// below Start yields no rows.
															if (count < objContBuild.Start) { continue; }
															// This uses continue rather than break so the loops
															// run to the end and count reaches the full total.
															// With Start = 11, End = 20 and 4096 combinations,
															// ten rows are added and Total is 4096.
															if (count > objContBuild.End) { continue; }

															#region ---------------------Create Horizonatal table For Twelve Dimensions--------------------------													

															// Rows are appended to Tbl.LstTblRows and nothing
															// here clears it, so any rows already in the table
															// stay ahead of the new ones.
															var row = new TblRow();
															Tbl.LstTblRows.Add(row);

															// Cells run from the outermost dimension to the
															// innermost. td1 takes index 11 and td12 takes index
															// 0, so the columns appear in reverse list order.
															var td1 = new TblCell();
															row.LstTblCells.Add(td1);
															td1.text = objDom12.PropPubStrDomText;
															td1.attrs += "class='ClsDom'";
															// Every cell in a row carries the same combination
															// number, which ties the cell back to its position
															// in the full sequence of combinations.
															td1.DimCntr = count;
															var td2 = new TblCell();
															row.LstTblCells.Add(td2);
															td2.text = objDom11.PropPubStrDomText;
															td2.attrs += "class='ClsDom'";
															td2.DimCntr = count;
															var td3 = new TblCell();
															row.LstTblCells.Add(td3);
															td3.text = objDom10.PropPubStrDomText;
															td3.attrs += "class='ClsDom'";
															td3.DimCntr = count;
															var td4 = new TblCell();
															row.LstTblCells.Add(td4);
															td4.text = objDom9.PropPubStrDomText;
															td4.attrs += "class='ClsDom'";
															td4.DimCntr = count;
															var td5 = new TblCell();
															row.LstTblCells.Add(td5);
															// objDom81 comes from index 7 and objDom8 from index
															// 6, so cell 5 shows dimension index 7 and cell 6
															// shows index 6, keeping the descending order.
															td5.text = objDom81.PropPubStrDomText;
															td5.attrs += "class='ClsDom'";
															td5.DimCntr = count;
															var td6 = new TblCell();
															row.LstTblCells.Add(td6);
															td6.text = objDom8.PropPubStrDomText;
															td6.attrs += "class='ClsDom'";
															td6.DimCntr = count;
															var td7 = new TblCell();
															row.LstTblCells.Add(td7);
															td7.text = objDom7.PropPubStrDomText;
															td7.attrs += "class='ClsDom'";
															td7.DimCntr = count;
															var td8 = new TblCell();
															row.LstTblCells.Add(td8);
															td8.text = objDom6.PropPubStrDomText;
															td8.attrs += "class='ClsDom'";
															td8.DimCntr = count;
															var td9 = new TblCell();
															row.LstTblCells.Add(td9);
															td9.text = objDom5.PropPubStrDomText;
															td9.attrs += "class='ClsDom'";
															td9.DimCntr = count;
															var td10 = new TblCell();
															row.LstTblCells.Add(td10);
															td10.text = objDom3.PropPubStrDomText;
															td10.attrs += "class='ClsDom'";
															td10.DimCntr = count;
															var td11 = new TblCell();
															row.LstTblCells.Add(td11);
															td11.text = objDom2.PropPubStrDomText;
															td11.attrs += "class='ClsDom'";
															td11.DimCntr = count;
															var td12 = new TblCell();
															row.LstTblCells.Add(td12);
															td12.text = objDom1.PropPubStrDomText;
															td12.attrs += "class='ClsDom'";
															td12.DimCntr = count;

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
			// This is set only after all loops finish, so it counts every combination, not just
			// the rows added for this page.
			objContBuild.Total = count;
		}

		/// <summary>
		/// Works the same way as the twelve-dimension version with one more nested loop. It needs
		/// at least thirteen entries in ArrLstDoms and adds thirteen cells per row.
		/// </summary>
		public void CreateHoriPriCombDim13(List<ClsDimDoms> ArrLstDoms, ref ClsContentBuilder objContBuild, ref Tbl Tbl)
		{
			int count = 0;
			List<StringBuilder> _ArrLstStrgBldr = new List<StringBuilder>();
			// The outermost loop takes dimension index 12. With two selected items per dimension
			// there are 2^13 = 8192 combinations.
			foreach (ClsDoms objDom13 in ArrLstDoms.ElementAt(12).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
			{
				foreach (ClsDoms objDom12 in ArrLstDoms.ElementAt(11).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
				{
					foreach (ClsDoms objDom11 in ArrLstDoms.ElementAt(10).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
					{
						foreach (ClsDoms objDom10 in ArrLstDoms.ElementAt(9).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
						{
							foreach (ClsDoms objDom9 in ArrLstDoms.ElementAt(8).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
							{
								foreach (ClsDoms objDom8 in ArrLstDoms.ElementAt(7).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
								{
									foreach (ClsDoms objDom7 in ArrLstDoms.ElementAt(6).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
									{
										foreach (ClsDoms objDom6 in ArrLstDoms.ElementAt(5).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
										{
											foreach (ClsDoms objDom5 in ArrLstDoms.ElementAt(4).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
											{
												foreach (ClsDoms objDom4 in ArrLstDoms.ElementAt(3).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
												{
													foreach (ClsDoms objDom3 in ArrLstDoms.ElementAt(2).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
													{
														foreach (ClsDoms objDom2 in ArrLstDoms.ElementAt(1).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
														{
															// As in the twelve-dimension method, dimension index
															// 0 varies fastest, so consecutive combination
															// numbers differ first in the last cell of the row.
															foreach (ClsDoms objDom1 in ArrLstDoms.ElementAt(0).PropPubLstDoms.Where(a => a.PropPubBoolIsSelected))
															{
																// The paging rules are the same as above.
																// Combinations outside Start..End are counted but
																// produce no row.
																count++;
																if (count < objContBuild.Start) { continue; }
																if (count > objContBuild.End) { continue; }
																#region ---------------------Create Horizonatal table For Thirteen Dimensions------------------------													

																var row = new TblRow();
																Tbl.LstTblRows.Add(row);

																// The cells are in descending dimension order: td1
																// holds index 12 and td13 holds index 0.
																var td1 = new TblCell();
																row.LstTblCells.Add(td1);
																td1.text = objDom13.PropPubStrDomText;
																td1.attrs += "class='ClsDom'";
																td1.DimCntr = count;
																var td2 = new TblCell();
																row.LstTblCells.Add(td2);
																td2.text = objDom12.PropPubStrDomText;
																td2.attrs += "class='ClsDom'";
																td2.DimCntr = count;
																var td3 = new TblCell();
																row.LstTblCells.Add(td3);
																td3.text = objDom11.PropPubStrDomText;
																td3.attrs += "class='ClsDom'";
																td3.DimCntr = count;
																var td4 = new TblCell();
																row.LstTblCells.Add(td4);
																td4.text = objDom10.PropPubStrDomText;
																td4.attrs += "class='ClsDom'";
																td4.DimCntr = count;
																var td5 = new TblCell();
																row.LstTblCells.Add(td5);
																td5.text = objDom9.PropPubStrDomText;
																td5.attrs += "class='ClsDom'";
																td5.DimCntr = count;
																var td6 = new TblCell();
																row.LstTblCells.Add(td6);
																td6.text = objDom8.PropPubStrDomText;
																td6.attrs += "class='ClsDom'";
																td6.DimCntr = count;
																var td7 = new TblCell();
																row.LstTblCells.Add(td7);
																td7.text = objDom7.PropPubStrDomText;
																td7.attrs += "class='ClsDom'";
																td7.DimCntr = count;
																var td8 = new TblCell();
																row.LstTblCells.Add(td8);
																td8.text = objDom6.PropPubStrDomText;
																td8.attrs += "class='ClsDom'";
																td8.DimCntr = count;
																var td9 = new TblCell();
																row.LstTblCells.Add(td9);
																td9.text = objDom5.PropPubStrDomText;
																td9.attrs += "class='ClsDom'";
																td9.DimCntr = count;
																var td10 = new TblCell();
																row.LstTblCells.Add(td10);
																// objDom4 comes from index 3, so cells td10 to td13
																// show indices 3, 2, 1 and 0.
																td10.text = objDom4.PropPubStrDomText;
																td10.attrs += "class='ClsDom'";
																td10.DimCntr = count;
																var td11 = new TblCell();
																row.LstTblCells.Add(td11);
																td11.text = objDom3.PropPubStrDomText;
																td11.attrs += "class='ClsDom'";
																td11.DimCntr = count;
																var td12 = new TblCell();
																row.LstTblCells.Add(td12);
																td12.text = objDom2.PropPubStrDomText;
																td12.attrs += "class='ClsDom'";
																td12.DimCntr = count;
																var td13 = new TblCell();
																row.LstTblCells.Add(td13);
																td13.text = objDom1.PropPubStrDomText;
																td13.attrs += "class='ClsDom'";
																td13.DimCntr = count;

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
			}
			// The full combination count for thirteen dimensions, independent of Start and End.
			objContBuild.Total = count;
		}

	}
}
