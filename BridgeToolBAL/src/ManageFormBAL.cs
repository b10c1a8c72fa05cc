/*
 * Manages stored form definitions through Form, MasterList and FolderPath, keeps each form's
 * taxonomy files under a root folder, and reads form data from Excel workbooks. SaveForm copies
 * the taxonomy through SaveTaxonomyFiles before it writes or edits the form record. DeleteForm
 * removes the form's folder through DeleteTaxonomyFiles before it deletes the record. GetFormLists
 * maps stored rows into FormBO objects. GetChildForms and GetFormPrefix each start their own Excel
 * instance, read cells from the sheet named MainSheet, then release every COM object and end that
 * Excel process. Most public methods report failure by returning null or false and leaving a
 * message in errorStr.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml.Linq;
using Microsoft.Office.Interop.Excel;
using System.Data;

using BridgeTool.BO;
namespace BridgeTool.BAL
{
     /// <summary>
     /// Plain holder for one form's stored settings; GetFormLists fills it from a data row, and
     /// SaveForm and DeleteForm read from it.
     /// </summary>
     public class FormBO
    {
        private string _FormName;

       public string FormName
        {
            get { return _FormName; }
            set { _FormName = value; }
        }
        private int _FormId;

        public int FormId
        {
            get { return _FormId; }
            set { _FormId = value; }
        }
        private string _SchemeLoc;

        public string SchemeLoc
        {
            get { return _SchemeLoc; }
            set { _SchemeLoc = value; }
        }
        private string _TxnPrefix;

        public string TxnPrefix
        {
            get { return _TxnPrefix; }
            set { _TxnPrefix = value; }
        }
        private string _SegType;

        public string SegType 
        {
            get { return _SegType; }
            set { _SegType = value; }
        }
        /// <summary>
        /// SaveForm rounds this to two decimals before storing it, and GetFormLists sets it to 1
        /// when the stored value can't be read as a number.
        /// </summary>
        private double _Multiplier;

        public  double  Multiplier
        {
            get { return _Multiplier; }
            set { _Multiplier = value; }
        }
        private string _PeriodType; 

        public string PeriodType 
        {
            get { return _PeriodType; }
            set { _PeriodType = value; }
        }

        private string _FormRoot;

        public string FormRoot
        {
            get { return _FormRoot; }
            set { _FormRoot = value; }
        }

        private string _XbrlHeader;

        public string XbrlHeader
        {
            get { return _XbrlHeader; }
            set { _XbrlHeader = value; }
        }

        private string _XbrlPrefix;

        public string XbrlPrefix
        {
            get { return _XbrlPrefix; }
            set { _XbrlPrefix = value; }
        }
    }
    public class ManageFormBAL
    {
        /// <summary>
        /// Holds the message of the latest failure from this object's methods; it is not cleared on
        /// success, so it only means something right after a call returns null or false.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Reads the list stored under the "SegmentType" key. On any exception the error is logged,
        /// its message goes to errorStr and null is returned, so callers must check for null rather
        /// than for an empty list.
        /// </summary>
        public List<string> GetSegmentType()
        {
            try
            {
                MasterList m = new MasterList();
                return m.GetList("SegmentType");
            }
            catch (Exception exp)
            {
                errorStr = exp.Message;
                ErrorLog ExLog = new ErrorLog();
                ExLog.Save(exp);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GetSegmentType, for the "ReportingPeriodType" list.
        /// </summary>
        public List<string> GetPeriodType()
        {
            try
            {
                MasterList m = new MasterList();
                return m.GetList("ReportingPeriodType");
            }
            catch (Exception exp)
            {
                errorStr = exp.Message;
                ErrorLog ExLog = new ErrorLog();
                ExLog.Save(exp);
                return null;
            }
        }

        /// <summary>
        /// Adds or edits a form depending on mode, which must be exactly "Add" or "Edit"
        /// (case-sensitive); any other value does nothing and returns true. The schema path passed
        /// to the record is the relative "date\file" string returned by SaveTaxonomyFiles, not
        /// frm.SchemeLoc itself.
        /// </summary>
        public Boolean SaveForm(FormBO frm,string formName,string mode,Array ChildForm)
        {
            try
            {
                Form f = new Form(formName);
                 int i;
                string filepath;
                if (mode == "Add")
                {
                    // The new id is one more than the value GetMaxFormId returns for its argument.
                    i= f.GetMaxFormId("formName")+1;

                    // The taxonomy is copied before the record is written, so a failed copy leaves
                    // no new record behind.
                    filepath = SaveTaxonomyFiles(frm.SchemeLoc, formName);
                    if (filepath!=null)
                    {
                        if (!f.SaveFormDetails(frm.FormName, i, filepath, frm.TxnPrefix, frm.SegType,Math.Round(frm.Multiplier,2), frm.PeriodType,frm.FormRoot,frm.XbrlHeader,frm.XbrlPrefix, ChildForm))
                        {
                            errorStr = f.errorStr;
                            return false;
                        }
                    }
                    else
                    {
                        // SaveTaxonomyFiles keeps its exception message in a local, so errorStr
                        // takes whatever the Form object holds on this path.
                        errorStr = f.errorStr;
                        return false;
                    }
                }
                else if (mode == "Edit")
                {
                    // Stays empty when no new schema is given, so the else branch below passes an
                    // empty path to EditForm.
                    filepath = "";
                    if (frm.SchemeLoc != "")
                    {
                        // The new taxonomy is copied once first, so a failing copy leaves the old
                        // files in place.
                        if (SaveTaxonomyFiles(frm.SchemeLoc, formName) == null)
                        {
                            errorStr = f.errorStr;
                            return false;
                        }
                        // Deleting the whole Taxonomy folder also removes the copy just made,
                        // which is why SaveTaxonomyFiles runs a second time after this call.
                        if (DeleteTaxonomyFiles(frm.SchemeLoc, frm.FormName, "Taxonomy"))
                        {
                            // A null result from this copy stops the edit before EditForm.
                            filepath = SaveTaxonomyFiles(frm.SchemeLoc, formName);                       
                            if (filepath == null || !f.EditForm(frm.FormName, frm.FormId, frm.SegType, frm.PeriodType, filepath, frm.TxnPrefix, Math.Round(frm.Multiplier, 2), frm.XbrlHeader, frm.XbrlPrefix, ChildForm))
                            {
                                errorStr = f.errorStr;
                                return false;
                            }
                        }
                        else
                        {
                            errorStr = f.errorStr;
                            return false;
                        }
                    }
                    else
                    {
                        // With no new schema the taxonomy files are left untouched and only the
                        // record is edited.
                        if (!f.EditForm(frm.FormName, frm.FormId, frm.SegType, frm.PeriodType, filepath, frm.TxnPrefix, Math.Round(frm.Multiplier, 2), frm.XbrlHeader, frm.XbrlPrefix, ChildForm))
                        {
                            errorStr = f.errorStr;
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception exp)
            {
                // This also catches exceptions raised by GetLinkBase, which SaveTaxonomyFiles
                // calls outside its own try block.
                errorStr = exp.Message;
                ErrorLog ExLog = new ErrorLog();
                ExLog.Save(exp);
                return false;
            }
        }

        /// <summary>
        /// Opens FileName in a new Excel instance and returns the values of column C from row 4
        /// downward as a 1-based [rows, 1] object array, or null on any failure.
        /// </summary>
        public Array GetChildForms(string FileName)
        {
            string errorstring="";

            Array _Values = null;

            Worksheet worksheet=null;
            Range range=null;
            // Each COM object is kept in its own variable so the finally block can release all of
            // them, whether or not the read succeeded.
            Microsoft.Office.Interop.Excel.ApplicationClass ExcelObj = null;
            Microsoft.Office.Interop.Excel.Workbook book=null;
            Sheets sh=null;

            string userName1 = "";

            int x=0;
            int pid=0;
            int lastrow = 0;

            try
            {

                ExcelObj = new Microsoft.Office.Interop.Excel.ApplicationClass();
                ExcelObj.DisplayAlerts = false;
                ExcelObj.EnableEvents = false;

                // The workbook is only read here; nothing saves it, and its Excel process is ended
                // in the finally block.
                book = ExcelObj.Workbooks.Open(FileName, 0, false, 5, "", "", true,
                  XlPlatform.xlWindows, "\t", false, false, 0, true, null, null);


                // The process id of the Excel window is captured right after start-up so
                // KillProcess can end this instance later; if the open throws first, pid is still
                // 0 when it reaches KillProcess.
                x = CommonFunctions.GetWindowThreadProcessId(ExcelObj.Hwnd, ref pid);

                sh = book.Worksheets;
                worksheet = (Worksheet)sh["MainSheet"];

                Object m = Missing.Value;

                // The sheet password comes from the registry value under MyRegKeys.ExcelKey, with
                // a built-in fallback when that value is null.
                userName1 = CommonFunctions.GetRegistryValues(MyRegKeys.ExcelKey);
                if (userName1 == null) userName1 = "<excel-sheet-password>";

                worksheet.Visible = XlSheetVisibility.xlSheetVisible;
                worksheet.Select(m);
                // One row is read for each sheet beyond the first: with 5 sheets, lastrow is 4 and
                // the range below is C4:C7, four cells.
                lastrow = book.Sheets.Count-1;
                worksheet.Select(Missing.Value);
                worksheet.Unprotect((object)userName1);
                worksheet.EnableSelection = XlEnableSelection.xlUnlockedCells;
                range = worksheet.get_Range("c4", "c" + (lastrow+3));

                // Returns a 1-based two-dimensional object array. A single-cell range returns
                // a scalar instead, which is placed in a 1-based 1x1 array.
                object cellValue = range.Cells.get_Value(Missing.Value);
                if (cellValue is Array)
                {
                    _Values = (Array)cellValue;
                }
                else
                {
                    _Values = Array.CreateInstance(typeof(object), new int[] { 1, 1 }, new int[] { 1, 1 });
                    _Values.SetValue(cellValue, 1, 1);
                }
                
            }
            catch (System.Exception ex)
            {
                // The finally block still runs before null is returned, so Excel is released on
                // this path too.
                errorstring = ex.Message;
                return null;
            }
            finally
            {
                // Objects are released from the innermost one (the range) out to the application.
                // GC.Collect then runs so unreferenced wrappers can be collected before the
                // process is ended by its id.
                if (range != null) { Marshal.ReleaseComObject(range); range = null; }
                if (worksheet != null) { Marshal.ReleaseComObject(worksheet); worksheet = null; }
                if (sh != null) { Marshal.ReleaseComObject(sh); sh = null; }
                if (book != null) { Marshal.ReleaseComObject(book); book = null; }
                if (ExcelObj != null) { Marshal.ReleaseComObject(ExcelObj); ExcelObj = null; }
                GC.Collect();
                CommonFunctions.KillProcess(pid);
            }

            return _Values;
        }

        /// <summary>
        /// Uses the same Excel start-up, unprotect step and clean-up as GetChildForms, but reads
        /// the two cells BB1:BB2 of MainSheet and returns them as a 1-based [2, 1] array, or null
        /// on failure.
        /// </summary>
        public Array GetFormPrefix(string FileName)
        {
            string errorstring = "";

            Array _Values = null;

            Worksheet worksheet = null;
            Range range = null;
            Microsoft.Office.Interop.Excel.ApplicationClass ExcelObj = null;
            Microsoft.Office.Interop.Excel.Workbook book = null;
            Sheets sh = null;

            string userName1 = "";

            int x = 0;
            int pid = 0;
            int lastrow = 0;

            try
            {
                ExcelObj = new Microsoft.Office.Interop.Excel.ApplicationClass();
                ExcelObj.DisplayAlerts = false;
                ExcelObj.EnableEvents = false;

                book = ExcelObj.Workbooks.Open(FileName, 0, false, 5, "", "", true,
                  XlPlatform.xlWindows, "\t", false, false, 0, true, null, null);


                x = CommonFunctions.GetWindowThreadProcessId(ExcelObj.Hwnd, ref pid);

                sh = book.Worksheets;
                worksheet = (Worksheet)sh["MainSheet"];

                Object m = Missing.Value;

                userName1 = CommonFunctions.GetRegistryValues(MyRegKeys.ExcelKey);
                if (userName1 == null) userName1 = "<excel-sheet-password>";

                worksheet.Visible = XlSheetVisibility.xlSheetVisible;
                worksheet.Select(m);
                lastrow = book.Sheets.Count - 1;
                worksheet.Select(Missing.Value);
                worksheet.Unprotect((object)userName1);
                worksheet.EnableSelection = XlEnableSelection.xlUnlockedCells;
                range = worksheet.get_Range("BB1", "BB2");

                // A two-cell range always yields an array, so a direct cast is enough here and the
                // single-cell case handled in GetChildForms does not arise.
                _Values = (Array)range.Cells.get_Value(Missing.Value);

            }
            catch (System.Exception ex)
            {
                errorstring = ex.Message;
                return null;
            }
            finally
            {
                if (range != null) { Marshal.ReleaseComObject(range); range = null; }
                if (worksheet != null) { Marshal.ReleaseComObject(worksheet); worksheet = null; }
                if (sh != null) { Marshal.ReleaseComObject(sh); sh = null; }
                if (book != null) { Marshal.ReleaseComObject(book); book = null; }
                if (ExcelObj != null) { Marshal.ReleaseComObject(ExcelObj); ExcelObj = null; }
                GC.Collect();
                CommonFunctions.KillProcess(pid);
            }

            return _Values;
        }

        /// <summary>
        /// Copies a taxonomy schema and its linkbase files into root\FormName\Taxonomy\&lt;today as
        /// yyyy-MM-dd&gt;, first creating the form's DataSource, Exec, Maps and Taxonomy folders if
        /// they are missing. It returns the relative path "&lt;date&gt;\&lt;schema file name&gt;"
        /// that SaveForm stores, or null if any step inside the try fails. Example: Filepath
        /// "D:\in\abc.xsd" with FormName "F1" writes root\F1\Taxonomy\&lt;date&gt;\abc.xsd plus
        /// each linkbase, and returns "&lt;date&gt;\abc.xsd".
        /// </summary>
        public string SaveTaxonomyFiles(string Filepath,string FormName)
        {
            FolderPath f = new FolderPath();
            Form frm = new Form("");
            string path = f.GetRootPath();
            string aerr = "";
            string folder = Path.GetDirectoryName(Filepath);
            string sfile = Path.GetFileName(Filepath);
            // GetLinkBase runs before the try block, so an exception it raises reaches the caller
            // instead of turning into a null result.
            List<string> LinkBaseFiles = frm.GetLinkBase(Filepath);
            try
            {
                if (!Directory.Exists(path + "\\" + FormName))
                {
                    Directory.CreateDirectory(path + "\\" + FormName);
                }
                if (!Directory.Exists(path + "\\" + FormName + "\\DataSource"))
                {
                    Directory.CreateDirectory(path + "\\" + FormName + "\\DataSource");
                }
                if (!Directory.Exists(path + "\\" + FormName + "\\Exec"))
                {
                    Directory.CreateDirectory(path + "\\" + FormName + "\\Exec");
                }
                if (!Directory.Exists(path + "\\" + FormName + "\\Maps"))
                {
                    Directory.CreateDirectory(path + "\\" + FormName + "\\Maps");
                }
                if (!Directory.Exists(path + "\\" + FormName + "\\Taxonomy"))
                {
                    Directory.CreateDirectory(path + "\\" + FormName + "\\Taxonomy");
                }
                // The "u" format gives "yyyy-MM-dd HH:mm:ssZ"; keeping the part before the space
                // leaves only the date, so all saves made on one day share one folder.
                string _date = string.Format("{0:u}", DateTime.Today).Split(' ')[0];
                // An existing folder for today is deleted with its contents and then recreated, so
                // a second save on the same day replaces the earlier copy instead of mixing files.
                if (Directory.Exists(path + @"\" + FormName + @"\Taxonomy\" + _date))
                {
                    Directory.Delete(path + @"\" + FormName + @"\Taxonomy\" + _date, true);
                    Directory.CreateDirectory(path + @"\" + FormName + @"\Taxonomy\" + _date);
                }
                else
                {
                    Directory.CreateDirectory(path + @"\" + FormName + @"\Taxonomy\" + _date);
                }             
                
                // Loading with XDocument and saving again writes re-serialized XML, so a schema or
                // linkbase that is not well-formed XML makes the copy fail and return null.
                XDocument xdoc = XDocument.Load(Filepath);
                xdoc.Save(path + @"\" + FormName + @"\Taxonomy\" + _date + @"\" + sfile);

                for (int i = 0; i < LinkBaseFiles.Count; i++)
                {
                    // Linkbase names from GetLinkBase are read relative to the schema's own folder
                    // and saved under the same name beside the copied schema.
                    xdoc = XDocument.Load(folder + "\\" + LinkBaseFiles[i]);
                    xdoc.Save(path + @"\" + FormName + @"\Taxonomy\" + _date + @"\" + LinkBaseFiles[i]);
                }
                return _date + "\\" + sfile;
            }
            catch (Exception exp)
            {
                aerr = exp.Message;
                return null;
            }
        }

        /// <summary>
        /// Deletes root\FormName\folderName with its contents, or the whole root\FormName when
        /// folderName is empty. A missing folder counts as success, and an exception during the
        /// deletion returns false.
        /// </summary>
        public bool DeleteTaxonomyFiles(string Filepath, string FormName,string folderName)
        {
            FolderPath f = new FolderPath();
            string path = f.GetRootPath();
            string aerr = "";
            try
            {
                if (folderName == "")
                {
                    if (Directory.Exists(path + "\\" + FormName))
                    {
                        Directory.Delete(path + "\\" + FormName, true);
                    }
                }
                else
                {
                    if (Directory.Exists(path + "\\" + FormName + "\\" + folderName))
                    {
                        Directory.Delete(path + "\\" + FormName + "\\" + folderName, true);
                    }
                }

                return true;
            }
            catch (Exception exp)
            {
                aerr = exp.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns every stored form when formName is empty; otherwise it returns only rows whose
        /// Name equals formName, ignoring case. The result can be empty or hold several entries,
        /// and it is null after an exception.
        /// </summary>
        public List<FormBO> GetFormLists(string formName)
        {
            try
            {
                Form f = new Form("");
                DataSet D1 = f.getForms();

                bool nameMatches = true;

                List<FormBO> listbo = new List<FormBO>();

                FormBO frmbo;
                foreach (DataRow dr in D1.Tables[0].Rows)
                {
                    nameMatches = false;
                    if (formName == "")
                    {
                        nameMatches = true;
                    }
                    else
                    {
                        // Upper-casing both sides makes "form1" match a stored "FORM1".
                        if (Convert.ToString(dr["Name"]).ToUpper() == formName.ToUpper())
                        {
                            nameMatches = true;
                        }
                        else
                        {
                            nameMatches = false;
                        }
                    }

                    if (nameMatches)
                    {
                        frmbo = new FormBO();
                        frmbo.FormName = dr["Name"].ToString();
                        // Convert.ToInt16 throws for ids outside -32768..32767, which sends the
                        // whole call to the outer catch, so the method returns null instead of a
                        // partial list.
                        frmbo.FormId = Convert.ToInt16(dr["Id"]);
                        frmbo.SchemeLoc = dr["SchemaFileLoc"].ToString();
                        frmbo.TxnPrefix = dr["TaxonomyPrefix"].ToString();
                        frmbo.SegType = dr["SegmentType"].ToString();
                        try
                        {
                            frmbo.Multiplier = Convert.ToDouble(dr["Multiplier"].ToString());
                        }
                        catch 
                        {
                            frmbo.Multiplier = 1;
                        }
                        frmbo.PeriodType = dr["PeriodType"].ToString();
                        frmbo.FormRoot = dr["FormRoot"].ToString();
                        frmbo.XbrlHeader = dr["XbrlHeader"].ToString();
                        frmbo.XbrlPrefix = dr["XbrlPrefix"].ToString();
                        listbo.Add(frmbo);
                    }
                }
                return listbo;
            }
            catch (Exception exp)
            {
                errorStr = exp.Message;
                ErrorLog ExLog = new ErrorLog();
                ExLog.Save(exp);
                return null;
            }
        }

        /// <summary>
        /// Deletes the form's whole folder under the root path first, then the stored record; if
        /// the folder can't be deleted, the record is left untouched and false is returned.
        /// </summary>
        public Boolean DeleteForm(FormBO fo, string formName)
        {
            try
            {
                Form f = new Form(formName);
                bool fl = DeleteTaxonomyFiles(fo.SchemeLoc, formName, "");
                if (fl)
                {
                    if (!f.DeleteForm(fo.FormName, fo.SchemeLoc,fo.Multiplier))
                    {
                        errorStr = f.errorStr;
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // DeleteTaxonomyFiles keeps its exception message in a local, so errorStr
                    // takes the Form object's message here.
                    errorStr = f.errorStr;
                    return false;
                }
            }
            catch (Exception exp)
            {
                errorStr = exp.Message;
                ErrorLog ExLog = new ErrorLog();
                ExLog.Save(exp);
                return false;
            }
        }
    }
}
