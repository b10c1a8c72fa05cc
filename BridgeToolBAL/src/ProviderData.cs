/*
 * Loads one provider's delimited file into a string grid and, for a loader run, checks the file's
 * date and applies the configured filters. getData drives the order: validateDate (file sources
 * only), then FillDataValue, then FilterDataValue with no alias. FillDataValue fills the shared
 * hdrType and dataValue arrays, and FilterDataValue reads both and replaces dataValue with the
 * rows that survive. Each step records problems in errorStr and logs exceptions instead of
 * throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using BridgeTool.BO;
namespace BridgeTool.BAL
{
    public class ProviderData
    {
        ProviderBO provider;
        string formName;
        string fileName;
        /// <summary>
        /// True only for the DB source; such providers skip the file-name date check.
        /// </summary>
        bool isDb;
        /// <summary>
        /// One flag per column from the mapping's isPrimaryElement. Below, "1" is treated as a
        /// monetary primary element and "0" as a dimension checked against contexts.
        /// </summary>
        public String[] hdrType;
        /// <summary>
        /// Rows by columns. Row 0 holds the upper-cased header tags and later rows hold the values.
        /// It is set to null when a load throws.
        /// </summary>
        public String[,] dataValue;
        public String errorStr = "";
        public ProviderData(ProviderBO provider, string formName, string fileName)
        {
            this.provider = provider;
            this.formName = formName;
            this.fileName = fileName;
            if (provider.DataSource == "DB") isDb = true;
            else isDb = false;
        }
        /// <summary>
        /// Returns a pipe for TEXT-PIPE and DB and a comma for CSV. An unknown source is logged,
        /// sets errorStr and still falls back to a pipe; FillDataValue then fails at its header
        /// check because errorStr is not empty.
        /// </summary>
        private char GetDataSplitterForProvider()
        {
            try
            {
                if (provider.DataSource == "TEXT-PIPE") return '|';
                else if (provider.DataSource == "CSV") return ',';
                else if (provider.DataSource == "DB") return '|';
                else throw new Exception("Data Source specified is not proper");
            }
            catch (Exception e)
            {
                errorStr = e.Message;
                new ErrorLog().Save(e);
                return '|';
            }
        }

        /// <summary>
        /// Returns true only if every step that runs succeeds; forRunLoader adds the date check for
        /// file sources and the filter pass. The UserLog entry is written whatever validId holds.
        /// </summary>
        public bool getData(bool forRunLoader)
        {
            errorStr = "";

            try
            {
                bool validId = true;
                if (forRunLoader && !isDb)
                    validId = validateDate();
                if (validId)
                    validId = FillDataValue();
                if (forRunLoader && validId)
                    validId = FilterDataValue("");
                new UserLog().Save("Validation on files successful: " + fileName, "Validate Activity");
                return validId;
            }
            catch (Exception e)
            {
                errorStr = e.Message;
                new ErrorLog().Save(e);
                return false;
            }
        }
        /// <summary>
        /// Takes the second-to-last underscore-separated part of fileName as the date and requires
        /// it to equal FolderPath.repDate exactly. For example, "ABC_X1_01.txt" yields "X1". A name
        /// with no underscore gives index -1, which throws and is reported like any other failure.
        /// </summary>
        private bool validateDate()
        {
            try
            {
                errorStr = "";
                string[] fileNamePart;
                try
                {
                    fileNamePart = fileName.Split('_');
                }
                catch
                {
                    throw new Exception("Please assign value to FileName property");
                }
                if (FolderPath.repDate == "")
                {
                    throw new Exception("Please assign the global date");
                }
                if (FolderPath.repDate.Equals(fileNamePart[fileNamePart.Length - 2]))
                {
                    return true;
                }
                else
                {
                    throw new Exception("Date Not valid");
                }

            }
            catch (Exception e)
            {
                errorStr = e.Message;
                new ErrorLog().Save(e);
                return false;
            }
        }

        /// <summary>
        /// Reads the file twice. The first pass counts rows and checks field counts so the arrays
        /// can be sized, and the second pass fills them. An unmapped header returns false at once.
        /// Cell-level problems are appended to errorStr while loading continues, and they turn the
        /// result false at the end. Thrown errors close the streams and set dataValue to null.
        /// </summary>
        private bool FillDataValue()
        {
            errorStr = "";
            
            dataValue = null;
            FileStream fs = null;
            StreamReader sr = null;

            try
            {

                FormDetails fd = new FormDetails();
                // Primary elements whose TagName appears here are stored as text, not parsed and
                // scaled.
                List<String> StringElements = fd.GetStringPrimaryElements(formName);

                FilterLogBAL fb = new FilterLogBAL();
                List<ContextListBO> contexts = fb.GetContexts(provider.Name, formName, "");

                //dataset to get element collated with datatags
                DataSet fieldMapped = null;
                // Only its Element table is used below, filtered by XMLTag to find each column's
                // mapping.
                fieldMapped = new Field(formName).getFieldMapped(provider.Name, "");

                String line;
                int colCount, rowCount;
                String[] fields;
                bool isLine1 = true;
                bool validDimVal;
                using (fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                using (sr = new StreamReader(fs))
                {
                    colCount = 0;
                    rowCount = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        fields = line.Split(new char[] { GetDataSplitterForProvider() });
                        if (rowCount > 0)
                        {
                            // Each line is compared with the line before it, so every accepted
                            // line has the header's field count. An empty file gives 0x0 arrays
                            // and passes, because the primary-element check runs only on a header
                            // line.
                            if (fields.Length < colCount || fields.Length > colCount) 
                            {
                                throw new Exception("Error in text file: No. of headers didnot match no. of values on the line " + (colCount + 1));
                            }
                        }
                        colCount = fields.Length;
                        rowCount++;
                    }
                    sr.Close();
                    fs.Close();
                    dataValue = new String[rowCount, colCount];
                    hdrType = new String[colCount];
                }
                using (fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                using (sr = new StreamReader(fs))
                {
                    colCount = 0;
                    rowCount = 0;
                    isLine1 = true;

                    while ((line = sr.ReadLine()) != null)
                    {
                        fields = line.Split(new char[] { GetDataSplitterForProvider() });
                        colCount = 0;
                        for (; colCount < fields.Length; colCount++)
                        {
                            if (isLine1)
                            {
                                if (fields[colCount] == "") throw new Exception("Header value cannot be blank at "+colCount);
                                // The header is upper-cased both for this lookup and when stored
                                // in row 0, so data rows later look up their column by the same
                                // upper-case tag.
                                fieldMapped.Tables["Element"].DefaultView.RowFilter = "XMLTag='" + fields[colCount].ToUpper() + "'";
                                if (fieldMapped.Tables["Element"].DefaultView.Count > 0)
                                {
                                    hdrType[colCount] = fieldMapped.Tables["Element"].DefaultView[0]["isPrimaryElement"].ToString();
                                    dataValue[rowCount, colCount] = fields[colCount].ToUpper();
                                    continue;
                                }
                                else
                                {
                                    errorStr += "[Header " + fields[colCount] + " not mapped]";
                                    // Returns without clearing dataValue, so it may hold headers
                                    // recorded earlier on this line.
                                    return false;
                                }
                            }
                            // Repeats the mapping lookup from row 0 for each value cell. A match
                            // exists because this header already passed the same lookup.
                            fieldMapped.Tables["Element"].DefaultView.RowFilter = "XMLTag='" + dataValue[0,colCount].ToUpper() + "'"; 
                            
                            // A non-blank, non-string primary value is parsed as a decimal and
                            // multiplied by the provider's Multiplier. For example, "12.5" with a
                            // Multiplier of 100 becomes "1250.0" where '.' is the decimal point. A
                            // value that does not parse is stored unchanged and reported.
                            if (hdrType[colCount] == "1" && fields[colCount] != "" && !StringElements.Contains(fieldMapped.Tables["Element"].DefaultView[0]["TagName"].ToString()))
                            {
                                try
                                {
                                    try
                                    {
                                        Convert.ToDecimal(fields[colCount]);
                                        dataValue[rowCount, colCount] = (Convert.ToDecimal(fields[colCount]) * Convert.ToDecimal(provider.Multiplier)).ToString();
                                    }
                                    catch
                                    {
                                        // A value that fails to convert is kept unchanged and
                                        // reported by the outer catch below.
                                        dataValue[rowCount, colCount] = fields[colCount];
                                        throw;
                                    }
                                }
                                catch
                                {
                                    errorStr += " [non numeric value " + fields[colCount] + " for a monetary element in row " + (rowCount+1) + " column "+(colCount+1)+ " reported] ";
                                }
                            }
                            else if (hdrType[colCount] == "0" && fields[colCount] != "")
                            {
                                // A dimension value is kept only if a context pairs this column's
                                // header with exactly this value. Otherwise the cell stays null
                                // and an error is appended.
                                validDimVal = false;
                                foreach (ContextListBO l in contexts)
                                {
                                    if (l.DimensionVal == dataValue[0,colCount] && l.DomainValue == fields[colCount])
                                    {
                                        dataValue[rowCount, colCount] = fields[colCount];
                                        validDimVal = true;
                                        break;
                                    }
                                }
                                if (!validDimVal)
                                {
                                    errorStr += "[Datavalue " + fields[colCount] + " in row "+(rowCount+1)+" is invalid under column "+dataValue[0,colCount]+"]";
                                }
                            }
                            else
                            {
                                // Blank cells, string primary elements and columns typed neither
                                // "1" nor "0" are copied as they are.
                                dataValue[rowCount, colCount] = fields[colCount];
                            }
                        }
                        // An unmapped header has already returned, so errorStr can only be set
                        // here by an earlier step such as an unknown data source.
                        if (isLine1)
                        {
                            if (errorStr != "") throw new Exception(errorStr);
                            if (!hdrType.Contains("1"))
                            {
                                throw new Exception("Atlease one primary-element (monetary value) should be mapped");
                            }
                        }
                        isLine1 = false;
                        rowCount++;

                    }
                    sr.Close();
                    fs.Close();
                }
                // Errors gathered on data rows give false here, but dataValue stays filled.
                if (errorStr != "")
                    return false;
                return true;
            }
            catch (Exception e)
            {
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
                dataValue = null;
                errorStr = e.Message;
                new ErrorLog().Save(e);
                return false;
            }
        }
        /// <summary>
        /// Applies each filter to the data rows from row 1 on. A row is in scope when its dimension
        /// cells match all of the filter's Context rows, or, when the filter has none, when all its
        /// dimension columns are blank. An in-scope row whose value under the filter's XMLTag lies
        /// outside MinValue/MaxValue has every cell set to null. dataValue is then rebuilt without
        /// those rows. A non-empty aliasName looks up filters and contexts under the alias, with
        /// the provider name as the second argument.
        /// </summary>
        public bool FilterDataValue(string aliasName)
        {
            errorStr = "";
            try
            { 
                bool minConValue, maxConValue;
                double minValue, maxValue;
                int c = 0;
                bool valid;
                DataSet ds = null;
                if (aliasName != "")
                {
                    ds = new Filter(formName).getFilter(aliasName, provider.Name);
                }
                else
                {
                    ds = new Filter(formName).getFilter(provider.Name, "");
                }
                // This is the same array as dataValue, not a copy, so rows are cleared in place
                // until dataValue is replaced below.
                string[,] wvalue = dataValue;
                FilterLogBAL fb = new FilterLogBAL();
                List<ContextListBO> contexts = null;
                if (aliasName != "")
                {
                    contexts = fb.GetContexts(aliasName, formName, provider.Name);
                }
                else
                {
                    contexts = fb.GetContexts(provider.Name, formName, "");
                }
                foreach (DataRowView dr in ds.Tables["Filter"].DefaultView)
                {
                    String xtag = dr["XMLTag"].ToString();
                    minConValue = true;
                    maxConValue = true;
                    minValue = 0;
                    maxValue = 0;

                    // A blank bound leaves its flag true, meaning no limit on that side. For
                    // example, a MinValue of "10" with a blank MaxValue clears a row whose value
                    // is 5.
                    if (dr["MinValue"].ToString() != "")
                    {
                        minValue = Convert.ToDouble(dr["MinValue"]);
                        minConValue = false;
                    }
                    if (dr["MaxValue"].ToString() != "")
                    {
                        maxValue = Convert.ToDouble(dr["MaxValue"]);
                        maxConValue = false;
                    }

                    ds.Tables["Context"].DefaultView.RowFilter = "Filter_Id='" + dr["Filter_Id"].ToString() + "'";

                    for (c = 1; c < wvalue.GetLength(0); c++)
                    {

                        valid = true;
                        // Only this filter's Context rows, as set by the Filter_Id filter above.
                        if (ds.Tables["Context"].DefaultView.Count > 0)
                        {
                            foreach (DataRowView dr1 in ds.Tables["Context"].DefaultView)
                            {

                                // Finds the column whose header equals DimValue and requires this
                                // row's cell there to equal Context_text. A DimValue matching no
                                // header puts no condition on the row.
                                for (int i = 0; i < wvalue.GetLength(1); i++)
                                {

                                    if (dr1["DimValue"].ToString() == wvalue[0, i])
                                    {

                                        if (dr1["Context_text"].ToString() != wvalue[c, i])
                                            valid = false;
                                        break;
                                    }
                                }
                                if (!valid)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < wvalue.GetLength(1); i++)
                            {
                                if (hdrType[i] == "0")
                                {
                                    if (wvalue[c, i] != "")
                                    {
                                        valid = false;
                                        break;
                                    }
                                }
                            }
                        }
                        if (valid)
                        {
                            for (int i = 0; i < wvalue.GetLength(1); i++)
                            {
                                // A blank value has no amount to hold against the bounds.
                                if (wvalue[0, i] == xtag && wvalue[c, i] != "")
                                {
                                    if (maxConValue && !minConValue)
                                    {
                                        if (Convert.ToDouble(wvalue[c, i]) < minValue)
                                        {
                                            for (int j = 0; j < wvalue.GetLength(1); j++)
                                            {
                                                wvalue[c, j] = null;
                                            }
                                        }
                                    }
                                    else if (!maxConValue && minConValue)
                                    {
                                        if (Convert.ToDouble(wvalue[c, i]) > maxValue)
                                        {
                                            for (int j = 0; j < wvalue.GetLength(1); j++)
                                            {
                                                wvalue[c, j] = null;
                                            }
                                        }
                                    }
                                    else if (!maxConValue && !minConValue)
                                    {
                                        if (Convert.ToDouble(wvalue[c, i]) > maxValue || Convert.ToDouble(wvalue[c, i]) < minValue)
                                        {
                                            for (int j = 0; j < wvalue.GetLength(1); j++)
                                            {
                                                wvalue[c, j] = null;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                // Cleared rows are null throughout, so counting rows with a non-null first cell
                // leaves them out. Row 0 is never cleared above, so the headers stay first.
                int lCol = wvalue.GetLength(1);
                int lRow = 0;

                for (c = 0; c < wvalue.GetLength(0); c++)
                {
                    if (wvalue[c, 0] != null)
                    {
                        lRow++;
                    }
                }
                dataValue = new string[lRow, lCol];
                int nRow = 0;
                int nCol = 0;
                bool hasRow = false;
                // Copies each row's non-null cells, packed to the left. A row advances nRow only
                // if it had at least one non-null cell.
                for (c = 0; c < wvalue.GetLength(0); c++)
                {
                    for (int i = 0; i < wvalue.GetLength(1); i++)
                    {
                        if (wvalue[c, i] != null)
                        {
                            dataValue[nRow, nCol++] = wvalue[c, i];
                            hasRow = true;
                        }
                    }
                    nCol = 0;
                    if (hasRow)
                    {
                        nRow++;
                        hasRow = false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                errorStr = e.Message;
                new ErrorLog().Save(e);
                return false;
            }
        }
    }
}
