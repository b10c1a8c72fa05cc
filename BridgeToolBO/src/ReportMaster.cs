/*
 * Keeps an XML index of stored report files and acts on the files it lists. The constructor
 * resolves the folders for a report name through FolderPath. GetFileDetails loads the index into a
 * DataSet, DeleteFile removes matching index entries along with files in a Year\Month folder under
 * Reports, SaveFile copies a stored file to a place the user picks, and ViewFile writes one
 * Details entry into the rendering XML. The bool methods record a caught exception's message in
 * errorStr and pass the exception to ErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Security;
using System.Configuration;
using System.Xml;
using BridgeTool.BO;
using System.Xml.Linq;
using System.Windows.Forms;

namespace BridgeTool.BO
{
    public class ReportMaster
    {
        private string FilePath = ConfigurationSettings.AppSettings["ReportMasterPath"];
        /// <summary>
        /// Year and month folder names are appended directly to this string, so it must end in a
        /// path separator for the built paths to be valid.
        /// </summary>
        string Reports = "";
        /// <summary>
        /// This holds the message of the last exception caught by a bool method and is not cleared
        /// when a later call succeeds.
        /// </summary>
        public string errorStr = "";
        /// <summary>
        /// GetFileDetails reuses this one DataSet and returns it, unless it swaps in the
        /// placeholder set.
        /// </summary>
        private DataSet reportMasterXML = new DataSet();

        public ReportMaster(string reportName)
        {
            FolderPath fp = new FolderPath();
            FilePath = fp.getPath("ReportMaster", reportName);
            Reports = fp.getPath("Reports", reportName);
        }
        
        private DataSet reportMasterDS
        {
            get
            {
                return reportMasterXML;
            }
            set
            {
                reportMasterXML = value;
            }
        }
        #region GetFileDetails
        /// <summary>
        /// Creates an empty &lt;FilePath&gt; file the first time, then loads it. An index with
        /// no rows gives no tables, so a one-table placeholder set is returned.
        /// </summary>
        public DataSet GetFileDetails()
        {
            try
            {
                // Clear drops the rows but keeps tables inferred by earlier reads, so a later
                // ReadXml fills the existing tables rather than starting from nothing.
                reportMasterDS.Clear();
                // The index path comes from the ReportMasterPath app setting under the application
                // base directory, whatever report name was given to the constructor.
                string ReportMasterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationSettings.AppSettings["ReportMasterPath"]);
                if (!File.Exists(ReportMasterPath))
                {
                    XmlDocument fileContent = new XmlDocument();
                    fileContent.AppendChild(fileContent.CreateXmlDeclaration("1.0", "UTF-8", null));
                    fileContent.AppendChild(fileContent.CreateNode(XmlNodeType.Element, "FilePath", null));
                    fileContent.Save(ReportMasterPath);
                }
                reportMasterDS.ReadXml(ReportMasterPath);
                if (reportMasterDS.Tables.Count == 0)
                    reportMasterDS = CreateDataSetForReportMaster();
            }
            catch (Exception ex)
            {
                ErrorLog errlog = new ErrorLog();
                errlog.Save(ex);
            }
            return reportMasterDS;
        }

        #endregion

        #region CreateDataSetForReportMaster

        /// <summary>
        /// The local reportMasterDS hides the property of the same name, so the shared field
        /// changes only when the caller assigns the result.
        /// </summary>
        private DataSet CreateDataSetForReportMaster()
        {
            string xmlSchema = "<?xml version='1.0' encoding='UTF-8'?><FilePath></FilePath>";
            DataSet reportMasterDS = new DataSet();
            reportMasterDS.ReadXmlSchema(new StringReader(xmlSchema));
            return reportMasterDS;
        }

        #endregion

        #region DeleteRosterFile
        /// <summary>
        /// The year and month folders come from fileDate through Convert.ToDateTime and the
        /// culture's full month name, for example Reports + "2014\March\". The fileYear and
        /// fileMonth arguments are not read. Entries match only when Rdate equals fileDate as text.
        /// </summary>
        public bool DeleteFile(string fileName, string fileDate, string fileYear, string fileMonth,string reportName)
        {
            try
            {
                string ReportMasterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationSettings.AppSettings["ReportMasterPath"]);
                XDocument XDoc = XDocument.Load(ReportMasterPath);
                // A filename element that lacks Type or Rdate throws here, so the method returns
                // false and changes nothing.
                List<XElement> elements = XDoc.Root.Descendants("filename").Where(xele => xele.Attribute("Type").Value == reportName && xele.Attribute("Rdate").Value == fileDate).ToList();
                DateTime repDate = Convert.ToDateTime(fileDate.ToString());
                string repYear = repDate.Year.ToString();
                string repMonth = repDate.ToString("MMMM");
                if (elements != null && elements.Count > 0)
                {
                    // Remove detaches every matched element from XDoc, and the Save below writes
                    // the index without them.
                    elements.Remove();
                    if (File.Exists(Reports + repYear + "\\" + repMonth + "\\" + fileName))
                        File.Delete(Reports + repYear + "\\" + repMonth + "\\" + fileName);
                    // The month's zip and Error.xml are deleted together with the one report file.
                    if (File.Exists(Reports + repYear + "\\" + repMonth + "\\" + repMonth + ".zip"))
                        File.Delete(Reports + repYear + "\\" + repMonth + "\\" + repMonth + ".zip");
                    if (File.Exists(Reports + repYear + "\\" + repMonth + "\\" + "Error.xml"))
                        File.Delete(Reports + repYear + "\\" + repMonth + "\\" + "Error.xml");
                    // The month folder is removed only when no other file or folder is left in it.
                    if (Directory.GetFileSystemEntries(Reports + repYear + "\\" + repMonth).Length == 0)
                        Directory.Delete(Reports + repYear + "\\" + repMonth);
                    
                }
                // The index is written only after every deletion step succeeds. If a step throws,
                // for example because the month folder is missing, the index on disk is left
                // unchanged while files already deleted stay deleted. When nothing matched, the
                // index is saved unchanged and true is returned.
                XDoc.Save(ReportMasterPath);
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message; new ErrorLog().Save(ex);
                return false;
            }
        } 
        #endregion

        #region SaveFile
        /// <summary>
        /// The stored file is found from fileDate's year and month name under Reports. The index
        /// must still load and parse first. The method shows modal dialogs, so it must be called
        /// from a UI thread. It returns true only when the user confirms and the copy succeeds.
        /// </summary>
        public bool SaveFile(string fileName, string fileDate, string fileYear, string fileMonth,string reportName)
        {
            try
            {
                string ReportMasterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationSettings.AppSettings["ReportMasterPath"]);
                XDocument XDoc = XDocument.Load(ReportMasterPath);
                List<XElement> elements = XDoc.Root.Descendants("filename").Where(xele => xele.Attribute("Type").Value == reportName && xele.Attribute("Rdate").Value == fileDate).ToList();
                DateTime repDate = Convert.ToDateTime(fileDate.ToString());
                string repYear = repDate.Year.ToString();
                string repMonth = repDate.ToString("MMMM");
                string filePath = Reports + repYear + "\\" + repMonth + "\\" + fileName;

                if (File.Exists(filePath))
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.InitialDirectory = "C:\\";
                    saveFileDialog1.AddExtension = true;
                    saveFileDialog1.FileName = fileName;
                    saveFileDialog1.Filter = "XML Files|*.xml";

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The true argument lets the copy overwrite an existing file at the chosen
                        // destination.
                        File.Copy(filePath, saveFileDialog1.FileName,true);
                        MessageBox.Show("File saved Successfully");
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("Saving cancelled by user");
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("FilePath doesnot Exist");
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorStr = ex.Message; new ErrorLog().Save(ex);
                return false;
            }
        }

        #endregion
        #region ViewFile
        /// <summary>
        /// Convert.ToDateTime runs before the try, so an unparseable fileDate throws out of this
        /// method and is neither logged nor stored in errorStr.
        /// </summary>
        public bool ViewFile(string fileName, string fileDate,string reportName)
        {
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationSettings.AppSettings["ExcelRenderingFile"]);
            DateTime dReportDate = Convert.ToDateTime(fileDate);
            try
            {
                XmlDocument doc=new XmlDocument();
                if (!File.Exists(filePath))
                {
                    
                    // On first use this creates a file holding only an empty File root, which
                    // Close ends automatically.
                    XmlTextWriter textWriter = new XmlTextWriter(filePath, System.Text.Encoding.UTF8);
                    textWriter.Formatting = Formatting.Indented;
                    textWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    textWriter.WriteStartElement("File");
                    textWriter.Close();
                    doc.Load(filePath);
                    XmlNode root = doc.DocumentElement;
                    doc.Save(filePath);
                }
                XDocument XDoc = XDocument.Load(filePath);

                // Descendants("File") includes the root, and the break means only the first File
                // element is updated.
                foreach (XElement element in XDoc.Descendants("File"))
                {
                    // Only the first Details element in the document is removed, so a file that
                    // holds one entry ends up with just the new one. The break also stops the loop
                    // after the collection has changed.
                    foreach (XElement el in XDoc.Descendants("Details"))
                    {
                        el.Remove();
                        break;
                    }
                    // Path and Report are escaped, so a fileName or reportName with an apostrophe
                    // or ampersand is kept as given. Date carries month and day without padding,
                    // e.g. 2014-3-5.
                    XElement item = XElement.Parse("<Details Year='" + dReportDate.Year.ToString() + "' Month='" + dReportDate.ToString("MMMM") + "' Date='" + dReportDate.Year.ToString() + "-" + dReportDate.Month.ToString() + "-" + dReportDate.Day.ToString() + "' Path = '" + SecurityElement.Escape(new FolderPath().GetRootPath() + reportName + "\\Reports\\" + dReportDate.Year.ToString() + "\\" + dReportDate.ToString("MMMM") + "\\" + fileName) + "' Report = '" + SecurityElement.Escape(reportName) + "' />");
                    element.Add(item);
                    XDoc.Save(filePath);
                    break;
                }
                return true;

            }
            catch (Exception ex)
            {
                errorStr = ex.Message; new ErrorLog().Save(ex);
                return false;
            }
            
        }
        #endregion
    }
}
