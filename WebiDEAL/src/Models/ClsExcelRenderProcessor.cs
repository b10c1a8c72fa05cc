/*
 * Turns an XML instance document into a filled Excel report. FunPubRenderProcessar loads the XML
 * and turns each element that carries a contextRef into two records. It hands them to FillExcel,
 * which opens a template workbook through Excel interop and reads a mapping table from its
 * MainSheet. FillExcel looks up a value for each mapped cell with FunPubFindValue, which consumes
 * matching records from the shared list it receives by reference, then saves a timestamped copy.
 * Failures are written to a timestamped text file by FunPubWriteError, and a ClsExcelProc carries
 * back either that file's name or the saved workbook's name.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Stateless apart from its arguments; each FunPubRenderProcessar call starts and shuts down
    /// its own Excel instance.
    /// </summary>
    public class ClsExcelRenderProcessor
    {
        /// <summary>
        /// Win32 call that returns the window's thread id and writes the owning process id into
        /// lpdwProcessId; FillExcel uses it to learn which Excel process to kill afterwards.
        /// </summary>
        [DllImport("user32", EntryPoint = "GetWindowThreadProcessId")]
        public static extern int GetWindowThreadProcessId(int hwnd, ref int lpdwProcessId);

        /// <summary>
        /// Writes an error text file into StrPath, creating the folder if needed, and returns only
        /// the file name, not the full path.
        /// </summary>
        public string FunPubWriteError(string StrPath, string StrRportName, string StrMessage, string StrInnerException)
        {
            // The name is the report name plus a timestamp to the second, so two failures within
            // the same second share one name.
            string FileName = StrRportName + DateTime.Now.ToString("_dd_MMM_yyyy_hh_mm_ss") + ".txt";
            if (!Directory.Exists(StrPath))
            {
                Directory.CreateDirectory(StrPath);
            }
            StrPath = StrPath + "\\" + FileName;
            string[] data = new string[2]{StrMessage,StrInnerException};
            // The message and the detail text are written back to back with no separator, and an
            // existing file of the same name is overwritten.
            using (StreamWriter writetext = new StreamWriter(StrPath))
            {
                foreach (var item in data)
	            {
                    writetext.Write(item);
	            }
            }
            return FileName;
        }

        /// <summary>
        /// Entry point: never throws, because every failure is turned into an error file and a
        /// result with PropPubBlStatus false.
        /// </summary>
        public ClsExcelProc FunPubRenderProcessar(string StrInstancePath, string StrRenderExcelPath, string StrSaveExcelPath, string StrRportName)
        {
            try
            {
                XDocument XDocResult = null;
                try
                {
                    // Only a missing file gets this dedicated path; malformed XML or other load
                    // errors reach the outer catch instead.
                    XDocResult = XDocument.Load(StrInstancePath);
                }
                catch (FileNotFoundException file)
                {
                    // The detail text is the inner exception or a single space when there is none.
                    string FileName = FunPubWriteError(StrSaveExcelPath, StrRportName, file.Message, file.InnerException == null ? " " : file.InnerException.ToString());
                    return new ClsExcelProc
                    {
                        PropPubBlStatus = false,
                        PropPubStrMessage = FileName
                    };
                }

            // Looks only at the root element's direct children, so facts nested deeper are
            // ignored.
            IEnumerable<XElement> bManager = XDocResult.Elements().Elements().Where(p => p.Attribute("contextRef") != null);

            List<ClsRenderingVELDALIX> lstClsRenderingMF = new List<ClsRenderingVELDALIX>();
            // Count() and ElementAt() re-run the query on every pass; indexes line up because each
            // selected element has exactly one contextRef.
            for (int i = 0; i < bManager.Count(); i++)
            {
                ClsRenderingVELDALIX clsRenderingMF = new ClsRenderingVELDALIX();
                List<string> DimensionList = new List<string>();
                clsRenderingMF.PropPubStrContextRef = bManager.Attributes("contextRef").ToList()[i].Value;
                // Starting at index 2 skips the first token and the date token; for
                // "C_P1_Abc_12_Xy" this keeps ["Abc","Xy"], and an empty token from "__" also
                // passes IsAlphabetic.
                for (int j = 2; j < clsRenderingMF.PropPubStrContextRef.Split('_').Length; j++)
                {
                    if (IsAlphabetic(clsRenderingMF.PropPubStrContextRef.Split('_')[j]))
                    {
                        DimensionList.Add(clsRenderingMF.PropPubStrContextRef.Split('_')[j]);
                    }
                }
                // A contextRef with no underscore throws here, which ends in the outer catch and
                // an error file.
                clsRenderingMF.PropPubStrDate = clsRenderingMF.PropPubStrContextRef.Split('_')[1];
                clsRenderingMF.PropPubLstDimension = DimensionList;
                clsRenderingMF.PropPubStrValue = bManager.ElementAt(i).Value;
                clsRenderingMF.PropPubStrPrimaryElement = bManager.ElementAt(i).Name.LocalName;
                lstClsRenderingMF.Add(clsRenderingMF);
            }

            // Second pass adds a record for every element again, this time with every token from
            // index 1, date included and unfiltered; for the example above that is
            // ["P1","Abc","12","Xy"].
            for (int i = 0; i < bManager.Count(); i++)
            {
                ClsRenderingVELDALIX clsRenderingMF = new ClsRenderingVELDALIX();
                List<string> DimensionList = new List<string>();
                clsRenderingMF.PropPubStrContextRef = bManager.Attributes("contextRef").ToList()[i].Value;
                for (int j = 1; j < clsRenderingMF.PropPubStrContextRef.Split('_').Length; j++)
                {
                    DimensionList.Add(clsRenderingMF.PropPubStrContextRef.Split('_')[j]);
                }
                clsRenderingMF.PropPubStrDate = clsRenderingMF.PropPubStrContextRef.Split('_')[1];
                clsRenderingMF.PropPubLstDimension = DimensionList;
                clsRenderingMF.PropPubStrValue = bManager.ElementAt(i).Value;
                clsRenderingMF.PropPubStrPrimaryElement = bManager.ElementAt(i).Name.LocalName;
                lstClsRenderingMF.Add(clsRenderingMF);
            }
            // The list now holds two records per element, and FillExcel may remove entries from it
            // as it matches them.
            string ExcelFileName = FillExcel(lstClsRenderingMF, StrInstancePath, StrRenderExcelPath, StrSaveExcelPath, StrRportName);
            return new ClsExcelProc
            {
                PropPubBlStatus = true,
                PropPubStrMessage = ExcelFileName
            };
        }
            catch (Exception ex)
            {
            // Catches anything from FillExcel, including its wrapped exceptions, and logs the
            // message with the stack trace.
            string FileName = FunPubWriteError(StrSaveExcelPath, StrRportName, ex.Message, ex.StackTrace == null ? " " : ex.StackTrace);
            return new ClsExcelProc
            {
                PropPubBlStatus = false,
                PropPubStrMessage = FileName
            };
            }

        }

        /// <summary>
        /// Fills a copy of the template and returns the saved file name; any error is rethrown
        /// after Excel has been closed and its process killed.
        /// </summary>
        private string FillExcel(List<ClsRenderingVELDALIX> lstClsRenderingMF, string StrInstancePath, string StrRenderExcelPath, string StrSaveExcelPath, string StrRportName)
        {
            string StrTemplatePath = StrRenderExcelPath;
            string FileName = "";
            int processID = 0;
            Microsoft.Office.Interop.Excel.ApplicationClass application = null;
            Microsoft.Office.Interop.Excel.Workbook workbook = null;
            try
            {
                // Only first-pass records can have zero dimensions, because second-pass records
                // always contain at least the date token.
                List<string> filterDate = lstClsRenderingMF.Where(a => a.PropPubStrPrimaryElement == "ReportingDate" && a.PropPubLstDimension.Count == 0).Select(a => a.PropPubStrValue).Distinct().ToList();
                if (StrRportName == "FORMVIII" && filterDate.Count == 2)
                {
                    // Swaps in the two-date template by dropping the last character before the
                    // first dot and adding "2.xls", so "FORMVIII1.xls" becomes "FORMVIII2.xls".
                    StrTemplatePath = StrTemplatePath.Split('.')[0].Remove(StrRenderExcelPath.Split('.')[0].Length - 1,1) + "2.xls";
                }
                List<string> ExcelDate = new List<string>();
                // Each reporting date yields three header values in yyyyMMdd form: the date
                // itself, 28 days earlier and 13 days earlier, so two dates give six values.
                for (int d = 0; d < filterDate.Count; d++)
                {
                    ExcelDate.Add(filterDate[d].Replace("-", string.Empty));
                    // Parsing follows the current culture's date rules.
                    DateTime singleOutputDate = Convert.ToDateTime(filterDate[d].ToString());
                    ExcelDate.Add(singleOutputDate.AddDays(-28).ToString("yyyy-MM-dd").Replace("-", string.Empty));
                    ExcelDate.Add(singleOutputDate.AddDays(-13).ToString("yyyy-MM-dd").Replace("-", string.Empty));
                }
                application = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // The template opens editable; it is never saved in place, because SaveAs writes a
                // new file and Close discards changes.
                workbook = application.Workbooks.Open(StrTemplatePath, 0, false, 5,
                             "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows,
                             "\t", false, false, 0, true, null, null);
                // Only the process id written into processID is used; the returned thread id is
                // unused.
                int threadID = GetWindowThreadProcessId(application.Hwnd, ref processID);
                Worksheet xlUIWorksheet = workbook.Sheets["MainSheet"] as Worksheet;
                int i = 2;
                // Each MainSheet row from row 2 describes one mapped block; the loop stops at the
                // first row whose column C is empty.
                while (xlUIWorksheet.get_Range("C" + i).Value2 != null)
                {
                    // Column A names the target sheet; D holds the column that lists element names
                    // for "Y" orientation.
                    string strDefSheet = xlUIWorksheet.get_Range("A" + i).Value2.ToNullString();
                    string strDefSheetColumn = xlUIWorksheet.get_Range("D" + i).Value2.ToNullString();
                    int intDefSheetColumnNo = strDefSheetColumn.Asc();
                    // Column C holds the row that lists element names for "X" orientation; it must
                    // parse as an integer or the whole render fails.
                    int intDefSheetRow = Int32.Parse(xlUIWorksheet.get_Range("C" + i).Value2.ToNullString());
                    // N gives dimension header columns or rows, O gives "row|column" for the date
                    // header, Q switches date writing on with "1", P gives a fixed "row|column"
                    // dimension cell, and B gives the orientation.
                    string strSheetColumn = xlUIWorksheet.get_Range("N" + i).Value2.ToNullString();
                    string strSheetColumnAppend = xlUIWorksheet.get_Range("O" + i).Value2.ToNullString();
                    string strDateAppend = xlUIWorksheet.get_Range("Q" + i).Value2.ToNullString();
                    string strRowAppend = xlUIWorksheet.get_Range("P" + i).Value2.ToNullString();
                    string strOrientation = xlUIWorksheet.get_Range("B" + i).Value2.ToNullString();
                    List<string> LstDimension = new List<string>();
                    string strDimenStartColumn = xlUIWorksheet.get_Range("F" + i).Value2.ToNullString();
                    int intDimenStartColumnNo = strDimenStartColumn.Asc();
                    int intDimenStartRow = Int32.Parse(xlUIWorksheet.get_Range("H" + i).Value2.ToNullString());
                    string strDimenEndColumn = xlUIWorksheet.get_Range("G" + i).Value2.ToNullString();
                    int intDimenEndColumnNo = strDimenEndColumn.Asc();
                    string strDimenEndRow = xlUIWorksheet.get_Range("I" + i).Value2.ToNullString();
                    int intDimenEndRow = Int32.Parse(strDimenEndRow);
                    /*******FORM APPEND***************/
                    string strGetFormAppend = xlUIWorksheet.get_Range("M" + i).Value2.ToNullString();
                    /*******FORM APPEND***************/

                    string strDivisor = xlUIWorksheet.get_Range("S" + i).Value2.ToNullString();

                    // An unknown sheet name leaves the cast null, and the next call throws.
                    Worksheet xlTempWorksheet = workbook.Sheets[strDefSheet] as Worksheet;
                    xlTempWorksheet.Activate();

                    // Dates go across one row, one column per ExcelDate entry; for O = "5|C" they
                    // fill row 5 from column C onward.
                    if (ExcelDate.Count > 0 && strDateAppend == "1")
                    {
                        int intDateRow = Int32.Parse(strSheetColumnAppend.Split('|')[0]);
                        int intDateColumnNo = strSheetColumnAppend.Split('|')[1].Asc();

                        for (int j = 0; j < ExcelDate.Count; j++)
                        {
                            Microsoft.Office.Interop.Excel.Range xlMasterRange = (Microsoft.Office.Interop.Excel.Range)xlTempWorksheet.Cells[intDateRow, ((intDateColumnNo) + j).Chr()];
                            xlMasterRange.Value2 = ExcelDate[j].ToString();
                        }
                    }
                    // Walks the block column by column; Asc and Chr convert between column letters
                    // and the loop's integers.
                    for (int j = intDimenStartColumnNo; j <= intDimenEndColumnNo; j++)
                    {
                        for (int k = intDimenStartRow; k <= intDimenEndRow; k++)
                        {
                            string strSiglePrimaryElement = "";

                            // "Y" reads the element name from column D on the current row; "X"
                            // reads it from row C in the current column; any other value leaves it
                            // empty so every cell is skipped.
                            if (strOrientation == "Y")
                            {
                                strSiglePrimaryElement = xlTempWorksheet.get_Range(strDefSheetColumn + k).Value2.ToNullString();
                            }
                            else if (strOrientation == "X")
                            {
                                strSiglePrimaryElement = xlTempWorksheet.get_Range(j.Chr() + intDefSheetRow).Value2.ToNullString();
                            }
                            // Cells with no element name are left untouched.
                            if (strSiglePrimaryElement == "" || strSiglePrimaryElement == null)
                            {
                                continue;
                            }

                            List<string> LstDimensionValues = new List<string>();
                            // The P cell is added as it stands, without the FunPubGetDomain
                            // cleanup used for the N headers.
                            if (strRowAppend != null && strRowAppend != "")
                            {
                                int intRowAppend = Int32.Parse(strRowAppend.Split('|')[0]);
                                string strColumnAppend = strRowAppend.Split('|')[1];
                                String stDimension11 = xlTempWorksheet.get_Range(strColumnAppend + intRowAppend).Value2.ToNullString();
                                LstDimensionValues.Add(stDimension11);
                            }
                            //Col Dimension 1------------
                            if (strSheetColumn != null && strSheetColumn != "")
                            {
                                // Several header references separated by '|' each contribute one
                                // dimension value, in order.
                                if (strSheetColumn.Contains('|'))
                                {
                                    for (int l = 0; l < strSheetColumn.Split('|').Length; l++)
                                    {
                                        // Letters mean a column read on the current row; anything
                                        // else is taken as a row number read in the current
                                        // column.
                                        if (IsAlphabetic(strSheetColumn.Split('|')[l]))
                                        {
                                            String stDimension = xlTempWorksheet.get_Range(strSheetColumn.Split('|')[l] + k).Value2.ToNullString();
                                            if (stDimension != null)
                                            {
                                                stDimension = FunPubGetDomain(stDimension);
                                                LstDimensionValues.Add(stDimension);
                                            }
                                        }
                                        else
                                        {
                                            String stDimension = xlTempWorksheet.get_Range(j.Chr() + strSheetColumn.Split('|')[l]).Value2.ToNullString();
                                            if (stDimension != null)
                                            {
                                                stDimension = FunPubGetDomain(stDimension);
                                                LstDimensionValues.Add(stDimension);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (IsAlphabetic(strSheetColumn))
                                    {
                                        String stDimension = xlTempWorksheet.get_Range(strSheetColumn + k).Value2.ToNullString();
                                        if (stDimension != null)
                                        {
                                            stDimension = FunPubGetDomain(stDimension);
                                            LstDimensionValues.Add(stDimension);
                                        }
                                    }
                                    else
                                    {
                                        String stDimension = xlTempWorksheet.get_Range(j.Chr() + strSheetColumn).Value2.ToNullString();
                                        if (stDimension != null)
                                        {
                                            stDimension = FunPubGetDomain(stDimension);
                                            LstDimensionValues.Add(stDimension);
                                        }
                                    }
                                }
                            }
                            string value;
                            // A "#Label" dimension marks a heading cell, which is never looked up
                            // or written.
                            if (LstDimensionValues.Exists(p => p.Contains("#Label")))
                            {
                                value = "";
                            }
                            else
                            {
                                // Passing the list by reference lets a match remove its record so
                                // later cells cannot reuse it.
                                value = FunPubFindValue(ref lstClsRenderingMF, strSiglePrimaryElement, LstDimensionValues);
                            }


                            // Empty results leave the template's existing cell content in place.
                            if (value != null && value != "")
                            {
                                Microsoft.Office.Interop.Excel.Range xlMasterRange = (Microsoft.Office.Interop.Excel.Range)xlTempWorksheet.Cells[k, (j.Chr())];
                                // Column S names a per-row divisor cell; an empty divisor cell
                                // divides by 1, and a zero divisor throws.
                                if (strDivisor != null && strDivisor != "")
                                {
                                    string intdevi = xlTempWorksheet.get_Range(strDivisor + k).Value2.ToNullString();
                                    if (intdevi != null && IsNumeric(value))
                                    {
                                        // For example "1500" with a divisor cell of "1000" writes
                                        // 1.5; non-numeric values are written unchanged.
                                        xlMasterRange.Value2 = Convert.ToDecimal(value) / Int32.Parse(intdevi != "" ? intdevi : "1");
                                    }
                                    else
                                    {
                                        xlMasterRange.Value2 = value;
                                    }

                                }
                                else
                                {
                                    // Without a per-row divisor, column M gives one divisor for
                                    // the whole block; it must parse as an integer.
                                    if (strGetFormAppend != null && strGetFormAppend != "")
                                    {
                                        if (IsNumeric(value))
                                        {
                                            xlMasterRange.Value2 = Convert.ToDecimal(value) / Int32.Parse(strGetFormAppend);
                                        }
                                        else
                                        {
                                            xlMasterRange.Value2 = value;
                                        }

                                    }
                                    else
                                    {
                                        xlMasterRange.Value2 = value;
                                    }
                                }


                            }
                        }
                    }
                    i++;
                }

                string StrDestPath = StrSaveExcelPath;
                // The output name follows the same timestamp pattern as error files, with an .xls
                // extension.
                FileName = StrRportName + DateTime.Now.ToString("_dd_MMM_yyyy_hh_mm_ss") + ".xls";
                workbook.SaveAs(StrDestPath + "/" + FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing);
                return FileName;
            }
            catch (Exception EX)
            {
                // Wraps the failure with a prefixed message; FunPubRenderProcessar turns it into
                // an error file.
                throw new Exception("Error In Excel Report" + EX.Message, EX.InnerException);
            }
            finally
            {
                // Runs on success and failure alike so no workbook or Excel instance stays open.
                if (workbook != null)
                {
                    workbook.Close(false, Type.Missing, Type.Missing);
                    Marshal.ReleaseComObject(workbook);
                    workbook = null;

                }
                if (application != null)
                {
                    application.Quit();
                    Marshal.ReleaseComObject(application);
                    application = null;
                }
                // Force-kills the Excel process in case Quit and the COM release did not end it.
                KillProcess(processID);
            }
        }

        /// <summary>
        /// Accepts optional surrounding spaces, an optional minus sign, digits and an optional
        /// fraction: "-12.5" passes, ".5" and "1e3" do not.
        /// </summary>
        public static bool IsNumeric(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^\s*\-?\d+(\.\d+)?\s*$");
        }
        /// <summary>
        /// Cleans a header cell into a dimension name: each '|' part keeps the text after its first
        /// '~', with "(dom)" removed and trimmed.
        /// </summary>
        private string FunPubGetDomain(string Dimension1)
        {
            string Dimension = "";
            if (Dimension1 != "")
            {
                if (Dimension1.Contains('|'))
                {
                    string[] arrMember = Dimension1.Split('|');
                    for (int i = 0; i < arrMember.Length; i++)
                    {
                        // For "a~X(dom)|b~Y" this builds "X|Y|"; a part without '~' throws
                        // IndexOutOfRangeException.
                        Dimension = Dimension + arrMember[i].Split('~')[1].Replace("(dom)", " ").Trim() + "|";
                    }
                    // Removes the trailing '|' added by the last part.
                    Dimension = Dimension.Remove(Dimension.Length - 1);
                }
                else if (Dimension1.Contains('~'))
                {
                    // A single "a~Z(dom)" gives "Z"; text with neither '|' nor '~' is returned as
                    // is.
                    Dimension = Dimension1.Split('~')[1].Replace("(dom)", " ").Trim();
                }
                else
                {
                    Dimension = Dimension1;
                }
            }
            return Dimension;
        }

        /// <summary>
        /// Returns the value for an element name and dimension list, or "" when nothing matches or
        /// any error occurs.
        /// </summary>
        private string FunPubFindValue(ref List<ClsRenderingVELDALIX> lstClsRenderingMF, string PriElement, List<string> LstDimension)
        {
            ClsRenderingVELDALIX ObjResult;
            try
            {
                if (LstDimension.Count == 0)
                {
                    // With no dimensions the first record with that name wins and is not removed;
                    // if there is none, the null result throws and the catch returns "".
                    ObjResult = lstClsRenderingMF.Find(p => p.PropPubStrPrimaryElement == PriElement);
                    if (ObjResult.PropPubStrValue != null && ObjResult.PropPubStrValue != "")
                        return ObjResult.PropPubStrValue;
                    else
                        return ObjResult.PropPubStrValue == null ? ObjResult.PropPubStrValue : "";
                }
                if (lstClsRenderingMF.AsEnumerable() != null)
                {
                    for (int i = 0; i < lstClsRenderingMF.Count(); i++)
                    {
                        if (PriElement == lstClsRenderingMF[i].PropPubStrPrimaryElement)
                        {
                            // Only records with the same number of dimensions are candidates, so a
                            // first-pass record and its second-pass twin rarely compete.
                            if (LstDimension.Count == lstClsRenderingMF[i].PropPubLstDimension.Count)
                            {
                                int cnt = 0;
                                string value = "";
                                for (int j = 0; j < lstClsRenderingMF[i].PropPubLstDimension.Count; j++)
                                {
                                    for (int k = 0; k < LstDimension.Count; k++)
                                    {
                                        // Counts equal pairs in any order, so ["X","Y"] matches
                                        // ["Y","X"]; repeated requested values can also match one
                                        // stored value more than once.
                                        if (lstClsRenderingMF[i].PropPubLstDimension.ElementAt(j) == LstDimension[k])
                                        {
                                            cnt++;
                                            if (cnt == LstDimension.Count)
                                            {
                                                value = lstClsRenderingMF[i].PropPubStrValue;
                                                // Removing the matched record means the next cell
                                                // with the same key gets the next matching record,
                                                // if any.
                                                lstClsRenderingMF.RemoveAt(i);
                                                return value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// True only for ASCII letters; an empty string also counts as alphabetic.
        /// </summary>
        private bool IsAlphabetic(string strToCheck)
        {
            foreach (var c in strToCheck)
            {
                if ((c < 'A' || c > 'Z') && (c < 'a' || c > 'z'))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Kills the process with the given id; exceptions from the lookup or the kill are ignored.
        /// </summary>
        private void KillProcess(int processId)
        {
            try
            {
                System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(processId);
                if (process != null)
                    process.Kill();
            }
            catch (Exception) { }
        }
    }

    /// <summary>
    /// Result of a render: the status flag and a file name, either the saved workbook on success or
    /// the error text file on failure.
    /// </summary>
    public class ClsExcelProc
    {
        private bool _blStatus;
        private string _strMessage;

        public bool PropPubBlStatus
        {
            get { return _blStatus; }
            set { _blStatus = value; }
        }
        public string PropPubStrMessage
        {
            get { return _strMessage; }
            set { _strMessage = value; }
        }


    }
}
