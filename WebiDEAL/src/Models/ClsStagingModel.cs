/*
 * Reads staging rows from a per-form XML file and turns each matching Row element into a
 * ClsStagingModel, filtered either by template id or by reporting day. Both queries load the file
 * when called but read attributes only when the result is enumerated, so a missing attribute or
 * bad number fails at that point, and each enumeration parses again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Xml.Linq;
using System.Data;
using CommonClass;

namespace WebiDEAL.Models
{
    public class ClsStagingModel
    {
        private string _PubStrCode;

        public string PropPubStrCode
        {
            get { return _PubStrCode; }
            set { _PubStrCode = value; }
        }

        private string _PubStrCodeDescription;

        public string PropPubStrCodeDescription
        {
            get { return _PubStrCodeDescription; }
            set { _PubStrCodeDescription = value; }
        }

        private int _PubIntTemplateId;

        public int PropPubIntTemplateId
        {
            get { return _PubIntTemplateId; }
            set { _PubIntTemplateId = value; }
        }

        private string _PubStrValue;

        public string PropPubStrValue
        {
            get { return _PubStrValue; }
            set { _PubStrValue = value; }
        }

        private DateTime _PubDtReportingDate;

        public DateTime PropPubDtRptDate
        {
            get { return _PubDtReportingDate; }
            set { _PubDtReportingDate = value; }
        }

        public IEnumerable<ClsStagingModel> FunPubSelectMappingByTemplateId(int ObjIntTemplateId,int ObjIntFrmId)
        {
            // The path joins RepositoryPath, XmlDataBasePath, a backslash and the form id, so form
            // 5 reads ...\5_Staging.xml; only Code and CodeDescription are filled, and the other
            // properties keep their defaults.
            var xDoc =
                from XDoc in
                    XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\" + ObjIntFrmId + "_Staging.xml").Descendants("Row")
                where int.Parse(XDoc.Attribute("TemplateId").Value) == ObjIntTemplateId
                select new ClsStagingModel
                {
                    PropPubStrCode = XDoc.Attribute("Code").Value,
                    PropPubStrCodeDescription = XDoc.Attribute("CodeDescription").Value
                };

            return xDoc;
        }

        public IEnumerable<ClsStagingModel> FunPubSelectAllStagingData(int ParamIntFrmId,DateTime ParamDtRptDate)
        {
           ClsReturn ObjReturnMod = new ClsReturn();
           
            // First throws InvalidOperationException when no form from ClsReturn has the given id,
            // so this lookup must succeed before the staging file is read.
            string XMLTableName = ObjReturnMod.FunPubSelectAll().Where(Frm => Frm.PropPubIntId == ParamIntFrmId).First().PropPubStrName + "_Staging";

            // Rows with an empty ReportingDate match every date; other rows are compared as
            // dd-MMM-yyyy strings, so only the calendar day counts, and a row stamped at 14:30
            // matches a parameter at midnight of the same day.
            var xDoc =
              from XDoc in
                  XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\" + ParamIntFrmId + "_Staging.xml").Descendants("Row")
              where (XDoc.Attribute("ReportingDate").Value == "" || Convert.ToDateTime(XDoc.Attribute("ReportingDate").Value).ToString("dd-MMM-yyyy") == ParamDtRptDate.ToString("dd-MMM-yyyy"))
              select new ClsStagingModel
              {
                  // An empty ReportingDate becomes the default DateTime instead of being parsed,
                  // since Convert.ToDateTime throws on an empty string.
                  PropPubStrCode = XDoc.Attribute("Code").Value,
                  PropPubStrCodeDescription = XDoc.Attribute("CodeDescription").Value,
                  PropPubIntTemplateId = int.Parse(XDoc.Attribute("TemplateId").Value),
                  PropPubStrValue = XDoc.Attribute("Value").Value,
                  PropPubDtRptDate = XDoc.Attribute("ReportingDate").Value == string.Empty ? new DateTime() : Convert.ToDateTime(XDoc.Attribute("ReportingDate").Value)
              };
            return xDoc;
        }
    }
}
