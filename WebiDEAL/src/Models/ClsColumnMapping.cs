using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Multiplier options read from XML_Multiplier.xml, with one object per Row element.
    /// </summary>
    public class ClsMultiplierViewModel
    {
        public int PropPubIntMultiplierId { get; set; }
        public string PropPubStrMultiplierName { get; set; }

        public IEnumerable<ClsMultiplierViewModel> FunPubCMVMSelect()
        {
            // The file is read again on every call. The path is a plain concatenation of two
            // settings, so the XmlDataBasePath value must end with a separator.
            XDocument XmlDocMultiplierColumns = XDocument.Load(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Multiplier.xml");
            IEnumerable<XElement> XmlMultiplierRow = from XmlMultiplier in XmlDocMultiplierColumns.Element("Document").Elements("Row") select XmlMultiplier;
            List<ClsMultiplierViewModel> ListObjMultiplierVM = new List<ClsMultiplierViewModel>();
            ClsMultiplierViewModel ObjCMVM;
            foreach (XElement XmlMultiplier in XmlMultiplierRow)
            {
                ObjCMVM = new ClsMultiplierViewModel();
                // Convert.ToInt32 throws FormatException on a non-numeric id, and a row without
                // the attribute throws NullReferenceException.
                ObjCMVM.PropPubIntMultiplierId = Convert.ToInt32(XmlMultiplier.Attribute("Multiplier_Id").Value);
                ObjCMVM.PropPubStrMultiplierName = Convert.ToString(XmlMultiplier.Attribute("MultiplierValue").Value);
                ListObjMultiplierVM.Add(ObjCMVM);
            }
            return ListObjMultiplierVM;
        }
        /// <summary>
        /// Returns the MultiplierValue text for the given id, not a view model.
        /// </summary>
        public string FunPubCMVMSelect(string Id)
        {
            XDocument XmlDocMultiplierColumns = XDocument.Load(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Multiplier.xml");
            string ObjCMVM;
            // The match is an exact string comparison on Multiplier_Id, so "01" does not find a
            // row stored as "1". First() throws when no row matches.
            ObjCMVM = (from XmlMultiplier in XmlDocMultiplierColumns.Element("Document").Elements("Row")
                       where XmlMultiplier.Attribute("Multiplier_Id").Value == Id
                       select XmlMultiplier.Attribute("MultiplierValue").Value).First().ToString();
            return ObjCMVM;
        }
    }

    public class ClsDoms
    {
        public string PropPubStrDom { get; set; }
        public string PropPubStrDomText { get; set; }
        public bool PropPubBoolIsSelected { get; set; }
        public bool PropPubBoolIsRemoved { get; set; }
    }
    /// <summary>
    /// One column mapping row for a reporting table, linking a concept and its dimensions to unit,
    /// multiplier, period, data type and formula settings.
    /// </summary>
    public class ClsColumnMapping
    {
        /// <summary>
        /// Both paths are built from the app settings whenever an instance is created.
        /// </summary>
        readonly string PriConstStrDataRepoPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"];
        readonly string PriConstStrReturnPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";

        /// <summary>
        /// Gets or sets the Return ID
        /// </summary>
        public int PropPubIntReturnId { get; set; }
        /// <summary>
        /// Gets or sets the Code
        /// </summary>
        public string PropPubStrCode { get; set; }
        /// <summary>
        /// Gets or sets the Concept
        /// </summary>
        public string PropPubPriEle { get; set; }
        /// <summary>
        /// Gets or sets the Dims and Doms List
        /// </summary>
        public IEnumerable<string> PropPubLstDimDoms { get; set; }

        /// <summary>
        /// Gets or sets the Dims and Doms string
        /// </summary>
        public string PropPubStrDimDoms { get; set; }

        /// <summary>
        /// Gets or sets the Unit ID.
        /// </summary>
        /// <value>
        /// The unit Id.
        /// </value>
        public string PropPubStrUnitId { get; set; }
        /// <summary>
        /// Gets or sets the Unit ID.
        /// </summary>
        /// <value>
        /// The column unit Id.
        /// </value>
        public string PropPubStrClmnUnitId { get; set; }

        /// <summary>
        /// Gets or sets the String formula.
        /// </summary>
        /// <value>
        /// The string formula.
        /// </value>
        public string PropPubStrFormula { get; set; }
        /// <summary>
        /// Gets or sets the Multiplier
        /// </summary>
        public string PropPubIntMultiplier { get; set; } = "0";
        /// <summary>
        /// Gets or sets the From sign
        /// </summary>
        public char PropPubChrFS { get; set; } = 'p';
        /// <summary>
        /// Gets or sets the From year
        /// </summary>
        public int PropPubIntFY { get; set; }
        /// <summary>
        /// Gets or sets the From month
        /// </summary>
        public int PropPubIntFM { get; set; }
        /// <summary>
        /// Gets or sets the From day
        /// </summary>
        public int PropPubIntFD { get; set; }
        /// <summary>
        /// Gets or sets the To sign
        /// </summary>
        public char PropPubChrTS { get; set; } = 'p';
        /// <summary>
        /// Gets or sets the To year
        /// </summary>
        public int PropPubIntTY { get; set; }
        /// <summary>
        /// Gets or sets the To month
        /// </summary>
        public int PropPubIntTM { get; set; }
        /// <summary>
        /// Gets or sets the To day
        /// </summary>
        public int PropPubIntTD { get; set; }

        /// <summary>
        /// Gets or sets the Period type
        /// </summary>
        public string PropPubStrPeriodType { get; set; }
        /// <summary>
        /// Gets or sets the Data type
        /// </summary>
        public string PropPubStrDataType { get; set; }

        /// <summary>
        /// Gets or sets the from Id
        /// </summary>
        public string PropPubStrFID { get; set; }
        /// <summary>
        /// Gets or sets the to Id
        /// </summary>
        public string PropPubStrTID { get; set; }
        /// <summary>
        /// Gets or sets the Dims
        /// </summary>
        public IEnumerable<string> PropPubLstDims { get; set; }
        /// <summary>
        /// Gets or sets the Dims
        /// </summary>
        public string PropPubStrDims { get; set; }

        /// <summary>
        /// Gets or sets the Dim Column
        /// </summary>
        public string PropPubStrDimColumn { get; set; }
        /// <summary>
        /// Gets or sets the Mapping Column
        /// </summary>
        public string PropPubStrMappingColumn { get; set; }
        /// <summary>
        /// Loads the column mappings of the presentation link with the given role URI.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ClsColumnMapping> FunPubSelectByPreLnkId(int ParamIntReturnId, string ParamStrRoleURI)
        {
            // The return id is appended to the data path as a folder name, so each return keeps
            // its own PreLnkBases.xml.
            XDocument ObjXPreLnk = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId + "//PreLnkBases.xml");
            // First() throws InvalidOperationException when no PreLnkBase has this RoleURI. A
            // PreLnkBase without a RoleURI attribute throws NullReferenceException before any
            // match is tried.
            var Parent = (from Ele in ObjXPreLnk.Root.Descendants("PreLnkBase") where Ele.Attribute("RoleURI").Value == ParamStrRoleURI select Ele).First();

            // When the mapping file for this presentation link is absent, the method returns null,
            // not an empty sequence, so callers must check for null before enumerating.
            if (File.Exists(PriConstStrDataRepoPath + ParamIntReturnId + "//XML_ColMapping_" + Parent.Attribute("Id").Value + ".xml"))
            {
                XDocument ObjXdoc = XDocument.Load(PriConstStrDataRepoPath + ParamIntReturnId + "//XML_ColMapping_" + Parent.Attribute("Id").Value + ".xml");
                // The query is deferred, so no attribute is read or parsed here. A missing
                // attribute or a bad number in any row throws only when the caller enumerates the
                // result, and every new enumeration builds fresh ClsColumnMapping objects from the
                // loaded document.
                var LstRet = from a in ObjXdoc.Root.Elements("Row")
                             select new ClsColumnMapping
                             {
                                 PropPubPriEle = a.Attribute("PriEle").Value,
                                 PropPubStrDimDoms = a.Attribute("DimDom").Value,
                                 PropPubStrUnitId = a.Attribute("UnitId").Value,
                                 PropPubStrClmnUnitId = a.Attribute("ColumnUnitId").Value,
                                 PropPubIntMultiplier = a.Attribute("Multiplier").Value,
                                 PropPubStrMappingColumn = a.Attribute("MappingColumn").Value,
                                 PropPubChrFS = char.Parse(a.Attribute("FS").Value),
                                 PropPubIntFY = int.Parse(a.Attribute("FY").Value),
                                 PropPubIntFM = int.Parse(a.Attribute("FM").Value),
                                 PropPubIntFD = int.Parse(a.Attribute("FD").Value),
                                 PropPubChrTS = char.Parse(a.Attribute("TS").Value),
                                 PropPubIntTY = int.Parse(a.Attribute("TY").Value),
                                 PropPubIntTM = int.Parse(a.Attribute("TM").Value),
                                 PropPubIntTD = int.Parse(a.Attribute("TD").Value),
                                 PropPubStrPeriodType = a.Attribute("PeriodType").Value,
                                 PropPubStrDataType = a.Attribute("DataType").Value,
                                 PropPubStrFormula = a.Attribute("Formula").Value,
                                 PropPubStrDims = a.Element("SubRow").Attribute("Dim").Value,
                                 PropPubStrFID = a.Attribute("FID").Value,
                                 PropPubStrTID = a.Attribute("TID").Value,
                                 PropPubStrDimColumn = a.Element("SubRow").Attribute("DimColumn").Value
                             };
                return LstRet;
            }
            else
                return null;
        }
    }
}
