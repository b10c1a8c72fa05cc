/*
 * Opens an Excel workbook through COM interop with alerts and events turned off, reads the names
 * of its worksheets other than one named "MainSheet", and returns them. A new Excel instance is
 * started for each call. Whatever the outcome, the workbook is closed without saving, its COM
 * objects are released and Excel is quit before a forced garbage collection.
 */
using System;
using System.Web;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace WebiDEAL.Models
{
    public class ClsExcelSheets
    {
        public String[] GetExcelSheetNames(string excelFile)
        {
            Application ObjApplication = new ApplicationClass();
            ObjApplication.DisplayAlerts = false;
            ObjApplication.EnableEvents = false;
            Microsoft.Office.Interop.Excel.Workbook ObjBook = null;
            Microsoft.Office.Interop.Excel.Sheets ObjSheets = null;
            try
            {
                ObjBook = ObjApplication.Workbooks.Open(excelFile, 2, false, 5, "", "",
                       true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", false,
                       false, 0, false, true, 0);
                ObjSheets = ObjBook.Worksheets;
                // The array is sized to every sheet, including any "MainSheet". When that sheet is
                // skipped, the last slot stays null: four sheets with one "MainSheet" give three
                // names and a trailing null.
                String[] worksheetname = new string[ObjSheets.Count];
                int count = 0;
                foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in ObjSheets)
                {
                    if (worksheet.Name != "MainSheet")
                    {
                        worksheetname[count] = worksheet.Name;
                        count = count + 1;
                    }
                }
                return worksheetname;
            }
            catch (Exception exce)
            {
                throw exce;
            }
            finally
            {
                // Runs on success and on failure, so the Excel instance started above is quit even
                // when opening the workbook throws.
                if (ObjBook != null)
                {
                    ObjBook.Close(false, excelFile, null);
                    Marshal.FinalReleaseComObject(ObjBook);
                }
                if (ObjSheets != null)
                {
                    Marshal.FinalReleaseComObject(ObjSheets);
                }
                if (ObjApplication != null)
                {
                    ObjApplication.Quit();
                    Marshal.FinalReleaseComObject(ObjApplication);
                }

                GC.Collect();

            }


        }
    }
}
