/*
 * Keeps a log of form instance requests as Row elements under a Document root in one XML file,
 * found at the RepositoryPath and XmlDataBasePath app settings joined to XML_InstanceLog.xml. Each
 * object carries one row's values. Insert appends them, or Create writes the file when it is
 * missing. The Select overloads reload the file and project matching rows into new objects, while
 * the update methods and FunPubDeleteRecord load, change and resave the whole file. A row is found
 * again by FormId plus its DTC timestamp, stored as text to the second, so only a DateTime with no
 * finer part matches. Every writer holds the shared static lock for its load-change-save cycle;
 * the readers load without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;
using System.Xml.XPath;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Web.Mvc;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Class for instance log details.
    /// </summary>
    public class ClsInstanceLog : ClsMasterModel
    {
        /// <summary>
        /// Shared by all instances, it serializes the load-modify-save cycles within this process,
        /// so one writer's save does not overwrite rows another writer added in between. Monitor
        /// locks are reentrant, so FunPubInsertInstanceLog can hold it while calling Insert, which
        /// takes it again.
        /// </summary>
        private static readonly object ObjPriLogLock = new object();

        #region Properties
        /// <summary>
        /// Written as the FormId attribute; together with DTC it is the key the update and delete
        /// methods use to find a row.
        /// </summary>
        public int FormId { get; set; }
        /// <summary>
        /// Written as dd-MMM-yyyy hh:mm:ss tt in the current culture, so milliseconds are dropped.
        /// Lookups compare the parsed text to a DateTime exactly; e.g. 10:15:30.250 is stored as
        /// 10:15:30 AM and a DTC of 10:15:30.250 no longer matches it.
        /// </summary>
        public DateTime DTC { get; set; }
        /// <summary>
        /// Written with the date only (dd-MMM-yyyy), so any time part is lost once stored.
        /// </summary>
        public DateTime ReportingDate { get; set; }
        /// <summary>
        /// Numeric status code; enumStatus names the values, and Select(string) filters on 6, 7 and
        /// 9 as text.
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// Compared as exact, case-sensitive text by the Select overloads.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// Like the other path and user values, this must not be null when a row is written, since
        /// XAttribute rejects a null value.
        /// </summary>
        public string InstanceDocPath { get; set; }
        /// <summary>
        /// Encrypted Instance Doc Path
        /// </summary>
        public string EncryptedDocPath { get; set; }
        public string ErrorDocPath { get; set; }
        /// <summary>
        /// Select(int) does not fill this, so it stays null on the objects that overload returns.
        /// </summary>
        public string RenderedExcelDocPath { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Parameters
        /// </summary>
        public ClsParameters[] PropPubMacroParams { get; set; }
        public IEnumerable<SelectListItem> PropPubEnForms { get; set; }
        /// <summary>
        /// Filled only by Select() and the four-argument Select, from ClsReturn.FunPubSelect's
        /// PropPubStrName for the row's FormId.
        /// </summary>
        public string PropPubOptionName { get; set; }
        public bool PropPubBoolIsExtract { get; set; }
        public bool PropPubBoolIsInstance { get; set; }
        /// <summary>
        /// Read from the row's RejectComment child by the four-argument Select only;
        /// FunPubUpdateRejectionComment adds that child.
        /// </summary>
        public string RejectionComment { get; set; }
        #endregion

        #region constructors
        /// <summary>
        /// Constructor for Instance Log class
        /// </summary>
        /// <param name="FormId"></param>
        public ClsInstanceLog(int FormId, DateTime DTC, DateTime ReportingDate, int Status, string UserId, string InstanceDocPath, string EncryptedDocPath, string ErrorDocPath, string RenderedExcelDocPath, bool IsExtract, bool IsInstance, ClsParameters[] ObjParams)
        {
            // Copies the arguments as given; Comment, RejectionComment, PropPubOptionName and the
            // filing fields keep their defaults.
            this.FormId = FormId;
            this.DTC = DTC;
            this.ReportingDate = ReportingDate;
            this.Status = Status;
            this.UserId = UserId;
            this.InstanceDocPath = InstanceDocPath;
            this.EncryptedDocPath = EncryptedDocPath;
            this.ErrorDocPath = ErrorDocPath;
            this.PropPubBoolIsExtract = IsExtract;
            this.PropPubBoolIsInstance = IsInstance;
            this.PropPubMacroParams = ObjParams;
            this.RenderedExcelDocPath = RenderedExcelDocPath;
        }

        /// <summary>
        /// Used by the Select projections and by FunPubSelect as its blank result, with FormId 0
        /// and null strings.
        /// </summary>
        public ClsInstanceLog()
        { }

        #endregion

        #region Create
        /// <summary>
        /// Creates the instance log XML file with the current record.
        /// </summary>
        private void Create()
        {
            // Builds a fresh document holding only this row; unlike Insert's append path, no
            // Params child is written here, so PropPubMacroParams is not stored for the file's
            // first row.
            XDocument XMLEleNodes = new XDocument(
                        new XDeclaration("1.0", "utf-8", "yes"),
                        new XComment("Instance Log Doc..."),
                        new XElement("Document",
                                new XElement("Row",
                                    new XAttribute("FormId", FormId),
                                    new XAttribute("DTC", DTC.ToString("dd-MMM-yyyy hh:mm:ss tt")),
                                    new XAttribute("ReportingDate", ReportingDate.ToString("dd-MMM-yyyy")),
                                    new XAttribute("Status", Status),
                                    new XAttribute("UserId", UserId),
                                    new XAttribute("InstanceDocPath", InstanceDocPath),
                                    new XAttribute("EncryptDocPath", EncryptedDocPath),
                                    new XAttribute("ErrorDocPath", ErrorDocPath),
                                    new XAttribute("RenderedExcelDocPath", RenderedExcelDocPath),
                                    new XAttribute("IsExtract", PropPubBoolIsExtract),
                                    new XAttribute("IsInstance", PropPubBoolIsInstance)
                                )
                            )
                    );

            // Save replaces any existing file. The path is plain concatenation, so the two
            // settings must carry their own trailing separators, and the directory must already
            // exist.
            XMLEleNodes.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
        }
        #endregion

        #region Insert
        /// <summary>
        /// Function for inserting new Instance log detail in the XML.
        /// </summary>
        /// <returns>Returns <c>true</c> if the record is added to the existing file; returns <c>false</c> if the file is created.</returns>
        public bool Insert()
        {
            // Without braces the lock covers the whole if/else, so the existence check, load,
            // append and save run as one step; returning from inside releases it.
            lock (ObjPriLogLock)
            if (!File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml"))
            {
                // The false result tells the caller the file was new and this row is its first.
                Create();
                return false;
            }
            else
            {
                // Reloads the current file so rows written by other calls since the last load are
                // kept.
                XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

                // Params is added even when empty; readers treat a Params without children as no
                // parameters, so an empty array reads back as null.
                XElement xEleInstanceLogParams = new XElement("Params");

                // Each Key and Value becomes an attribute; a null one makes XAttribute throw
                // before Save, leaving the file unchanged.
                if (PropPubMacroParams != null)
                    if (PropPubMacroParams.Count() > 0)
                        foreach (var MP in PropPubMacroParams)
                        {
                            var Prm = new XElement("Param",
                                        new XAttribute("Key", MP.PropPubStrKey),
                                        new XAttribute("Value", MP.PropPubStrValue)
                                        );

                            xEleInstanceLogParams.Add(Prm);
                        }

                // The new Row is appended after all existing rows, which FunPubInsertInstanceLog
                // relies on when it takes the last row.
                XElement xEleInstanceLog = docXML.Element("Document");
                xEleInstanceLog.Add(new XElement("Row",
                                    new XAttribute("FormId", FormId),
                                    new XAttribute("DTC", DTC.ToString("dd-MMM-yyyy hh:mm:ss tt")),
                                    new XAttribute("ReportingDate", ReportingDate.ToString("dd-MMM-yyyy")),
                                    new XAttribute("Status", Status),
                                    new XAttribute("UserId", UserId),
                                    new XAttribute("InstanceDocPath", InstanceDocPath),
                                    new XAttribute("EncryptDocPath", EncryptedDocPath),
                                    new XAttribute("ErrorDocPath", ErrorDocPath),
                                    new XAttribute("RenderedExcelDocPath", RenderedExcelDocPath),
                                    new XAttribute("IsExtract", PropPubBoolIsExtract),
                                    new XAttribute("IsInstance", PropPubBoolIsInstance),
                                    xEleInstanceLogParams
                                        ));

                // Writes the whole document back, replacing the file.
                docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

                return true;
            }

        }
        #endregion

        #region Select

        /// <summary>
        /// Funciton to select records by form id, user id and creation date range
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ClsInstanceLog> Select(string FormId, string UserId, DateTime FromDate, DateTime Todate)
        {

            // Loads the whole file eagerly; a missing file throws here, before any query is
            // returned.
            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

            // The query runs lazily, repeating filtering, parsing and the per-row ClsReturn lookup
            // on each enumeration. With a UserId, rows must match it and FormId if given; with
            // UserId null only FormId filters; both null pass every row in range. FormId is
            // compared as text, so "07" never matches a stored 7. The DTC range is inclusive, e.g.
            // 01-Jan 00:00 to 31-Jan 00:00 excludes a row stamped 31-Jan 09:00.
            return from Inst in docXML.Descendants("Row")
                   where (UserId == null ? (FormId == null ? true : Inst.Attribute("FormId").Value == FormId) : Inst.Attribute("UserId").Value == UserId &&
                   (FormId == null ? true : Inst.Attribute("FormId").Value == FormId))
                   &&
                   (DateTime.Parse(Inst.Attribute("DTC").Value) >= FromDate
                    && DateTime.Parse(Inst.Attribute("DTC").Value) <= Todate)
                   select new ClsInstanceLog
                   {
                       // Every listed attribute must be present and parsable or enumeration
                       // throws; Comment and RejectComment take the first such child, and Params
                       // becomes null when absent or empty.
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       PropPubOptionName = new ClsReturn().FunPubSelect(int.Parse(Inst.Attribute("FormId").Value)).PropPubStrName,
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = Inst.Element("Comment") != null ? Inst.Element("Comment").Value : string.Empty,
                       RejectionComment = Inst.Element("RejectComment") != null ? Inst.Element("RejectComment").Value : string.Empty,
                       PropPubMacroParams = Inst.Element("Params") != null && Inst.Element("Params").HasElements ? FunPubGetParamsFromXEle(Inst.Element("Params")) : null
                   };


        }

        /// <summary>
        /// Function to get parameter values from xml element for a instance log instance.
        /// </summary>
        /// <param name="XEleParams">Params Element of an Instance.</param>
        /// <returns>Array of param objects.</returns>
        public ClsParameters[] FunPubGetParamsFromXEle(XElement XEleParams)
        {

            // Descendants finds Param elements at any depth under XEleParams, in document order; a
            // Param lacking Key or Value throws a NullReferenceException.
            return (from Prm in XEleParams.Descendants("Param")
                    select new ClsParameters
                    {
                        PropPubStrKey = Prm.Attribute("Key").Value,
                        PropPubStrValue = Prm.Attribute("Value").Value
                    }).ToArray();

        }

        /// <summary>
        /// Function to update Instance log
        /// </summary>
        /// <param name="Status"></param>
        /// <param name="FormId"></param>
        /// <param name="DTC"></param>
        public void FunPubUpdateStatus(int Status, int FormId, DateTime DTC, string comment)
        {
            // Covers load, change and save; unlike the bool-returning updates nothing is caught,
            // so a missing file or row reaches the caller as an exception.
            lock (ObjPriLogLock)
            {
            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            // Rows match on FormId and exact DTC; any row whose FormId or DTC text fails to parse
            // throws while the search scans it.
            IEnumerable<XElement> xEleUpdate = docXML.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && DateTime.Parse(xml2.Attribute("DTC").Value) == DTC);
            // First takes the earliest matching row in the file and throws
            // InvalidOperationException when none matches, e.g. when DTC carries milliseconds.
            XElement xEleUpdate1 = xEleUpdate.First<XElement>();
            xEleUpdate1.SetAttributeValue("Status", Status);
            if (comment != null)
            {
                // Each call with a comment adds another Comment child; readers use Element, which
                // returns the first, so only the earliest comment is read back.
                xEleUpdate1.Add(new XElement("Comment", comment));
            }
            docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            }
        }


        /// <summary>
        /// Funciton to select records by form id
        /// </summary>
        /// <param name="FormId"></param>
        /// <returns></returns>
        public IEnumerable<ClsInstanceLog> Select(int FormId)
        {

            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

            // FormId 0 selects nothing. This projection leaves RenderedExcelDocPath,
            // PropPubOptionName, RejectionComment and PropPubMacroParams unset.
            return from Inst in docXML.Descendants("Row")
                   where (FormId == 0 ? false : int.Parse(Inst.Attribute("FormId").Value) == FormId)
                   select new ClsInstanceLog
                   {
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = Inst.Element("Comment") != null ? Inst.Element("Comment").Value : string.Empty
                   };
        }

        /// <summary>
        /// Funciton to select records of a user with status 6, 7 or 9
        /// </summary>
        /// <param name="loginId"></param>
        /// <returns></returns>
        public IEnumerable<ClsInstanceLog> Select(string loginId)
        {

            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

            // Status is compared as stored text, so only rows of loginId whose status reads
            // exactly 6, 7 or 9 (FactEntered, Publish, FactApproved) are returned.
            return from Inst in docXML.Descendants("Row")
                   where (loginId == Inst.Attribute("UserId").Value && (Inst.Attribute("Status").Value == "6" || Inst.Attribute("Status").Value == "7" || Inst.Attribute("Status").Value == "9"))

                   select new ClsInstanceLog
                   {
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = Inst.Element("Comment") != null ? Inst.Element("Comment").Value : string.Empty
                   };

        }


        /// <summary>
        /// Funciton to select all records
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ClsInstanceLog> Select()
        {

            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            // Every row is returned, each running a ClsReturn lookup of its form name when
            // enumerated; RejectionComment is not read here.
            return from Inst in docXML.Descendants("Row")
                   select new ClsInstanceLog
                   {
                       FormId = int.Parse(Inst.Attribute("FormId").Value),
                       PropPubOptionName = new ClsReturn().FunPubSelect(int.Parse(Inst.Attribute("FormId").Value)).PropPubStrName,
                       DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                       ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                       Status = int.Parse(Inst.Attribute("Status").Value),
                       UserId = Inst.Attribute("UserId").Value,
                       InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                       EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                       ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                       RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                       PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                       PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                       Comment = Inst.Element("Comment") != null ? Inst.Element("Comment").Value : string.Empty,
                       PropPubMacroParams = Inst.Element("Params") != null && Inst.Element("Params").HasElements ? FunPubGetParamsFromXEle(Inst.Element("Params")) : null
                   };
        }

        /// <summary>
        /// Funciton to select record from form id, creation date and userid
        /// </summary>
        /// <param name="FormId"></param>
        /// <param name="Date"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public ClsInstanceLog Select(int FormId, DateTime Date, string UserId)
        {

            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

            // FormId is compared as decimal text and DTC as an exact DateTime, so Date must hold
            // whole seconds. First throws InvalidOperationException when nothing matches; with
            // several matches the earliest in the file wins.
            return (from Inst in docXML.Descendants("Row")
                    where FormId.ToString() == Inst.Attribute("FormId").Value &&
                    DateTime.Parse(Inst.Attribute("DTC").Value) == Date && Inst.Attribute("UserId").Value == UserId
                    select new ClsInstanceLog
                    {
                        FormId = int.Parse(Inst.Attribute("FormId").Value),
                        DTC = DateTime.Parse(Inst.Attribute("DTC").Value),
                        ReportingDate = DateTime.Parse(Inst.Attribute("ReportingDate").Value),
                        Status = int.Parse(Inst.Attribute("Status").Value),
                        UserId = Inst.Attribute("UserId").Value,
                        InstanceDocPath = Inst.Attribute("InstanceDocPath").Value,
                        EncryptedDocPath = Inst.Attribute("EncryptDocPath").Value,
                        ErrorDocPath = Inst.Attribute("ErrorDocPath").Value,
                        RenderedExcelDocPath = Inst.Attribute("RenderedExcelDocPath").Value,
                        PropPubBoolIsExtract = bool.Parse(Inst.Attribute("IsExtract").Value),
                        PropPubBoolIsInstance = bool.Parse(Inst.Attribute("IsInstance").Value),
                        Comment = Inst.Element("Comment") != null ? Inst.Element("Comment").Value : string.Empty
                    }).First();
        }

        #endregion

        #region Update

        /// <summary>
        /// Update Rendered Excel File Path
        /// </summary>
        /// <param name="RenderedExcel"></param>
        /// <param name="FormId"></param>
        /// <param name="DTC"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool FunPubUpdateRenderedExcel(string RenderedExcel, int FormId, DateTime DTC, int status)
        {
            // Without braces the lock covers the try/catch. A missing file, an unparsable row or
            // no row for this FormId and DTC is caught and reported as false; such failures come
            // before Save and leave the file unchanged.
            lock (ObjPriLogLock)
            try
            {
                XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
                IEnumerable<XElement> xEleUpdate = docXML.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && DateTime.Parse(xml2.Attribute("DTC").Value) == DTC);
                XElement xEleUpdate1 = xEleUpdate.First<XElement>();
                // SetAttributeValue overwrites in place; a null RenderedExcel removes the
                // attribute, after which readers that parse it fail on this row.
                xEleUpdate1.SetAttributeValue("RenderedExcelDocPath", RenderedExcel);
                xEleUpdate1.SetAttributeValue("Status", status);
                docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to Update Incatanec File path
        /// </summary>
        /// <param name="InstanceFileName"></param>
        /// <param name="FormId"></param>
        /// <param name="DTC"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool FunPubUpdateInstanceFile(string InstanceFileName, int FormId, DateTime DTC, int status)
        {
            // Same load, find, set and save cycle as FunPubUpdateRenderedExcel, writing
            // InstanceDocPath and Status, with failures returned as false.
            lock (ObjPriLogLock)
            try
            {
                XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
                IEnumerable<XElement> xEleUpdate = docXML.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && DateTime.Parse(xml2.Attribute("DTC").Value) == DTC);
                XElement xEleUpdate1 = xEleUpdate.First<XElement>();
                xEleUpdate1.SetAttributeValue("InstanceDocPath", InstanceFileName);
                xEleUpdate1.SetAttributeValue("Status", status);
                docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Update Encryption File Path
        /// </summary>
        /// <param name="EncryptionFileName"></param>
        /// <param name="FormId"></param>
        /// <param name="DTC"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool FunPubUpdateEncryptionFile(string EncryptionFileName, int FormId, DateTime DTC, int status)
        {
            // Same cycle; the stored attribute is named EncryptDocPath, which the readers map to
            // EncryptedDocPath.
            lock (ObjPriLogLock)
            try
            {
                XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
                IEnumerable<XElement> xEleUpdate = docXML.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && DateTime.Parse(xml2.Attribute("DTC").Value) == DTC);
                XElement xEleUpdate1 = xEleUpdate.First<XElement>();
                xEleUpdate1.SetAttributeValue("EncryptDocPath", EncryptionFileName);
                xEleUpdate1.SetAttributeValue("Status", status);
                docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Update Error File Path
        /// </summary>
        /// <param name="ErrorFile"></param>
        /// <param name="FormId"></param>
        /// <param name="DTC"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public bool FunPubUpdateErrorFile(string ErrorFile, int FormId, DateTime DTC, int status)
        {
            // Same cycle, writing ErrorDocPath and Status; a row that cannot be found yields false
            // rather than an exception.
            lock (ObjPriLogLock)
            try
            {
                XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
                IEnumerable<XElement> xEleUpdate = docXML.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && DateTime.Parse(xml2.Attribute("DTC").Value) == DTC);
                XElement xEleUpdate1 = xEleUpdate.First<XElement>();
                xEleUpdate1.SetAttributeValue("ErrorDocPath", ErrorFile);
                xEleUpdate1.SetAttributeValue("Status", status);
                docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Function to update Instance log
        /// </summary>
        /// <param name="Status"></param>
        /// <param name="FormId"></param>
        /// <param name="DTC"></param>
        public void FunPubUpdateRejectionComment(int Status, int FormId, DateTime DTC, string Rcomment)
        {
            // Mirrors FunPubUpdateStatus but adds a RejectComment child; nothing is caught, so a
            // missing row throws to the caller.
            lock (ObjPriLogLock)
            {
            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            IEnumerable<XElement> xEleUpdate = docXML.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && DateTime.Parse(xml2.Attribute("DTC").Value) == DTC);
            XElement xEleUpdate1 = xEleUpdate.First<XElement>();
            xEleUpdate1.SetAttributeValue("Status", Status);
            if (Rcomment != null)
            {
                // Repeated rejections add more RejectComment children; the four-argument Select
                // reads only the first.
                xEleUpdate1.Add(new XElement("RejectComment", Rcomment));
            }
            docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            }
        }


        /// <summary>
        /// Delete the Duplicate Reporting date value
        /// </summary>
        /// <param name="FormId"></param>
        /// <param name="RepDate"></param>
        public void FunPubDeleteRecord(int FormId, DateTime RepDate, DateTime dtDTC)
        {
            // Holds the lock so no other writer in this process saves between this load and save.
            lock (ObjPriLogLock)
            {
            // Since stored DTC keeps whole seconds, a dtDTC with milliseconds equals no row, and
            // then every row of that form and reporting date is removed.
            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            // Removes the form's rows with this reporting date, keeping only its row whose DTC
            // equals dtDTC. ReportingDate is stored without a time, so a RepDate with a time part
            // removes nothing.
            docXML.Root.Descendants("Row").Where(xml2 => int.Parse(xml2.Attribute("FormId").Value) == FormId && DateTime.Parse(xml2.Attribute("ReportingDate").Value) == RepDate && DateTime.Parse(xml2.Attribute("DTC").Value) != dtDTC).Remove();
            docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            }
        }

        #endregion

        #region Approval
        /// <summary>
        /// The statuses of a request and of the instance it makes (0 is a queued request; Extracted, one that asked for no instance).
        /// </summary>
        public enum enumStatus { Failed = 1, Extracted = 2, FactEntered = 6, Publish = 7, FactPublished = 8, FactApproved = 9, ReportPublished = 10, NextProposedInstance = 11, FactRejectedComment = 12 }

        /// <summary>
        /// FilingFrequency and the two ids are written only by FunPubInsertInstanceLog and read
        /// only by FunPubSelect; Insert and the Select overloads ignore them.
        /// </summary>
        public string FilingFrequency { get; set; }
        public int? PublishedInstanceId { get; set; }
        public int? CurrentVersionInstanceId { get; set; }

        /// <summary>
        /// Stamps DTC with the current time and maps PeriodEndDate to ReportingDate; null
        /// ModifiedBy and InstanceXmlPath become empty strings and the other paths start empty,
        /// because XAttribute rejects null values when the row is written.
        /// </summary>
        public ClsInstanceLog(ClsInstanceIdentifier ObjInstance)
            : this(ObjInstance.FormId, DateTime.Now, ObjInstance.PeriodEndDate, ObjInstance.Status, ObjInstance.ModifiedBy ?? "", ObjInstance.InstanceXmlPath ?? "", "", "", "", false, true, null)
        { }

        /// <summary>
        /// The latest log row of a form, or an empty log when the form has none.
        /// </summary>
        public ClsInstanceLog FunPubSelect(int ParamIntFormId)
        {
            // OrderBy on the parsed DTC then LastOrDefault gives the latest row; OrderBy is
            // stable, so of two rows stamped in the same second the one later in the file wins.
            // FormId is compared as text.
            XElement Inst = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml").Descendants("Row")
                .Where(Row => Row.Attribute("FormId").Value == ParamIntFormId.ToString()).OrderBy(Row => DateTime.Parse(Row.Attribute("DTC").Value)).LastOrDefault();
            // A form with no rows yields a blank log (FormId 0) rather than null, so callers test
            // its fields.
            if (Inst == null)
                return new ClsInstanceLog();
            return new ClsInstanceLog(int.Parse(Inst.Attribute("FormId").Value), DateTime.Parse(Inst.Attribute("DTC").Value), DateTime.Parse(Inst.Attribute("ReportingDate").Value), int.Parse(Inst.Attribute("Status").Value), Inst.Attribute("UserId").Value,
                Inst.Attribute("InstanceDocPath").Value, Inst.Attribute("EncryptDocPath").Value, Inst.Attribute("ErrorDocPath").Value, Inst.Attribute("RenderedExcelDocPath").Value, bool.Parse(Inst.Attribute("IsExtract").Value), bool.Parse(Inst.Attribute("IsInstance").Value), null)
            {
                // Explicit XAttribute casts give null when the attribute is absent, as on rows
                // written by plain Insert; a present but non-numeric id throws FormatException.
                FilingFrequency = (string)Inst.Attribute("FilingFrequency"),
                PublishedInstanceId = (int?)Inst.Attribute("PublishedInstanceId"),
                CurrentVersionInstanceId = (int?)Inst.Attribute("CurrentVersionInstanceId")
            };
        }

        /// <summary>
        /// Logs this instance as a new row, with its filing frequency and instance ids.
        /// </summary>
        public void FunPubInsertInstanceLog()
        {
            lock (ObjPriLogLock)
            {
            // Insert stores this DTC to the second, so to find the row later use the stored value,
            // such as FunPubSelect returns, not this object's DTC with its milliseconds.
            DTC = DateTime.Now;
            // Insert takes the same lock again, which the reentrant Monitor allows; if it creates
            // the file, this row is still the only and so the last Row.
            Insert();
            XDocument docXML = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            // Holding the lock keeps other writers in this process from appending after Insert, so
            // the last Row is the one just added.
            XElement Row = docXML.Descendants("Row").Last();
            // A null value makes SetAttributeValue remove or skip the attribute, which
            // FunPubSelect then reads back as null.
            Row.SetAttributeValue("FilingFrequency", FilingFrequency);
            Row.SetAttributeValue("PublishedInstanceId", PublishedInstanceId);
            Row.SetAttributeValue("CurrentVersionInstanceId", CurrentVersionInstanceId);
            docXML.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            }
        }
        #endregion
    }
}
