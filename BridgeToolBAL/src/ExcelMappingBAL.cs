/*
 * Reads Excel workbooks and manages each form's Excel mapping definitions, which are found through
 * FolderPath.getPath("ExcelData", formName) and read or written by ExcelMapping. Worksheets are
 * read either through OLE DB (GetExcelFileData) or through Excel automation (GetSheetNames,
 * ConvertExcelToTempText). Mapping entries travel as DataSets whose Cell rows become ExcelElement
 * or ExcelElementCol objects through SetdsExMap and GetExcelMappingCol, and go back to rows
 * through GetdsExMap and GetdsExMapCol. Column mappings drive ConvertExcelToTempText, which writes
 * a sheet as pipe-delimited text to the temp text file. Most methods catch every exception and
 * answer with null, an empty value or false; most also log it through ErrorLog and copy its
 * message into errorStr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using System.Data.OleDb;
using System.IO;
using System.Xml.Linq;


using BridgeTool.BO;

namespace BridgeTool.BAL
{
    /// <summary>
    /// Per-instance state is shared across calls: the Excel automation fields are overwritten by
    /// both automation methods, and errorStr and NotAdded report on the last failing or saving
    /// call.
    /// </summary>
    public class ExcelMappingBAL
    {
        /// <summary>
        /// Created anew by GetSheetNames and ConvertExcelToTempText, which call Quit on it when
        /// they finish.
        /// </summary>
        Microsoft.Office.Interop.Excel.ApplicationClass appObj = null;
        Microsoft.Office.Interop.Excel.Workbook wrkBook = null;
        /// <summary>
        /// Holds the message of the most recent failure. Methods set it on error, but no method
        /// clears it, so it can still hold an old message after a later success; read it only when
        /// a call reports failure.
        /// </summary>
        public string errorStr = "";
        /// <summary>
        /// Replaced by ExcelMapping's NotAdded list only after a successful SaveExcelMapping; after
        /// a failed save it keeps its earlier contents.
        /// </summary>
        public List<string> NotAdded = new List<string>();


        /// <summary>
        /// Reads one worksheet through OLE DB and returns a DataSet with a single all-string table.
        /// Row 0 holds the original header captions and the later rows hold the sheet data. The
        /// columns are renamed to GetColumnForExcel(1), GetColumnForExcel(2) and so on, so callers
        /// address columns by position rather than by header text. Returns null when Fill produces
        /// no table or when anything throws; the exception is logged.
        /// </summary>
        public DataSet GetExcelFileData(string FilePath, string SheetName)
        {
            DataSet ParentDs = null;
            DataSet userData = null;
            string strConn;
            try
            {
                string HasOfficeRegistryKeyForExcel;
                // The presence of the Office 12.0 Excel options key under the current user selects
                // the provider: ACE 12.0 when the key is present, Jet 4.0 otherwise. HDR=Yes makes
                // the first sheet row the column names, and IMEX=1 makes the driver read
                // mixed-type columns as text.
                var OfficeRegistryKeyForExcelInfo = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\12.0\Excel\Options\", true);
                if (OfficeRegistryKeyForExcelInfo != null)
                {
                    HasOfficeRegistryKeyForExcel = "true";
                    strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1' ";
                }
                else
                {
                    HasOfficeRegistryKeyForExcel = "false";
                    // Jet 4.0 with Excel 8.0 only reads the older .xls format.
                    strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1' ";
                }

                

                ParentDs = new DataSet();
                System.Data.DataTable dtbl1 = new System.Data.DataTable();

                // The provider reads the file directly without starting Excel. The connection is
                // opened for the query and closed right after Fill.
                OleDbConnection myConnection = new OleDbConnection(strConn);

                myConnection.Open();

                // The Excel OLE DB providers address a whole worksheet as the bracketed sheet name
                // followed by "$". Any "]" in the name is doubled so it cannot end the identifier
                // early; for example, sheet Q1]A becomes [Q1]]A$].
                OleDbCommand myCommand = new OleDbCommand("SELECT * FROM [" + SheetName.Replace("]", "]]") + "$]", myConnection);

                OleDbDataAdapter myAdapter = new OleDbDataAdapter(myCommand);
                myAdapter.Fill(ParentDs);

                myConnection.Close();

                if (ParentDs.Tables.Count > 0)
                {
                    userData = new System.Data.DataSet();

                    DataRow userRow = dtbl1.NewRow();

                    ExcelMapping excelMap = new ExcelMapping();

                    // Every new column is typed as string, matching the ToString copies made
                    // below.
                    for (int i = 0; i < ParentDs.Tables[0].Columns.Count; i++)
                    {
                        DataColumn dataCol = new DataColumn(ParentDs.Tables[0].Columns[i].Caption.ToString());
                        dataCol.DataType = System.Type.GetType("System.String");
                        dtbl1.Columns.Add(dataCol);
                    }

                    userData.Tables.Add(dtbl1);
                    // Fills the header row with the OLE DB captions, then renames each column by
                    // its 1-based position. Example: headers Name and Amount give row 0 = {Name,
                    // Amount}, in columns named GetColumnForExcel(1) and GetColumnForExcel(2).
                    for (int i = 0; i < userData.Tables[0].Columns.Count; i++)
                    {
                        userRow[i] = ParentDs.Tables[0].Columns[i].Caption.ToString();
                        userData.Tables[0].Columns[i].ColumnName = excelMap.GetColumnForExcel(i + 1);
                    }
                    dtbl1.Rows.Add(userRow);

                    // Copies each data row as text. DBNull cells become empty strings, because
                    // DBNull.ToString returns an empty string.
                    for (int r = 0; r < ParentDs.Tables[0].Rows.Count; r++)
                    {
                        userRow = null;
                        userRow = userData.Tables[0].NewRow();
                        for (int i = 0; i < userData.Tables[0].Columns.Count; i++)
                        {
                            userRow[i] = ParentDs.Tables[0].Rows[r][i].ToString();
                        }
                        userData.Tables[0].Rows.Add(userRow);
                    }
                }

                return userData;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return null;
            }


        }

        /// <summary>
        /// Starts a hidden Excel instance, opens the workbook and returns the worksheet names in
        /// workbook order. Alerts and events are switched off, so opening the file shows no dialogs
        /// and runs no workbook event code. On any failure, the names collected so far are returned
        /// (possibly an empty list) and Excel is asked to quit. Nothing is logged.
        /// </summary>
        public List<string> GetSheetNames(string FilePath)
        {
            List<string> Sheets = null;
            try
            {
                Sheets = new List<string>();
                Object Nomissing = System.Type.Missing;
                appObj = new ApplicationClass();
                appObj.DisplayAlerts = false;
                appObj.EnableEvents = false;

                int excelProcessID = -1;

                try
                {
                    // Open failures are swallowed here; any error raised by the loop below is
                    // handled by the outer catch.
                    wrkBook = appObj.Workbooks.Open(FilePath, 2, false, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, Nomissing, false, false, 0, true, null, null);
                }
                catch (Exception ex)
                {
                    string errorMsg3 = ex.Message;
                }

                foreach (Microsoft.Office.Interop.Excel.Worksheet wrkSheet in wrkBook.Worksheets)
                {
                    Sheets.Add(wrkSheet.Name.ToString());
                }

                appObj.Quit();
                CommonFunctions.KillProcess(excelProcessID);
                return Sheets;
            }
            catch
            {
                // Quit has its own try block, so a failure while shutting Excel down does not
                // replace the partial result.
                try { if (appObj != null) appObj.Quit(); } catch { }
                return Sheets;
            }
        }

        /// <summary>
        /// Loads the form's mapping XML and returns the Name attribute of every Sheet element under
        /// each Provider whose Name equals ProvName. Returns an empty list when no provider
        /// matches. When the file cannot be loaded, or a Provider or Sheet lacks a Name attribute,
        /// the exception is logged and null is returned, because the assignment never completes.
        /// </summary>
        public List<string> GetProviderSheetName(string formName, string ProvName)
        {
            List<string> ProviderSheets = null;
            try
            {
                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("ExcelData", formName);
                XDocument xDoc = XDocument.Load(PipeFilepath);

                // When several Provider elements share the name, all their sheets are included in
                // document order, and duplicate names are kept.
                ProviderSheets = xDoc.Root.Descendants("Provider").Where(xele =>
                    xele.Attribute("Name").Value == ProvName).
                    SelectMany(xele => xele.Descendants("Sheet"), (xele, xele1) =>
                        xele1.Attribute("Name").Value).ToList<string>();


                return ProviderSheets;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return ProviderSheets;
            }
        }

        /// <summary>
        /// Saves a mapping DataSet for one provider sheet into the form's mapping file through
        /// ExcelMapping.SaveExcelMapping. Type is compared case-insensitively. For COLUMN, a sheet
        /// that already has a column mapping is refused with a message, so a second column mapping
        /// for the same sheet cannot be added here. Other types skip that check. Returns false with
        /// errorStr set on refusal, on a failed save, or on an exception such as a null Type.
        /// </summary>
        public bool SaveExcelMapping(DataSet dsExMap, string FormName, string ProvName, string SheetName, string Type)
        {
            try
            {
                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("ExcelData", FormName);
                if (Type.ToUpper() == "COLUMN")
                {
                    // If the lookup fails, GetExcelMappingCol logs the error and returns an empty
                    // list, which lets the save go ahead.
                    List<ExcelElementCol> lstCnt = GetExcelMappingCol(FormName, ProvName, SheetName, "Column");
                    if (lstCnt != null)
                    {
                        if (lstCnt.Count > 0)
                        {
                            errorStr = "Mapping already exist for selected sheet";
                            return false;
                        }
                    }
                }
                ExcelMapping exMap = new ExcelMapping();
                if (!exMap.SaveExcelMapping(dsExMap, PipeFilepath, FormName, ProvName, SheetName, Type))
                {
                    errorStr = exMap.errorStr;
                    return false;
                }
                else
                {
                    NotAdded = exMap.NotAdded;
                    return true;
                }
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true when the form's mapping file reports type COLUMN, and false for CELL or any
        /// other value, compared case-insensitively. An empty type from ExcelMapping is treated as
        /// a failure: its errorStr is copied, but the answer is still false. A false result alone
        /// therefore cannot tell a cell mapping from an error; check errorStr.
        /// </summary>
        public bool GetExMappingType(string FormName, string ProvName, string SheetName)
        {
            try
            {
                string Type = "";
                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("ExcelData", FormName);

                ExcelMapping exMap = new ExcelMapping();

                // Only the mapping file path is passed, so the answer depends on the form's file
                // alone.
                Type = exMap.GetExMappingType(PipeFilepath);
                if (Type == "")
                {
                    errorStr = exMap.errorStr;
                    return false;
                }
                else
                {
                    if (Type.ToUpper() == "CELL")
                    {
                        return false;
                    }
                    if (Type.ToUpper() == "COLUMN")
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
        }
        /// <summary>
        /// Removes one mapping entry from the form's mapping file through
        /// ExcelMapping.DeleteExcelMapping. The entry is identified by provider, sheet, row and
        /// column text and the two type strings, all passed on unchanged. Returns true on success;
        /// on failure it copies exMap.errorStr and returns false.
        /// </summary>
        public bool DeleteExcelMapping(string FormName, string ProvName, string SheetName, string Rowno, string Colno, string RType, string MapType)
        {
            try
            {
                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("ExcelData", FormName);

                ExcelMapping exMap = new ExcelMapping();

                if (!exMap.DeleteExcelMapping(PipeFilepath, ProvName, SheetName, Rowno, Colno, RType, MapType))
                {
                    errorStr = exMap.errorStr;
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
        }
        /// <summary>
        /// Reads the cell mapping entries for the given cells from the form's mapping file and
        /// converts them with SetdsExMap. With isMerge, the result holds one element that
        /// summarises all matched entries; without it, one element per entry. If resolving the path
        /// or reading throws, the empty list created at the start is returned rather than null.
        /// </summary>
        public List<ExcelElement> GetExcelMapping(string FormName, string ProvName, string SheetName, List<CellPos> Cells, bool isMerge, string Type)
        {
            List<ExcelElement> lstMap = null;
            try
            {
                lstMap = new List<ExcelElement>();

                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("ExcelData", FormName);

                DataSet dsmap = new DataSet();

                ExcelMapping excelmd = new ExcelMapping();

                // Cells narrows the lookup to particular positions; GetExcelMappingCol passes null
                // here for column mappings.
                dsmap = excelmd.GetExcelMapping(PipeFilepath, ProvName, SheetName, Cells, Type);

                lstMap = SetdsExMap(dsmap, isMerge);

                return lstMap;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return lstMap;
            }
        }
        /// <summary>
        /// Reads the column-type mapping entries of one provider sheet. It returns one
        /// ExcelElementCol per row of the first table, filled from the Cell table's startrow,
        /// headerrow, endsymbol, cols, endsymcol and textProvider columns. The list is empty when
        /// the sheet has no entry. When the expected tables or columns are missing, the exception
        /// is logged and the empty list is still returned, never null.
        /// </summary>
        public List<ExcelElementCol> GetExcelMappingCol(string FormName, string ProvName, string SheetName, string Type)
        {
            List<ExcelElementCol> lstMap = null;
            try
            {
                lstMap = new List<ExcelElementCol>();

                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("ExcelData", FormName);

                DataSet dsmap = new DataSet();

                ExcelMapping excelmd = new ExcelMapping();

                dsmap = excelmd.GetExcelMapping(PipeFilepath, ProvName, SheetName, null, Type);
                for (int i = 0; i < dsmap.Tables[0].Rows.Count; i++)
                {
                    ExcelElementCol excl = new ExcelElementCol();
                    excl.cols = dsmap.Tables["Cell"].Rows[0]["cols"].ToString();
                    excl.endsymbol = dsmap.Tables["Cell"].Rows[0]["endsymbol"].ToString();
                    excl.endsymcol = dsmap.Tables["Cell"].Rows[0]["endsymcol"].ToString();
                    excl.headerrow = dsmap.Tables["Cell"].Rows[0]["headerrow"].ToString();
                    excl.startrow = dsmap.Tables["Cell"].Rows[0]["startrow"].ToString();
                    excl.textProvider = dsmap.Tables["Cell"].Rows[0]["textProvider"].ToString();
                    lstMap.Add(excl);
                }

                return lstMap;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return lstMap;
            }
        }


        /// <summary>
        /// Turns ExcelElement objects into rows of a fresh Cell table shaped by
        /// CreateDataSetForExcelMapped. Dimension and domain pairs are flattened to
        /// Dimension|Domain and joined by commas: (Geo, IN) and (Seg, Retail) become
        /// Geo|IN,Seg|Retail, which SetdsExMap splits back. For that round trip, neither part may
        /// contain a comma or a pipe. On an exception, the DataSet filled so far is returned.
        /// </summary>
        public DataSet GetdsExMap(List<ExcelElement> lstMap)
        {
            DataSet ds = null;
            try
            {
                ds = CreateDataSetForExcelMapped();

                // A null lstMap makes the foreach throw, so the empty DataSet is returned after
                // logging.
                foreach (ExcelElement el in lstMap)
                {
                    string tempEle = "";
                    string DimDomType = "";
                    DataRow dr = ds.Tables["Cell"].NewRow();
                    // Elements without a Dimdom list get an empty Dimension string.
                    if (el.Dimdom != null)
                    {
                        foreach (DimensionDomain dimdom in el.Dimdom)
                        {
                            DimDomType = dimdom.Dimension + "|" + dimdom.Domain;
                            if (tempEle == "") tempEle = DimDomType;
                            else tempEle = tempEle + "," + DimDomType;
                        }
                    }


                    dr["Dimension"] = tempEle;
                    dr["Primary"] = el.PrimEle.ToString();
                    dr["Multiplier"] = el.Muliplier.ToString();
                    dr["row"] = el.Rowno.ToString();
                    dr["column"] = el.Colno.ToString();
                    if (el.FromDate != "")
                        dr["fromdate"] = el.FromDate.ToString();
                    else
                        dr["fromdate"] = "";
                    if (el.Todate != "")
                        dr["todate"] = el.Todate.ToString();
                    else
                        dr["todate"] = "";
                    if (el.Unit != "")
                        dr["unit"] = el.Unit.ToString();
                    else
                        dr["unit"] = "";

                    ds.Tables["Cell"].Rows.Add(dr);
                }

                return ds;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return ds;
            }
        }
        /// <summary>
        /// Column-mapping counterpart of GetdsExMap: each ExcelElementCol becomes one Cell row
        /// holding its six settings as strings, in a table shaped by
        /// CreateDataSetForExcelMappedCol. If a setting is null, its ToString call throws, and the
        /// DataSet with the rows added before it is returned.
        /// </summary>
        public DataSet GetdsExMapCol(List<ExcelElementCol> lstMap)
        {
            DataSet ds = null;
            try
            {
                ds = CreateDataSetForExcelMappedCol();

                foreach (ExcelElementCol el in lstMap)
                {
                    DataRow dr = ds.Tables["Cell"].NewRow();
                    dr["startrow"] = el.startrow.ToString();
                    dr["headerrow"] = el.headerrow.ToString();
                    dr["endsymbol"] = el.endsymbol.ToString();
                    dr["cols"] = el.cols.ToString();
                    dr["endsymcol"] = el.endsymcol.ToString();
                    dr["textProvider"] = el.textProvider.ToString();
                    ds.Tables["Cell"].Rows.Add(dr);
                }

                return ds;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return ds;
            }
        }
        /// <summary>
        /// Converts mapping rows back into ExcelElement objects. Without isMerge, each row becomes
        /// its own element with row, column, multiplier, primary, dates, unit and parsed
        /// dimensions. With isMerge, all rows collapse into one element with no row or column: its
        /// dimensions are the pairs common to every row, and each scalar keeps a value only when
        /// the rows agree. A Dimension entry without a pipe throws while indexing, and the elements
        /// built so far are returned.
        /// </summary>
        public List<ExcelElement> SetdsExMap(DataSet dsMap, bool isMerge)
        {
            List<ExcelElement> lstMap = null;
            try
            {
                lstMap = new List<ExcelElement>();

                if (isMerge)
                {
                    ExcelElement rowMap = new ExcelElement();
                    List<DimensionDomain> mergDimDom = new List<DimensionDomain>();
                    bool isprim = false;
                    bool ismult = false;
                    bool isunit = false;
                    bool isToDate = false;
                    bool isFromDate = false;
                    string tempPrim = "";
                    string tempMult = "";
                    string tempUnit = "";
                    string tempTodate = "";
                    string tempFrmDate = "";
                    // With zero rows, the merge still returns one element whose scalar fields are
                    // empty strings and whose dimension list is empty.
                    for (int j = 0; j < dsMap.Tables[0].Rows.Count; j++)
                    {
                        List<DimensionDomain> temp = new List<DimensionDomain>();
                        List<DimensionDomain> tempMerg = new List<DimensionDomain>();
                        if (dsMap.Tables[0].Rows[j]["Dimension"].ToString() != "")
                        {
                            // Splits the stored text into Dimension|Domain pairs; the domain text
                            // is also copied into Value.
                            string[] dimdom = dsMap.Tables[0].Rows[j]["Dimension"].ToString().Split(',');
                            foreach (string dimdomval in dimdom)
                            {
                                DimensionDomain dimdom1 = new DimensionDomain();
                                string[] dim_dom_type = dimdomval.Split('|');
                                dimdom1.Dimension = dim_dom_type[0].ToString();
                                dimdom1.Domain = dim_dom_type[1].ToString();
                                dimdom1.Value = dim_dom_type[1].ToString();
                                temp.Add(dimdom1);
                            }
                        }

                        // The first row seeds the running set of pairs.
                        if (j == 0)
                        {
                            foreach (DimensionDomain dimdomitem in temp)
                            {
                                if (!mergDimDom.Contains(dimdomitem))
                                {
                                    mergDimDom.Add(dimdomitem);
                                }
                            }
                        }
                        else
                        {
                            bool isnew = false;
                            tempMerg = new List<DimensionDomain>();

                            // Intersects the running set with this row: for each running pair,
                            // every pair in this row with the same Dimension and Domain is copied
                            // into tempMerg, and tempMerg then replaces the running set. Example:
                            // rows {Geo|IN, Seg|Retail} and {Geo|IN, Seg|Corp} leave {Geo|IN}. The
                            // result comes from tempMerg; the removals inside the loop only affect
                            // iteration.
                            for (int t = 0; t < mergDimDom.Count; t++)
                            {
                                isnew = false;
                                for (int c = 0; c < temp.Count; c++)
                                {
                                    if (temp[c].Dimension == mergDimDom[t].Dimension && temp[c].Domain == mergDimDom[t].Domain)
                                    {
                                        tempMerg.Add(temp[c]);
                                        isnew = false;
                                    }
                                    else
                                    {
                                        isnew = true;
                                    }
                                }
                                if (isnew)
                                {
                                    mergDimDom.RemoveAt(t);
                                    t--;
                                }
                            }
                            mergDimDom = tempMerg;

                        }


                        // Every scalar follows the same rule. Empty values are skipped until the
                        // first non-empty value is captured. Any later value that differs,
                        // including an empty one, clears the captured value and sets the flag, so
                        // it stays cleared. Example for Primary: A, A gives A; A, B gives empty;
                        // empty, A gives A; A, empty gives empty.
                        if (tempPrim == "" && isprim == false)
                        {
                            tempPrim = dsMap.Tables[0].Rows[j]["Primary"].ToString();
                        }
                        else
                        {
                            if (tempPrim != dsMap.Tables[0].Rows[j]["Primary"].ToString())
                            {
                                tempPrim = "";
                                isprim = true;
                            }
                        }
                        if (tempMult == "" && ismult == false)
                        {
                            tempMult = dsMap.Tables[0].Rows[j]["Multiplier"].ToString();
                        }
                        else
                        {
                            if (tempMult != dsMap.Tables[0].Rows[j]["Multiplier"].ToString())
                            {
                                tempMult = "";
                                ismult = true;
                            }
                        }
                        if (tempUnit == "" && isunit == false)
                        {
                            tempUnit = dsMap.Tables[0].Rows[j]["Unit"].ToString();
                        }
                        else
                        {
                            if (tempUnit != dsMap.Tables[0].Rows[j]["Unit"].ToString())
                            {
                                tempUnit = "";
                                isunit = true;
                            }
                        }
                        if (tempTodate == "" && isToDate == false)
                        {
                            tempTodate = dsMap.Tables[0].Rows[j]["todate"].ToString();
                        }
                        else
                        {
                            if (tempTodate != dsMap.Tables[0].Rows[j]["todate"].ToString())
                            {
                                tempTodate = "";
                                isToDate = true;
                            }
                        }
                        if (tempFrmDate == "" && isFromDate == false)
                        {
                            tempFrmDate = dsMap.Tables[0].Rows[j]["fromdate"].ToString();
                        }
                        else
                        {
                            if (tempFrmDate != dsMap.Tables[0].Rows[j]["fromdate"].ToString())
                            {
                                tempFrmDate = "";
                                isFromDate = true;
                            }
                        }
                    }


                    // A set flag forces the merged field to an empty string, so a field on which
                    // the rows disagree comes back empty instead of taking one row's value.
                    rowMap.Dimdom = mergDimDom;

                    if (isprim == false)
                        rowMap.PrimEle = tempPrim;
                    else
                        rowMap.PrimEle = "";
                    if (ismult == false)
                        rowMap.Muliplier = tempMult;
                    else
                        rowMap.Muliplier = "";

                    if (isunit == false)
                        rowMap.Unit = tempUnit;
                    else
                        rowMap.Unit = "";

                    if (isToDate == false)
                        rowMap.Todate = tempTodate;
                    else
                        rowMap.Todate = "";
                    if (isFromDate == false)
                        rowMap.FromDate = tempFrmDate;
                    else
                        rowMap.FromDate = "";

                    lstMap.Add(rowMap);

                }
                else
                {
                    // Dimdom is assigned only when a row has dimension text, so elements without
                    // it keep ExcelElement's default.
                    for (int j = 0; j < dsMap.Tables[0].Rows.Count; j++)
                    {
                        List<DimensionDomain> temp = new List<DimensionDomain>();

                        ExcelElement rowMap = new ExcelElement();

                        rowMap.Colno = dsMap.Tables[0].Rows[j]["column"].ToString();
                        rowMap.Rowno = dsMap.Tables[0].Rows[j]["row"].ToString();
                        rowMap.Muliplier = dsMap.Tables[0].Rows[j]["Multiplier"].ToString();
                        rowMap.PrimEle = dsMap.Tables[0].Rows[j]["Primary"].ToString();
                        rowMap.FromDate = dsMap.Tables[0].Rows[j]["fromdate"].ToString();
                        rowMap.Todate = dsMap.Tables[0].Rows[j]["todate"].ToString();
                        rowMap.Unit = dsMap.Tables[0].Rows[j]["unit"].ToString();
                        if (dsMap.Tables[0].Rows[j]["Dimension"].ToString() != "")
                        {
                            string[] dimdom = dsMap.Tables[0].Rows[j]["Dimension"].ToString().Split(',');
                            foreach (string dimdomval in dimdom)
                            {
                                DimensionDomain dimdom1 = new DimensionDomain();
                                string[] dim_dom_type = dimdomval.Split('|');
                                dimdom1.Dimension = dim_dom_type[0].ToString();
                                dimdom1.Domain = dim_dom_type[1].ToString();
                                dimdom1.Value = dim_dom_type[1].ToString();
                                temp.Add(dimdom1);
                            }
                            rowMap.Dimdom = temp;
                        }

                        lstMap.Add(rowMap);
                    }
                }
                return lstMap;

            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return lstMap;
            }

        }
        /// <summary>
        /// Builds an empty DataSet from a sample document. The XML has no schema, so ReadXmlSchema
        /// infers tables from its elements. This yields a Cell table with columns named after the
        /// sample Cell attributes: Dimension, Primary, Multiplier, row, column, fromdate, todate
        /// and unit. The sample values are not loaded as rows. GetdsExMap writes to exactly these
        /// column names.
        /// </summary>
        private DataSet CreateDataSetForExcelMapped()
        {
            string xmlStr = "<?xml version='1.0' encoding='UTF-8'?>" +
                "<ExcelData>" +
                "<Provider Name='p1'>" +
                "<Sheet Name='s1'>" +
                "<MainBlock Name='m1' Type='T1'>" +
                "<Cell Dimension='d1' Primary='p1' Multiplier='1' row='0' column='0' fromdate='' todate='' unit=''/>" +
                "</MainBlock>" +
                "</Sheet>" +
                "</Provider>" +
                "</ExcelData>";

            DataSet ds = new DataSet();
            ds.ReadXmlSchema(new System.IO.StringReader(xmlStr));

            return ds;
        }

        /// <summary>
        /// Uses the same inference for column mappings: the sample Cell element defines the
        /// startrow, headerrow, endsymbol, cols, endsymcol and textProvider columns that
        /// GetdsExMapCol fills.
        /// </summary>
        private DataSet CreateDataSetForExcelMappedCol()
        {
            string xmlStr = "<?xml version='1.0' encoding='UTF-8'?>" +
                "<ExcelData>" +
                "<Provider Name='p1'>" +
                "<Sheet Name='s1'>" +
                "<MainBlock Name='m1' Type='T1'>" +
                "<Cell startrow='0' headerrow='0' endsymbol='S1' cols='C1' endsymcol='E1' textProvider='T1'/>" +
                "</MainBlock>" +
                "</Sheet>" +
                "</Provider>" +
                "</ExcelData>";

            DataSet ds = new DataSet();
            ds.ReadXmlSchema(new System.IO.StringReader(xmlStr));

            return ds;
        }



        /// <summary>
        /// Returns the TagName of every Element row in the form's field mapper whose
        /// isPrimaryElement text is exactly 1, in table order. Any other value, including an empty
        /// one, excludes the row.
        /// </summary>
        public List<string> GetExcelElementTags(string providerName, string formName, string vendorcode)
        {
            List<string> ExcelElementsTag = null;
            try
            {
                ExcelElementsTag = new List<string>();

                Field fieldBal = new Field(formName);

                // The field mapper must contain an Element table with isPrimaryElement and TagName
                // columns; otherwise the exception is logged and an empty list is returned.
                DataSet dsElement = fieldBal.getFieldMapper(formName);
                for (int i = 0; i < dsElement.Tables["Element"].Rows.Count; i++)
                {
                    if (dsElement.Tables["Element"].Rows[i]["isPrimaryElement"].ToString() == "1")
                    {
                        ExcelElementsTag.Add(dsElement.Tables["Element"].Rows[i]["TagName"].ToString());
                    }
                }
                return ExcelElementsTag;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return ExcelElementsTag;
            }
        }
        /// <summary>
        /// Builds dimension and domain contexts for a form from two mapper DataSets. For each
        /// domain element, it finds the Domain row by Domain_Id, reads its Dim value, and looks up
        /// the dimension element with that TagName in the field mapper. When found, the domain
        /// TagName is split on ::: and one ContextListBO is added per part, with the dimension tag
        /// in both DimensionTag and DimensionVal. Example: domain tag X:::Y under dimension D adds
        /// entries with DomainValue X and Y.
        /// </summary>
        public List<ContextListBO> GetExcelContexts(string providerName, string formName, string vendorcode)
        {
            List<ContextListBO> ExcelContextList = null;
            try
            {
                ExcelContextList = new List<ContextListBO>();

                Domain domainBal = new Domain(formName);

                DataSet dsDimenstion = null;

                Field fieldBal = new Field(formName);

                // The field mapper supplies the dimension elements. The domain mapper supplies the
                // domain elements and the Domain table that links each Domain_Id to its Dim.
                dsDimenstion = fieldBal.getFieldMapper(formName);
                DataSet dsTempDomelm = domainBal.getDomainMapper(formName);


                ContextListBO contLst = null;
                string dimVal = "";

                foreach (DataRow dr in dsTempDomelm.Tables["Element"].Rows)
                {
                    // The filter reselects every row with the current TagName, so a tag that
                    // occurs in n rows is processed n times for each occurrence: n×n passes, with
                    // repeated entries. Values are placed inside single quotes, so a tag
                    // containing a quote makes the filter expression fail; the exception is logged
                    // and the list built so far is returned.
                    dsTempDomelm.Tables["Element"].DefaultView.RowFilter = "TagName" + "='" + dr["TagName"].ToString() + "'";
                    if (dsTempDomelm.Tables["Element"].DefaultView.Count > 0)
                    {
                        foreach (DataRowView drv in dsTempDomelm.Tables["Element"].DefaultView)
                        {
                            dsTempDomelm.Tables["Domain"].DefaultView.RowFilter = "Domain_Id" + "='" + drv["Domain_Id"].ToString() + "'";
                            // DefaultView[0] throws when no Domain row has the Domain_Id, which
                            // also ends the method with the partial list.
                            dimVal = dsTempDomelm.Tables["Domain"].DefaultView[0]["Dim"].ToString();
                            dsDimenstion.Tables["Element"].DefaultView.RowFilter = "TagName" + "='" + dimVal + "'";
                            if (dsDimenstion.Tables["Element"].DefaultView.Count > 0)
                            {
                                string[] domainValues = System.Text.RegularExpressions.Regex.Split(dr["TagName"].ToString(), ":::");
                                foreach (string loopString in domainValues)
                                {
                                    contLst = new ContextListBO();
                                    contLst.DimensionTag = dsDimenstion.Tables["Element"].DefaultView[0]["TagName"].ToString();
                                    contLst.DimensionVal = dsDimenstion.Tables["Element"].DefaultView[0]["TagName"].ToString();
                                    contLst.DomainTag = dr["TagName"].ToString();
                                    contLst.DomainValue = loopString;
                                    ExcelContextList.Add(contLst);
                                }
                            }
                        }
                    }
                }

                return ExcelContextList;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return ExcelContextList;
            }
        }


        /// <summary>
        /// Registers a TEXT-PIPE provider for one sheet of an Excel provider, with multiplier 1,
        /// using ProviderBAL.SaveProvider in Add mode. The name is ExProvNm, an underscore and
        /// SheetName, so Bank and Sheet1 give Bank_Sheet1. Returns that name on success, and an
        /// empty string when the save reports failure or throws. Only the exception case sets
        /// errorStr.
        /// </summary>
        public string SaveTextProvider(string ExProvNm, string SheetName, string FormName)
        {
            try
            {
                ProviderBAL provbal = new ProviderBAL();
                ProviderBO prov = new ProviderBO();
                string ProvName = ExProvNm + "_" + SheetName;
                prov.DataSource = "TEXT-PIPE";
                prov.Name = ProvName;
                prov.Multiplier = 1;
                if (!provbal.SaveProvider(prov, FormName, "Add"))
                {
                    ProvName = "";
                }
                return ProvName;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return "";
            }
        }
        /// <summary>
        /// Returns the text provider names ExcelMapping reads from the form's mapping file, or null
        /// when an exception occurs before that call returns.
        /// </summary>
        public List<string> GetExcelTextProvider(string FormName)
        {
            List<string> lstConName = null;
            try
            {
                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("ExcelData", FormName);
                ExcelMapping exMap = new ExcelMapping();
                lstConName = exMap.GetTextProviderForExcelProvider(PipeFilepath);
                return lstConName;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return lstConName;
            }
        }

        /// <summary>
        /// Returns true as soon as one EXCEL-REPORT provider has both files for ReportDate. One is
        /// the uploaded copy UserDataSource + ReportDate + \Name.xls or .xlsx. The other is the
        /// stored copy DataSource + ReportDate + \Name\Name_D_D.xls or .xlsx, where D is ReportDate
        /// without hyphens. Other data sources are ignored. No matching provider, or an exception,
        /// gives false. Path parts are concatenated directly, so the FolderPath roots must end with
        /// a separator.
        /// </summary>
        public bool CheckExcelAlreadyUploded(string FormName, string ReportDate)
        {

            try
            {
                ProviderBAL provbal = new ProviderBAL();
                List<ProviderBO> lstProvider = provbal.GetProviderLists(FormName);
                FolderPath folpath = new FolderPath();
                string UserDataSrc = folpath.getPath("UserDataSource", FormName);
                string DataSrc = folpath.getPath("DataSource", FormName);
                bool isCheck = false;
                bool isback = false;
                foreach (ProviderBO pp in lstProvider)
                {
                    // Both flags are reset for each provider, so the two files must belong to the
                    // same provider; either file alone does not count.
                    isCheck = false;
                    isback = false;
                    if (pp.DataSource == "EXCEL-REPORT")
                    {
                        if (File.Exists(UserDataSrc + ReportDate + "\\" + pp.Name + ".xls"))
                        {
                            isCheck = true;
                        }
                        if (File.Exists(UserDataSrc + ReportDate + "\\" + pp.Name + ".xlsx"))
                        {
                            isCheck = true;
                        }
                        if (File.Exists(DataSrc + ReportDate + "\\" + pp.Name + "\\" + pp.Name + "_" + ReportDate.Replace("-", "") + "_" + ReportDate.Replace("-", "") + ".xls"))
                        {
                            isback = true;
                        }
                        if (File.Exists(DataSrc + ReportDate + "\\" + pp.Name + "\\" + pp.Name + "_" + ReportDate.Replace("-", "") + "_" + ReportDate.Replace("-", "") + ".xlsx"))
                        {
                            isback = true;
                        }
                        if (isback == true && isCheck == true)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
        }


        /// <summary>
        /// Writes one worksheet as pipe-delimited text, following the sheet's column mapping. The
        /// first line holds the header-row cells of the mapped columns. Then comes one line per row
        /// from startrow until the end-symbol marker or the end of the used range. Returns the temp
        /// text file path, or an empty string when no column mapping exists or on an exception. It
        /// still returns the path when no sheet name matches or the mapping lists no columns; no
        /// file is written then. Excel is quit and its process killed on both the normal and the
        /// exception path.
        /// </summary>
        public string ConvertExcelToTempText(string ExcelPath, string formName, string sheetName, string ProvName, List<string> DynamicDomain)
        {
            int excelProcessID = -1;
            string Txtpath = "";
            List<string> ds = new List<string>();
            try
            {
                string pipeMain = "";
                string pipe1 = "";
                string pipeOut = "";
                int startrow = 0;
                Microsoft.Office.Interop.Excel.Range xlRange = null;
                FolderPath folpath = new FolderPath();
                // Only the first column mapping entry is used.
                List<ExcelElementCol> lstMap = GetExcelMappingCol(formName, ProvName, sheetName, "Column");

                if (lstMap == null) return Txtpath;
                if (lstMap.Count == 0) return Txtpath;
                ExcelElementCol ele = lstMap[0];
                string[] cols = null;

                appObj = new ApplicationClass();
                appObj.DisplayAlerts = false;
                appObj.EnableEvents = false;
                Object Nomissing = System.Type.Missing;

                // Stores the process id behind this Excel window, so it can be passed to
                // KillProcess after Quit.
                CommonFunctions.GetWindowThreadProcessId(appObj.Hwnd, ref excelProcessID);

                try
                {
                    // Open failures are swallowed here; any error that follows is handled by the
                    // outer catch, which returns an empty string.
                    wrkBook = appObj.Workbooks.Open(ExcelPath, 2, false, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, Nomissing, false, false, 0, true, null, null);
                }
                catch (Exception ex)
                {
                    string errorMsg3 = ex.Message;
                }


                // The old temp file is deleted before the new one is written with OpenOrCreate, so
                // the output never keeps the tail of an earlier, longer run.
                string Filepath = folpath.getPath("TempTextFile", "");
                if (File.Exists(Filepath))
                    File.Delete(Filepath);

                Txtpath = Filepath;

                foreach (Microsoft.Office.Interop.Excel.Worksheet wrkSheet in wrkBook.Worksheets)
                {
                    if (wrkSheet.Name.ToUpper() == sheetName.ToUpper())
                    {

                        if (ele.cols != "")
                        {
                            FileStream tsk_file = null;
                            TextWriter output_file = null;
                            string tsk_value;
                            // Each cols entry must be a column reference, because it is joined
                            // with a row number to form an address; for example, C with headerrow
                            // 4 gives C4.
                            cols = ele.cols.Split(',');
                            for (int i = 0; i < cols.Length; i++)
                            {
                                tsk_value = "";
                                Object _value = wrkSheet.get_Range(cols[i].ToString() + ele.headerrow, Nomissing).Value2;
                                if (_value != null)
                                {
                                    tsk_value = _value.ToString();
                                }

                                if (pipe1 == "")
                                    pipe1 = tsk_value;
                                else
                                    pipe1 = pipe1 + "|" + tsk_value;
                            }
                            pipe1 = pipe1 + "\n";

                            if (ele.startrow != "")
                                startrow = Convert.ToInt32(ele.startrow);
                            bool isDone = false;
                            bool isColDone = false;
                            string endsym = ele.endsymbol;
                            ds.Clear();
                            // Walks the rows from startrow. Excel rows are 1-based, so a startrow
                            // of 0 or an empty startrow builds the address "A0", which is not a
                            // valid cell reference. The loop runs up to the last row of the
                            // sheet's used range unless the end marker is found.
                            Microsoft.Office.Interop.Excel.Range usedRange = wrkSheet.UsedRange;
                            // Example: a used range that starts at row 3 and has 10 rows gives
                            // lastRow 13, so j runs up to row 12, the last used row.
                            int lastRow = usedRange.Row + usedRange.Rows.Count;
                            for (int j = startrow; j < lastRow; j++)
                            {
                                if (isDone == false)
                                {
                                    pipeMain = "";
                                    isColDone = false;
                                    for (int i = 0; i < cols.Length; i++)
                                    {
                                        xlRange = wrkSheet.get_Range(cols[i].ToString() + j, cols[i].ToString() + j);
                                        tsk_value = "";
                                        // Value2 returns the raw cell value without currency or
                                        // date types, so dates arrive as serial numbers in text
                                        // form.
                                        Object _value = wrkSheet.get_Range(cols[i].ToString() + j, Nomissing).Value2;
                                        if (_value != null)
                                        {
                                            tsk_value = _value.ToString();
                                            tsk_value = ReplaceXmlChars(tsk_value);
                                            // When SummaryData.CheckForSchemeNameDimension accepts
                                            // the value, it passes through
                                            // DynamicDomainImplementation.ReplaceXmlChars and one
                                            // pass of double-space collapsing. A run of four
                                            // spaces therefore becomes two, and a run of three
                                            // also becomes two.
                                            bool fSuccess = SummaryData.CheckForSchemeNameDimension(tsk_value, DynamicDomain);
                                            if (fSuccess)
                                            {
                                                tsk_value = DynamicDomainImplementation.ReplaceXmlChars(tsk_value);
                                                tsk_value = tsk_value.Replace("  ", " ");
                                            }
                                        }
                                        // The end marker is checked only in the endsymcol column,
                                        // and it must exactly equal the value after the
                                        // replacements above.
                                        if (cols[i] == ele.endsymcol)
                                        {
                                            if (tsk_value == endsym)
                                            {
                                                isColDone = true;
                                            }
                                        }
                                        if (isColDone == false)
                                        {
                                            // A value counts as a dynamic domain when
                                            // DynamicDomain holds it without spaces plus 1. It is
                                            // numbered with the smallest k whose spaceless form
                                            // plus k is not yet in ds, and ds records that form.
                                            // Example: Scheme A seen twice, with SchemeA1 in
                                            // DynamicDomain, gives Scheme A1 and then Scheme A2.
                                            // ds is cleared once per sheet, so numbering runs
                                            // across all rows of the sheet.
                                            if (DynamicDomain.Contains(tsk_value.Replace(" ", "") + Convert.ToString(1)))
                                            {
                                                for (int k = 1; k < wrkSheet.Rows.Count; k++)
                                                {
                                                    if (!ds.Contains(tsk_value.Replace(" ", "") + Convert.ToString(k)))
                                                    {
                                                        // Unlike the other branch, a pipeMain made only of
                                                        // pipes always takes the numbered value directly,
                                                        // without the last-column check.
                                                        if (pipeMain != "")
                                                        {
                                                            string ss = "|";
                                                            string s = "";
                                                            bool count = true;
                                                            // Builds one pipe, two pipes and so on, up to
                                                            // cols.Length + 9 pipes, to test whether pipeMain
                                                            // holds only separators.
                                                            for (int x = 1; x < cols.Length + 10; x++)
                                                            {
                                                                s = s + ss;
                                                                if (pipeMain == s)
                                                                {
                                                                    count = false;
                                                                    break;
                                                                }
                                                            }
                                                            if (count == true)
                                                            {
                                                                pipeMain = pipeMain + "|" + tsk_value + Convert.ToString(k);
                                                                ds.Add(tsk_value.Replace(" ", "") + Convert.ToString(k));
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                pipeMain = pipeMain + tsk_value + Convert.ToString(k);
                                                                ds.Add(tsk_value.Replace(" ", "") + Convert.ToString(k));
                                                                break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            pipeMain = tsk_value + Convert.ToString(k);
                                                            ds.Add(tsk_value.Replace(" ", "") + Convert.ToString(k));
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {

                                                if (pipeMain == "")
                                                {
                                                    pipeMain = tsk_value;
                                                }
                                                else
                                                {
                                                    // Same check as the dynamic-domain branch. If
                                                    // pipeMain holds only pipes, the last column or a
                                                    // non-empty value is appended directly, and a
                                                    // leading "|" is added only before other empty
                                                    // columns. For example, with 3 columns where the
                                                    // first two are empty, the row builds "" then "|"
                                                    // then "||" and appends the last value as "||x".
                                                    string ss = "|";
                                                    string s = "";
                                                    bool count = true;
                                                    for (int k = 1; k < cols.Length + 10; k++)
                                                    {
                                                        s = s + ss;
                                                        if (pipeMain == s)
                                                        {
                                                            count = false;
                                                            break;
                                                        }

                                                    }
                                                    if (count == true)
                                                    {
                                                        pipeMain = pipeMain + "|" + tsk_value;
                                                    }
                                                    else
                                                    {
                                                        if (i == cols.Length - 1 || tsk_value != "")
                                                        {
                                                            pipeMain = pipeMain + tsk_value;
                                                        }
                                                        else
                                                        {
                                                            pipeMain = pipeMain + "|" + tsk_value;
                                                        }
                                                    }
                                                }
                                                // An empty first value is recorded as a single pipe,
                                                // so later cells see a prefix made only of pipes
                                                // rather than an empty one.
                                                if (pipeMain == "")
                                                    pipeMain = "|";
                                            }
                                        }
                                        else
                                        {
                                            // Hitting the end marker stops processing in the
                                            // middle of a row. Cells before the marker column are
                                            // dropped, so no partial row is written.
                                            pipeMain = "";
                                            isDone = true;
                                            break;
                                        }
                                    }

                                    // A row is appended only when pipeMain is non-empty, so the
                                    // marker row, which clears pipeMain, adds nothing to the
                                    // output.
                                    if (pipe1 == "")
                                    {
                                        if (pipeMain != "")
                                        {
                                            pipe1 = pipeMain;
                                        }
                                    }
                                    else
                                    {
                                        if (pipeMain != "")
                                        {
                                            pipe1 = pipe1 + pipeMain;
                                        }
                                    }
                                    if (pipeMain != "")
                                        pipe1 = pipe1 + "\n";
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // Txtpath already holds the temp file path, so the file is written
                            // whenever a matching sheet has mapped columns. StreamWriter writes
                            // with its default UTF-8 encoding.
                            if (Txtpath != "")
                            {
                                using (tsk_file = new FileStream(Txtpath, FileMode.OpenOrCreate))
                                using (output_file = new StreamWriter(tsk_file))
                                {
                                    output_file.Write(pipe1);
                                    output_file.Write(pipeOut);
                                    output_file.Close();
                                    tsk_file.Close();
                                }
                            }
                        }
                    }
                }



                appObj.Quit();
                CommonFunctions.KillProcess(excelProcessID);
                return Txtpath;
            }
            catch (Exception ex)
            {
                appObj.Quit();
                CommonFunctions.KillProcess(excelProcessID);
                new ErrorLog().Save(ex);
                return "";
            }
        }


        /// <summary>
        /// Returns the unit names ExcelMapping reads from the Unit path, or null when an exception
        /// occurs before that call returns.
        /// </summary>
        public List<string> GetUnitList()
        {
            List<string> lstUnits = null;
            try
            {
                FolderPath filepath = new FolderPath();
                string PipeFilepath = "";
                PipeFilepath = filepath.getPath("Unit", "");
                ExcelMapping exMap = new ExcelMapping();
                lstUnits = exMap.GetUnitList(PipeFilepath);
                return lstUnits;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return lstUnits;
            }
        }

        /// <summary>
        /// Runs five Replace calls in sequence on the text. ConvertExcelToTempText applies it to
        /// every non-null cell value before the end-marker check, so a mapping's end symbol must be
        /// given in the same replaced form to match. A null argument throws NullReferenceException.
        /// </summary>
        public static string ReplaceXmlChars(string xmlStr)
        {
            xmlStr = xmlStr.Replace("<", "&lt;");
            xmlStr = xmlStr.Replace(">", "&gt;");
            xmlStr = xmlStr.Replace("\"", "&quot;");
            xmlStr = xmlStr.Replace("'", "&apos;");
            xmlStr = xmlStr.Replace("&", "&amp;");

            return xmlStr;
        }
        /// <summary>
        /// Removes every U+0020 space; tabs, line breaks and non-breaking spaces remain.
        /// </summary>
        public static string RemoveSpaces(string xmlStr)
        {
            xmlStr = xmlStr.Replace(" ", "");
            return xmlStr;
        }
    }
}
