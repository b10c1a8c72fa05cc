/*
 * Backs the mapping screen with list and paging properties, and saves per-cell mappings into XML
 * files under the data repository. Each save or delete first looks in <returnId>//PreLnkBases.xml
 * for the PreLnkBase whose RoleURI matches the request, then uses that element's Id to name
 * Mapping_<Id>.xml in the same folder. Rows in that file are keyed by Cell: FunPubSaveMapping
 * writes Code, FunPubSaveProperties writes the unit, multiplier, period and formula attributes,
 * and FunPubDeleteMapping clears Code, so they may run in any order. Each call loads and rewrites
 * the whole file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Configuration;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The save and delete methods use only the members declared here and the element passed in.
    /// </summary>
    public class ClsMapping : ClsMasterModel
    {
        #region Members

        private int _intReturnId;
        private IEnumerable<ClsReturn> _LstReturn;

        private string _strPreLnkBaseRoleURI;
        private IEnumerable<ClsPreLnkBase> _LstPreLnkBases;

        private IEnumerable<ClsStaging> _LstStaging;
        private ClsUnitScaleDetails[] _ArrUnitScaleDetails;

        private string _strContent;

        Tbl _objContView;

        IEnumerable<string> _CustomEles;
        int _PriEleCnt;

        /// <summary>
        /// Defaults exposed through Start and End: 0 and 1000.
        /// </summary>
        int _start = 0;
        int _end = 1000;

        /// <summary>
        /// Base folder for every per-return file, joined by plain concatenation. For example,
        /// return 7 with PreLnkBase Id 12 resolves to this base followed by 7//Mapping_12.xml, so
        /// XmlDataBasePath must end with a separator.
        /// </summary>
        readonly string ConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
        /// <summary>
        /// Returns.xml lies directly in the same base folder.
        /// </summary>
        readonly string ConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";

        #endregion

        #region Properties

        /// <summary>
        /// Setter for Return Id selected.
        /// </summary>
        public int PropPubIntReturnId
        {
            set { _intReturnId = value; }
            get { return _intReturnId; }
        }

        /// <summary>
        /// Setter for Return list data.
        /// </summary>
        public IEnumerable<ClsReturn> PropPubLstReturns
        {
            set { _LstReturn = value; }
            get { return _LstReturn; }
        }

        /// <summary>
        /// Setter for Selected Pre Link Base Role URI.
        /// </summary>
        public string PropPubStrPreLnkBaseRoleURI
        {
            set { _strPreLnkBaseRoleURI = value; }
            get { return _strPreLnkBaseRoleURI; }
        }

        /// <summary>
        /// Setter for Pre Link Base list data.
        /// </summary>
        public IEnumerable<ClsPreLnkBase> PropPubLstPreLnkBases
        {
            set { _LstPreLnkBases = value; }
            get { return _LstPreLnkBases; }
        }

        /// <summary>
        /// Setter for Staging data.
        /// </summary>
        public IEnumerable<ClsStaging> PropPubLstStaging
        {
            set { _LstStaging = value; }
            get { return _LstStaging; }
        }

        /// <summary>
        /// Setter for Unit Scale information.
        /// </summary>
        public ClsUnitScaleDetails[] PropPubStrArrUnitScaleDetails
        {
            set { _ArrUnitScaleDetails = value; }
            get { return _ArrUnitScaleDetails; }
        }

        /// <summary>
        /// Setter for Staging Content.
        /// </summary>
        public String PropPubStrContent
        {
            set { _strContent = value; }
            get { return _strContent; }
        }

        /// <summary>
        /// Setter for Content View.
        /// </summary>
        public Tbl PropPubTblContView
        {
            set { _objContView = value; }
            get { return _objContView; }
        }
        
        /// <summary>
        /// Setter for Custom Elements.
        /// </summary>
        public IEnumerable<String> PropPubCustEles
        {
            set { _CustomEles = value; }
            get { return _CustomEles; }
        }

        /// <summary>
        /// Setter for Primary Element Count.
        /// </summary>
        public int PropPubPriEleCnt
        {
            set { _PriEleCnt = value; }
            get { return _PriEleCnt; }
        }

        public int Start
        {
            set { _start = value; }
            get { return _start; }
        }

        public int End
        {
            set { _end = value; }
            get { return _end; }
        }

        int totalPages = 0;
        public int Total
        {
            set { totalPages = value; }
            get { return totalPages; }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Saving Mapping Elements to the XML.
        /// </summary>
        /// <param name="objMappingEle"></param>
        public void FunPubSaveMapping(ClsMappingEle objMappingEle)
        {
            // Throws if the return's folder or its PreLnkBases.xml is missing.
            XDocument XDoc = XDocument.Load(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//PreLnkBases.xml");

            // Descendants searches the whole tree, so a PreLnkBase at any depth can match. RoleURI
            // is compared by exact string equality.
            var xMLPreLnkBaseQry = from xml2 in XDoc.Root.Descendants("PreLnkBase")
                                   where xml2.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI
                                   select xml2;

            // First throws InvalidOperationException when no PreLnkBase has this RoleURI, so
            // nothing is written in that case.
            XElement XMLPreLnkBases = xMLPreLnkBaseQry.First();

            XDocument xMLMapping = null;
            // The file name comes from the PreLnkBase Id, so each role keeps its own mapping file.
            // For example, Id 4 in return 2 gives Mapping_4.xml inside folder 2.
            if (File.Exists(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml"))
            {
                xMLMapping = XDocument.Load(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml");
            }
            else
            {
                // A missing file starts as an empty Document root, and it reaches disk only
                // through the Save at the end.
                xMLMapping = new XDocument();
                xMLMapping.Add(new XElement("Document"));

            }

            // Only direct Row children are searched. A Row without a Cell attribute throws
            // NullReferenceException when the query runs.
            IEnumerable<XElement> xMLMappingRowQry = from xml2 in xMLMapping.Root.Elements("Row")
                                                     where xml2.Attribute("Cell").Value == objMappingEle.PropPubStrCell
                                                     select xml2;

            // The deferred query runs again here and at First. If several rows share a Cell, only
            // the first is updated, and its other attributes are kept.
            if (xMLMappingRowQry.Count() > 0)
            {
                //Update code to the Mapping 
                xMLMappingRowQry.First().SetAttributeValue("Code", objMappingEle.PropPubStrCode);
            }
            else
            {
                //Insert the new Mapping
                XElement NewRow = new XElement("Row",
                                        new XAttribute("Cell", objMappingEle.PropPubStrCell),
                                        new XAttribute("Code", objMappingEle.PropPubStrCode),
                                        new XAttribute("PriEle", objMappingEle.PropPubPriEle == null ? string.Empty : objMappingEle.PropPubPriEle),
                                        new XAttribute("DimDom", objMappingEle.PropPubStrDimDoms == null ? string.Empty : objMappingEle.PropPubStrDimDoms),
                                        new XAttribute("UnitId", string.Empty),
                                        new XAttribute("Multiplier", 0),
                                        new XAttribute("FS", "p"),
                                        new XAttribute("FY", 0),
                                        new XAttribute("FM", 0),
                                        new XAttribute("FD", 0),
                                        new XAttribute("TS", "p"),
                                        new XAttribute("TY", 0),
                                        new XAttribute("TM", 0),
                                        new XAttribute("TD", 0),
                                        new XAttribute("PeriodType", objMappingEle.PropPubStrPeriodType == null ? string.Empty : objMappingEle.PropPubStrPeriodType),
                                        new XAttribute("DataType", objMappingEle.PropPubStrDataType == null ? string.Empty : objMappingEle.PropPubStrDataType),
                                        new XAttribute("Formula", string.Empty),
                                        new XAttribute("IsCust", objMappingEle.PropPubIsCustom)
                                        );

                // A new row takes its code and classification from the request. UnitId and Formula
                // are empty, FS and TS are "p", and Multiplier and the numeric FY to TD attributes
                // are 0 until FunPubSaveProperties fills them. Null request strings become empty
                // because an XAttribute cannot hold null.
                xMLMapping.Root.Add(NewRow);
            }

            // Saves whether the document was loaded or newly created, replacing the previous file
            // content.
            xMLMapping.Save(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml");
        }

        /// <summary>
        /// Saving Mapping Properties to the XML.
        /// </summary>
        /// <param name="objMappingEle"></param>
        public void FunPubSaveProperties(ClsMappingEle objMappingEle)
        {
            // Same PreLnkBase lookup as FunPubSaveMapping, and it throws the same way when RoleURI
            // is not found.
            XDocument XDoc = XDocument.Load(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//PreLnkBases.xml");
            var xMLPreLnkBaseQry = from xml2 in XDoc.Root.Descendants("PreLnkBase")
                                   where xml2.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI
                                   select xml2;
            XElement XMLPreLnkBases = xMLPreLnkBaseQry.First();

            XDocument xMLMapping = null;
            if (File.Exists(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml"))
            {
                xMLMapping = XDocument.Load(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml");
            }
            else
            {
                // As in FunPubSaveMapping, a missing file starts as an empty Document root.
                xMLMapping = new XDocument();
                xMLMapping.Add(new XElement("Document"));

            }

            IEnumerable<XElement> xMLMappingRowQry = from xml2 in xMLMapping.Root.Elements("Row")
                                                     where xml2.Attribute("Cell").Value == objMappingEle.PropPubStrCell
                                                     select xml2;

            // An existing row keeps its Code, PriEle, DimDom, PeriodType, DataType and IsCust.
            // Only the attributes set below are overwritten.
            if (xMLMappingRowQry.Count() > 0)
            {
                //Update mapping properties for the specific code

                XElement tem = xMLMappingRowQry.First();

                // SetAttributeValue removes an attribute when given null, so null strings are
                // mapped to empty to keep every row's attribute set complete.
                tem.SetAttributeValue("UnitId", objMappingEle.PropPubStrUnitId == null ? string.Empty : objMappingEle.PropPubStrUnitId);
                tem.SetAttributeValue("Multiplier", objMappingEle.PropPubIntMultiplier);
                tem.SetAttributeValue("FS", objMappingEle.PropPubChrFS);
                tem.SetAttributeValue("FY", objMappingEle.PropPubIntFY);
                tem.SetAttributeValue("FM", objMappingEle.PropPubIntFM);
                tem.SetAttributeValue("FD", objMappingEle.PropPubIntFD);
                tem.SetAttributeValue("TS", objMappingEle.PropPubChrTS);
                tem.SetAttributeValue("TY", objMappingEle.PropPubIntTY);
                tem.SetAttributeValue("TM", objMappingEle.PropPubIntTM);
                tem.SetAttributeValue("TD", objMappingEle.PropPubIntTD);
                tem.SetAttributeValue("Formula", objMappingEle.PropPubStrFormula == null ? string.Empty : objMappingEle.PropPubStrFormula);
            }
            else
            {
                //Insert the new Mapping along with Properties
                XElement NewRow = new XElement("Row",
                                        new XAttribute("Cell", objMappingEle.PropPubStrCell),
                                        new XAttribute("Code", ""),
                                        new XAttribute("PriEle", objMappingEle.PropPubPriEle == null ? string.Empty : objMappingEle.PropPubPriEle),
                                        new XAttribute("DimDom", objMappingEle.PropPubStrDimDoms == null ? string.Empty : objMappingEle.PropPubStrDimDoms),
                                        new XAttribute("UnitId", objMappingEle.PropPubStrUnitId == null ? string.Empty : objMappingEle.PropPubStrUnitId),
                                        new XAttribute("Multiplier", objMappingEle.PropPubIntMultiplier),
                                        new XAttribute("FS", objMappingEle.PropPubChrFS),
                                        new XAttribute("FY", objMappingEle.PropPubIntFY),
                                        new XAttribute("FM", objMappingEle.PropPubIntFM),
                                        new XAttribute("FD", objMappingEle.PropPubIntFD),
                                        new XAttribute("TS", objMappingEle.PropPubChrTS),
                                        new XAttribute("TY", objMappingEle.PropPubIntTY),
                                        new XAttribute("TM", objMappingEle.PropPubIntTM),
                                        new XAttribute("TD", objMappingEle.PropPubIntTD),
                                        new XAttribute("PeriodType", objMappingEle.PropPubStrPeriodType == null ? string.Empty : objMappingEle.PropPubStrPeriodType),
                                        new XAttribute("DataType", objMappingEle.PropPubStrDataType == null ? string.Empty : objMappingEle.PropPubStrDataType),
                                        new XAttribute("Formula", objMappingEle.PropPubStrFormula == null ? string.Empty : objMappingEle.PropPubStrFormula),
                                        new XAttribute("IsCust", objMappingEle.PropPubIsCustom)
                                        );

                // A row created here has an empty Code, so the cell has properties but no code
                // until FunPubSaveMapping sets one.
                xMLMapping.Root.Add(NewRow);
            }

            xMLMapping.Save(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml");
        }

        /// <summary>
        /// Deleting the specific mapping element from XML.
        /// </summary>
        /// <param name="objMappingEle"></param>
        public void FunPubDeleteMapping(ClsMappingEle objMappingEle)
        {
            // The lookup runs even when no mapping file exists, so an unknown RoleURI still
            // throws.
            XDocument XDoc = XDocument.Load(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//PreLnkBases.xml");

            var xMLPreLnkBaseQry = from xml2 in XDoc.Root.Descendants("PreLnkBase")
                                   where xml2.Attribute("RoleURI").Value == objMappingEle.PropPubStrRoleURI
                                   select xml2;

            XElement XMLPreLnkBases = xMLPreLnkBaseQry.First();

            // Without a mapping file there is nothing to clear, and the method returns without
            // writing.
            if (File.Exists(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml"))
            {
                XDocument xMLMapping = XDocument.Load(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml");
                
                // Clears Code instead of removing the Row, so the cell's unit, period and formula
                // attributes remain. First throws InvalidOperationException when no row has this
                // Cell.
                xMLMapping.Root.Elements("Row").Where(o => o.Attribute("Cell").Value == objMappingEle.PropPubStrCell).First().SetAttributeValue("Code", string.Empty);
                xMLMapping.Save(ConstStrDataRepoPath + objMappingEle.PropPubIntReturnId.ToString() + "//Mapping_" + XMLPreLnkBases.Attribute("Id").Value + ".xml");
            }

        }
          
        #endregion
        
    }


}
