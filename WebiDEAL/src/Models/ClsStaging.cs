/*
 * Reads and rewrites the rows of a per-return Staging.xml, found at RepositoryPath plus
 * XmlDataBasePath, then "/", the return id and "/Staging.xml". Each selector loads the whole file
 * and keeps the Row elements whose PreLnkBaseId attribute equals the given id. It returns them as
 * ClsStaging objects or as raw elements, and a missing file gives null rather than an empty
 * sequence. Raw elements can be edited and passed to the update method, which replaces that id's
 * rows and saves the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;

namespace WebiDEAL.Models
{
    public class ClsStaging
    {
        #region PrivateFields
        private string _Code;
        private string _CodeDescription;
        private string _ReportingDate;
        private string _PreLnkBaseId;
        private string _Value;
        /// <summary>
        /// Built when each instance is created, including every ClsStaging made by the select
        /// projections; a missing appSettings key adds an empty string to the concatenation.
        /// </summary>
        private readonly string PriConstStrDataRepoPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"];
        #endregion

        private readonly string PriConstStrReturnPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";
        #region Public Properties

        public string PropPubStrCode
        {
            get { return _Code; }
            set { _Code = value; }
        }
        public string PropPubStrCodeDescription
        {
            get { return _CodeDescription; }
            set { _CodeDescription = value; }
        }
        public string PropPubStrRptDate
        {
            get { return _ReportingDate; }
            set { _ReportingDate = value; }
        }
        public string PropPubStrPreLnkBaseId
        {
            get { return _PreLnkBaseId; }
            set { _PreLnkBaseId = value; }
        }
        public string PropPubStrValue
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion
              
        /// <summary>
        /// The result is a deferred query over the loaded document: filter and projection run on
        /// each enumeration. A Row lacking PreLnkBaseId, or a match lacking Code, CodeDescription,
        /// ReportingDate or Value, throws NullReferenceException then, not here.
        /// PropPubStrPreLnkBaseId stays unset on results.
        /// </summary>
        public IEnumerable<ClsStaging> FunPubSelectByPreLnkBaseId(int ParamIntReturnId, int ParamIntPreLnkBaseId)
        {
            if (File.Exists(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml"))
            {
                XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml");
               
                IEnumerable<XElement> LstXEle =xDoc.Descendants("Row").Where(b => b.Attribute("PreLnkBaseId").Value == ParamIntPreLnkBaseId.ToString());
                IEnumerable<ClsStaging> LstStaging = from xx in LstXEle
                                                     select new ClsStaging
                                                     {
                                                         PropPubStrCode = xx.Attribute("Code").Value,
                                                         PropPubStrCodeDescription = xx.Attribute("CodeDescription").Value,
                                                         PropPubStrRptDate = xx.Attribute("ReportingDate").Value,
                                                         PropPubStrValue = xx.Attribute("Value").Value
                                                     };

                return LstStaging;
            }
            else
                return null;
        }
        /// <summary>
        /// Like the two-argument overload, but a row also needs an empty ReportingDate, which
        /// matches any date, or one equal ignoring case to ParamRptDate as dd-MMM-yyyy. That format
        /// has a two-digit day, the current culture's abbreviated month and a four-digit year, and
        /// drops the time of day.
        /// </summary>
        public IEnumerable<ClsStaging> FunPubSelectByPreLnkBaseId(int ParamIntReturnId, int ParamIntPreLnkBaseId, DateTime ParamRptDate)
        {
            if (File.Exists(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml"))
            {
                XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml");
                IEnumerable<XElement> LstXEle = xDoc.Descendants("Row").Where(b => (b.Attribute("PreLnkBaseId").Value == ParamIntPreLnkBaseId.ToString())&&
                                                                             ((b.Attribute("ReportingDate").Value==string.Empty) ||
                                                                             (b.Attribute("ReportingDate").Value.ToUpper() == ParamRptDate.ToString("dd-MMM-yyyy").ToUpper())));
                IEnumerable<ClsStaging> LstStaging = from xx in LstXEle
                                                     select new ClsStaging
                                                     {
                                                         PropPubStrCode = xx.Attribute("Code").Value,
                                                         PropPubStrCodeDescription = xx.Attribute("CodeDescription").Value,
                                                         PropPubStrRptDate = xx.Attribute("ReportingDate").Value,
                                                         PropPubStrValue = xx.Attribute("Value").Value
                                                     };

                return LstStaging;
            }
            else
                return null;
        }
        /// <summary>
        /// Returns live Row elements of a freshly loaded document; edits reach the file only once
        /// they are passed to FunPubUpdateStagingByPreLnkBaseId.
        /// </summary>
        public IEnumerable<XElement> FunPubSelectByPreLnkBaseIdForColumnMapping(int ParamIntReturnId, int ParamIntPreLnkBaseId)
        {
            if (File.Exists(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml"))
            {
                XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml");
                return xDoc.Descendants("Row").Where(b => b.Attribute("PreLnkBaseId").Value == ParamIntPreLnkBaseId.ToString());
            }
            else
                return null;
        }
        
        
        public void FunPubUpdateStagingByPreLnkBaseId(IEnumerable<XElement> LstXEle,int ParamIntReturnId, int ParamIntPreLnkBaseId)
        {
            // There is no existence check, so a missing Staging.xml makes XDocument.Load throw.
            XDocument xDoc = XDocument.Load(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml");
            // Removal comes first because new rows carrying the same PreLnkBaseId would otherwise
            // be deleted with the old ones.
            xDoc.Descendants("Row").Where(b => b.Attribute("PreLnkBaseId").Value == ParamIntPreLnkBaseId.ToString()).Remove();
            // The new rows go after all remaining rows, so the group moves to the end; elements
            // still parented elsewhere are cloned by Add.
            xDoc.Root.Add(LstXEle);
            xDoc.Save(PriConstStrDataRepoPath + @"/" + ParamIntReturnId + "/Staging.xml");
        }
    }
}
