/*
 * Fills a protected Excel template with reporting values. RunLoader collects provider data from
 * staging, Excel-report CSV folders and text files into an intermediate XML, clubs it, and loads
 * the clubbed DataSet into the shared fields, then calls ReadMainSheetDetails. That method opens
 * the workbook through COM interop and reads a table of tag entries from MainSheet. For each sheet
 * entry flagged to run, it matches the dimension specs found on the sheet against the clubbed ctx,
 * PrimEle and Row tables and writes values scaled by GetFinalValue into unlocked, formula-free
 * cells, marking each Row it writes as IsAdd. AddIfTag inserts rows for If-tag lists and records
 * rejected counterparty combinations. The Excel objects, current sheet, row offset and parsed
 * dimension lists are fields shared by these methods, so RunLoader must set them first and one
 * load runs at a time per instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Data ;
using System.IO;
using BridgeTool.BO;
using System.Data.Odbc;
using System.Reflection;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Collections;
using DataTable = System.Data.DataTable;


namespace BridgeTool.BAL
{
    public class ExcelLoader
    {
        #region "Declarations"
        //Logging the error.
        string q;

        /// <summary>
        /// Holds the message and stack trace of the last failure. RunLoader and
        /// ReadMainSheetDetails set it before returning false, so callers read it after a false
        /// result.
        /// </summary>
        public string ExcelLoaderErr 
        { 
            get { return q; }
            set { q = value; }
        }

        /// <summary>
        /// Divisor applied by GetFinalValue to every source value. RunLoader sets it from
        /// FormDetails.GetMultiplier. While it is still zero, GetFinalValue throws
        /// DivideByZeroException for any non-empty value.
        /// </summary>
        decimal multiplier = 0;

        /// <summary>
        /// Maps a column letter to its Excel column number: the letter's index plus one, so 'F' at
        /// index 5 gives column 6. Only the single letters A to Z can be looked up this way.
        /// </summary>
        const string alphaBets = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Dimension/domain pairs from the most recent parse. GetDimenSions and GetListitems both
        /// replace it, so its content only describes the last spec parsed.
        /// </summary>
        DimenSions objStruct;

        DataSet dataset;

        /// <summary>
        /// Clubbed intermediate data loaded by ReadClubbedXML. The code reads its Row, ctx and
        /// PrimEle tables. An IsAdd column added to Row marks the rows whose value reached the
        /// sheet, and unmarked rows are reported afterwards.
        /// </summary>
        DataSet club;

        /// <summary>
        /// Run settings (bank code, date, bank type, worker, form details) stored by RunLoader.
        /// ReadMainSheetDetails reads it, so RunLoader must set it first.
        /// </summary>
        RunLoaderObject load;

        string formName;

        OperationDates objStructDates;

        /// <summary>
        /// For every Row never marked IsAdd, holds its ctx Values joined with '_'. Rebuilt after
        /// the workbook is saved.
        /// </summary>
        public List<string> lsDomsNotAdded = null;

        /// <summary>
        /// Value texts of the If-tag combinations that AddIfTag rejected in its counterparty check.
        /// RunLoader creates the list before filling starts.
        /// </summary>
        public List<string> lsCtrRatType = null;

        /// <summary>
        /// Counterparty reference data with Element and RatingType tables. ReadClubbedXML reads it
        /// from the CtrParties path and AddIfTag queries it.
        /// </summary>
        DataSet ctrParties = null;

        /// <summary>
        /// The sheet being filled. AddIfTag reads it and inserts rows on it, and the finally block
        /// of ReadMainSheetDetails releases it.
        /// </summary>
        Worksheet currentWorkSheet = null;        

        Range range = null;

        /// <summary>
        /// The Excel instance started by ReadMainSheetDetails. Its window handle yields the process
        /// id that is killed once the load ends.
        /// </summary>
        ApplicationClass excelObj = null;

        /// <summary>
        /// Tags of the value columns for the current sheet entry, in column order. The element at
        /// position n is written to column colCount + n, and AddIfTag reuses the array.
        /// </summary>
        string[] primaryElements = new string[0];

        /// <summary>
        /// Number of rows AddIfTag has inserted on the current sheet. It is added to every target
        /// row so that later writes land below the inserted rows. Reset to zero for each sheet
        /// entry.
        /// </summary>
        int excelRowCounter = 0;

        /// <summary>
        /// Excel column number of the first value column of the current sheet entry, taken from the
        /// letter at tag position 14.
        /// </summary>
        int colCount = 0;

        /// <summary>
        /// Each table holds one segment of an If spec and is named by the column letter that
        /// receives its Text. Rows carry Text, Dimension and Domain.
        /// </summary>
        DataSet listDimensions = null;//Stores the dataset for list dimension element(Both header and row)

        /// <summary>
        /// True when the spec range starts and ends on the same row. The specs then run across the
        /// columns, and the vertical branch fills one column per spec.
        /// </summary>
        private bool flagIsVertical = false;

        string password = "";//variable for storing password for memory sheet

        /// <summary>
        /// genDim and genDom are parallel lists: entry n of each forms one dimension/domain pair
        /// shared by every row of an If spec. GetListitems fills them from the first segment of the
        /// spec.
        /// </summary>
        List<string> genDim = null;

        List<string> genDom = null;

        List<string> _ctrParty = null;
        #endregion

        /// <summary>
        /// Parallel lists with one entry per dimension/domain pair of a spec. The int constructor
        /// allocates the lists; a default value of the struct holds null lists.
        /// </summary>
        public struct DimenSions
        {
            public List<string> dimension;
            public List<string> domain;
            public List<string> value;
            public DimenSions(int a)
            {
                dimension = new List<string>();
                domain = new List<string>();
                value = new List<string>();
            }
        }

        private struct OperationDates
        {
            public List<string> fromDate;
            public List<string> toDate;
            public OperationDates(int a)
            {
                fromDate = new List<string>();
                toDate = new List<string>();
            }
        }
        #region "Methods"

        /// <summary>
        /// Fills the workbook at FileName from the clubbed data and saves it. Returns true on
        /// success; on any error it returns false with ExcelLoaderErr set. Needs RunLoader to have
        /// set load, formName, multiplier and club, and frm must list one entry per MainSheet tag
        /// row in sheet order. Progress goes from 50 to 100 through load.worker, and the Excel
        /// process is killed in finally whatever the outcome.
        /// </summary>
        public bool ReadMainSheetDetails(string FileName, List<FormDetailsBO> frm)
        {
            List<string> matchingRowIds;
            int endRow = 0;
            string[] SheetItemList = new string[0];
            string[] SheetPrimaryList = new string[0];
            Array SheetValueList;
            List<string> lsDimension;
            string filter = string.Empty;
            string PrimTag = string.Empty;
            int j = 0;
            int pro = 0;
            int processId = 0;
            int startRow = 0;
            // Row_Id of the clubbed row chosen for the current spec, or -1 when no row matched.
            int cols = -1;
            colCount = 0;

            Array value;
            DataView dr = new DataView();
            DataRow dnew;
            DataView drApp;

            #region Create Excel and Excel object and preliminary activities

            Workbook workBook = null;
            Sheets xlsheets = null;

            try
            {
                #region Creating Excel object and open workbook and worksheets

                // Alerts and events are switched off so that opening and editing the workbook
                // neither stop on dialogs nor trigger workbook event handlers. Both are switched
                // back on just before saving.
                excelObj = new ApplicationClass();
                excelObj.DisplayAlerts = false;
                excelObj.EnableEvents = false;
                
                // Positional Workbooks.Open call: links are not updated, the file opens
                // read-write, and the read-only-recommended prompt is ignored.
                workBook = excelObj.Workbooks.Open(FileName, 0, false, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, null, null);

                // GetWindowThreadProcessId fills processId with the id of the process that owns
                // the Excel window. The finally block kills that process so no Excel instance is
                // left behind.
                pro = CommonFunctions.GetWindowThreadProcessId(excelObj.Hwnd, ref processId);

                

                xlsheets = workBook.Worksheets;

                currentWorkSheet = (Worksheet)xlsheets["MainSheet"];
                object misValue = System.Reflection.Missing.Value;

                // The same password unprotects and re-protects every sheet. If the registry has no
                // value, a fixed text is used instead, so protection still round-trips.
                password = CommonFunctions.GetRegistryValues(MyRegKeys.ExcelKey);

                if (password == null)
                    password = "SHEET_PASSWORD_PLACEHOLDER";

                
                currentWorkSheet.Visible = XlSheetVisibility.xlSheetVisible;

                currentWorkSheet.Select(misValue);
                // Stamps the run identity on MainSheet: the bank code padded to three digits (7
                // becomes 007), the processing date as day-monthname-year, and the bank type.
                currentWorkSheet.Cells["3", "AJ"] = string.Format("{0:000}", load.BankCode);//Bank code
                currentWorkSheet.Cells["5", "AJ"] = string.Format("{0:dd-MMM-yyyy}", load.Date);//Date of processing
                currentWorkSheet.Cells["4", "AJ"] = load.BankType;

                string formName = this.formName;
                if (formName == "RCA2")
                {
                    // For RCA2, the Operational Risk sheet gets its period headers. The sheet is
                    // unprotected only for these writes and is protected again afterwards, with
                    // selection limited to unlocked cells.
                    currentWorkSheet = (Worksheet)xlsheets["Operational Risk"];
                    if (currentWorkSheet != null)
                    {
                        currentWorkSheet.Select(misValue);
                        currentWorkSheet.Unprotect(password);
                        currentWorkSheet.EnableSelection = XlEnableSelection.xlNoRestrictions;
                        // Columns F, G and H receive three consecutive April-to-March periods,
                        // newest first. For a date in March of year Y, F runs from 1-Apr of Y-2 to
                        // 31-Mar of Y-1. In any other month, F runs from 1-Apr of Y-1 to 31-Mar of
                        // Y. G and H each step one more year back.
                        if (load.Date.Month == 3)
                        {
                            currentWorkSheet.Cells["11", "F"] = "1-Apr-" + (load.Date.Year - 2);//1-APR-2007
                            currentWorkSheet.Cells["12", "F"] = "31-Mar-" + (load.Date.Year - 1);//31-MAR-2008

                            currentWorkSheet.Cells["11", "G"] = "1-Apr-" + (load.Date.Year - 3);//1-APR-2006
                            currentWorkSheet.Cells["12", "G"] = "31-Mar-" + (load.Date.Year - 2);//31-MAR-2007

                            currentWorkSheet.Cells["11", "H"] = "1-Apr-" + (load.Date.Year - 4);//1-APR-2005
                            currentWorkSheet.Cells["12", "H"] = "31-Mar-" + (load.Date.Year - 3);//31-MAR-2006
                        }
                        else
                        {
                            currentWorkSheet.Cells["11", "F"] = "1-Apr-" + (load.Date.Year - 1);//1-APR-2007
                            currentWorkSheet.Cells["12", "F"] = "31-Mar-" + (load.Date.Year);//31-MAR-2008

                            currentWorkSheet.Cells["11", "G"] = "1-Apr-" + (load.Date.Year - 2);//1-APR-2006
                            currentWorkSheet.Cells["12", "G"] = "31-Mar-" + (load.Date.Year - 1);//31-MAR-2007

                            currentWorkSheet.Cells["11", "H"] = "1-Apr-" + (load.Date.Year - 3);//1-APR-2005
                            currentWorkSheet.Cells["12", "H"] = "31-Mar-" + (load.Date.Year - 2);//31-MAR-2006
                        }
                        currentWorkSheet.EnableSelection = XlEnableSelection.xlUnlockedCells;
                        currentWorkSheet.Protect(password, true, true, true, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue);
                    }
                }

                // MainSheet is selected again because the RCA2 block may have moved
                // currentWorkSheet to another sheet.
                currentWorkSheet = (Worksheet)xlsheets["MainSheet"];
                currentWorkSheet.Select(misValue);
                #region Reading #End
                //Read number of lines to read.
                range = currentWorkSheet.get_Range("A3", "A100");
                // Column A is scanned from row 4 down to the '#End' marker; each row before the
                // marker is one sheet entry. The loop depends on that marker being present and is
                // not bounded by row 100.
                int tagRow = 4;
                //Read tagRow -- Uptil end to get the no: of tags to be read
                while ((string)currentWorkSheet.get_Range("A" + tagRow.ToString(), "A" + tagRow.ToString()).Value2 != "#End")
                {
                    tagRow++;
                    endRow++;
                }
                #endregion
                #endregion

                //Creating data table for list of tags.
                //*********************************************
                DataTable tags = new DataTable();

                #region "Adding 21 columns"
                // Columns '1' to '21' take the 21 cells C to W of an entry, so index n holds
                // column C+n. Positions used later: 0 sheet name; 1 to 4 the item range (start
                // row, start column, end row, end column); 5 to 7 with 14 and 16 the primary tag
                // range; 9 to 12 the spec range; 17 and 19 the rows holding from and to dates.
                for (int i = 1; i < 22; i = i + 1)
                {
                    tags.Columns.Add(i.ToString());
                }
                #endregion

                // endRow becomes the marker row itself, so the loop reads rows 4 up to the last
                // row before the marker.
                endRow = tagRow;
                //Read tags from sheet one by one.
                for (int i = 4; i < endRow; i = i + 1)
                {
                    range = currentWorkSheet.get_Range("C" + i.ToString(), "W" + i.ToString());

                    //Read each line completely i.e. values into C to W columns.
                    value = (Array)range.Cells.get_Value(null);
                    string colImp135 = "";
                    string colImp138 = "";
                    // For an RCA2 entry named 'Regulatory Capital', two values are read from
                    // MainSheet cells AC and AD: row 3 for Indian banks, row 4 for Foreign ones.
                    // Any other bank type leaves both empty.
                    if (formName == "RCA2")
                    {
                        if (((object[,])value)[1, 1].ToString() == "Regulatory Capital")
                        {
                            if (load.BankType == "Indian")
                            {
                                colImp135 = ((Range)currentWorkSheet.Cells[3, 29]).Value2.ToString();
                                colImp138 = ((Range)currentWorkSheet.Cells[3, 30]).Value2.ToString();
                            }
                            else if (load.BankType == "Foreign")
                            {
                                colImp135 = ((Range)currentWorkSheet.Cells[4, 29]).Value2.ToString();
                                colImp138 = ((Range)currentWorkSheet.Cells[4, 30]).Value2.ToString();
                            }
                        }
                    }

                    //Add converted value to string aray and put it into a row of table.[for formats and other cols]
                    //****************************************************
                    SheetItemList = new string[value.Length];
                    j = 0;
                    // get_Value returns a 1-based two-dimensional array. foreach walks it row by
                    // row, so the flat list keeps cell order, and blank cells become '-'.
                    foreach (object o in value)
                    {
                        if (o != null)
                        {
                            SheetItemList[j] = o.ToString();
                        }
                        else
                        {
                            SheetItemList[j] = "-";
                        }
                        j = j + 1;
                    }
                    DataRow dr1 = tags.NewRow();
                    // Column '1' is index 0 and is filled on the first pass, so from index 1
                    // onward the check sees the sheet name. For 'Regulatory Capital', positions 1,
                    // 9 and 13 take the AC value and positions 3, 11 and 15 take the AD value.
                    // These are the start and end rows of the item and spec ranges, so those
                    // ranges come from MainSheet row 3 or 4.
                    for (int a = 0; a < tags.Columns.Count; a++)
                    {
                        if (dr1["1"].ToString() == "Regulatory Capital" && ((a == 1) || (a == 9) || (a == 13)))
                        {
                            dr1[a] = colImp135;
                        }
                        else if (dr1["1"].ToString() == "Regulatory Capital" && ((a == 3) || (a == 11) || (a == 15)))
                        {
                            dr1[a] = colImp138;
                        }
                        else
                            dr1[a] = SheetItemList[a];
                    }
                    tags.Rows.Add(dr1);
                    //***********************************************
                }

                // Appends isEdit as column index 21, holding each entry's ToRun. Only entries
                // whose value reads '1' are filled below.
                AddColumnToMainSheet(ref tags, frm);

                // MainSheet is made very hidden, which Excel's Unhide dialog cannot reverse,
                // before the data sheets are processed.
                currentWorkSheet.Visible = XlSheetVisibility.xlSheetVeryHidden;

                #endregion

                // Each filled entry adds an equal share of the remaining 50 percent. With 10
                // entries prog is 5 and reports run 55, 60 and so on up to 100. With more than 50
                // entries prog is 0 and every report says 50.
                int prog = Convert.ToInt32(Math.Floor((double)50 / tags.Rows.Count));
                int e = 1;
                #region Filling Data from Memory Sheet
                foreach (DataRow outerRow in tags.Rows)
                {
                    //Using load.worker to report progress %
                    //***********************************************
                    load.worker.ReportProgress(50 + (e++) * prog, "Filling Sheet: " + outerRow[0]);
                    //***********************************************
                    if (outerRow[21].ToString() == "1")
                    {
                        // startRow is the first sheet row of the item range. Every target row is
                        // startRow plus the item's index plus excelRowCounter.
                        startRow = Convert.ToInt32(outerRow[1]);
                        flagIsVertical = false;
                        // The entry's sheet is unprotected for the whole fill and protected again
                        // at the end of this block.
                        currentWorkSheet = (Worksheet)xlsheets[outerRow[0].ToString()];
                        currentWorkSheet.Select(Missing.Value);
                        currentWorkSheet.Unprotect(password);
                        currentWorkSheet.EnableSelection = XlEnableSelection.xlNoRestrictions;
                        // Reads the item range. An entry with start column D, start row 10, end
                        // column D and end row 40 reads D10:D40, one tag per row.
                        range = currentWorkSheet.get_Range(outerRow[2].ToString() + outerRow[1].ToString(), outerRow[4].ToString() + outerRow[3].ToString());
                        //Read and copy values into sheetitemlist array
                        //*****************************************************************
                        SheetValueList = (Array)range.Cells.get_Value(null);
                        SheetItemList = new string[SheetValueList.Length];
                        j = 0;
                        foreach (object o in SheetValueList)
                        {
                            if (o == null)
                            {
                                SheetItemList[j] = "-";
                                j = j + 1;

                            }//Changed on 27 May 2009 to copy empty values to template
                            else
                            {
                                SheetItemList[j] = o.ToString();
                                j = j + 1;
                            }
                        }
                        //*****************************************************************

                        //Decision to read horizontal or vertical primary elements.
                        //*********************************************
                        if (outerRow[6].ToString() != "-" && outerRow[5].ToString() != "-")
                        {
                            j = 0;
                            range = currentWorkSheet.get_Range(outerRow[14].ToString() + outerRow[5].ToString(), outerRow[16].ToString() + outerRow[7].ToString());
                            if (range.Count > 1)
                            {
                                SheetValueList = (Array)range.Cells.get_Value(null);
                                primaryElements = new string[SheetValueList.Length];

                                foreach (object o in SheetValueList)
                                {
                                    if (o == null)
                                    {
                                        primaryElements[j] = "-";
                                        j = j + 1;
                                    }//Changed on 27 May 2009 to copy empty values to template
                                    else
                                    {
                                        primaryElements[j] = o.ToString();
                                        j = j + 1;
                                    }
                                }
                            }
                            else
                            {
                                primaryElements = new string[1];
                                primaryElements[0] = (range.Cells.get_Value(null)).ToString();
                            }
                        }
                        else
                        {
                            primaryElements = new string[j];
                            j = 0;
                            for (int s = 0; s < SheetItemList.Length; s++)
                            {
                                primaryElements[j] = SheetItemList[s];
                                j = j + 1;
                            }
                        }
                        // The spec range holds one dimension spec per item, or per column in the
                        // vertical case; null or empty cells become '-'. A range that starts and
                        // ends on the same row marks the sheet as vertical. Without a spec range,
                        // the items themselves serve as specs.
                        if (outerRow[10].ToString() != "-" && outerRow[9].ToString() != "-")
                        {
                            if (outerRow[9].ToString() == outerRow[11].ToString())
                                flagIsVertical = true;

                            range = currentWorkSheet.get_Range(outerRow[10].ToString() + outerRow[9].ToString(), outerRow[12].ToString() + outerRow[11].ToString());
                            value = (Array)range.Cells.get_Value(null);
                            SheetPrimaryList = new string[value.Length];
                            j = 0;
                            foreach (object o in value)
                            {
                                if (o == null || o.ToString() == "")
                                {
                                    SheetPrimaryList[j] = "-";
                                    j = j + 1;
                                }
                                else
                                {
                                    SheetPrimaryList[j] = o.ToString();
                                    j = j + 1;
                                }
                            }
                        }
                        else
                        {
                            SheetPrimaryList = new string[SheetItemList.Length];
                            j = 0;
                            for (int s = 0; s < SheetItemList.Length; s++)
                            {
                                SheetPrimaryList[j] = SheetItemList[s];
                                j = j + 1;
                            }
                        }
                        //*********************************************

                        for (int z = 1; z < alphaBets.Length; z++)
                        {
                            if (alphaBets.Substring(z, 1) == outerRow[14].ToString())
                            {
                                colCount = z + 1;
                                break;
                            }
                        }

                        // The inserted-row offset is per sheet entry, because AddIfTag only shifts
                        // rows on the sheet it works on.
                        excelRowCounter = 0;

                        //if vertical or horizontal
                        if (flagIsVertical == false)
                        {
                            //formats
                            #region Loop
                            for (int i = 0; i < SheetItemList.Length; i++)
                            {
                                // '#End' marks the end of a list; continue skips only this
                                // position and the loop carries on with the next one.
                                if (SheetItemList[i] == "#End" || SheetPrimaryList[i] == "#End")
                                {
                                    continue;//After reading end, come out of loop.
                                }
                                else if (SheetItemList[i] == "-")
                                { //No item(tags for row) but has list of dimensions
                                    //Now add values to row and filter out '-' values added to PrimaryList & SheetGenList arrays.
                                    if (SheetPrimaryList[i] != "-")
                                    {
                                        // An 'If' spec describes a list of rows. GetListitems
                                        // parses it into listDimensions and the shared
                                        // genDim/genDom pairs, the pairs narrow ctx down to
                                        // candidate Row_Ids, and each candidate that carries data
                                        // is written by AddIfTag as its own sheet row.
                                        if (SheetPrimaryList[i].StartsWith("If"))
                                        {
                                            listDimensions = GetListitems(SheetPrimaryList[i]);
                                            lsDimension = new List<string>();
                                            #region Filling DataValue DataTable with id across all dimension using filtering
                                            //==============
                                            for (int p = 0; p < genDim.Count; p++)
                                            {
                                                // Intersects the Row_Ids (ctx column index 3) that
                                                // match each pair. The first pair collects distinct
                                                // ids, and each later pair keeps only ids already
                                                // collected. For example, ids {1,2,3} for the first
                                                // pair and {2,3,4} for the second leave {2,3}. A
                                                // filter error is swallowed and keeps the list from
                                                // the previous pair.
                                                filter = "Dim='" + genDim[p] + "' and DomMem='" + genDom[p] + "'";
                                                try
                                                {
                                                    dr = new DataView(club.Tables["ctx"], filter, "", DataViewRowState.CurrentRows);
                                                    matchingRowIds = new List<string>();

                                                    foreach (DataRowView drv in dr)
                                                    {
                                                        if (p == 0)
                                                        {
                                                            if (!matchingRowIds.Contains(drv[3].ToString()))
                                                                matchingRowIds.Add(drv[3].ToString());
                                                        }
                                                        else
                                                        {
                                                            if (lsDimension.Contains(drv[3].ToString()))
                                                                matchingRowIds.Add(drv[3].ToString());
                                                        }
                                                    }
                                                    lsDimension = matchingRowIds;
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }
                                            //==============
                                            #endregion
                                            cols = -1;

                                            bool flagIsAdd = false;
                                            string settedDimMems;
                                            for (int p = 0; p < lsDimension.Count; p++)
                                            {
                                                string item = lsDimension[p] ;
                                                flagIsAdd = true;
                                                #region Check for entire primary element to see if it is added or not
                                                // A candidate whose PrimEle rows all have an empty
                                                // Value, or that has no PrimEle rows at all, is
                                                // marked IsAdd without writing anything, so it is
                                                // not reported as missing.
                                                DataRow[] dailAddReqRow = club.Tables["PrimEle"].Select("Row_Id=" + item);
                                                foreach (DataRow dRwApp in dailAddReqRow)
                                                {
                                                    if (dRwApp["Value"].ToString() == "")
                                                    {
                                                        flagIsAdd = true;
                                                    }
                                                    else
                                                    {
                                                        flagIsAdd = false;
                                                        break;
                                                    }
                                                }

                                                if (flagIsAdd)
                                                {
                                                    club.Tables["Row"].Select("Row_Id=" + item)[0]["IsAdd"] = "1";
                                                    continue;
                                                }
                                                #endregion
                                                else
                                                {
                                                    #region Loop that filters out diemensions that are not required
                                                    // Collects the ctx rows of the candidate whose Dim
                                                    // and DomMem are not the same shared pair, meaning
                                                    // both are not found at the same index of genDim and
                                                    // genDom. These extra dimensions must be matched by
                                                    // the list tables, so a candidate with more extras
                                                    // than there are tables is skipped. Setting
                                                    // RowFilter changes the shared default view of ctx,
                                                    // which FindIfTag also reads.
                                                    club.Tables["ctx"].DefaultView.RowFilter = "Row_Id='" + item + "'";
                                                    List<DataRowView> excl = new List<DataRowView>();
                                                    foreach (DataRowView inx in club.Tables["ctx"].DefaultView)
                                                    {
                                                        if (genDim.Contains(inx["Dim"].ToString()) && genDom.Contains(inx["DomMem"].ToString()) && ((genDim.IndexOf(inx["Dim"].ToString())) == (genDom.IndexOf(inx["DomMem"].ToString()))))
                                                        {
                                                        }
                                                        else
                                                        {                                                            
                                                            excl.Add(inx);
                                                        }
                                                    }
                                                    if (excl.Count > listDimensions.Tables.Count)
                                                        continue;
                                                    #endregion
                                                    flagIsAdd = true;
                                                    settedDimMems = "";
                                                    // For each list table in order, the first extra
                                                    // dimension found in that table adds
                                                    // 'Text;Domain;Value:', with Text and Domain from
                                                    // the table row and Value from ctx. A table with no
                                                    // match adds an empty segment. The candidate is
                                                    // dropped when the first table has no match. For
                                                    // example, two tables where only the first matches
                                                    // give 'T;D;V:' then ':', trimmed to 'T;D;V'.
                                                    for (int p1 = 0; p1 < listDimensions.Tables.Count; p1++)
                                                    {
                                                        bool flagFindInTable = false;
                                                        foreach (DataRowView indx1 in excl)
                                                        {
                                                            listDimensions.Tables[p1].DefaultView.RowFilter = "Dimension='" + indx1["Dim"] + "' and Domain='" + indx1["DomMem"] + "'";
                                                            if (listDimensions.Tables[p1].DefaultView.Count > 0)
                                                            {
                                                                settedDimMems = settedDimMems + listDimensions.Tables[p1].DefaultView[0][0] + ";" + listDimensions.Tables[p1].DefaultView[0][2] + ";" + indx1["Value"] + ":";
                                                                flagFindInTable = true;
                                                                break;
                                                            }
                                                        }




                                                        if (p1 == 0)
                                                        {
                                                            if (!flagFindInTable)
                                                            {
                                                                flagIsAdd = false;
                                                            }
                                                        }

                                                        if (!flagFindInTable)
                                                            settedDimMems += ":";
                                                    }

                                                    settedDimMems = settedDimMems.TrimEnd(new char[] { ':' });

                                                    if (flagIsAdd)
                                                    {
                                                        // The item row is passed as is. AddIfTag adds
                                                        // excelRowCounter itself and may insert a new row
                                                        // below it.
                                                        AddIfTag(startRow + i, listDimensions.Tables.Count - 1, settedDimMems, Convert.ToInt32(item));
                                                    }
                                                }
                                            }
                                        }
                                        // This test is separate from the If test above, so a spec
                                        // that passes both runs both blocks.
                                        if (SheetPrimaryList[i].Contains("dim"))//If not If
                                        {
                                            if (!club.Tables.Contains("ctx"))
                                                continue;
                                            // GetDimenSions fills objStruct, and the same
                                            // intersection as above narrows ctx to the Row_Ids
                                            // that carry every listed pair.
                                            GetDimenSions(SheetPrimaryList[i]);
                                            lsDimension = new List<string>();

                                            //-----------------Get the filter value
                                            #region Filling DataValue DataTable with id across all dimension using filtering
                                            //==============
                                            for (int p = 0; p < objStruct.dimension.Count; p++)
                                            {
                                                filter = "Dim='" + objStruct.dimension[p] + "' and DomMem='" + objStruct.domain[p] + "'";
                                                dr = new DataView(club.Tables["ctx"], filter, "", DataViewRowState.CurrentRows);
                                                matchingRowIds = new List<string>();

                                                foreach (DataRowView drv in dr)
                                                {
                                                    if (p == 0)
                                                    {
                                                        if (!matchingRowIds.Contains(drv[3].ToString()))
                                                            matchingRowIds.Add(drv[3].ToString());
                                                    }
                                                    else
                                                    {
                                                        if (lsDimension.Contains(drv[3].ToString()))
                                                            matchingRowIds.Add(drv[3].ToString());
                                                    }
                                                }
                                                lsDimension = matchingRowIds;
                                            }
                                            //==============
                                            #endregion
                                            cols = -1;

                                            String strSet;
                                            //----------------Find the only elements with dim count ==3
                                            foreach (string item in lsDimension)
                                            {
                                                club.Tables["ctx"].DefaultView.RowFilter = "Row_Id='" + item + "'";

                                                // A candidate is taken only when its ctx row count
                                                // equals the number of listed dimensions, meaning it
                                                // has no extra dimensions. Candidates are scanned in
                                                // order, and the scan stops at the first one whose
                                                // count differs. For sheets other than Operational
                                                // Risk, cols keeps the last accepted candidate.
                                                if (objStruct.dimension.Count == club.Tables["ctx"].DefaultView.Count)
                                                {
                                                    cols = Convert.ToInt32(item);
                                                    // For Operational Risk, rows with the same
                                                    // dimensions differ by period. A value goes only
                                                    // into an empty cell whose column's from and to
                                                    // dates, read from the rows at tag positions 17 and
                                                    // 19, equal the Row's stored dates.
                                                    if (outerRow[0].ToString() == "Operational Risk")
                                                    {
                                                        DataTable dt = club.Tables["Row"];
                                                        DataView dv = new DataView(club.Tables["Row"], "Row_Id='" + cols + "'", "", DataViewRowState.CurrentRows);

                                                        for (int primEle = 0; primEle < primaryElements.Length; primEle++)
                                                        {
                                                            dt = club.Tables["PrimEle"];
                                                            strSet = "Row_Id='" + cols + "' and  tag='" + primaryElements[primEle] + "'";
                                                            dr = new DataView(dt, strSet, "", DataViewRowState.CurrentRows);
                                                            range = (Range)currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount + primEle];

                                                            //For Excel formulae and locked cells, do not add data
                                                            if (!Convert.ToBoolean(range.HasFormula))
                                                            {
                                                                if (!Convert.ToBoolean(range.Locked))
                                                                {
                                                                    //For operational risk sheet
                                                                    #region Adding value based on operation dates

                                                                    if (dr.Count > 0)
                                                                    {
                                                                        if (range.Value2 == null)
                                                                        {
                                                                            string valDtFrom = "";
                                                                            string valDtTo = "";
                                                                            double x = 0;
                                                                            range = (Range)currentWorkSheet.Cells[outerRow[17], colCount + primEle];
                                                                            if (range.Value2 != null)
                                                                            {
                                                                                valDtFrom = range.Value2.ToString();

                                                                                // Excel returns dates as OLE Automation serial
                                                                                // numbers, which FromOADate converts, while text
                                                                                // dates are parsed by Convert.ToDateTime. Both end
                                                                                // up as yyyyMMdd for the comparison.
                                                                                if (Double.TryParse(valDtFrom, out x))
                                                                                {
                                                                                    valDtFrom = string.Format("{0:yyyyMMdd}", DateTime.FromOADate(x));
                                                                                }
                                                                                else
                                                                                {
                                                                                    valDtFrom = string.Format("{0:yyyyMMdd}", Convert.ToDateTime(valDtFrom));
                                                                                }
                                                                            }

                                                                            range = (Range)currentWorkSheet.Cells[outerRow[19], colCount + primEle];
                                                                            if (range.Value2 != null)
                                                                            {
                                                                                valDtTo = range.Value2.ToString();
                                                                                x = 0;
                                                                                if (Double.TryParse(valDtTo, out x))
                                                                                {
                                                                                    valDtTo = string.Format("{0:yyyyMMdd}", DateTime.FromOADate(x));
                                                                                }
                                                                                else
                                                                                {
                                                                                    valDtTo = string.Format("{0:yyyyMMdd}", Convert.ToDateTime(valDtTo));
                                                                                }
                                                                            }

                                                                            // dv is the candidate's Row entry, whose columns 1
                                                                            // and 2 hold its from and to dates. After one write,
                                                                            // break ends the loop over primary elements for this
                                                                            // candidate.
                                                                            if (dv[0][1].ToString() == valDtFrom && dv[0][2].ToString() == valDtTo)
                                                                            {

                                                                                // The written Row is marked IsAdd so it is left out
                                                                                // of lsDomsNotAdded.
                                                                                currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount + primEle] = GetFinalValue(dr[0][1].ToString());
                                                                                club.Tables["Row"].Select("Row_Id=" + dr[0]["Row_Id"])[0]["IsAdd"] = "1";
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                    #endregion
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                        break;
                                                    //Main Loop for each item
                                                }
                                            }
                                            if (outerRow[0].ToString() != "Operational Risk")
                                            {
                                                // For other sheets, the chosen row fills each
                                                // primary element's column on the item row, writing
                                                // only into empty, unlocked cells without formulas.
                                                if (cols != -1)
                                                {
                                                    #region "Original Code"
                                                    //***************************************************
                                                    for (int primEle = 0; primEle < primaryElements.Length; primEle++)
                                                    {
                                                        //For Excel formulae and locked cells, do not add data
                                                        DataTable dt = club.Tables["PrimEle"];
                                                        string strSetother = "Row_Id='" + cols + "' and  tag='" + primaryElements[primEle] + "'";
                                                        DataView drother = new DataView(dt, strSetother, "", DataViewRowState.CurrentRows);
                                                        range = (Range)currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount + primEle];
                                                        if (!Convert.ToBoolean(range.HasFormula))
                                                        {
                                                            if (!Convert.ToBoolean(range.Locked))
                                                            {
                                                                if (drother.Count > 0)
                                                                {
                                                                    if (range.Value2 == null)
                                                                    {
                                                                        currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount + primEle] = GetFinalValue(drother[0][1].ToString());
                                                                        club.Tables["Row"].Select("Row_Id=" + drother[0]["Row_Id"])[0]["IsAdd"] = "1";
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    #endregion
                                                    //***************************************************
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An item with a tag: the spec picks a single Row_Id, the
                                    // first candidate whose ctx count equals the number of listed
                                    // dimensions. The PrimEle value with this tag is then written
                                    // into column colCount of the item row, provided that cell is
                                    // empty, unlocked and has no formula.
                                    if (SheetPrimaryList[i].Contains("dim"))//If not If
                                    {
                                        if (!club.Tables.Contains("ctx"))
                                            continue;
                                        GetDimenSions(SheetPrimaryList[i]);
                                        lsDimension = new List<string>();

                                        #region Filling DataValue DataTable with id across all dimension using filtering
                                        //==============
                                        for (int p = 0; p < objStruct.dimension.Count; p++)
                                        {
                                            filter = "Dim='" + objStruct.dimension[p] + "' and DomMem='" + objStruct.domain[p] + "'";
                                            dr = new DataView(club.Tables["ctx"], filter, "", DataViewRowState.CurrentRows);
                                            matchingRowIds = new List<string>();

                                            foreach (DataRowView drv in dr)
                                            {
                                                if (p == 0)
                                                {
                                                    if (!matchingRowIds.Contains(drv[3].ToString()))
                                                        matchingRowIds.Add(drv[3].ToString());
                                                }
                                                else
                                                {
                                                    if (lsDimension.Contains(drv[3].ToString()))
                                                        matchingRowIds.Add(drv[3].ToString());
                                                }
                                            }
                                            lsDimension = matchingRowIds;
                                        }
                                        //==============
                                        #endregion
                                        cols = -1;
                                        foreach (string item in lsDimension)
                                        {
                                            club.Tables["ctx"].DefaultView.RowFilter = "Row_Id='" + item + "'";

                                            if (objStruct.dimension.Count == club.Tables["ctx"].DefaultView.Count)
                                            {
                                                cols = Convert.ToInt32(item);
                                                break;
                                            }
                                        }

                                        //***************************************************
                                        if (cols != -1)
                                        {
                                            DataTable dt = club.Tables["PrimEle"];
                                            string Settings = "Row_Id='" + cols + "' and  tag='" + SheetItemList[i].ToString() + "'";
                                            dr = new DataView(dt, Settings, "", DataViewRowState.CurrentRows);

                                            range = (Range)currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount];


                                            //For Excel formulae and locked cells, do not add data
                                            if (!Convert.ToBoolean(range.HasFormula))
                                            {
                                                if (!Convert.ToBoolean(range.Locked))
                                                {
                                                    if (dr.Count > 0)
                                                    {
                                                        if (range.Value2 == null)
                                                        {
                                                            currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount] = GetFinalValue(dr[0][1].ToString());
                                                            club.Tables["Row"].Select("Row_Id=" + dr[0]["Row_Id"])[0]["IsAdd"] = "1";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a dimension spec, the tag is looked up across
                                        // all PrimEle rows. The first row whose Row has no ctx
                                        // entries and empty from and to dates is written into
                                        // column colCount, and the loop stops there whether or not
                                        // the cell took the value. This path does not require the
                                        // cell to be empty.
                                        dr = new DataView(club.Tables["PrimEle"], "Tag='" + SheetItemList[i].ToString() + "'", "", DataViewRowState.CurrentRows);

                                        foreach (DataRowView dailAddReqRow in dr)
                                        {
                                            #region Check for entire primary element to see if it is added or not
                                            DataView dvApp = new DataView();
                                            if (club.Tables.Contains("ctx"))
                                            {
                                                dvApp = new DataView(club.Tables["ctx"], "Row_Id='" + dailAddReqRow["Row_Id"] + "'", "", DataViewRowState.CurrentRows);
                                            }
                                            bool flagIsAdd = dvApp.Count == 0;
                                            #endregion
                                            if (flagIsAdd)
                                            {
                                                DataRow[] drNewRow = club.Tables["Row"].Select("Row_Id='" + dailAddReqRow["Row_Id"] + "'");
                                                // Rows that carry a period are left to the
                                                // date-matching Operational Risk path.
                                                if (drNewRow[0]["from"].ToString() == "" && drNewRow[0]["to"].ToString() == "")
                                                {
                                                    range = (Range)currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount];


                                                    //For Excel formulae and locked cells, do not add data
                                                    if (!Convert.ToBoolean(range.HasFormula))
                                                    {
                                                        if (!Convert.ToBoolean(range.Locked))
                                                        {
                                                            currentWorkSheet.Cells[startRow + i + excelRowCounter, colCount] = GetFinalValue(dailAddReqRow[1].ToString());
                                                            club.Tables["Row"].Select("Row_Id=" + dailAddReqRow["Row_Id"])[0]["IsAdd"] = "1";
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                //dl Loop Ends
                            }
                            #endregion
                        }
                        else
                        {
                            // Vertical layout: each non-'-' spec in the spec row selects one
                            // Row_Id, and its PrimEle values run down column colCount + j1, one
                            // row per item tag.
                            for (int j1 = 0; j1 < SheetPrimaryList.Length; j1++)
                            {
                                if (SheetPrimaryList[j1] != "-")
                                {
                                    if (club.Tables.Contains("ctx"))
                                    {
                                        GetDimenSions(SheetPrimaryList[j1]);
                                        lsDimension = new List<string>();

                                        #region Filling DataValue DataTable with id across all dimension using filtering
                                        //==============
                                        for (int p = 0; p < objStruct.dimension.Count; p++)
                                        {
                                            filter = "Dim='" + objStruct.dimension[p] + "' and DomMem='" + objStruct.domain[p] + "'";
                                            dr = new DataView(club.Tables["ctx"], filter, "", DataViewRowState.CurrentRows);
                                            matchingRowIds = new List<string>();

                                            foreach (DataRowView drv in dr)
                                            {
                                                if (p == 0)
                                                {
                                                    if (!matchingRowIds.Contains(drv[3].ToString()))
                                                        matchingRowIds.Add(drv[3].ToString());
                                                }
                                                else
                                                {
                                                    if (lsDimension.Contains(drv[3].ToString()))
                                                        matchingRowIds.Add(drv[3].ToString());
                                                }
                                            }
                                            lsDimension = matchingRowIds;
                                        }
                                        //==============
                                        #endregion
                                        cols = -1;
                                        foreach (string item in lsDimension)
                                        {
                                            club.Tables["ctx"].DefaultView.RowFilter = "Row_Id='" + item + "'";

                                            if (objStruct.dimension.Count == club.Tables["ctx"].DefaultView.Count)
                                            {
                                                cols = Convert.ToInt32(item);
                                                break;
                                            }
                                        }
                                    }
                                    else
                                        continue;

                                    //ADD WHAT DATA ARE NOT PRESENT INSIDE XLS
                                    dr = new DataView(club.Tables["PrimEle"], "Row_Id='" + cols + "'", "", DataViewRowState.CurrentRows);
                                    // drPrimEle is the same view object as dr, so setting its
                                    // RowFilter narrows dr too. A value is written only when
                                    // exactly one PrimEle row has this tag, and this path does not
                                    // require the cell to be empty. If no candidate matched, cols
                                    // is -1 and nothing is found.
                                    for (int i1 = 0; i1 < SheetItemList.Length; i1++)
                                    {
                                        DataView drPrimEle = dr;

                                        drPrimEle.RowFilter = "Tag='" + SheetItemList[i1] + "' and Row_Id='" + cols + "'";
                                        if (dr.Count == 1)
                                        {
                                            //ADD WHAT DATA ARE NOT PRESENT INSIDE XLS
                                            range = (Range)currentWorkSheet.Cells[startRow + i1 + excelRowCounter, colCount + j1];

                                            //For Excel formulae and locked cells, do not add data
                                            if (!Convert.ToBoolean(range.HasFormula))
                                            {
                                                if (!Convert.ToBoolean(range.Locked))
                                                {
                                                    currentWorkSheet.Cells[startRow + i1 + excelRowCounter, colCount + j1] = GetFinalValue(dr[0][1].ToString());
                                                    club.Tables["Row"].Select("Row_Id=" + dr[0]["Row_Id"])[0]["IsAdd"] = "1";
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A '-' spec column uses the no-dimension lookup for each item
                                    // tag, writing into this column.
                                    for (int i1 = 0; i1 < SheetItemList.Length; i1++)
                                    {
                                        dr = new DataView(club.Tables["PrimEle"], "Tag='" + SheetItemList[i1].ToString() + "'", "", DataViewRowState.CurrentRows);

                                        foreach (DataRowView dailAddReqRow in dr)
                                        {
                                            #region Check for entire primary element to see if it is added or not
                                            DataView dvApp = new DataView();
                                            if (club.Tables.Contains("ctx"))
                                            {
                                                dvApp = new DataView(club.Tables["ctx"], "Row_Id='" + dailAddReqRow["Row_Id"] + "'", "", DataViewRowState.CurrentRows);
                                            }
                                            bool flagIsAdd = dvApp.Count == 0;
                                            #endregion
                                            if (flagIsAdd)
                                            {
                                                DataRow[] drNewRow = club.Tables["Row"].Select("Row_Id='" + dailAddReqRow["Row_Id"] + "'");
                                                if (drNewRow[0]["from"].ToString() == "" && drNewRow[0]["to"].ToString() == "")
                                                {
                                                    range = (Range)currentWorkSheet.Cells[startRow + i1 + excelRowCounter, colCount + j1];


                                                    //For Excel formulae and locked cells, do not add data
                                                    if (!Convert.ToBoolean(range.HasFormula))
                                                    {
                                                        if (!Convert.ToBoolean(range.Locked))
                                                        {
                                                            currentWorkSheet.Cells[startRow + i1 + excelRowCounter, colCount + j1] = GetFinalValue(dailAddReqRow[1].ToString());
                                                            club.Tables["Row"].Select("Row_Id=" + dailAddReqRow["Row_Id"])[0]["IsAdd"] = "1";
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //if vertical
                        }
                        //Refresh workbook inside memory sheet now.
                        object misVal = System.Reflection.Missing.Value;
                        // Re-protects the sheet with the same password and limits selection to
                        // unlocked cells.
                        currentWorkSheet.EnableSelection = XlEnableSelection.xlUnlockedCells;
                        currentWorkSheet.Protect(password, true, true, true, misVal, misVal, misVal, misVal, misVal, misVal, misVal, misVal, misVal, misVal, misVal, misVal);                        
                    }
                }
                #endregion

                load.worker.ReportProgress(100, "Saving Excel Sheet");
                // Events and alerts are restored before Save. Quit ends the instance, and the
                // process id is still killed in finally.
                excelObj.EnableEvents = true;
                excelObj.DisplayAlerts = true;
                workBook.Save();
                excelObj.Quit();

                bool result = true;
                //Added for showing count of unadded values
                lsDomsNotAdded = new List<string>();
                // Each Row not marked IsAdd is reported by its ctx Values joined with '_', so
                // Values A, B and C give 'A_B_C'. Without a ctx table nothing is reported.
                foreach (DataRow dr1 in club.Tables["Row"].Rows)
                {
                    if (dr1["IsAdd"].ToString() != "1")
                    {
                        if (club.Tables.Contains("ctx") == false)
                            continue;
                        DataView dvRowCtx = new DataView(club.Tables["ctx"], "Row_Id=" + dr1["Row_Id"], "", DataViewRowState.CurrentRows);

                        string strTemp = "";
                        for (int itemCtx = 0; itemCtx < dvRowCtx.Count; itemCtx++)
                        {
                            if (itemCtx == 0)                            
                                strTemp = strTemp + dvRowCtx[itemCtx]["Value"];
                            else
                                strTemp = strTemp + "_" + dvRowCtx[itemCtx]["Value"];
                        }

                        lsDomsNotAdded.Add(strTemp);
                    }
                }
            }
                catch (COMException ex)
                {
                    // COM errors keep the message and stack. Other errors also append the current
                    // sheet's name to show where filling stopped.
                    ExcelLoaderErr = ex.Message + ex.StackTrace;
                    return false;
                }
                catch (Exception ex)
                {
                    ExcelLoaderErr = ex.Message + ex.StackTrace + currentWorkSheet.Name;
                    return false;
                }
                finally
                {
                    // Releases the COM references from the range up to the application, then
                    // forces a collection so the remaining runtime callable wrappers go before the
                    // Excel process is killed.
                    if (range != null)
                    {
                        Marshal.ReleaseComObject(range);
                        range = null;
                    }
                    if (currentWorkSheet != null)
                    {
                        Marshal.ReleaseComObject(currentWorkSheet);
                        currentWorkSheet = null;
                    }
                    if (xlsheets != null)
                    {
                        Marshal.ReleaseComObject(xlsheets);
                        xlsheets = null;
                    }
                    if (workBook != null)
                    {
                        Marshal.ReleaseComObject(workBook);
                        workBook = null;
                    }
                    if (excelObj != null)
                    {
                        Marshal.ReleaseComObject(excelObj);
                        excelObj = null;
                    }                                        
                    GC.Collect();
                    CommonFunctions.KillProcess(processId);
                }
                return true;
        }
        //For-If case
        private void AddIfTag(int currentRow, int ifTab, string ifTagValue, int rowid)
        {
            // Writes one If-list row. ifTagValue holds one 'Text;Domain;Value' segment per list
            // table, separated by ':', and rowid names the clubbed Row. A Row already marked IsAdd
            // is left alone.
            if (club.Tables["Row"].Select("Row_Id=" + rowid)[0]["IsAdd"].ToString() == "1")
                return;

            try
            {
                // Pads with ':' so there is a segment per table. With three tables and 'T;D;V',
                // one segment exists, two colons are added, and the split gives three.
                string[] strVal = ifTagValue.Split(':');
                int i = strVal.Length;

                for (; i < listDimensions.Tables.Count; i++)
                {
                    ifTagValue += ":";
                }
                strVal = ifTagValue.Split(':');

                // Counterparty check. The first segment's Text is looked up as an Element name. A
                // known element passes only when the second segment is non-empty and its Domain is
                // one of that element's RatingType names. An unknown element passes unless the
                // second segment is non-empty and its Domain lacks 'RiskWeight'.
                bool flagCtrParty = true;

                DataView dvCtrPartyElement = new DataView(ctrParties.Tables["Element"], "name='" + strVal[0].Split(';')[0] + "'", "", DataViewRowState.CurrentRows);
                DataView dvRatingTypes;
                if (dvCtrPartyElement.Count > 0)
                {
                    flagCtrParty = false;
                    if (strVal.Length > 1)
                    {
                        dvRatingTypes = new DataView(ctrParties.Tables["RatingType"], "Element_Id='" + dvCtrPartyElement[0]["Element_Id"] + "'", "", DataViewRowState.CurrentRows);
                        if (dvRatingTypes.Count > 0 && strVal[1] != "")
                        {
                            // The rating types are copied with ToTable, so this name filter does
                            // not touch the ctrParties tables.
                            DataView dvRatingType = new DataView(dvRatingTypes.ToTable(), "name='" + strVal[1].Split(';')[1] + "'", "", DataViewRowState.CurrentRows);
                            if (dvRatingType.Count > 0)
                                flagCtrParty = true;
                        }
                    }
                }
                else
                {
                    if (strVal.Length > 1)
                    {
                        if (strVal[1] != "")
                        {
                            flagCtrParty = false;
                            if (strVal[1].Split(';')[1].Contains("RiskWeight"))
                            {
                                flagCtrParty = true;
                            }
                        }
                    }
                }

                // A failing combination is not written. Its Values, the third parts of the
                // segments, are joined with ' : ' and added to lsCtrRatType, and an empty or
                // one-character segment adds ':'. So 'T;D;V1' followed by '' gives 'V1:'. A
                // segment with fewer than three parts throws, and the outer catch drops the row.
                if (flagCtrParty == false)
                {
                    string strCtrRatingType = "";
                    foreach (string token in strVal)
                    {
                        if (strCtrRatingType == "")
                        {
                            if (token == "" || token.Length < 2)
                                strCtrRatingType = "";
                            else
                                strCtrRatingType = token.Split(';')[2];
                        }
                        else
                        {
                            if (token == "" || token.Length < 2)
                                strCtrRatingType = strCtrRatingType + ":";
                            else
                                strCtrRatingType = strCtrRatingType + " : " + token.Split(';')[2];
                        }
                    }
                    lsCtrRatType.Add(strCtrRatingType);
                    return;
                }

                #region Added confirmation for existance of data on the row we are going to

                // Looks at columns A to Y of the target row. If any unlocked cell there already
                // holds a value, the row counts as used. Errors while checking are ignored and
                // leave the row treated as empty.
                bool isNotBlankFlag = false;
                try
                {
                    int column;

                    for (column = 1; column < 26; column++)
                    {
                        Range cell = currentWorkSheet.Cells[currentRow + excelRowCounter, column] as Range;
                        if (Convert.ToBoolean(cell.Locked) == false)
                        {
                            if ((currentWorkSheet.Cells[currentRow + excelRowCounter, column] as Range).Value2 != null)
                            {
                                isNotBlankFlag = true;
                                break;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                }
                #endregion

                // A used row gets a new row inserted below it, and cells A to Z are copied down so
                // the new row keeps formats, locks and formulas. excelRowCounter then moves this
                // write and all later writes on the sheet one row further.
                if (isNotBlankFlag)
                {
                    //----------------Excel Selection start
                    Range xlRg = (currentWorkSheet.Cells[currentRow + excelRowCounter + 1, 1] as Range).EntireRow;
                    xlRg.Select();
                    xlRg.Insert(XlInsertShiftDirection.xlShiftDown, Type.Missing);
                    for (int t = 1; t <= 26; t++)
                    {
                        (currentWorkSheet.Cells[currentRow + excelRowCounter, t] as Range).Copy((currentWorkSheet.Cells[currentRow + excelRowCounter + 1, t] as Range));
                    }
                    currentWorkSheet.EnableSelection = XlEnableSelection.xlNoRestrictions;

                    excelRowCounter++;//Hidden row added.

                }

                // Writes each segment's Text into the column named by its table, so table 'B' puts
                // it in column 2.
                for (i = 0; i < listDimensions.Tables.Count; i++)
                {
                    currentWorkSheet.Cells[currentRow + excelRowCounter, alphaBets.LastIndexOf(listDimensions.Tables[i].TableName) + 1] = strVal[i].ToString().Split(';')[0];
                }

                // Fills the primary elements of rowid. A cell must be formula-free, unlocked and
                // have a negative ColorIndex, as Excel reports for cells with no fill. Each write
                // marks the Row IsAdd. Every error in this method is swallowed, leaving the Row
                // unmarked.
                for (int primEle = 0; primEle < primaryElements.Length; primEle++)
                {
                    DataView dr = new DataView(club.Tables["PrimEle"], "Row_Id='" + rowid + "' and  tag='" + primaryElements[primEle] + "'", "", DataViewRowState.CurrentRows);

                    if (dr.Count > 0)
                    {
                        range = (Range)currentWorkSheet.Cells[currentRow + excelRowCounter, colCount + primEle];

                        //For Excel formulae and locked cells, do not add data
                        if (!Convert.ToBoolean(range.HasFormula))
                        {
                            if (!Convert.ToBoolean(range.Locked))
                            {
                                if (Convert.ToInt32(range.Interior.ColorIndex) < 0)
                                {
                                    currentWorkSheet.Cells[currentRow + excelRowCounter, colCount + primEle] = GetFinalValue(dr[0][1].ToString());
                                    club.Tables["Row"].Select("Row_Id=" + dr[0]["Row_Id"])[0]["IsAdd"] = "1";
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {

            }

        }

        //For values of if tag not present
        private void FindIfTag(int currentRow, int ifTab, string ifTagValue, int rowid)
        {
            // Builds If-tag values recursively, one list table per level starting at ifTab. Each
            // table row whose Dim and DomMem occur in ctx appends ':Text;Domain;Value' and
            // descends, and the last level calls AddIfTag. A level with no match appends an empty
            // ':' segment and descends.
            bool found = false;
            foreach (DataRow dr1 in listDimensions.Tables[ifTab].Rows)
            {
                string filter1 = "Dim='" + dr1[1] + "' and DomMem='" + dr1[2] + "'";
                // ToTable on the default view keeps the current RowFilter of ctx, so the lookup
                // only sees the rows left visible by the last filter set on it.
                DataView dvCtx = new DataView(club.Tables["ctx"].DefaultView.ToTable(), filter1, "", DataViewRowState.CurrentRows);
                if (dvCtx.Count > 0)
                {
                    found = true;
                    // ifTagValue keeps growing inside this loop, so a later match at the same
                    // level also carries the segment added by an earlier match.
                    ifTagValue = ifTagValue + ":" + dr1[0] + ";" + dr1[2] + ";" + dvCtx[0]["Value"];
                    if (listDimensions.Tables.Count == ifTab + 1)
                    {
                        AddIfTag(currentRow, ifTab, ifTagValue, rowid);
                    }
                    else if (listDimensions.Tables.Count > ifTab + 1)
                    {
                        FindIfTag(currentRow, ifTab + 1, ifTagValue, rowid);
                    }
                }
            }
            if (!found)
            {
                ifTagValue = ifTagValue + ":";
                if (listDimensions.Tables.Count == ifTab + 1)
                    AddIfTag(currentRow, ifTab, ifTagValue, rowid);
                else if (listDimensions.Tables.Count > ifTab + 1)
                    FindIfTag(currentRow, ifTab + 1, ifTagValue, rowid);
            }
        }

        public bool RunLoader(RunLoaderObject runload)
        {
            // Runs the whole load for the form of load.formDetails[0]. It builds the intermediate
            // XML from staging (when UseDb), from Excel-report CSV folders and from text files,
            // clubs it, loads the clubbed data, and then fills the workbook at runload.ExcelPath.
            // Returns false with ExcelLoaderErr set on any failure, and an exception is also
            // written to ErrorLog.
            bool ret = false;
            try
            {
                load = runload;

                formName = load.formDetails[0].FormName;

                #region Create Intermediate and ClubbIntermediate
                // The 'u' format gives 'yyyy-MM-dd HH:mm:ssZ'. The part before the space is the
                // reporting date, and FolderPath.repDate gets it without dashes.
                string dateCurrent = string.Format("{0:u}", runload.Date);
                string repreDate = dateCurrent.Split(' ')[0];//Current rep date

                new UserLog().Save("Run loader for form " + formName + " for date " + repreDate + " started", "Read Activity");
               
                //Create Intermediate file setting. Create intXML.xml
                load.worker.ReportProgress(0, "Creating Intermediate File");
                                
                FolderPath.repDate = repreDate.Replace("-", "");
                Intermediate inter = new Intermediate(new FolderPath().getPath("Intermediate", formName));
                // resetIntermediateXML starts the intermediate afresh, and the load stops if that
                // fails.
                if (inter.resetIntermediateXML() == false)
                    return false;

                FormDetails frmDetails = new FormDetails();
                // Stored in the field because GetFinalValue divides every written value by it.
                multiplier = frmDetails.GetMultiplier(formName);

                // With UseDb, each provider alias of the form writes its staging data into the
                // intermediate. The first failure returns its error text.
                if (load.UseDb)
                {
                    ProviderBAL provBL = new ProviderBAL();
                    List<string> providerAlias = provBL.GetAlias(formName);

                    foreach (string alias in providerAlias)
                    {
                        StagingData stg = new StagingData(formName, alias);

                        //New intermediate logic - Creating Intermediate from Staging
                        if (!stg.CreateIntermediateXml(load.Date, false, multiplier, runload.ExcelPath))
                        {
                            ExcelLoaderErr = stg.errorStr;
                            return false;
                        }
                    }

                    GC.Collect();
                    new UserLog().Save("DB-Intermediate activity successful", "Read Activity");
                }                
                //Reading Providers from Provider Collection one by one.
                ProviderBAL prov = new ProviderBAL();
                List<ProviderBO> startProvider = prov.GetProviderLists(formName);

                CSVWriter csv = new CSVWriter();//instance of CSVwriter that reads values.

                foreach (ProviderBO item in startProvider)
                {
                    // For EXCEL-REPORT providers, every file in DataSource\date\providerName
                    // except .xls and .xlsx files is read as CSV into the intermediate under the
                    // provider's name.
                    if (item.DataSource == "EXCEL-REPORT")//If data source in excel.
                    {
                        if (Directory.Exists(new FolderPath().getPath("DataSource",formName) + repreDate + "\\" + item.Name))//If date folder exists
                        {
                            DirectoryInfo di = new DirectoryInfo(new FolderPath().getPath("DataSource", formName) + repreDate + "\\" + item.Name);
                            FileInfo[] fi = di.GetFiles();//Get files in the date folder
                            foreach (FileInfo sourceFile in fi)
                            {
                                if (sourceFile.Extension.ToUpper() == ".XLS" || sourceFile.Extension.ToUpper() == ".XLSX")
                                {
                                }
                                else
                                {
                                    #region Read data from source csv files corresponding to a provider
                                    string[,] data = csv.GetDataValueFromCSV(sourceFile.FullName);
                                    //setting values in Intermediate
                                    inter = new Intermediate(new FolderPath().getPath("Intermediate", formName));

                                    if (inter.setIntermediateXML(item.Name, data, "", "", formName, "", true) == false)
                                    {
                                        ExcelLoaderErr = "Error in setting intermediate.xml for provider " + item.Name;
                                        return false;
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
                new UserLog().Save("Reading of excel-source files successful", "Read Activity");

                List<string> files = new List<string>();//stores text files of the date repDate

                //creating list of files to be read from checked directories.
                DirectoryInfo dirs = new DirectoryInfo(new FolderPath().getPath("DataSource", formName) + repreDate);
                if (dirs.Exists)
                {
                    FileInfo[] allFiles = dirs.GetFiles("*.*");

                    foreach (FileInfo file in allFiles)
                    {
                        files.Add(file.Name);
                    }

                }
                else
                {
                    new UserLog().Save("No uploaded files for date " + repreDate + " for form " + formName, "Read Activity");

                }

                string providerFileName = string.Empty;
                for (int StartP = 0; StartP < startProvider.Count; StartP++)
                {
                    // EXCEL-REPORT and DB providers were handled above. A file belongs to a
                    // provider when its name without the last two '_' parts equals the provider
                    // name, so 'AB_CD_T1_T2.txt' gives 'AB_CD'. Names with fewer than three parts
                    // give an empty name.
                    if (startProvider[StartP].DataSource == "EXCEL-REPORT" || startProvider[StartP].DataSource == "DB")
                        continue;
                    foreach (string fileName in files)
                    {
                        string[] seperateFilename = fileName.Split('_');
                        providerFileName = "";
                        for (int sepf = 0; sepf < seperateFilename.Length - 2; sepf++)
                        {
                            if (sepf == seperateFilename.Length - 3)
                                providerFileName += seperateFilename[sepf];
                            else
                                providerFileName = providerFileName + seperateFilename[sepf] + "_";
                        }

                        if (startProvider[StartP].Name == providerFileName)
                        {
                            string filePath = new FolderPath().getPath("DataSource", formName) + repreDate + "\\" + fileName;

                            //Read data from source csv files corresponding to a provider
                            ProviderData provData = new ProviderData(startProvider[StartP],formName,filePath);
                            if(provData.getData(true) == false)
                            {
                                ExcelLoaderErr = "Error in file " + providerFileName + " :" + provData.errorStr;
                                return false;
                            }

                            //setting values in Intermediate
                            //Code added on 24 May 2009
                            inter = new Intermediate(new FolderPath().getPath("Intermediate", formName));

                            // When the last part without its extension equals the second-to-last,
                            // as in 'AB_CD_T1_T1.txt', the data is stored without period dates.
                            // Otherwise only RCA2 stores it, with the last part as the to-date.
                            if (fileName.Split('_')[seperateFilename.Length - 1].Split('.')[0] == seperateFilename[seperateFilename.Length - 2])
                            {
                                if (inter.setIntermediateXML(startProvider[StartP].Name, provData.dataValue, "", "", formName, "", false) == false)
                                {
                                    ExcelLoaderErr = "Error in setting intermediate.xml for provider " + startProvider[StartP].Name;
                                    return false;
                                }
                            }
                            else
                            {
                                if (formName == "RCA2")
                                {
                                    string dtTo = fileName.Split('_')[seperateFilename.Length - 1].Split('.')[0];
                                    string dtFrom = "";
                                    // A to-date whose characters after the fourth are 0331 gets a
                                    // from-date made of its first four characters read as a
                                    // number, minus one, followed by 0401. For any other ending
                                    // dtFrom stays empty.
                                    if (dtTo.Substring(4, dtTo.Length - 4) == "0331")
                                    {
                                        dtFrom = (Convert.ToInt32(dtTo.Substring(0, 4)) - 1) + "0401";
                                    }
                                    //setting values in Intermediate
                                    if (inter.setIntermediateXML(startProvider[StartP].Name, provData.dataValue, dtFrom, dtTo, formName, "", false) == false)
                                    {
                                        ExcelLoaderErr = "Error in setting intermediate.xml for provider " + startProvider[StartP].Name;
                                        return false;
                                    }
                                }
                            }
                            //Code Ends here
                        }
                    }
                }
                new UserLog().Save("Reading of text-source files successful", "Read Activity");

                #endregion

                //Creating Club Intermediate
                load.worker.ReportProgress(25, "Creating Club-Intermediate File");

                //Forms - BASEL 2F || DBS || LCR
                ClubbedIntermediate clb = new ClubbedIntermediate(new FolderPath().getPath("ClubbedIntermediate",formName));
                // Clubs the intermediate into the clubbed XML that ReadClubbedXML loads next.
                clb.setClubbedIntermediateXML(formName);
                new UserLog().Save("Clubbing of files successful", "Clubbing Activity");
                //Read ClubbedXML completely and place values in memorySheet
                load.worker.ReportProgress(50, "Filling Data from Club-Intermediate File to RCA2 template");

                ReadClubbedXML(clb);

                // A clubbed set with at most one table counts as no data. The exception lands in
                // the catch below and the run returns false.
                if (club == null || club.Tables.Count <= 1)
                {
                    throw new Exception("No data present in data-repository for the date entered");
                }

                // lsCtrRatType must exist before filling because AddIfTag adds to it. The
                // counterparty tag list is built only for RCA2.
                lsCtrRatType = new List<string>();
                if (formName == "RCA2")
                    SetCounterPartyList();

                // Only a successful fill is logged as loading success. On failure ExcelLoaderErr
                // already holds the reason.
                if (ReadMainSheetDetails(runload.ExcelPath, runload.formDetails))
                {
                    ret = true;
                    new UserLog().Save("Loading successful", "Loading Activity");

                }
                else
                    ret = false;

            }
            catch (Exception ex)
            {
                ret = false;
                new ErrorLog().Save(ex);
                ExcelLoaderErr = ex.Message + "\n" + ex.StackTrace;
            }
            return ret;
        }
        //Separate the text provided.
        private void GetDimenSions(string item)
        {
            // Parses a spec of '|'-separated 'dimension~domain' pairs into a new objStruct,
            // removing the (dimSce), (dimSeg)/(dimseg) and (dom) markers. For example,
            // '(dimSce)A~(dom)B|(dimSeg)C~(dom)D' gives dimensions A, C and domains B, D. A pair
            // without '~' throws IndexOutOfRangeException.
            string[] values;
            objStruct = new DimenSions(0);
            foreach (string token in item.Split('|'))
            {
                values = token.Split('~');
                if (values[0].ToString().StartsWith("(dimSce)"))
                {
                    objStruct.dimension.Add(values[0].ToString().Replace("(dimSce)", ""));
                }
                else
                {
                    string tempParsingString = values[0].ToString(); ;
                    // A dimension that starts with 'If(' keeps only the text after its first ';'.
                    if (values[0].ToString().StartsWith("If(") == true)
                    {
                        tempParsingString = values[0].ToString().Substring(values[0].ToString().IndexOf(";") + 1);
                    }
                    //03-June-12 DimMem Parsing. dimSeg
                    objStruct.dimension.Add(tempParsingString.Replace("(dimSeg)", "").Replace("(dimseg)", ""));
                }
                objStruct.domain.Add(values[1].ToString().Replace("(dom)", ""));
            }
        }

        /* Reads the ClubbIntermediate.xml and gives the object of the Dataset
         */

        private void ReadClubbedXML(ClubbedIntermediate clb)
        {
            // Loads the clubbed DataSet into club. When it has data, adds the IsAdd column to Row,
            // which every later write sets to '1', and loads the counterparty XML. With no data it
            // returns early and RunLoader raises the error.
            club = clb.getClubbedIntermediateXML();

            if (club == null || club.Tables.Count <= 1)
                return;
            club.Tables["Row"].Columns.Add("IsAdd", typeof(string));

            FolderPath fp = new FolderPath();
            ctrParties = new DataSet();
            ctrParties.ReadXml(fp.getPath("CtrParties", load.formDetails[0].FormName));

        }

        private DataSet GetListitems(string item)
        {
#region "Reworked"


            // Parses an If spec into a DataSet with one table per ';;'-separated segment. Each
            // segment reads 'Name:texts;specs', where the comma lists of texts and specs pair up
            // by position and each spec becomes a Text/Dimension/Domain row. For example,
            // 'If(F:a,b;x~(dom)y,z~(dom)w)' gives table F with rows (a, x, y) and (b, z, w). Also
            // resets objStruct and the shared genDim/genDom pairs.
            dataset = new DataSet();
            int cnt = 0;

            // Drops the first three characters and the last one, which are the 'If(' prefix and
            // the closing bracket.
            item = item.Substring(3, item.Length - 4);
            string[] splitByIfAndThen = System.Text.RegularExpressions.Regex.Split(item, ";;");
            string[] splitted = new string[0];
            string[] splitResult = new string[splitByIfAndThen.Length];
            ArrayList lstDataTag = new ArrayList();
            string[] valueslist = new string[0];
            ArrayList tempDimensionList;
            ArrayList tempDomainList;
            int control = 0;//If the dimSegIsPresent

            objStruct = new DimenSions(0);
            genDim = new List<string>();
            genDom = new List<string>();

            DataRow dnew;

            for (int i = 0; i < splitByIfAndThen.Length; i++)//Now get and compare Parameters  
            {
                // Only the first two ':' parts are used: the table name and the text/spec lists. A
                // repeated table name makes Tables.Add throw DuplicateNameException.
                splitResult = splitByIfAndThen[i].Split(':');//Split dsT:...  
                dataset.Tables.Add(splitResult[0]);

                dataset.Tables[splitResult[0]].Columns.Add("Text");
                dataset.Tables[splitResult[0]].Columns.Add("Dimension");
                dataset.Tables[splitResult[0]].Columns.Add("Domain");

                // The part before the first ';' is the comma list of texts and the part after it
                // is the comma list of specs. A text list shorter than the spec list throws when a
                // row is built.
                string[] strDatValValues = splitResult[1].Split(';');
                valueslist = strDatValValues[0].Split(',');
                splitted = strDatValValues[1].Split(',');

                if (i == 0)//For firstdimsioanryparser
                {
                    for (int k = 0; k < splitted.Length; k++)
                    {
                        tempDimensionList = new ArrayList();
                        tempDomainList = new ArrayList();

                        //Anything has pipesymbol i.e. ctr|native
                        if (splitted[k].Contains("|"))
                        {
                            #region Initial Code            
                            //Instead of 1 step we want to add both

                            string[] tagged = splitted[k].Split('|');
                            // In the first segment, a spec with '|' splits into parts. All parts
                            // but the last are the common pairs placed in genDim/genDom, and they
                            // are added only until there are as many as a spec has leading parts,
                            // so they come from the first such spec. Only the last part becomes a
                            // table row, so 'a~(dom)b|c~(dom)d' adds pair (a, b) and row (text, c,
                            // d).
                            for (int p = 0; p < tagged.Length; p++)
                            {
                                string[] dimensionAndDomain = tagged[p].Split('~');

                                //As RemoveDimSegDimMem
                                if (dimensionAndDomain[0].Contains("(dimSeg)"))
                                {
                                    control = 1;
                                }
                                //POINT TO BE NOTED - To match it with the XML
                                //if Dimension is not segregated                                
                                if (p < tagged.Length - 1)
                                {
                                    if (genDim.Count < tagged.Length - 1)
                                    {
                                        genDim.Add(dimensionAndDomain[0].Replace("(dimSeg)", "").Replace("(dimSce)", "").Replace("(dimseg)", ""));
                                        genDom.Add(dimensionAndDomain[1].Replace("(dom)", ""));
                                    }
                                }
                                else
                                {
                                    tempDimensionList.Add(dimensionAndDomain[0].Replace("(dimSeg)", "").Replace("(dimSce)", "").Replace("(dimseg)", ""));
                                    tempDomainList.Add(dimensionAndDomain[1].Replace("(dom)", ""));
                                }
                            }                            
                            #endregion                            

                        }
                        else//Neither dimension nor I.T - In general case
                        {
                            string[] dimensionAndDomain = System.Text.RegularExpressions.Regex.Split(splitted[k], "~");
                            tempDimensionList.Add(dimensionAndDomain[0].Replace("(dimSeg)", "").Replace("(dimSce)", "").Replace("(dimseg)", ""));
                            tempDomainList.Add(dimensionAndDomain[1].Replace("(dom)", ""));
                        }

                        //DataTable split into <If Colid;1234><dimesnion><Domain>
                        for (int a = 0; a < tempDimensionList.Count; a++)
                        {
                            dnew = dataset.Tables[splitResult[0]].NewRow();
                            dnew[0] = valueslist[k];//We use SAME arrdatatag r since we make dataset POINT TALL
                            dnew[1] = tempDimensionList[a];
                            dnew[2] = tempDomainList[a];
                            dataset.Tables[splitResult[0]].Rows.Add(dnew);
                        }
                    }
                }
                else //For seconddimsioanryparser
                {
                    // Later segments keep every '|' part as a row, and all of them share the
                    // spec's text.
                    for (int k = 0; k < splitted.Length; k++)
                    {
                        tempDimensionList = new ArrayList();
                        tempDomainList = new ArrayList();
                        if (splitted[k].Contains("|") == true)
                        {
                            string[] tagged = splitted[k].Split('|');
                            for (int p = 0; p < tagged.Length; p++)
                            {
                                string[] dimensionAndDomain = tagged[p].Split('~');
                                //Removing Dimension Segregation
                                if (dimensionAndDomain[0].Contains("(dimSeg)"))
                                {
                                    control = 1;
                                }
                                tempDimensionList.Add(dimensionAndDomain[0].Replace("(dimSeg)", "").Replace("(dimSce)", "").Replace("(dimseg)", ""));
                                tempDomainList.Add(dimensionAndDomain[1].Replace("(dom)", ""));
                            }                           
                        }
                        else
                        {
                            string[] dimensionAndDomain = System.Text.RegularExpressions.Regex.Split(splitted[k], "~");
                            tempDimensionList.Add(dimensionAndDomain[0].Replace("(dimSeg)", "").Replace("(dimSce)", "").Replace("(dimseg)", ""));
                            tempDomainList.Add(dimensionAndDomain[1].Replace("(dom)", ""));
                        }
                        for (int q = 0; q < tempDimensionList.Count; q++)
                        {
                            dnew = dataset.Tables[splitResult[0]].NewRow();
                            dnew[0] = valueslist[k];//We use SAME arrdatatag r since we make dataset POINT TALL
                            dnew[1] = tempDimensionList[q];
                            dnew[2] = tempDomainList[q];
                            dataset.Tables[splitResult[0]].Rows.Add(dnew);
                        }
                    }
                }
            }

#endregion
            return dataset;

         
        }

        private DataTable SelectDistinct(DataTable SourceTable, params string[] FieldNames)
        {
            // Returns the distinct combinations of FieldNames in SourceTable. Rows are sorted on
            // those fields, and a row is copied only when it differs from the last copied one, so
            // equal rows sit next to each other and collapse into one. The first row always counts
            // as new because lastValues starts as nulls. Throws ArgumentNullException when no
            // field names are given.
            if (FieldNames == null || FieldNames.Length == 0) throw new ArgumentNullException("FieldNames");
            object[] lastValues = new object[FieldNames.Length];
            DataTable newTable = new DataTable();
            DataRow[] filteredRows = null;
            foreach (string fieldName in FieldNames)
                newTable.Columns.Add(fieldName, SourceTable.Columns[fieldName].DataType);
            filteredRows = SourceTable.Select("", String.Join(", ", FieldNames));
            foreach (DataRow currentRow in filteredRows)
            {
                if (!fieldValuesAreEqual(lastValues, currentRow, FieldNames))
                {
                    newTable.Rows.Add(createRowClone(currentRow, newTable.NewRow(), FieldNames));
                    setLastValues(lastValues, currentRow, FieldNames);
                }
            }
            return newTable;
        }

        private bool fieldValuesAreEqual(object[] lastValues, DataRow currentRow, string[] fieldNames)
        {
            // Compares field by field with Equals. A null entry means there is no previous row yet
            // and makes the result false.
            bool areEqual = true;
            for (int i = 0; i < fieldNames.Length; i++)
            {
                if (lastValues[i] == null || !lastValues[i].Equals(currentRow[fieldNames[i]]))
                {
                    areEqual = false;
                    break;
                }
            }
            return areEqual;
        }

        private DataRow createRowClone(DataRow sourceRow, DataRow newRow, string[] fieldNames)
        {
            // Copies only the named fields into newRow, which must already have those columns.
            foreach (string field in fieldNames)
                newRow[field] = sourceRow[field];
            return newRow;
        }

        private void setLastValues(object[] lastValues, DataRow sourceRow, string[] fieldNames)
        {
            // Remembers the fields of the row just copied, for the next comparison.
            for (int i = 0; i < fieldNames.Length; i++)
                lastValues[i] = sourceRow[fieldNames[i]];
        }

        private void RunMacro(object oApp, object[] oRunArgs)
        {
            // Late-bound call of the Run method on a COM application object. oRunArgs are passed
            // positionally, and Excel's Run takes the macro name first.
            oApp.GetType().InvokeMember("Run",
                    System.Reflection.BindingFlags.Default |
                    System.Reflection.BindingFlags.InvokeMethod,
                     null, oApp, oRunArgs);
        }

        private void AddColumnToMainSheet(ref DataTable dt, List<FormDetailsBO> frmDet)
        {
            // Row i takes frmDet[i].ToRun, so frmDet must follow MainSheet entry order and have no
            // more items than dt has rows. Rows beyond the list keep a null isEdit and are
            // skipped.
            dt.Columns.Add("isEdit");

            for (int i = 0; i < frmDet.Count; i++)
            {
                dt.Rows[i]["isEdit"] = frmDet[i].ToRun;
            }
        }

        private string GetFinalValue(string value)
        {
            // Scales a stored value for the sheet: it parses the value with DecimalFormatter,
            // divides it by multiplier and formats the result with two decimals. '1234567' with
            // multiplier 1000 gives 1234.567, written as '1234.57'. An empty string stays empty,
            // and a result whose integer part as text exceeds 13 characters gives an empty string.
            if (value == "")
                return "";
            else
            {
                decimal ret = decimal.Parse(value, new DecimalFormatter());

                ret = ret / multiplier;
                if (ret.ToString().Split('.')[0].Length > 13)
                {
                    return "";
                }// value is too big to be inserted
                return ret.ToString("#0.00");
            }
        }

        private void SetCounterPartyList()
        {
            // Collects the TagName of every Element in the domain mapped to
            // TransactionDetailsDimension into _ctrParty. The first matching Domain row is used,
            // and with no match, indexing the empty view throws.
            Domain domm = new Domain(formName);
            DataSet ds = domm.getDomainMapper(formName);

            ds.Tables["Domain"].DefaultView.RowFilter = "Dim='TransactionDetailsDimension'";

            int domainid = Convert.ToInt32(ds.Tables["Domain"].DefaultView[0]["Domain_Id"]);
            ds.Tables["Element"].DefaultView.RowFilter = "Domain_Id=" + domainid;

            _ctrParty = new List<string>();
            foreach (DataRowView drw in ds.Tables["Element"].DefaultView)
            {
                _ctrParty.Add(drw["TagName"].ToString());
            }
        }

        #endregion
    }
}
