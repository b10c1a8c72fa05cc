/*
 * Writes the current XBRL summary data out as a .dat text file under a reporting-date/provider
 * folder, and reads comma-separated files back into a rectangular string grid. writeCSV takes its
 * rows from the shared SummaryData.obj_XBRLdata, so that object must be filled before the call. It
 * also records the output folder in the static UtilityCSVPath for other code to read. Both public
 * methods log any exception through ErrorLog and report failure by their return value (false or
 * null) rather than throwing.
 */
using System;
using System.IO;
using BridgeTool.BO;

namespace BridgeTool.BAL
{
    public class CSVWriter
    {
        /// <summary>
        /// Base folder that FolderPath returns for the form's "DataSource" entry; writeCSV sets it
        /// again on each call.
        /// </summary>
        private string CSVPath = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public CSVWriter()
        {
            try
            {

            }
            catch (Exception exp)
            {
                ErrorLog err = new ErrorLog();
                err.Save(exp);
            }
        }
        /// <summary>
        /// To write the data into CSV file
        /// </summary>
        /// <param name="providerName">Provider Name</param>
        /// <param name="formName">Form Name</param>
        /// <param name="getSheetName">Sheet name</param>
        /// <param name="reportingDate">Reporting Date</param>
        /// <returns>Boolean</returns>
        public bool writeCSV(string getSheetName, string reportingDate, string providerName, string formName)
        {
            try
            {
                FolderPath objPath = new FolderPath();
                // getPath's result is joined directly to reportingDate, so it is expected to end
                // with a path separator; e.g. base X\, reportingDate R and providerName P give the
                // folder X\R\P.
                CSVPath = objPath.getPath("DataSource", formName);
                // create reporting date / provider folder
                if (!Directory.Exists(CSVPath + reportingDate + "\\" + providerName))
                {
                    Directory.CreateDirectory(CSVPath + reportingDate + "\\" + providerName);
                }
                // Static, so it holds the folder from the latest writeCSV call across all
                // instances, even if the file write below then fails.
                UtilityCSVPath = CSVPath + reportingDate + "\\" + providerName;
                XBRLData xbrlDtata = SummaryData.obj_XBRLdata;
                // Creates <sheet>.dat in the provider folder, overwriting any existing file with
                // that name.
                StreamWriter sw = File.CreateText(UtilityCSVPath + "\\" + getSheetName + ".dat");
                sw.Write(xbrlDtata.Header);
                sw.WriteLine();
                // Writing the data to CSV file section.
                for (int i = 0; i < xbrlDtata.valArray.Length; ++i)
                {
                    // Null and empty entries are skipped, so the output has no blank lines and its
                    // line numbers don't map to array indexes.
                    if (xbrlDtata.valArray[i] != "" && xbrlDtata.valArray[i] != null)
                    {
                        sw.Write(xbrlDtata.valArray[i].ToString());
                        sw.WriteLine();
                    }

                }
                //Closing the StreamWriter
                sw.Close();
            }
            catch (Exception exp)
            {
                ErrorLog err = new ErrorLog();
                err.Save(exp);
                return false;
            }
            return true;
        }
        /// <summary>
        /// To Get the current date
        /// </summary>
        /// <returns>Current Date</returns>
        private string getCurrentDate()
        {
            // Only the last assignment counts: the result is today's local date formatted as
            // day-month-year with dashes; on failure an empty string is returned.
            string currentDate = "";
            try
            {
                DateTime thisDay = new DateTime();
                currentDate = thisDay.Date.ToShortDateString();
                currentDate = System.DateTime.Now.ToShortDateString();
                currentDate = String.Format("{0:dd-MM-yyyy}", System.DateTime.Now);
            }
            catch (Exception exp)
            {
                ErrorLog err = new ErrorLog();
                err.Save(exp);
            }
            return currentDate;
        }
        /// <summary>
        /// To Get the Data From the CSV
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <returns>2D String</returns>
        public string[,] GetDataValueFromCSV(string fileName)
        {
            // Reads the file twice: the first pass sizes the grid and checks its shape, the second
            // fills it. Splitting is on every comma with no quote handling, so a quoted field that
            // holds a comma becomes two cells.
            string[,] cells = null;
            int maxColumn = 0;
            int lineNo = 0;
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                using (fs = new FileStream(fileName,FileMode.Open))
                using (sr = new StreamReader(fs))
                {
                    maxColumn = 0;
                    lineNo = 0;
                    string oneLine;
                    while ((oneLine = sr.ReadLine()) != null)
                    {
                        string[] row = oneLine.Split(new char[]{','});
                        if (lineNo > 0)
                        {
                            if (row.Length < maxColumn || row.Length > maxColumn)
                            {
                                throw new Exception("Error in text file: No. of headers didnot match no. of values on the line " + (lineNo+1));
                            }
                        }

                        maxColumn = row.Length;
                        lineNo++;
                    }  
                    sr.Close();
                    fs.Close();
                    // An empty file leaves both counts at 0 and yields a 0 by 0 array, not null.
                    cells = new string[lineNo,maxColumn];
                }
                // The file is reopened rather than rewound; if it changes between the passes, a
                // longer line would overrun the grid and end in the catch.
                using (fs = new FileStream(fileName,FileMode.Open))
                using (sr = new StreamReader(fs))
                {
                    maxColumn = 0;
                    lineNo = 0;
                    string oneLine;
                    while ((oneLine = sr.ReadLine()) != null)
                    {
                        string[] row = oneLine.Split(new char[]{','});
                        // maxColumn is reused here as the column index.
                        for (maxColumn = 0; maxColumn < row.Length; maxColumn++)
                        {
                            cells[lineNo,maxColumn] = row[maxColumn];
                        }

                        lineNo++;
                    }  
                    sr.Close();
                    fs.Close();
                }

                return cells;
            }
            catch (Exception exp)
            {
                // Any error, including the width mismatch above, is logged and turned into a null
                // result.
                ErrorLog err = new ErrorLog();
                err.Save(exp);
                return null;
            }
        }
        /// <summary>
        /// Utility File Path
        /// </summary>
        public static string UtilityCSVPath = "";
    }
}
