namespace WebiDEAL.Models
{
    #region Required namespaces
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    #endregion

    #region Error Log Class

    /// <summary>
    ///  Error log class.
    /// </summary>
    public class ClsErrorLog
    {
        #region Public Properties
        /// <summary>
        /// Get and set Option Id.
        /// </summary>
        public string OptionId
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set Option Element Id.
        /// </summary>
        public string OptionElementId
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set Audit Date Time.
        /// </summary>
        public DateTime AuditDateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set User Id.
        /// </summary>
        public string UserId
        {
            get;
            set;
        }
        /// <summary>
        /// Get and set Remark.
        /// </summary>
        public string Remark
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set Error Massege.
        /// </summary>
        public string ErrorMassege
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set System Error Massege.
        /// </summary>
        public string SystemErrorMassege
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set Stack Trace of the error occured.
        /// </summary>
        public string StackTrace
        {
            get;
            set;
        }

        /// <summary>
        /// Get and set Option Name.
        /// </summary>
        public string PropPubOptionName
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Used when reading rows back; AuditDateTime keeps its default until Select fills it.
        /// </summary>
        public ClsErrorLog() // For Select only
        {
            
        }

        /// <summary>
        /// Builds a row to be written by Insert; the time stamp is taken here.
        /// </summary>
        public ClsErrorLog(string OptionId, string OptionElementId, string UserId, string Remark, string ErrorMassege, string SystemErrorMassege, string StackTrace)
        {
            this.OptionId = OptionId;
            // Most pages log with no element (null), which an XAttribute cannot hold.
            this.OptionElementId = OptionElementId ?? string.Empty;
            // Local time at construction, not at the moment Insert saves the row.
            this.AuditDateTime = DateTime.Now;
            this.UserId = UserId;
            this.Remark = Remark;
            this.ErrorMassege = ErrorMassege;
            this.SystemErrorMassege = SystemErrorMassege;
            this.StackTrace = StackTrace;        
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Writes a new log file holding only this row, replacing any file at that path; Insert
        /// calls it only when the file does not exist.
        /// </summary>
        private void Create()
        {
            XDocument xdoc = new XDocument(
                                    new XDeclaration("1.0", "utf-8", "yes"),
                                    new XComment("Error Doc..."),
                                    new XElement("Document",
                                        new XElement("Row",
                                            new XAttribute("OptionId", this.OptionId),
                                            new XAttribute("OptionElementId", this.OptionElementId),
                                            new XAttribute("AuditDateTime", this.AuditDateTime),
                                            new XAttribute("UserId", this.UserId),
                                            new XAttribute("Remark", this.Remark),
                                            new XElement("ErrorMassege", this.ErrorMassege),
                                            new XElement("SystemErrorMassege", this.SystemErrorMassege),
                                            new XElement("StackTrace", this.StackTrace)
                                            )
                                        )
                                   );

            xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Insert the action done in xml.
        /// </summary>
        public void Insert()
        {
            // Every failure here is swallowed: missing settings, a null attribute value, IO
            // errors, or a file without a Document root. The caller gets no signal and the row is
            // not written.
            try
            {
                if (!File.Exists(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml"))
                {
                    // Create already saves this row, so return here to keep it from being added
                    // twice.
                    this.Create();
                    return;
                }

                XDocument xdoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");

                // The whole file is loaded, extended by one Row under the Document root, and saved
                // back.
                xdoc.Element("Document").Add(
                    new XElement("Row",
                        new XAttribute("OptionId", this.OptionId),
                        new XAttribute("OptionElementId", this.OptionElementId),
                        new XAttribute("AuditDateTime", this.AuditDateTime),
                        new XAttribute("UserId", this.UserId),
                        new XAttribute("Remark", this.Remark),
                        new XElement("ErrorMassege", this.ErrorMassege),
                        new XElement("SystemErrorMassege", this.SystemErrorMassege),
                        new XElement("StackTrace", this.StackTrace)
                        )
                    );

                xdoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");
            }
            catch(Exception e)
            {
                Exception ex = e;
                ex = null;// As nothing change done its not affacting existing code Error will come on if something wrong happen in a perticular code.
            }
        }

        /// <summary>
        /// Select Log Id for the action done.
        /// </summary>
        public List<ClsErrorLog> Select()
        {
            // The seed data ships the file empty; Insert creates it again should it be missing.
            XDocument xdocLog = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ErrorLog.xml");
            List<ClsErrorLog> lstErrLog = new List<ClsErrorLog>();
            // Options are loaded once and then matched for every row.
            IEnumerable<ClsOptionsModel> OptList = new ClsOptionsModel().FunPubSelectAllOptions();

            // Newest rows first. Every row's AuditDateTime must parse, or the whole Select throws.
            foreach (XElement item in xdocLog.Descendants("Row").OrderByDescending(xml2 => DateTime.Parse(xml2.Attribute("AuditDateTime").Value)))
            {
                ClsErrorLog ErrLogModel = new ClsErrorLog();
                ErrLogModel.OptionId = item.Attribute("OptionId").Value;
                ErrLogModel.OptionElementId = item.Attribute("OptionElementId").Value;
                // First() throws if a logged OptionId has no matching option, so every logged
                // OptionId must still exist in the options list.
                ErrLogModel.PropPubOptionName = OptList.Where(Opt => Opt.OptionId == item.Attribute("OptionId").Value).First().OptionName;
                ErrLogModel.AuditDateTime = DateTime.Parse(item.Attribute("AuditDateTime").Value);
                ErrLogModel.UserId = item.Attribute("UserId").Value;
                ErrLogModel.Remark = item.Attribute("Remark").Value;
                ErrLogModel.ErrorMassege = item.Element("ErrorMassege").Value;
                ErrLogModel.SystemErrorMassege = item.Element("SystemErrorMassege").Value;
                ErrLogModel.StackTrace = item.Element("StackTrace").Value;
                lstErrLog.Add(ErrLogModel);
            }

            return (lstErrLog);
        }

        /// <summary>
        /// Get UserName on the basis of their login ID.
        /// </summary>
        public static Hashtable FunUserDetails()
        {
            // Keys are LoginId and values are Name. Hashtable.Add throws on a duplicate LoginId,
            // so the file must not repeat one.
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            Hashtable UserNameList = new Hashtable();

            foreach (XElement item in xDoc.Descendants("Row"))
            {
                UserNameList.Add(item.Attribute("LoginId").Value, item.Attribute("Name").Value);
            }

            return (UserNameList);
        }
        #endregion
    }
    #endregion
}
