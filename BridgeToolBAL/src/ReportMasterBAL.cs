/*
 * Lists, deletes, saves and views the stored report files for one report type through the
 * ReportMaster data layer. ReportBO carries a file's name and date parts between the caller and
 * these methods. Each call builds its own ReportMaster for the report name, and exceptions are
 * caught, logged through ErrorLog.Save and reported as null or false with the message in errorStr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BridgeTool.BO;

namespace BridgeTool.BAL
{
    /// <summary>
    /// Plain holder for one report file: type name, file name, and the date, year and month strings
    /// used to locate it.
    /// </summary>
    public class ReportBO
    {
        private string reportName;

        public string ReportName
        {
            get { return reportName; }
            set { reportName = value; }
        }
        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        private string fileDate;

        public string FileDate
        {
            get { return fileDate; }
            set { fileDate = value; }
        }

        private string fileYear;

        public string FileYear
        {
            get { return fileYear; }
            set { fileYear = value; }
        }
        private string fileMonth;

        public string FileMonth
        {
            get { return fileMonth; }
            set { fileMonth = value; }
        }
    }

    public class ReportMasterBAL
    {
        /// <summary>
        /// Message of the last failure; successful calls do not clear it.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Returns one ReportBO per row of the first table whose Type matches reportName ignoring
        /// case; a DataSet with no tables yields an empty list, and null is returned only when an
        /// exception is caught. The returned items carry file name and date parts but leave
        /// ReportName unset.
        /// </summary>
        public List<ReportBO> GetDetails(string reportName)
        {
            try
            {
                ReportMaster rm = new ReportMaster(reportName);
                DataSet ds = rm.GetFileDetails();
                List<ReportBO> lstReports = new List<ReportBO>();

                if (ds.Tables.Count > 0)
                {                
               
                     ReportBO rpBO,rpBO1;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (Convert.ToString(dr["Type"]).ToUpper() == reportName.ToUpper())
                        {
                            rpBO = new ReportBO();
                            rpBO.ReportName = dr["Type"].ToString();
                            rpBO1 = new ReportBO();
                            rpBO1.FileDate = dr["Rdate"].ToString();
                            rpBO1.FileYear = dr["Year"].ToString();
                            rpBO1.FileMonth = dr["Month"].ToString();
                            // The name is built from the row's FundCode and Rdate with the
                            // reportName argument as passed, not the row's Type casing; e.g.
                            // FundCode X9, reportName Summary and Rdate R1 give
                            // instance_X9_Summary_R1.xml.
                            rpBO1.FileName = "instance_" + dr["FundCode"].ToString() + "_" + reportName + "_" + rpBO1.FileDate + ".xml";
                            lstReports.Add(rpBO1);
                        }
                    }
                }
                return lstReports;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return null;
            }
        }

        /// <summary>
        /// Passes the file's name, date, year and month to ReportMaster.DeleteFile and copies its
        /// errorStr when it reports false.
        /// </summary>
        public bool DeleteFile(ReportBO rpo, string reportName)
        {
            try
            {
                ReportMaster rm = new ReportMaster(reportName);
                if (rm.DeleteFile(rpo.FileName,rpo.FileDate,rpo.FileYear,rpo.FileMonth, reportName) == false)
                {
                    // Error Display
                    errorStr = rm.errorStr;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return false;
            }
        }
        
        /// <summary>
        /// Writes the file through ReportMaster.SaveFile; its result is not inspected, so only an
        /// exception makes this return false.
        /// </summary>
        public bool SaveFile(ReportBO rpo, string reportName)

        {
            try
            {
                ReportMaster rm= new ReportMaster(reportName);
                rm.SaveFile(rpo.FileName, rpo.FileDate,rpo.FileYear,rpo.FileMonth, reportName);
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return false;
            }
        }

        /// <summary>
        /// Only FileName and FileDate are passed on, not year or month. As with SaveFile, true
        /// means only that no exception was thrown.
        /// </summary>
        public bool ViewFile(ReportBO rpo, string reportName)
       
        {
            try
            {
                ReportMaster rm= new ReportMaster(reportName);
                rm.ViewFile(rpo.FileName, rpo.FileDate, reportName);
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new BridgeTool.BO.ErrorLog().Save(ex);
                return false;
            }
        }
    }
}
