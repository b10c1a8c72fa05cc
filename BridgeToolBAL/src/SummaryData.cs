/*
 * Reads figures from an Excel workbook through Office interop and turns them into staging output.
 * Cell-mapped blocks become rows passed to Intermediate, column-mapped blocks become
 * pipe-delimited text files, and the column-wise path in ProcessExcel_Old builds comma-separated
 * value lists and calls CSVWriter once per block. Which sheets, blocks, cells and columns to read
 * comes from static configuration in DataProperty. ProcessExcel and ProcessExcel_Old each start
 * their own Excel instance in appObj and close it at the end of a run with Quit and a kill by
 * process id. Calculate reads formula cells from the currentwrkSheeet field, which
 * ProcessExcel_Old points at the current sheet before each block, and insertFigureValues cleans
 * the lists that Calculate fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Xml.Linq;
using BridgeTool.BO;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace BridgeTool.BAL
{
    /// <summary>
    /// Holds one workbook path plus the Excel objects of the run in progress. appObj, wrkBook,
    /// sheetObj, currentwrkSheeet and processid are instance fields shared by ProcessExcel,
    /// ConvertExcelToText and Calculate, so two runs started on the same instance at once would
    /// overwrite each other's Excel objects.
    /// </summary>
    public class SummaryData
    {
        #region Variables

        public static ExcelData exObj = null;
        /// <summary>
        /// Excel instance created at the start of ProcessExcel or ProcessExcel_Old.
        /// ConvertExcelToText calls Quit on it in its catch, so one of those two methods must have
        /// set it before ConvertExcelToText is reached.
        /// </summary>
        private ApplicationClass appObj = null;
        /// <summary>
        /// Sheet whose cells Calculate reads by row number and column letter. ProcessExcel_Old sets
        /// it to the block's sheet before any Calculate call. ConvertExcelToText has a parameter
        /// with the same name, and inside that method the parameter hides this field.
        /// </summary>
        private Worksheet currentwrkSheeet = null;
        /// <summary>
        /// Workbook opened from ExcelPath. Its Worksheets collection is kept in sheetObj, where
        /// ProcessExcel_Old looks sheets up by name.
        /// </summary>
        private Workbook wrkBook = null;
        private Sheets sheetObj = null;
        public string exlPath;
        /// <summary>
        /// Replaced by ProcessExcel_Old with a new object for every main block. It is given a
        /// Header line and one valArray slot per row-context element before writeCSV is called for
        /// that block.
        /// </summary>
        public static XBRLData obj_XBRLdata = null;
        /// <summary>
        /// Non-letter characters that Calculate keeps in a formula: the digits, the four arithmetic
        /// operators, parentheses, point and comma. Any other symbol is replaced by 0 before
        /// evaluation.
        /// </summary>
        private string allowed = "0123456789+-*/().,";
        /// <summary>
        /// Process id of the Excel instance started by ProcessExcel. It stays -1 until
        /// GetWindowThreadProcessId fills it through its ref argument, and it is then used to kill
        /// that process. ProcessExcel_Old keeps its own local id instead.
        /// </summary>
        int processid = -1;

        #endregion

        #region Getter Setter

        public string ExcelPath
        {

            get { return exlPath; }
            set { exlPath = value; }

        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the path. Excel is not started until a Process method runs. An exception
        /// here is logged and the object is still created.
        /// </summary>
        public SummaryData(string excelPath)
        {
            try
            {
                ExcelPath = excelPath;
            }
            catch (Exception ex)
            {
                ErrorLog objErr = new ErrorLog();
                objErr.Save(ex);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Opens the workbook, walks the configured sheets and their main blocks, and sends CELL
        /// blocks to Intermediate and COLUMN blocks to ConvertExcelToText. It returns false when an
        /// intermediate write reports failure or when any exception reaches the outer catch, which
        /// logs it after quitting Excel and killing its process.
        /// </summary>
        public bool ProcessExcel(string reportingDate, string ProviderName, string formName)
        {
            try
            {
                appObj = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // Alerts and events are turned off so that opening and reading the workbook does
                // not stop on dialog prompts or run workbook event code while no user is present.
                appObj.DisplayAlerts = false;
                appObj.EnableEvents = false;

                object misValue = System.Reflection.Missing.Value;

                appObj.DisplayAlerts = false;
                appObj.EnableEvents = false;

                Range cellRange = null;

                //Get the process id of the Interop Excel
                int id = CommonFunctions.GetWindowThreadProcessId(appObj.Hwnd, ref processid);
                // Parsed once here. Every FromDate and ToDate offset below is added to this date.
                // A string that does not parse throws into the outer catch, before any sheet is
                // read.
                DateTime reportingdate = Convert.ToDateTime(reportingDate);
                try
                {
                    // Opens the file for writing. An exception from Open is swallowed, so the run
                    // goes on with whatever wrkBook holds; a null workbook then fails at the
                    // Worksheets access and ends in the outer catch with a false result.
                    wrkBook = appObj.Workbooks.Open(ExcelPath, 2, false, 5, "", "", true,
                        Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, misValue,
                        false, false, 0, true, null, null);
                }
                catch (Exception exc)
                {
                    string strError;
                    strError = exc.Message;

                }
                sheetObj = wrkBook.Worksheets;

                string sheetNames = "";

                foreach (Worksheet xlSheetcoun in wrkBook.Worksheets)
                {
                    sheetNames = sheetNames + xlSheetcoun.Name + ",";
                }

                // Mapping configuration held in a static property. It must be loaded before this
                // call; if it is null, the Count access throws and the method returns false
                // through the outer catch.
                ExcelDataNew obj_ExcelData1 = DataProperty.obj_ExcelData1;

                string[] arrAvailableWorkSheet = sheetNames.Split(new char[] { ',' });

                // Each configured sheet is compared with every workbook sheet without regard to
                // case, so a configured name "summary" matches a sheet named "SUMMARY". Configured
                // sheets that are missing from the workbook are skipped silently.
                for (int i = 0; i < obj_ExcelData1.sheet.Count; i++)
                {
                    foreach (Worksheet xlSheet in wrkBook.Worksheets)
                    {
                        if (xlSheet.Name.ToUpper() == obj_ExcelData1.sheet[i].name.ToUpper())
                        {

                            // Blocks are handled in configuration order, and each block's type
                            // string must be exactly "CELL" or "COLUMN". Any other type does
                            // nothing.
                            for (int j = 0; j < obj_ExcelData1.sheet[i].mainBlock.Count; j++)
                            {
                                if (obj_ExcelData1.sheet[i].mainBlock[j].strType == "CELL")
                                {
                                    // Fresh list for each CELL block, so every Intermediate write
                                    // below receives only the rows of one block.
                                    List<StagingDataRow> rows = new List<StagingDataRow>();

                                    for (int m = 0; m < obj_ExcelData1.sheet[i].mainBlock[j].Rows.Count; m++)
                                    {
                                        // The try covers a single configured row. A bad date
                                        // offset, multiplier or cell value drops only that row,
                                        // and the rest of the block goes on.
                                        try
                                        {
                                            StagingDataRow row = new StagingDataRow();
                                            row.PrimaryElement = obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].PrimEle.ToString();
                                            // The offset has the form years:months:days and is
                                            // added to the reporting date in that order; an empty
                                            // part is skipped. With reporting date 31-03-2020 and
                                            // offset "-1::1", AddYears gives 31-03-2019 and
                                            // AddDays gives 01-04-2019. An offset with fewer than
                                            // two colons throws on arr[2] and drops the row.
                                            if (obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].FromDate.ToString() != "")
                                            {
                                                string fromDate = obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].FromDate.ToString();
                                                string[] arr = null;
                                                arr = fromDate.Split(':');
                                                DateTime fromDateValue = reportingdate;
                                                if (arr[0].ToString() != "") fromDateValue = fromDateValue.AddYears(Convert.ToInt32(arr[0].ToString()));
                                                if (arr[1].ToString() != "") fromDateValue = fromDateValue.AddMonths(Convert.ToInt32(arr[1].ToString()));
                                                if (arr[2].ToString() != "") fromDateValue = fromDateValue.AddDays(Convert.ToInt32(arr[2].ToString()));
                                                row.FromDate = fromDateValue.ToString("dd-MM-yyyy");
                                            }
                                            else
                                            {
                                                row.FromDate = "";
                                            }
                                            if (obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Todate.ToString() != "")
                                            {
                                                string toDate = obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Todate.ToString();
                                                string[] arr1 = null;
                                                arr1 = toDate.Split(':');
                                                DateTime toDateValue = reportingdate;
                                                if (arr1[0].ToString() != "") toDateValue = toDateValue.AddYears(Convert.ToInt32(arr1[0].ToString()));
                                                if (arr1[1].ToString() != "") toDateValue = toDateValue.AddMonths(Convert.ToInt32(arr1[1].ToString()));
                                                if (arr1[2].ToString() != "") toDateValue = toDateValue.AddDays(Convert.ToInt32(arr1[2].ToString()));
                                                row.ToDate = toDateValue.ToString("dd-MM-yyyy");
                                            }
                                            else
                                            {
                                                row.ToDate = "";
                                            }
                                            // Index of the row in the configuration, not the sheet
                                            // row number. Dropped rows leave gaps, so keeping rows
                                            // 0 and 2 gives rowid values 0 and 2.
                                            row.rowid = m;
                                            // An empty multiplier means a scale of 1. The same
                                            // value is converted to double for the product below.
                                            if (obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Muliplier.ToString() != "")
                                                row.Scale = Convert.ToDecimal(obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Muliplier);
                                            else
                                                row.Scale = 1;
                                            double multiplier = 1.0;
                                            multiplier = Convert.ToDouble(row.Scale);
                                            row.Unit = obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Unit.ToString();

                                            // Dimension/domain pairs are copied into the staging
                                            // row's own Dimdom list.
                                            foreach (DimensionDomain dom in obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Dimdom)
                                            {
                                                row.Dimdom.Add(dom);
                                            }

                                            string tempRow = obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Rowno;
                                            string tempCol = obj_ExcelData1.sheet[i].mainBlock[j].Rows[m].Colno;
                                            string trTagIndex = tempRow + "," + tempCol;
                                            // The address is the column text followed by the row
                                            // text, so Colno "C" and Rowno "12" read the single
                                            // cell C12.
                                            cellRange = xlSheet.get_Range(tempCol + tempRow, tempCol + tempRow);
                                            double mapValue = 0.0;
                                            bool boolean_value = false;
                                            // An empty cell adds no row at all, rather than adding
                                            // a zero.
                                            if (cellRange.Value != null)
                                            {
                                                // The cell value is cast straight to double, so only
                                                // numeric cells pass. A text or date cell throws,
                                                // and the per-row catch drops the row.
                                                mapValue = (double)cellRange.Value;
                                                boolean_value = true;
                                            }
                                            if (boolean_value == true)
                                            {
                                                // The stored value is the cell times the scale,
                                                // written in the current culture. A cell of 2.5 with
                                                // multiplier 1000 gives "2500".
                                                row.ActVal = Convert.ToString(mapValue * multiplier);
                                                rows.Add(row);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // Sets the static reporting date with its dashes removed
                                    // before the output path is looked up. "31-03-2020" becomes
                                    // "31032020".
                                    BridgeTool.BO.FolderPath.repDate = reportingDate.Replace("-", "");

                                    FolderPath obj_Path = new FolderPath();

                                    // One Intermediate write per CELL block, with the block's
                                    // whole row list. A false result ends the method at once with
                                    // false.
                                    Intermediate objX = new Intermediate(obj_Path.getPath("IntermediateExcel", formName));
                                    if (objX.WriteIntermediateXML(rows) == false)
                                    {
                                        return false;
                                    }
                                }
                                else if (obj_ExcelData1.sheet[i].mainBlock[j].strType == "COLUMN")
                                {
                                    // COLUMN blocks need the taxonomy label texts. The schema and
                                    // label linkbase file names come from FormDetails for the
                                    // form, and each is joined to the Taxonomy folder by plain
                                    // concatenation, so that folder path must end with a
                                    // separator.
                                    FolderPath obj_Path = new FolderPath();
                                    BridgeTool.BO.FormDetails details = new BridgeTool.BO.FormDetails();
                                    string schemaFileName;
                                    schemaFileName = details.GetSchemaFileName(formName);
                                    string schemaPath = obj_Path.getPath("Taxonomy", formName);
                                    string schemaFilePath = schemaPath + schemaFileName;

                                    string uri = "{http://www.w3.org/2001/XMLSchema}";
                                    // Both taxonomy files are loaded fresh for every COLUMN block.
                                    // A missing file throws into the outer catch.
                                    XDocument schemaFile = XDocument.Load(schemaFilePath);
                                    List<string> listOfElements = (from xele in schemaFile.Descendants(uri + "element") select xele.Attribute("name").Value.ToString()).ToList();

                                    //Taxonomy from Label base file.
                                    string lableLinkBase = details.GetLabLinkBaseName(formName);
                                    string labelLinkbase = schemaPath + lableLinkBase;
                                    string link = "{http://www.xbrl.org/2003/linkbase}";
                                    XDocument labelFile = XDocument.Load(labelLinkbase);

                                    List<string> collection = new List<string>();

                                    // Collects the content of every label element in the label
                                    // linkbase namespace. node.ToString() gives a text node's text
                                    // in its escaped XML form, and all spaces are removed, so a
                                    // label "Scheme A1" is stored as "SchemeA1". These strings
                                    // become the DynamicDomain list checked in ConvertExcelToText.
                                    foreach (var xele in labelFile.Descendants(link + "label"))
                                    {
                                        foreach (var node in xele.Nodes())
                                        {
                                            string nodeText = node.ToString();
                                            nodeText = nodeText.Replace(" ", "");
                                            collection.Add(nodeText);
                                        }
                                    }

                                    // Writes this block's text file. A failure inside is logged
                                    // there, and the loop then moves on to the next block.
                                    ConvertExcelToText(reportingDate, formName, xlSheet, obj_ExcelData1.sheet[i].mainBlock[j], collection);


                                }
                            }
                        }
                    }
                }


                // Quit closes the Excel application. The kill by the id read at the start then
                // ends the process, even if COM references would otherwise keep it running.
                appObj.Quit();
                CommonFunctions.KillProcess(processid);
                return true;
            }
            catch (Exception ex)
            {
                // The same cleanup is repeated on failure, so the Excel process does not stay open
                // after an error.
                appObj.Quit();
                CommonFunctions.KillProcess(processid);
                ErrorLog objErr = new ErrorLog();
                objErr.Save(ex);
                return false;
            }
        }


        /// <summary>
        /// Writes one pipe-delimited text file for a COLUMN block: a header line from headerrow,
        /// then one line per sheet row from startrow until the end symbol or the last used row.
        /// Cell values that match a dynamic domain label get a running number. It returns true
        /// after writing, and also when cols is empty, in which case no file is written.
        /// </summary>
        public bool ConvertExcelToText(string reportingDate, string formName, Worksheet currentwrkSheeet, BridgeTool.BO.ExcelMainBlock mainBlock, List<string> DynamicDomain)
        {
            try
            {
                string content = "";
                string rowStr = "";
                string headers = "";
                List<string> usedDomainValues = new List<string>();
                int startrowno = 0;
                // General obj/vars used in the function
                Range cellRange = null;
                DateTime _reportingDate = Convert.ToDateTime(reportingDate);
                string[] arrColHeaderPos = null;
                // The file name repeats the reporting date without dashes. textProvider "ABC" with
                // date "31-03-2020" gives "ABC_31032020_31032020.txt".
                string textProviderData = mainBlock.textProvider + "_" + reportingDate.Replace("-", "") + "_" + reportingDate.Replace("-", "") + ".txt";
                //Code to create a folder for the Text Data
                FolderPath obj_Path = new FolderPath();
                string path = obj_Path.getPath("DataSource", formName);
                string foldName = reportingDate;
                DirectoryInfo df = null;
                // One folder per reporting date under the DataSource path, created on first use.
                if (!System.IO.Directory.Exists(path + foldName))
                {
                    df = System.IO.Directory.CreateDirectory(path + foldName);
                }
                else
                {
                    df = new DirectoryInfo(path + foldName);
                }
                //code to create a text file for the text data
                if (System.IO.File.Exists(path + foldName + "\\" + textProviderData))
                {
                    // An older file is deleted first. The writer below opens with OpenOrCreate,
                    // which does not truncate, so a shorter new text would otherwise leave old
                    // bytes at the end.
                    System.IO.File.Delete(path + foldName + "\\" + textProviderData);
                }
                //Code to create a data in the text file
                string finalFolderPath = path + foldName + "\\";

                if (mainBlock.cols != "")
                {
                    //Intialize all the variables
                    FileStream fs = null;
                    TextWriter ws = null;
                    string mainDescription = "";

                    //Code to select Header values
                    arrColHeaderPos = mainBlock.cols.Split(new char[] { ',' });
                    // The header line takes the header-row cell of each listed column. With cols
                    // "A,C" and headerrow "5", it reads A5 and C5 and gives "Name|Amount". An
                    // empty cell leaves an empty field between the pipes.
                    for (int i = 0; i < arrColHeaderPos.Length; i++)
                    {
                        mainDescription = "";
                        object colValue = currentwrkSheeet.get_Range(arrColHeaderPos[i].ToString() + mainBlock.headerrow, Missing.Value).Value2;
                        //final code to compare and select the contents from Value2  
                        if (colValue != null)
                        {
                            mainDescription = colValue.ToString();
                        }

                        if (headers == "")
                            headers = mainDescription;
                        else
                            headers = headers + "|" + mainDescription;
                    }
                    // The header ends with a bare newline character, and data lines use the same
                    // separator.
                    headers += "\n";

                    //Code to select values
                    if (mainBlock.startrow != "")
                        startrowno = Convert.ToInt32(mainBlock.startrow);
                    // isBreak stops the row loop once the end symbol has been seen. isBreak1 marks
                    // that moment inside the current row.
                    bool isBreak = false;
                    bool isBreak1 = false;
                    string tempEsymbol = mainBlock.endsymbol;
                    usedDomainValues.Clear();

                    // The upper bound is the last row of the sheet's used range. The loop ends
                    // there or at the end symbol.
                    Range usedRange = currentwrkSheeet.UsedRange;
                    // With a used range that starts at row 3 and is 40 rows tall, the last row
                    // read is 42. An empty startrow leaves the start at 0.
                    for (int Rcount = startrowno; Rcount < usedRange.Row + usedRange.Rows.Count; Rcount++)
                    {
                        if (isBreak == false)
                        {
                            isBreak1 = false;
                            rowStr = "";
                            // Columns are read in the order given in cols, so the field order of
                            // each line follows that list.
                            for (int i = 0; i < arrColHeaderPos.Length; i++)
                            {
                                cellRange = currentwrkSheeet.get_Range(arrColHeaderPos[i].ToString() + Rcount, arrColHeaderPos[i].ToString() + Rcount);
                                mainDescription = "";
                                object colValue = currentwrkSheeet.get_Range(arrColHeaderPos[i].ToString() + Rcount, Missing.Value).Value2;
                                //final code to compare and select the contents from Value2 

                                if (colValue != null)
                                {
                                    mainDescription = colValue.ToString();
                                    // Very small numbers come back from Value2 in exponent form
                                    // such as "1E-05". For those, the displayed cell Text is used
                                    // instead, so the file holds the value as the sheet shows it.
                                    if (mainDescription.Contains("E-"))
                                    {
                                        mainDescription = currentwrkSheeet.get_Range(arrColHeaderPos[i].ToString() + Rcount, Missing.Value).Text.ToString();
                                    }
                                    mainDescription = ExcelMappingBAL.ReplaceXmlChars(mainDescription);
                                    // Cells that match a dynamic domain label get the same
                                    // normalisation that CheckForSchemeNameDimension applied for
                                    // the match: XML characters are replaced and double spaces are
                                    // collapsed.
                                    bool isSchemeDimension = CheckForSchemeNameDimension(mainDescription, DynamicDomain);
                                    if (isSchemeDimension)
                                    {
                                        mainDescription = DynamicDomainImplementation.ReplaceXmlChars(mainDescription);
                                        mainDescription = mainDescription.Replace("  ", " ");
                                    }
                                }

                                // Only the column named by endsymcol is compared, and only by
                                // exact string equality after the replacements above. A matching
                                // row is itself not written.
                                if (arrColHeaderPos[i] == mainBlock.endsymcol)
                                {
                                    if (mainDescription == tempEsymbol)
                                    {
                                        isBreak1 = true;
                                    }
                                }

                                if (isBreak1 != true)
                                {
                                    // A value is a dynamic domain member when the label list holds
                                    // it, without spaces, followed by 1. Each appearance gets the
                                    // lowest number not yet used in this file. The first "Scheme
                                    // A" is written as "Scheme A1" and the next one as "Scheme
                                    // A2". usedDomainValues stores the space-free form.
                                    if (DynamicDomain.Contains(mainDescription.Replace(" ", "") + Convert.ToString(1)))
                                    {
                                        // The search is capped at the sheet's total row count. In
                                        // practice it stops at the first free number, because both
                                        // branches below break.
                                        for (int domainIndex = 1; domainIndex < currentwrkSheeet.Rows.Count; domainIndex++)
                                        {
                                            if (!usedDomainValues.Contains(mainDescription.Replace(" ", "") + Convert.ToString(domainIndex)))
                                            {
                                                if (rowStr != "")
                                                {
                                                    string delimiter = "|";
                                                    string onlyDelimiters = "";
                                                    bool hasValues = true;
                                                    // Detects a row prefix made only of pipes, from one
                                                    // pipe up to cols count + 9 pipes. With three
                                                    // columns, rowStr is compared with "|" through a
                                                    // string of twelve pipes. Such a prefix already
                                                    // holds the separators, so the next value is
                                                    // appended without another pipe.
                                                    for (int p = 1; p < arrColHeaderPos.Length + 10; p++)
                                                    {
                                                        onlyDelimiters += delimiter;
                                                        if (rowStr == onlyDelimiters)
                                                        {
                                                            hasValues = false;
                                                            break;
                                                        }
                                                    }
                                                    if (hasValues)
                                                        rowStr = rowStr + "|" + mainDescription + Convert.ToString(domainIndex);
                                                    else
                                                        rowStr = rowStr + mainDescription + Convert.ToString(domainIndex);
                                                    usedDomainValues.Add(mainDescription.Replace(" ", "") + Convert.ToString(domainIndex));
                                                    break;
                                                }
                                                // Only the first column can find rowStr empty,
                                                // because an empty first value is stored as "|". A
                                                // numbered domain value therefore starts the line.
                                                rowStr = mainDescription + Convert.ToString(domainIndex);
                                                usedDomainValues.Add(mainDescription.Replace(" ", "") + Convert.ToString(domainIndex));
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For the first column the value starts the line. Later
                                        // columns go through the same pipe-only check as the
                                        // domain branch.
                                        if (rowStr == "")
                                            rowStr = mainDescription;
                                        else
                                        {
                                            string delimiter = "|";
                                            string onlyDelimiters = "";
                                            bool hasValues = true;
                                            for (int p = 1; p < arrColHeaderPos.Length + 10; p++)
                                            {
                                                onlyDelimiters += delimiter;
                                                if (rowStr == onlyDelimiters)
                                                {
                                                    hasValues = false;
                                                    break;
                                                }
                                            }
                                            // After a delimiter-only prefix, the last column or a
                                            // non-empty value is appended without a pipe. Earlier
                                            // empty columns still get a pipe.
                                            if (hasValues)
                                                rowStr = rowStr + "|" + mainDescription;
                                            else if (i == arrColHeaderPos.Length - 1 || mainDescription != "")
                                                rowStr = rowStr + mainDescription;
                                            else
                                                rowStr = rowStr + "|" + mainDescription;
                                        }
                                        // An empty first column is kept as "|", which stands for
                                        // an empty field plus its separator. Empty values in
                                        // columns A, B and C give "|", then "||", and the last
                                        // column adds nothing, so three empty fields are still
                                        // written.
                                        if (rowStr == "")
                                            rowStr = "|";
                                    }
                                }
                                else
                                {
                                    // The end-symbol row is dropped, and the outer loop stops on
                                    // its next pass.
                                    isBreak = true;
                                    rowStr = "";
                                    break;
                                }
                            }
                            // Every line that is not empty is followed by a newline character.
                            // Only the end-symbol row yields an empty line, so every row read
                            // before it is written, including rows whose cells are all empty.
                            if (content == "")
                            {
                                if (rowStr != "")
                                    content = rowStr;
                            }
                            else
                            {
                                if (rowStr != "")
                                    content = content + rowStr;
                            }
                            if (rowStr != "")
                                content = content + "\n";
                        }
                        else
                        {
                            break;
                        }
                    }

                    //Code to create a text file with the values inside the text file, so as to move into BusinessApplication
                    if ((finalFolderPath + textProviderData) != "")
                    {
                        // The header line comes first, then the data lines, into the file deleted
                        // above.
                        using (fs = new FileStream(finalFolderPath + textProviderData, FileMode.OpenOrCreate))
                        {
                            using (ws = new StreamWriter(fs))
                            {
                                ws.Write(headers);
                                ws.Write(content);
                                ws.Close();
                                fs.Close();
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // appObj and processid are the fields set by ProcessExcel, so a failure here quits
                // and kills the Excel instance that the calling ProcessExcel run is using.
                appObj.Quit();
                CommonFunctions.KillProcess(processid);
                ErrorLog objErr = new ErrorLog();
                objErr.Save(ex);
                return false;
            }
        }

        //Only For Colwise X.
        public bool ProcessExcel_Old(string reportingDate, string ProviderName, string formName)
        {
            // writeTemp holds the result of the latest writeCSV call. writeFailed records that any
            // call failed. Both feed the return value at the end.
            bool writeTemp = false;
            bool writeFailed = false;
            try
            {
                appObj = new Microsoft.Office.Interop.Excel.ApplicationClass();
                appObj.DisplayAlerts = false;
                appObj.EnableEvents = false;

                object misValue = System.Reflection.Missing.Value;

                appObj.DisplayAlerts = false;
                appObj.EnableEvents = false;

                int id = -1;
                // The process id goes into the local id here, not into the processid field, and
                // only this method's final kill uses it.
                int lngprocessid = CommonFunctions.GetWindowThreadProcessId(appObj.Hwnd, ref id);

                try
                {
                    wrkBook = appObj.Workbooks.Open(ExcelPath, 2, false, 5, "", "", true,
                        Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, misValue,
                        false, false, 0, true, null, null);
                }
                catch (Exception exc)
                {
                    string strError;
                    strError = exc.Message;

                }

                sheetObj = wrkBook.Worksheets;

                string sheetNames = "";
                // tempR, tempDim and c are reset to 0 per sheet and never changed in this method,
                // so only the first ignore list, the first row context and the first dimension
                // entry of each block are read.
                int tempR = 0;
                int tempPr = 0;
                int tempDim = 0;
                int tempCol = 0;
                int c = 0;

                bool isBreak = false;
                bool tempPass = false;
                string mapCode = "";
                string dimcount = "";
                CSVWriter csvw = new CSVWriter();

                foreach (Worksheet xlSheetcoun in wrkBook.Worksheets)
                {
                    sheetNames = sheetNames + xlSheetcoun.Name + ",";
                }

                // Column-wise configuration kept separately from the obj_ExcelData1 used by
                // ProcessExcel. It must be loaded before this call.
                ExcelData obj_ExcelData = DataProperty.obj_ExcelData;

                // The trailing comma leaves an empty last name, which no configured sheet name
                // matches unless that configured name is itself empty.
                string[] arrAvailableWorkSheet = sheetNames.Split(new char[] { ',' });

                for (int i = 0; i < obj_ExcelData.sheet.Count; i++)
                {
                    for (int j = 0; j < arrAvailableWorkSheet.Length; j++)
                    {
                        if (arrAvailableWorkSheet[j].ToUpper() == obj_ExcelData.sheet[i].name.ToUpper())
                        {
                            tempR = 0;
                            tempDim = 0;
                            tempPr = 0;
                            tempCol = 0;
                            c = 0;
                            for (int mainBlockcount = 0; mainBlockcount < obj_ExcelData.sheet[i].mainBlock.Count; mainBlockcount++)
                            {
                                //Code to Write into CSV File
                                obj_XBRLdata = new XBRLData();
                                // The block multiplier scales every value that Calculate produces
                                // for this block.
                                double multiplier = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].Multiplier;

                                //Code to add ignorelist(values navigated for skipping)
                                string columns = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_ignoreList[c].Columns;
                                // The column list is split here but not consulted further in this
                                // method. The row list below is what skips rows.
                                string[] arrIgnoreColumns = null;
                                if (columns != "")
                                {
                                    arrIgnoreColumns = columns.Split(new char[] { ',' });
                                }
                                // Ignore rows are matched as exact strings against row numbers, so
                                // "12,15" skips rows 12 and 15, but " 15" with a space skips
                                // nothing.
                                string rows = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_ignoreList[c].Rows;
                                string[] arrIgnoreRows = null;
                                if (rows != "")
                                {
                                    arrIgnoreRows = rows.Split(new char[] { ',' });
                                }

                                List<PrimElement> listPrimELEMLess = new List<PrimElement>();
                                List<string> arrColumnPrimaryKey = new List<string>();
                                string strprimaryKey = "";
                                // Builds the comma-separated key list from the block's primary
                                // list, then from the row context's primary elements. The
                                // duplicate check is a substring test on the joined string, so an
                                // ID that occurs inside an ID already listed is not added.
                                for (int primui = 0; primui < obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList.Count; primui++)
                                {
                                    arrColumnPrimaryKey.Add(obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList[primui].ID);
                                    if (!strprimaryKey.Contains(obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList[primui].ID))
                                        strprimaryKey = strprimaryKey + obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList[primui].ID + ",";
                                }
                                try
                                {
                                    // A PrimElem such as "P1:P2" adds each part. Any exception
                                    // ends this collection and keeps the keys gathered so far.
                                    for (int rowprimaryui = 0; rowprimaryui < obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext.Count; rowprimaryui++)
                                    {

                                        string primadding = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[rowprimaryui].PrimElem;
                                        if (primadding.Contains(':'))
                                        {
                                            string[] primarr = primadding.Split(new char[] { ':' });
                                            for (int primui = 0; primui < primarr.Length; primui++)
                                            {
                                                if (!strprimaryKey.Contains(primarr[primui]))
                                                    strprimaryKey = strprimaryKey + primarr[primui] + ",";
                                            }
                                        }
                                        else
                                            if (!strprimaryKey.Contains(primadding))
                                            strprimaryKey = strprimaryKey + primadding + ",";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string errorMessage;
                                    errorMessage = ex.Message;
                                }

                                if (strprimaryKey.Length > 0)
                                {
                                    strprimaryKey = strprimaryKey.TrimEnd(new char[] { ',' });
                                }
                                // The CSV header is the first dimension tag followed by the keys,
                                // e.g. "Dim1,P1,P2". The order of these keys fixes the column
                                // position that Calculate fills for each primary element.
                                string strHeader = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_DimList[tempDim].obj_typeElement[tempCol].Tag;

                                obj_XBRLdata.Header = strHeader + "," + strprimaryKey;

                                tempCol = 0;

                                // Both bounds are converted with Convert.ToInt32, so an empty or
                                // non-numeric value throws into the outer catch and ends the whole
                                // run with false.
                                int startrow = Convert.ToInt32(obj_ExcelData.sheet[i].mainBlock[mainBlockcount].startRow);
                                int endrow = Convert.ToInt32(obj_ExcelData.sheet[i].mainBlock[mainBlockcount].endRow);

                                // Sets the field that Calculate reads. The sheet is looked up by
                                // its configured name, so that name must match the sheet name in
                                // the workbook.
                                currentwrkSheeet = (Worksheet)sheetObj[obj_ExcelData.sheet[i].name];
                                object misValue1 = System.Reflection.Missing.Value;
                                currentwrkSheeet.Select(misValue1);

                                // One slot per row-context element. Slots that are never filled
                                // stay null.
                                int primelemcount = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement.Count;
                                obj_XBRLdata.valArray = new string[primelemcount];
                                tempPr = 0;

                                int appendValuesCount = 0;
                                try
                                {
                                    // With map codes, each element finds its row by a code in a
                                    // reference column. Without them, elements are matched to
                                    // sheet rows in order.
                                    bool isMapCodecheck = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].MapCodeCheck;
                                    Range excel_RefData;
                                    
                                    if (isMapCodecheck == true)
                                    {
                                        string mapcolumn = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].MapCodeColumn;

                                        // Reading a range of several cells gives a 1-based
                                        // two-dimensional array. When startrow equals endrow,
                                        // Value returns a single value, and the Array cast throws
                                        // into the catch at the end of the block.
                                        excel_RefData = currentwrkSheeet.get_Range(mapcolumn + startrow.ToString(), mapcolumn + endrow.ToString());
                                        Array valueArray_R = (Array)excel_RefData.Cells.Value;
                                        int mapElemCount = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement.Count;            //Row count
                                        // Each element searches the whole map column again. The
                                        // sheet rows can therefore appear in any order relative to
                                        // the elements, and a code that is not found skips the
                                        // element.
                                        for (int mapElemCnt = 0; mapElemCnt < mapElemCount; mapElemCnt++)
                                        {
                                            tempPass = false;
                                            int iMaprow = startrow;

                                            // tempPr rises once per pass, so it stays within the
                                            // element list here.
                                            if (obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement.Count > tempPr)
                                            {
                                                mapCode = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].MapCode;

                                                try
                                                {
                                                    // Value returns a 1-based array. iMaprow is counted
                                                    // alongside iMap, so a match at iMap 3 gives row
                                                    // startrow + 2. The loop runs while iMap is at most
                                                    // Length, so every cell of the range is
                                                    // compared.
                                                    for (int iMap = 1; iMap <= valueArray_R.Length; iMap++)
                                                    {
                                                        if (valueArray_R.GetValue(iMap, 1) != null)
                                                        {
                                                            if (valueArray_R.GetValue(iMap, 1).ToString() == mapCode)
                                                            {
                                                                tempPass = true;
                                                                break;
                                                            }
                                                        }
                                                        iMaprow++;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    string ss;
                                                    ss = ex.Message.ToString();
                                                }
                                            }
                                            if (tempPass == true)
                                            {
                                                string primary = "";
                                                bool isBreakwhileAppend = false;
                                                bool isBreakwhileAppendDim = false;
                                                try
                                                {
                                                    primary = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].PrimElem;
                                                    // A PrimElem longer than two characters names the
                                                    // element's own primary elements. A shorter one,
                                                    // such as an empty string, falls back to the block's
                                                    // primary list when a dimension applies.
                                                    if (primary.Length > 2)
                                                        isBreakwhileAppend = true;
                                                    string strTag = "";
                                                    string dimId = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].Tag;
                                                    string[] arrdimId = dimId.Split(new char[] { ',' });
                                                    string colPE = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].ColPE;
                                                    // Any non-empty entry in the comma-split Tag marks
                                                    // the element as dimensional, so ",,D3" counts and
                                                    // ",," does not. A ColPE of "nondim" in any letter
                                                    // case counts as well.
                                                    for (int dim = 0; dim < arrdimId.Length; dim++)
                                                    {
                                                        strTag = arrdimId[dim];
                                                        if (strTag == "")
                                                        {

                                                        }
                                                        else
                                                        {
                                                            isBreakwhileAppendDim = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!isBreakwhileAppendDim)
                                                        if (colPE.ToLower() == "nondim")
                                                            isBreakwhileAppendDim = true;
                                                }
                                                catch (Exception ex)
                                                {
                                                    string sss;
                                                    sss = ex.Message;
                                                }
                                                // An element with neither its own primary element
                                                // nor a dimension writes nothing, but tempPr still
                                                // moves on to the next element.
                                                if (isBreakwhileAppendDim || isBreakwhileAppend)
                                                {
                                                    // tot starts as the key list itself, and each
                                                    // Calculate call swaps one key for its value. With
                                                    // keys "P1,P2,P3" and only P2 computed as 500,
                                                    // insertFigureValues turns "P1,500,P3" into ",500,",
                                                    // and with Tag "D1" the stored line is "D1,,500,".
                                                    string tot = "";
                                                    dimcount = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].Tag + ",";
                                                    string[] arrprimaryKeyTag = strprimaryKey.Split(new char[] { ',' });

                                                    for (int primui = 0; primui < arrprimaryKeyTag.Length; primui++)
                                                    {

                                                        tot = tot + arrprimaryKeyTag[primui] + ",";
                                                    }
                                                    tot = tot.TrimEnd(new char[] { ',' });
                                                    if (isBreakwhileAppend)
                                                    {
                                                        //Getting PrimaryEle and Dimension.
                                                        //Check for : bcox there multi pri ele.
                                                        string strprimelemcur = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].PrimElem;
                                                        string strColumncur = "";
                                                        string strColumncur1 = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].ColPE;
                                                        string strColumncur2 = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].defaultCOL;
                                                        // The formula comes from ColPE, or from defaultCOL
                                                        // when ColPE is empty.
                                                        if (strColumncur1 != "")
                                                            strColumncur = strColumncur1;
                                                        else
                                                            strColumncur = strColumncur2;

                                                        strColumncur = strColumncur.Trim();

                                                        string[] strprimelemcur_arr = null;
                                                        string[] strColumncur_arr = null;
                                                        if (strprimelemcur.Contains(':'))
                                                        {
                                                            strprimelemcur_arr = strprimelemcur.Split(new char[] { ':' });
                                                        }

                                                        if (strColumncur.Contains(':'))
                                                        {
                                                            strColumncur_arr = strColumncur.Split(new char[] { ':' });
                                                        }

                                                        if (strprimelemcur_arr != null)
                                                        {
                                                            // Parts are paired by position. PrimElem "P1:P2"
                                                            // with ColPE "C:D" computes P1 from C and P2 from D.
                                                            // A formula without a colon is used for every part.
                                                            // More elements than formula parts throws into the
                                                            // block catch.
                                                            for (int k = 0; k < strprimelemcur_arr.Length; k++)
                                                            {
                                                                if (strColumncur_arr != null)
                                                                    tot = Calculate(strColumncur_arr[k], iMaprow, tot, strprimelemcur_arr[k], strprimaryKey, multiplier);
                                                                else
                                                                    tot = Calculate(strColumncur, iMaprow, tot, strprimelemcur_arr[k], strprimaryKey, multiplier);
                                                            }
                                                            tot = insertFigureValues(tot);
                                                            dimcount = dimcount + tot;

                                                            // Filled slots are packed from index 0 in the order
                                                            // values are produced, so a skipped element leaves
                                                            // no gap.
                                                            obj_XBRLdata.valArray[appendValuesCount] = dimcount;
                                                            appendValuesCount++;
                                                            tempPr = tempPr + 1;
                                                        }
                                                        else
                                                        {
                                                            tot = Calculate(strColumncur, iMaprow, tot, strprimelemcur, strprimaryKey, multiplier);
                                                            tot = insertFigureValues(tot);
                                                            dimcount = dimcount + tot;

                                                            obj_XBRLdata.valArray[appendValuesCount] = dimcount;
                                                            appendValuesCount++;
                                                            tempPr = tempPr + 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Every entry of the block's primary list is
                                                        // computed for this row with its own COL formula.
                                                        for (int prim = 0; prim < arrColumnPrimaryKey.Count; prim++)
                                                        {
                                                            string strprimelemcur = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList[prim].ID;
                                                            string strColumncur = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList[prim].COL;
                                                            tot = Calculate(strColumncur, iMaprow, tot, strprimelemcur, strprimaryKey, multiplier);
                                                        }
                                                        tot = insertFigureValues(tot);
                                                        dimcount = dimcount + tot;

                                                        obj_XBRLdata.valArray[appendValuesCount] = dimcount;

                                                        tempPr = tempPr + 1;
                                                        appendValuesCount++;
                                                    }
                                                }
                                                else
                                                    tempPr = tempPr + 1;
                                            }
                                            else
                                                tempPr = tempPr + 1;
                                        }
                                    }
                                    else
                                    {
                                        // Rows startrow through endrow, both included, are taken
                                        // in order. Ignored rows do not advance tempPr, so with
                                        // rows 10 to 14 and row 12 ignored, rows 10, 11, 13 and 14
                                        // use elements 0 to 3. More rows than elements throws into
                                        // the block catch.
                                        for (int ic = startrow; ic <= endrow; ic++)
                                        {
                                            isBreak = false;
                                            if (arrIgnoreRows != null)
                                            {
                                                for (int l = 0; l < arrIgnoreRows.Length; l++)
                                                {
                                                    if (arrIgnoreRows[l] == ic.ToString())
                                                    {
                                                        isBreak = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            // Cleared for each row, so a skipped row carries no
                                            // text over.
                                            dimcount = "";
                                            if (!isBreak)
                                            {
                                                string primary = "";
                                                bool isBreakwhileAppend = false;
                                                bool isBreakwhileAppendDim = false;
                                                try
                                                {
                                                    primary = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].PrimElem;
                                                    if (primary.Length > 2)
                                                        isBreakwhileAppend = true;
                                                    string strTag = "";
                                                    string dimId = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].Tag;
                                                    string[] arrdimId = dimId.Split(new char[] { ',' });
                                                    string colPE = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].ColPE;
                                                    for (int dim = 0; dim < arrdimId.Length; dim++)
                                                    {
                                                        strTag = arrdimId[dim];
                                                        if (strTag == "")
                                                        {
                                                        }
                                                        else
                                                        {
                                                            isBreakwhileAppendDim = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!isBreakwhileAppendDim)
                                                        if (colPE.ToLower() == "nondim")
                                                            isBreakwhileAppendDim = true;
                                                }
                                                catch (Exception ex)
                                                {
                                                    string sss;
                                                    sss = ex.Message;
                                                }
                                                if (isBreakwhileAppendDim || isBreakwhileAppend)
                                                {
                                                    string tot = "";
                                                    dimcount = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].Tag + ",";
                                                    string[] arrprimaryKeyTag = strprimaryKey.Split(new char[] { ',' });

                                                    for (int primui = 0; primui < arrprimaryKeyTag.Length; primui++)
                                                    {
                                                        tot = tot + arrprimaryKeyTag[primui] + ",";
                                                    }
                                                    tot = tot.TrimEnd(new char[] { ',' });

                                                    if (isBreakwhileAppend)
                                                    {
                                                        //Getting PrimaryEle and Dimension.
                                                        //Check for : bcox there multi pri ele.
                                                        string strprimelemcur = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].PrimElem;
                                                        string strColumncur = "";
                                                        string strColumncur1 = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].ColPE;
                                                        string strColumncur2 = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_RowContext[tempR].obj_typeElement[tempPr].defaultCOL;
                                                        if (strColumncur1 != "")
                                                            strColumncur = strColumncur1;
                                                        else
                                                            strColumncur = strColumncur2;

                                                        strColumncur = strColumncur.Trim();


                                                        string[] strprimelemcur_arr = null;
                                                        string[] strColumncur_arr = null;
                                                        if (strprimelemcur.Contains(':'))
                                                        {
                                                            strprimelemcur_arr = strprimelemcur.Split(new char[] { ':' });
                                                        }

                                                        if (strColumncur.Contains(':'))
                                                        {
                                                            strColumncur_arr = strColumncur.Split(new char[] { ':' });
                                                        }

                                                        if (strprimelemcur_arr != null)
                                                        {
                                                            for (int k = 0; k < strprimelemcur_arr.Length; k++)
                                                            {
                                                                if (strColumncur_arr != null)
                                                                    tot = Calculate(strColumncur_arr[k], ic, tot, strprimelemcur_arr[k], strprimaryKey, multiplier);
                                                                else
                                                                    tot = Calculate(strColumncur, ic, tot, strprimelemcur_arr[k], strprimaryKey, multiplier);
                                                            }
                                                            tot = insertFigureValues(tot);
                                                            dimcount = dimcount + tot;

                                                            obj_XBRLdata.valArray[appendValuesCount] = dimcount;
                                                            tempPr = tempPr + 1;
                                                            appendValuesCount++;
                                                        }
                                                        else
                                                        {
                                                            tot = Calculate(strColumncur, ic, tot, strprimelemcur, strprimaryKey, multiplier);
                                                            tot = insertFigureValues(tot);
                                                            dimcount = dimcount + tot;

                                                            obj_XBRLdata.valArray[appendValuesCount] = dimcount;
                                                            tempPr = tempPr + 1;
                                                            appendValuesCount++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int prim = 0; prim < arrColumnPrimaryKey.Count; prim++)
                                                        {
                                                            string strprimelemcur = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList[prim].ID;
                                                            string strColumncur = obj_ExcelData.sheet[i].mainBlock[mainBlockcount].obj_primaryList[prim].COL;
                                                            tot = Calculate(strColumncur, ic, tot, strprimelemcur, strprimaryKey, multiplier);
                                                        }
                                                        tot = insertFigureValues(tot);
                                                        dimcount = dimcount + tot;

                                                        obj_XBRLdata.valArray[appendValuesCount] = dimcount;
                                                        tempPr = tempPr + 1;
                                                        appendValuesCount++;
                                                    }
                                                }
                                                else
                                                    tempPr = tempPr + 1;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The message is dropped and the block's partial valArray
                                    // stays as it is. writeCSV below still runs for the block.
                                    string ss;
                                    ss = ex.Message.ToString() + "In the loop of appending";
                                }
                                // Called once for each main block of a matched sheet, even after
                                // the loop above stopped early. The name is the sheet name plus
                                // the 1-based block number, e.g. Summary_2.
                                writeTemp = csvw.writeCSV(obj_ExcelData.sheet[i].name + "_" + (mainBlockcount + 1), reportingDate, ProviderName, formName);
                                if (writeTemp)
                                {

                                }
                                else
                                {
                                    // Leaves only the block loop of this sheet. Later sheets are
                                    // still processed, but writeFailed keeps the result false.
                                    writeFailed = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // The final kill uses the local id read at the start.
                appObj.Quit();
                CommonFunctions.KillProcess(id);
            }
            catch (Exception ex)
            {
                // On failure the error is only logged and false is returned. Quit and kill run
                // only on the normal path above.
                ErrorLog objErr = new ErrorLog();
                objErr.Save(ex);
                return false;
            }
            // True only when the latest writeCSV succeeded and none failed. A workbook in which no
            // configured sheet is found leaves writeTemp false, so the result is false.
            if (writeTemp == true && !writeFailed)
                return true;
            else
                return false;
        }


        //formula=column or From ref /"Tag"
        //rRow: currentRow
        //tempPrimTag: PrimaryEle
        //primaryTagList:Primary Element List.
        //multiplier

        private string Calculate(string formula, int rRow, string appendFigureValues, string tempPrimTag, string primaryTagList, double multiplier)
        {
            // Turns a formula such as C+D into a number for row rRow, scales it, and writes it
            // into appendFigureValues at the position of tempPrimTag in primaryTagList. With
            // formula C-D at row 12, C12 = 300 and D12 empty, the expression is "300-0". If
            // Evaluate returns "300" and the multiplier is 1000, the list "P1,P2" with tag P2
            // becomes "P1,300000".
            string expression = "";
            string transformedValue = "";

            // The formula is read one character at a time. Digits are kept as they are, so a
            // constant such as 1000 survives as four digits.
            foreach (char c in formula)
            {
                string parsed = "";
                try
                {
                    double parsedNumber;
                    if (double.TryParse(Convert.ToString(c).Trim(), out parsedNumber))
                    {
                        expression += Convert.ToString(c).Trim();
                    }
                    else
                    {
                        parsed += Convert.ToString(c).Trim();
                        // Every letter is looked up as its own column, so a two-letter column such
                        // as AB reads cell A and then cell B, and the two values are written next
                        // to each other.
                        if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z'))
                        {
                            try
                            {
                                // Cells accepts the column letter directly. An empty cell or a
                                // failed read contributes 0, so one missing value does not void
                                // the formula.
                                Range objrange = (Range)currentwrkSheeet.Cells[rRow, parsed];
                                object b = objrange.get_Value();
                                if (b == null)
                                    expression += 0;
                                else
                                    expression += Convert.ToString(b).Trim();
                            }
                            catch (Exception ex)
                            {
                                string ssss = ex.Message;
                                expression += 0;
                            }
                        }
                        else
                        {
                            // A space trims to an empty string, which IndexOf finds at position 0,
                            // so spaces simply vanish. Any other symbol outside allowed becomes
                            // the digit 0, joined to its neighbours.
                            if (allowed.IndexOf(parsed) == -1) parsed = "0";
                            expression += parsed.Trim();
                        }
                    }
                }
                catch (Exception ex)
                {
                    string ssss = ex.Message;
                }
            }

            // The expression is evaluated as it stands if VerifyAllowed accepts it. Otherwise it
            // is first passed through zeroManipulation and checked again. If both checks fail,
            // transformedValue stays empty.
            if (Formulation.VerifyAllowed(expression))
            {
                transformedValue = Formulation.Evaluate(expression);
            }
            else
            {
                expression = Formulation.zeroManipulation(expression);
                if (Formulation.VerifyAllowed(expression))
                {
                    transformedValue = Formulation.Evaluate(expression);
                }
            }

            // With no result, the primary element's slot is emptied rather than left holding the
            // key name.
            if (transformedValue == "")
            {
                string[] arr = primaryTagList.Split(new char[] { ',' });
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] == tempPrimTag)
                    {
                        string[] arr1 = appendFigureValues.Split(new char[] { ',' });
                        // A slot is replaced only while it still holds the key name. A slot that
                        // is already filled is left alone, and the search goes on to later
                        // positions.
                        if (arr1[i] == tempPrimTag)
                        {
                            arr1[i] = transformedValue;
                            appendFigureValues = string.Join(",", arr1);
                            break;
                        }
                    }
                }
            }
            else
            {
                string scaledValue = "";
                string output = transformedValue;

                try
                {
                    // Scaling uses decimal arithmetic. A result that decimal.Parse cannot read
                    // leaves an empty value in the slot.
                    decimal outVal = decimal.Parse(output);
                    Decimal scale = Convert.ToDecimal(multiplier);
                    outVal = outVal * scale;
                    scaledValue = outVal.ToString();

                    // Only long results are rounded, and then to two places with banker's
                    // rounding. "0.1234567890123456" has 18 characters and becomes 0.12, while
                    // "12.345" stays as it is.
                    if (scaledValue.Length >= 18)
                        outVal = Decimal.Round(outVal, 2, MidpointRounding.ToEven);
                    scaledValue = outVal.ToString();
                }
                catch (Exception ex)
                {
                    string ss = ex.Message.ToString();
                    scaledValue = "";
                }

                // The same slot rule as above, here storing the scaled value.
                string[] arr = primaryTagList.Split(new char[] { ',' });
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] == tempPrimTag)
                    {
                        string[] arr1 = appendFigureValues.Split(new char[] { ',' });
                        if (arr1[i] == tempPrimTag)
                        {
                            arr1[i] = scaledValue;
                            appendFigureValues = string.Join(",", arr1);
                            break;
                        }
                    }
                }
            }
            return appendFigureValues;
        }

        /// <summary>
        /// Keeps the fields that parse as decimals and turns every other non-empty field into an
        /// empty field. Empty fields are kept. "10,abc,,20" gives "10,,,20". If there is no comma
        /// to remove, the catch returns an empty string.
        /// </summary>
        private string insertFigureValues(string appendFigureValues)
        {
            // Every field, kept or blanked, is followed by one comma, so once the final comma is
            // removed the output has as many fields as the input.
            string[] RFColFigures = appendFigureValues.Split(new char[] { ',' });
            try
            {
                //Code to remove figures except the numerals
                appendFigureValues = "";
                for (int md = 0; md < RFColFigures.Length; md++)
                {
                    decimal outvalue;
                    bool bnumber = Decimal.TryParse(RFColFigures[md], out outvalue);
                    if (bnumber == true)
                    {
                        appendFigureValues = appendFigureValues + RFColFigures[md] + ",";
                    }
                    else
                    {
                        if (RFColFigures[md] != "")
                        {
                            if (bnumber == false)
                            {
                                appendFigureValues = appendFigureValues + ",";
                            }
                        }
                        else
                            appendFigureValues = appendFigureValues + ",";
                    }
                }
                //Code to remove the last comma ","
                appendFigureValues = appendFigureValues.Remove(appendFigureValues.LastIndexOf(','), 1);
            }
            catch (Exception ex)
            {
                string errorMessage;
                errorMessage = ex.Message;
            }
            return appendFigureValues;
        }

        /// <summary>
        /// Converts a 1-based column number to its letters. 28 gives modulo 1, so B, then dividend
        /// 1 gives A, so "AB". 26 gives "Z". Zero or a negative number gives an empty string.
        /// </summary>
        public static string getColumName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }

        /// <summary>
        /// Inverse of getColumName. "AB" gives 2 + 1 × 26 = 28, and an empty string gives 0. It
        /// expects capital letters, since a lowercase letter counts 32 more than its capital.
        /// </summary>
        public static int GetColumnNumber(string name)
        {
            int number = 0;
            int pow = 1;
            for (int i = name.Length - 1; i >= 0; i--)
            {
                number += (name[i] - 'A' + 1) * pow;
                pow *= 26;
            }
            return number;
        }

        /// <summary>
        /// Applies the same normalisation that ConvertExcelToText uses, then looks for the
        /// space-free value followed by 1 in the label list. "Scheme  A" becomes "Scheme A" and is
        /// found if "SchemeA1" is listed.
        /// </summary>
        public static bool CheckForSchemeNameDimension(string Value, List<string> DYnDomain)
        {
            string MainDescr = Value;
            MainDescr = DynamicDomainImplementation.ReplaceXmlChars(MainDescr);
            MainDescr = MainDescr.Replace("  ", " ");
            if (DYnDomain.Contains(MainDescr.Replace(" ", "") + Convert.ToString(1)))
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
