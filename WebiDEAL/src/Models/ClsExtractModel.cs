/*
 * Keeps saved extract queries as Row elements in XML_Query.xml and runs them. Each query has an
 * id, a name, form, template and provider ids, a reporting-date column, the SELECT text in a child
 * element, mapped fields, a save time and an active flag. Every method loads the file fresh from
 * the RepositoryPath and XmlDataBasePath settings and saves it again after any change, so no state
 * is kept between calls. Ids come from maxId, and FunPubIsQueryNameAlreadyExists lets callers
 * enforce unique names. FunPubExecuteQuery hands the SELECT text and a provider id to
 * ClsSqlQuerys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using CommonClass;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;

namespace WebiDEAL.Models
{
    public class ClsExtractModel : ClsMasterModel
    {
        #region properties

        [DisplayName("Query Id")]
        public int PropPubIntQueryId{get; set;}

        [DisplayName("Query Name")]
        public string PropPubStrQueryName{get; set;}

        [DisplayName("Query")]
        public string PropPubStrQuery { get; set; }

        /// <summary>
        /// Dropdown options for the view; neither these lists nor the collapsible and destination
        /// lists below are written to XML_Query.xml.
        /// </summary>
        [DisplayName("VELDALIX Return")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmForms { get; set; }

        public int PropPubIntReturnId { get; set; }

        [DisplayName("Source Provider Name")]
        public IEnumerable<SelectListItem> PropPubEnSeleLstItmSourceProvider { get; set; }

        public string PropPubStrSourceProviderId { get; set; }

        /// <summary>
        /// Filled only by FunPubGetAllQuery, through a provider lookup; FunPubSelectQuery leaves it
        /// null.
        /// </summary>
        public string PropPubStrSourceProviderName { get; set; }

        [DisplayName("ReturnTemplate")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmTemplates { get; set; }
        public int PropPubIntTemplateId { get; set; }

        [DisplayName("Reporting Date Column")]
        public string PropPubStrRptDtClmnName { get; set; }

        [DisplayName("Is Active")]
        public bool PropPubBoolIsActive { get; set; }

        public IEnumerable<ClsCollapsibleList> PropPubEnColLstTblClmn { get; set; }

        [DisplayName("Destination Table")]
        public IEnumerable<SelectListItem> PropPubEnSelLstItmDestTbls { get; set; }

        [DisplayName("Destination Columns")]
        public IEnumerable<MapTable> PropPubEnMTDestColmns { get; set; }

        /// <summary>
        /// Set to the current time on each insert or update, written as text, and read back with
        /// DateTime.Parse in the current culture.
        /// </summary>
        public DateTime PropPubDTDTM { get; set; }

        /// <summary>
        /// Stored verbatim in the MappedFields attribute; nothing in this class parses it.
        /// </summary>
        public string PropPubStrMappedFields { get; set; }
        #endregion

        #region functions

        /// <summary>
        /// Builds a new instance from the row rather than filling this one.
        /// </summary>
        public ClsExtractModel FunPubSelectQuery(string ParamStrQueryId)
        {
            // QueryId is compared as a string, so "7" does not match "07". No match makes First
            // throw, and a missing attribute or unparsable number, date or bool also throws, since
            // nothing here catches.
            return (from XDoc in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]
                 + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml").Descendants("Row").Where(XDoc => XDoc.Attribute("QueryId").Value == ParamStrQueryId)
                    select new ClsExtractModel
                    {
                        PropPubIntQueryId = Convert.ToInt32(XDoc.Attribute("QueryId").Value),
                        PropPubStrQueryName = XDoc.Attribute("QueryName").Value,
                        PropPubIntReturnId = int.Parse(XDoc.Attribute("FormId").Value),
                        PropPubIntTemplateId = int.Parse(XDoc.Attribute("TemplateId").Value),
                        PropPubDTDTM = DateTime.Parse(XDoc.Attribute("DTM").Value),
                        PropPubBoolIsActive = bool.Parse(XDoc.Attribute("IsActive").Value),
                        PropPubStrMappedFields = XDoc.Attribute("MappedFields").Value,
                        PropPubStrQuery = XDoc.Element("SelectQuery").Value,
                        PropPubStrSourceProviderId = XDoc.Attribute("ProviderId").Value,
                        PropPubStrRptDtClmnName = XDoc.Attribute("RptDtClmnName").Value
                    }).First();
        }

        /// <summary>
        /// Getting all Queries
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ClsExtractModel> FunPubGetAllQuery()
        {
            // The file is loaded when the method is called, but the projection is deferred: each
            // enumeration of the result parses every row again and runs one provider lookup per
            // row.
            return from XDoc in XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]
                 + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml").Descendants("Row")
                   select new ClsExtractModel
                   {
                       PropPubIntQueryId = Convert.ToInt32(XDoc.Attribute("QueryId").Value),
                       PropPubStrQueryName = XDoc.Attribute("QueryName").Value,
                       PropPubIntReturnId = int.Parse(XDoc.Attribute("FormId").Value),
                       PropPubIntTemplateId = int.Parse(XDoc.Attribute("TemplateId").Value),
                       PropPubDTDTM = DateTime.Parse(XDoc.Attribute("DTM").Value),
                       PropPubBoolIsActive = bool.Parse(XDoc.Attribute("IsActive").Value),
                       PropPubStrMappedFields = XDoc.Attribute("MappedFields").Value,
                       PropPubStrQuery = XDoc.Element("SelectQuery").Value,
                       PropPubStrSourceProviderId = XDoc.Attribute("ProviderId").Value,
                       PropPubStrSourceProviderName = new ClsProviderModel().FunPubSelectProviders(XDoc.Attribute("ProviderId").Value).PropPubStrProviderName,
                       PropPubStrRptDtClmnName = XDoc.Attribute("RptDtClmnName").Value
                   };
        }

        /// <summary>
        /// Updating Existing Query
        /// </summary>
        /// <param name="ParamStrQueryId"></param>
        /// <param name="ParamExtrMod"></param>
        public void FunPubUpdateQuery(string ParamStrQueryId, ClsExtractModel ParamExtrMod)
        {
            XDocument XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]
                 + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
            // Single throws when no row has this id or when more than one has it.
            XElement XElem = XDoc.Descendants("Row").Single(XDocs => XDocs.Attribute("QueryId").Value == ParamStrQueryId);
            // Each target attribute must already exist, and assigning null to an attribute's Value
            // throws, so a null name, provider id or mapped fields aborts the update before
            // anything is saved.
            XElem.Attribute("QueryName").Value = ParamExtrMod.PropPubStrQueryName;
            XElem.Attribute("FormId").Value = ParamExtrMod.PropPubIntReturnId.ToString();
            XElem.Attribute("TemplateId").Value = ParamExtrMod.PropPubIntTemplateId.ToString();
            XElem.Attribute("ProviderId").Value = ParamExtrMod.PropPubStrSourceProviderId;
            XElem.Element("SelectQuery").Value = ParamExtrMod.PropPubStrQuery;
            // Replacing null with an empty string keeps the assignment from throwing when no
            // reporting-date column was chosen.
            XElem.Attribute("RptDtClmnName").Value = ParamExtrMod.PropPubStrRptDtClmnName != null ? ParamExtrMod.PropPubStrRptDtClmnName : string.Empty;
            XElem.Attribute("MappedFields").Value = ParamExtrMod.PropPubStrMappedFields;
            // The month name comes from the current culture, which is also what DateTime.Parse
            // uses when reading it back.
            XElem.Attribute("DTM").Value = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
            XElem.Attribute("IsActive").Value = ParamExtrMod.PropPubBoolIsActive.ToString();
            XDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"]
                 + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
        }

        /// <summary>
        /// Returns Max Id
        /// </summary>
        /// <returns></returns>
        public int maxId()
        {
            XDocument XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]
                 + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
            XElement XET = new XElement("Document");
            int IntLocMaxId = 0;
            // Max throws on an empty sequence, so the count check keeps the start value 0 and the
            // first id becomes 1.
            if (XDoc.Descendants("Row").Count() > 0)
            {
                IntLocMaxId = XDoc.Descendants("Row").Select(emp => int.Parse(emp.Attribute("QueryId").Value)).Max();
            }
            // With QueryIds 3, 7 and 5 the result is 8; gaps below the largest id are never
            // reused.
            return IntLocMaxId = IntLocMaxId + 1;
        }

        /// <summary>
        /// Updating Status.
        /// </summary>
        public void FunPubUpdateStatus()
        {
            XDocument XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]
            + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
            // Unlike the string comparisons elsewhere, this parses each QueryId to an int, so it
            // throws if any row holds a non-numeric id.
            XElement XEle = XDoc.Descendants("Row").Single(XDocs => Convert.ToInt32(XDocs.Attribute("QueryId").Value) == (this.PropPubIntQueryId));
            // SetAttributeValue writes a bool in XML form ("true"/"false"), while insert and
            // update write "True"/"False"; bool.Parse accepts both.
            XEle.SetAttributeValue("IsActive", this.PropPubBoolIsActive);
            XDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"]
            + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
        }

        /// <summary>
        /// Adding a new Query.
        /// </summary>
        /// <param name="ParamExtrMod"></param>
        public void FunPubInsertQuery(ClsExtractModel ParamExtrMod)
        {
            XDocument XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]
                + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
            // maxId loads the file a second time to pick the id. The root must be named Document.
            // A null name, provider id or mapped fields throws when its attribute is built, while
            // a null query gives an empty SelectQuery element.
            XDoc.Element("Document").Add(new XElement("Row",
                new XAttribute("QueryId", maxId()),
                new XAttribute("QueryName", ParamExtrMod.PropPubStrQueryName),
                new XAttribute("FormId", ParamExtrMod.PropPubIntReturnId),
                new XAttribute("TemplateId", ParamExtrMod.PropPubIntTemplateId),
                new XAttribute("ProviderId", ParamExtrMod.PropPubStrSourceProviderId),
                new XAttribute("RptDtClmnName", ParamExtrMod.PropPubStrRptDtClmnName != null ? ParamExtrMod.PropPubStrRptDtClmnName : string.Empty),
                new XElement("SelectQuery", ParamExtrMod.PropPubStrQuery),
                new XAttribute("MappedFields", ParamExtrMod.PropPubStrMappedFields),
                new XAttribute("DTM", DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")),
                new XAttribute("IsActive", ParamExtrMod.PropPubBoolIsActive.ToString())
                ));
            // Nothing is written until this save, so an exception while building the row leaves
            // the file unchanged.
            XDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"]
                + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
        }

        /// <summary>
        /// Executes select Query and returns Data Table
        /// </summary>
        /// <param name="ParamStrQuery"></param>
        /// <param name="ParamProviderId"></param>
        /// <returns></returns>
        internal DataTable FunPubExecuteQuery(string ParamStrQuery, int ParamProviderId)
        {
            ClsSqlQuerys objQuerys = new ClsSqlQuerys();
            // Only the first table of the returned set is handed back; any further tables are
            // dropped.
            return objQuerys.FunPubStaReturnDataSet(ParamProviderId, ParamStrQuery).Tables[0];
        }

        /// <summary>
        /// Checking Query Name ALready exists or not
        /// </summary>
        /// <param name="StrLocQueryName"></param>
        /// <param name="IntLocQueryId"></param>
        /// <returns></returns>
        public bool FunPubIsQueryNameAlreadyExists(string StrLocQueryName, int IntLocQueryId)
        {
            XDocument XDocQues = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"]
             + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Query.xml");
            // The row with the caller's own id is skipped so a query can keep its name when
            // edited. A new query's id (0) excludes nothing, because maxId never hands out 0. With
            // rows (1, "Loans") and (2, "Deposits"), ("Loans", 1) gives false and ("Loans", 2)
            // gives true.
            int IntLocCount = XDocQues.Descendants("Row").Where(xdocQuery =>
                xdocQuery.Attribute("QueryId").Value != IntLocQueryId.ToString() &&
                xdocQuery.Attribute("QueryName").Value == StrLocQueryName).Count();
            // The name comparison is exact and case-sensitive, so "loans" does not clash with
            // "Loans".
            if (IntLocCount > 0) return true; else return false;
        }

        #endregion
    }
}
