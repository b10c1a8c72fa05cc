/*
 * Moves XBRL facts into an Excel template and reads rendered workbooks back.
 * FunPubXBRLRendererProcessar flattens an instance into element name, contextRef and value
 * entries. FunPubXBRLExcel takes that list, picks a sheet and cell for each entry from its name
 * and context suffix, and saves the result to a configured path. getDataFromXLS reads three fixed
 * sheet ranges into one DataSet through OLE DB. Most errors end in a message box instead of an
 * exception, so callers get null or no output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WebiDEAL.Models;
using System.Xml.Linq;
using System.IO;
using System.Configuration;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Xml.Schema;
using System.Runtime.InteropServices;

namespace NRDiDEAL
{
    class ClsXBRLRendererProcessar
    {
        /// <summary>
        /// Returns one entry per matching fact in document order, an empty list when none carry
        /// contextRef, and null on any failure.
        /// </summary>
        public List<ClsRenderingVELDALIX> FunPubXBRLRendererProcessar(string StrInstancePath)
        {
            try
            {
                XDocument xdoc = null;
                // Only a missing file is handled here; other load errors, such as malformed XML,
                // reach the outer catch, which also returns null.
                try
                {
                    xdoc = XDocument.Load(StrInstancePath);
                }
                catch (FileNotFoundException ex)
                {
                    MessageBox.Show("Error:-" + ex.Message + ex.InnerException, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                // Looks only at direct children of the root; contexts and units carry no
                // contextRef, and deeper elements are not visited.
                IEnumerable<XElement> xeElements = from p in xdoc.Elements().Elements() where p.Attribute("contextRef") != null select p;
                List<ClsRenderingVELDALIX> lstClsRenderingVELDALIX = new List<ClsRenderingVELDALIX>();

                foreach (XElement xeElement in xeElements)
                {
                    ClsRenderingVELDALIX clsRenderingVELDALIX = new ClsRenderingVELDALIX();
                    // LocalName drops the namespace, so same-named facts from different namespaces
                    // map to the same cell later.
                    clsRenderingVELDALIX.PropPubStrPrimaryElement = xeElement.Name.LocalName;
                    clsRenderingVELDALIX.PropPubStrContextRef = xeElement.Attribute("contextRef").Value;
                    clsRenderingVELDALIX.PropPubStrValue = xeElement.Value;

                    lstClsRenderingVELDALIX.Add(clsRenderingVELDALIX);
                }
                return lstClsRenderingVELDALIX;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:-" + ex.Message + ex.InnerException, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }


        /// <summary>
        /// oXL and oWB are declared outside the try so the finally block can close and quit Excel
        /// even when filling fails.
        /// </summary>
        public void FunPubXBRLExcel(List<ClsRenderingVELDALIX> lstClsRenderingMF)
        {
            ApplicationClass oXL = null;
            Workbook oWB = null;

            try
            {
                oXL = new ApplicationClass();


                // The template path is RepositoryPath + RendererExcel + "1006\\" +
                // NRDExcelForRendering; the filled copy is written by SaveAs to a separate
                // configured path.
                oWB = oXL.Workbooks.Open(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["RendererExcel"] + "1006\\" + ConfigurationSettings.AppSettings["NRDExcelForRendering"], 0, false, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true, null, null);
                Worksheet oSheetNRD = oWB.Sheets["Non-Resident Deposite"] as Worksheet;
                Worksheet oGeneral = oWB.Sheets["GeneralInfo"] as Worksheet;
                Worksheet oSignInfo = oWB.Sheets["SignInfo"] as Worksheet;

                foreach (ClsRenderingVELDALIX lst in lstClsRenderingMF)
                {
                    int PreLnkBaseId = 0;
                    string strTemp;
                    // Example: contextRef "C_TRANSACTIONID5" gives last part "TRANSACTIONID5" (14
                    // chars), so strTemp2 is "TRANSACTIONID" and PreLnkBaseId is 5. Parts of 13
                    // chars or fewer leave strTemp2 empty and go to the else branch. A non-numeric
                    // suffix makes Convert.ToInt32 throw, which stops the whole rendering in the
                    // outer catch.
                    strTemp = lst.PropPubStrContextRef.Split('_').Last<string>();
                    string strTemp2 = "";
                    if (strTemp.Length > 13)
                    {
                        strTemp2 = strTemp.Substring(0, 13);
                        PreLnkBaseId = Convert.ToInt32(strTemp.Substring(13, strTemp.Length - 13));
                    }
                    if ("TRANSACTIONID" == strTemp2)
                    {


                        // The row is PreLnkBaseId + 3, so id 5 writes row 8. The element name
                        // picks column A to I, and unlisted names are ignored. A repeated id and
                        // name overwrites the earlier value.
                        switch (lst.PropPubStrPrimaryElement)
                        {
                            case "NonResidentDepositCodeScheme":
                                Microsoft.Office.Interop.Excel.Range oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "A"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "AccountType":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "OriginalMaturity":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "C"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "RemainingMaturity":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "D"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "CountrySWIFTCode":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "E"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "AccountCurrencySWIFTCode":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "F"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "RecordTypeCode":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "G"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "RecordAmount":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "H"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "ReportingPeriodOfStockAndFlows":
                                oCell = (Range)oSheetNRD.Cells[PreLnkBaseId + 3, "I"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                        }
                    }
                    else
                    {
                        // Column B of GeneralInfo rows 3–8 or SignInfo rows 3–6. The context is
                        // not checked, so when a name occurs under several contexts the last one
                        // in the list wins.
                        switch (lst.PropPubStrPrimaryElement)
                        {
                            case "NameOfReportingInstitution":
                                Microsoft.Office.Interop.Excel.Range oCell = (Range)oGeneral.Cells[3, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "DateOfReport":
                                oCell = (Range)oGeneral.Cells[4, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "ValidationStatus":
                                oCell = (Range)oGeneral.Cells[5, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "BankCode":
                                oCell = (Range)oGeneral.Cells[6, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "ReportStatus":
                                oCell = (Range)oGeneral.Cells[7, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "ReportForTheYearEnded":
                                oCell = (Range)oGeneral.Cells[8, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "NameOfSignatory":
                                oCell = (Range)oSignInfo.Cells[3, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "DesignationOfSignatory":
                                oCell = (Range)oSignInfo.Cells[4, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "PlaceOfSignature":
                                oCell = (Range)oSignInfo.Cells[5, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;
                            case "DateOfDocumentAuthorisation":
                                oCell = (Range)oSignInfo.Cells[6, "B"];
                                oCell.Value2 = lst.PropPubStrValue;
                                break;

                        }
                    }

                }
                string StrFileName = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["RenderedInstPath"] + "1006\\" + ConfigurationSettings.AppSettings["RenderedFileName"];
                // Deleting first lets SaveAs write the path without Excel asking whether to
                // replace an existing file.
                if (File.Exists(StrFileName))
                {
                    File.Delete(StrFileName);
                }
                oWB.SaveAs(StrFileName,
                 Type.Missing,
                 Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                 XlSaveAsAccessMode.xlNoChange,
                 Type.Missing, false, Type.Missing, Type.Missing, Type.Missing);
                MessageBox.Show("Instance got render successfully", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {

                MessageBox.Show("Error:-" + ex.Message + ex.InnerException, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Close(0) discards unsaved changes, so a run that fails before SaveAs leaves the
                // template file as it was.
                if (oWB != null)
                {
                    oWB.Close(0);
                }
                if (oXL != null)
                {
                    oXL.Quit();
                    // Only the Application wrapper is released explicitly; GC.Collect lets the
                    // runtime free the wrappers still held for the workbook, sheets and cells.
                    Marshal.FinalReleaseComObject(oXL);
                }
                GC.Collect();
            }
        }


        /// <summary>
        /// Returns tables "0", "1" and "2", in query order, from the Non-Resident Deposit,
        /// GeneralInfo and SignInfo ranges, or null after a message box on error.
        /// </summary>
        public DataSet getDataFromXLS(string strFilePath)
        {
            List<string> queries = new List<string>();
            queries.Add("SELECT * FROM [Non-Resident Deposit$A3:H38000]");
            queries.Add("SELECT * FROM [GeneralInfo$A2:B8]");
            queries.Add("SELECT * FROM [SignInfo$A2:B6]");

            try
            {
                string strConString = "";
                string extension = Path.GetExtension(strFilePath);
                // ToUpper makes the test case-insensitive; any other extension, .xlsx included,
                // uses the ACE provider.
                if (extension.ToUpper() == ".XLS")
                {
                    //Connection String to Excel Workbook For Excel 2003               
                    strConString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFilePath + ";Extended Properties= 'Excel 8.0;HDR=Yes;IMEX=1'";
                }
                else
                {
                    //Connection String to Excel Workbook For Excel 2007 and above  
                    strConString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strFilePath + ";Extended Properties= 'Excel 12.0 Xml;HDR=Yes;IMEX=1'";
                }
                // HDR=Yes takes each range's first row as column names, and IMEX=1 reads
                // mixed-type columns as text.
                OleDbConnection oConn = new OleDbConnection(strConString);
                oConn.Open();

                DataSet Ds = new DataSet();
                int i = 0;
                foreach (string query in queries)
                {
                    OleDbCommand oCmd = new OleDbCommand(query, oConn);
                    OleDbDataAdapter oDA = new OleDbDataAdapter();
                    oDA.SelectCommand = oCmd;
                    // Each table is named after its query's index, so callers read Ds.Tables["0"]
                    // and so on.
                    oDA.Fill(Ds, i.ToString());
                    i++;
                }
                oConn.Close();
                return Ds;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:-" + ex.Message + ex.InnerException, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {

            }
        }
    }
}
