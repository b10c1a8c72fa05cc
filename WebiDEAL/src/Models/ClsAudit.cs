/*
 * Keeps an append-only audit log in an XML file and reads it back for the Audit page. The
 * parameterized constructor builds a row and stamps it with the current time, and
 * FunPubInsertAudit writes it. All three FunPubSelectAuditDetails overloads go through the
 * parameterless one, which loads every row and sorts it newest first; the other two then filter in
 * memory. The file is read whole on every call and rewritten whole on every insert.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The audit trail of changes (XML_Audit.xml, Document/Row with one Field element a changed value)
    /// and the Audit page's filters.
    /// </summary>
    public class ClsAudit : ClsMasterModel
    {
        public enum auditType { Insert, Update }

        /// <summary>
        /// Field names and their values, paired by index: Values must be at least as long as
        /// Fields, and any extra values are ignored.
        /// </summary>
        string[] StrArrFields;
        string[] StrArrValues;

        public string PropPubStrOptionId { get; set; }
        public string PropPubStrAuditType { get; set; }
        public string PropPubIntUserId { get; set; }
        public string PropPubStrRemark { get; set; }
        public DateTime PropPubDTAuditDateTime { get; set; }
        public string PropPubStrDetails { get; set; }

        // The Audit page: its tabs, its filters and the lists they choose from
        public string PropPubIntId { get; set; }
        public string PropPubAuditMode { get; set; }
        public DateTime ProPubDTFromDate { get; set; }
        public DateTime ProPubDTToDate { get; set; }
        public int PropPubIntSelectedTab { get; set; }
        public int PropPubIntLinkId { get; set; }
        public bool IsApproval { get; set; }
        public IEnumerable<SelectListItem> PropPubEnSelItmOptions { get; set; }
        public IEnumerable<SelectListItem> PropPubEnSelItmUsers { get; set; }
        public IEnumerable<SelectListItem> PropPubEnSelItmForms { get; set; }
        public IEnumerable<SelectListItem> PropPubEnSelItmAuditTypes { get; set; }

        public ClsAudit()
        { }

        /// <summary>
        /// AuditType is stored by its enum name ("Insert" or "Update"), which is what the type
        /// filter compares against. Null field or value arrays become empty, so a row may carry no
        /// Field elements.
        /// </summary>
        public ClsAudit(string OptionId, auditType AuditType, string UserId, string Remark, string[] Fields, string[] Values)
        {
            PropPubStrOptionId = OptionId;
            PropPubStrAuditType = AuditType.ToString();
            PropPubIntUserId = UserId;
            PropPubStrRemark = Remark;
            PropPubDTAuditDateTime = DateTime.Now;
            StrArrFields = Fields ?? new string[0];
            StrArrValues = Values ?? new string[0];
        }

        /// <summary>
        /// The two settings are concatenated as they are, with no separator added between them or
        /// before the file name.
        /// </summary>
        static string FunPriStrPath()
        {
            return ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Audit.xml";
        }

        public void FunPubInsertAudit()
        {
            // A missing file starts a fresh Document root, and the first save creates the file.
            XDocument Doc = File.Exists(FunPriStrPath()) ? XDocument.Load(FunPriStrPath()) : new XDocument(new XElement("Document"));
            // The time is written to the second on a 12-hour clock with an AM/PM marker, so
            // DateTime.Parse on read restores it without milliseconds.
            XElement Row = new XElement("Row",
                                new XAttribute("OptionId", PropPubStrOptionId),
                                new XAttribute("AuditType", PropPubStrAuditType),
                                new XAttribute("UserId", PropPubIntUserId),
                                new XAttribute("Remark", PropPubStrRemark),
                                new XAttribute("AuditDateTime", PropPubDTAuditDateTime.ToString("dd-MMM-yyyy hh:mm:ss tt")));
            // A null value is saved as empty, so it reads back as "Name=" in the details.
            for (int i = 0; i < StrArrFields.Length; i++)
                Row.Add(new XElement("Field", new XAttribute("Name", StrArrFields[i]), new XAttribute("Value", StrArrValues[i] ?? "")));
            Doc.Element("Document").Add(Row);
            Doc.Save(FunPriStrPath());
        }

        /// <summary>
        /// Every audit row, newest first.
        /// </summary>
        public IEnumerable<ClsAudit> FunPubSelectAuditDetails()
        {
            if (!File.Exists(FunPriStrPath()))
                return new List<ClsAudit>();
            // Each row becomes a ClsAudit whose details join its fields as "Name=Value;
            // Name=Value": two fields Rate and Limit give "Rate=5; Limit=10". Every attribute must
            // be present on every row.
            return (from Row in XDocument.Load(FunPriStrPath()).Descendants("Row")
                    select new ClsAudit
                    {
                        PropPubStrOptionId = Row.Attribute("OptionId").Value,
                        PropPubStrAuditType = Row.Attribute("AuditType").Value,
                        PropPubIntUserId = Row.Attribute("UserId").Value,
                        PropPubStrRemark = Row.Attribute("Remark").Value,
                        PropPubDTAuditDateTime = DateTime.Parse(Row.Attribute("AuditDateTime").Value),
                        PropPubStrDetails = string.Join("; ", Row.Elements("Field").Select(Fld => Fld.Attribute("Name").Value + "=" + Fld.Attribute("Value").Value))
                    }).OrderByDescending(Aud => Aud.PropPubDTAuditDateTime).ToList();
        }

        public IEnumerable<ClsAudit> FunPubSelectAuditDetails(string ParamLoginId)
        {
            // User ids are compared as exact strings.
            return FunPubSelectAuditDetails().Where(Aud => Aud.PropPubIntUserId == ParamLoginId).ToList();
        }

        /// <summary>
        /// The rows of one option, user and audit type (an empty filter takes all) between two dates, both days included.
        /// </summary>
        public IEnumerable<ClsAudit> FunPubSelectAuditDetails(string ParamOptionId, string ParamUserId, string ParamAuditType, DateTime ParamFromDate, DateTime ParamToDate)
        {
            // A null or empty filter matches everything. The date window runs from the start of
            // the from-day to the start of the day after the to-day, so From and To on the same
            // day, at any times, still take that whole day.
            return FunPubSelectAuditDetails().Where(Aud => (string.IsNullOrEmpty(ParamOptionId) || Aud.PropPubStrOptionId == ParamOptionId)
                && (string.IsNullOrEmpty(ParamUserId) || Aud.PropPubIntUserId == ParamUserId)
                && (string.IsNullOrEmpty(ParamAuditType) || Aud.PropPubStrAuditType == ParamAuditType)
                && Aud.PropPubDTAuditDateTime >= ParamFromDate.Date && Aud.PropPubDTAuditDateTime < ParamToDate.Date.AddDays(1)).ToList();
        }
    }
}
