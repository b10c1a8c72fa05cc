/*
 * Reads the cell mappings of one template from that template's mapping file.
 * FunPubSelectByPreLnkId finds the file through the template's Id, which ClsPreLnkBase looks up by
 * return and RoleURI, and FunPriRead turns each Row into a ClsMappingEle. FunPubSelectByCell picks
 * one cell from that list and copies its values into the caller's object.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The mapping of one cell of a template (&lt;return id&gt;/Mapping_&lt;template id&gt;.xml, Document/Row):
    /// the staging code and the column mapping's properties.
    /// </summary>
    public class ClsMappingEle : ClsColumnMapping
    {
        public string PropPubStrRoleURI { get; set; }
        public string PropPubStrCell { get; set; }
        /// <summary>The cell's id is the Cell a mapping is stored under.</summary>
        public string PropPubStrCellId { get => PropPubStrCell; set => PropPubStrCell = value; }
        public bool PropPubIsCustom { get; set; }

        /// <summary>
        /// Every attribute must be present and must parse. DimDom is kept raw and is also split on
        /// "||" with empty parts dropped, so "a||b||" gives two entries.
        /// </summary>
        static ClsMappingEle FunPriRead(XElement Row)
        {
            return new ClsMappingEle
            {
                PropPubStrCell = Row.Attribute("Cell").Value,
                PropPubStrCode = Row.Attribute("Code").Value,
                PropPubPriEle = Row.Attribute("PriEle").Value,
                PropPubStrDimDoms = Row.Attribute("DimDom").Value,
                PropPubLstDimDoms = Row.Attribute("DimDom").Value.Split(new[] { "||" }, System.StringSplitOptions.RemoveEmptyEntries),
                PropPubStrUnitId = Row.Attribute("UnitId").Value,
                PropPubIntMultiplier = Row.Attribute("Multiplier").Value,
                PropPubChrFS = char.Parse(Row.Attribute("FS").Value),
                PropPubIntFY = int.Parse(Row.Attribute("FY").Value),
                PropPubIntFM = int.Parse(Row.Attribute("FM").Value),
                PropPubIntFD = int.Parse(Row.Attribute("FD").Value),
                PropPubChrTS = char.Parse(Row.Attribute("TS").Value),
                PropPubIntTY = int.Parse(Row.Attribute("TY").Value),
                PropPubIntTM = int.Parse(Row.Attribute("TM").Value),
                PropPubIntTD = int.Parse(Row.Attribute("TD").Value),
                PropPubStrPeriodType = Row.Attribute("PeriodType").Value,
                PropPubStrDataType = Row.Attribute("DataType").Value,
                PropPubStrFormula = Row.Attribute("Formula").Value,
                PropPubIsCustom = bool.Parse(Row.Attribute("IsCust").Value)
            };
        }

        /// <summary>
        /// The mappings of a template, none when nothing is mapped yet.
        /// </summary>
        public new IEnumerable<ClsMappingEle> FunPubSelectByPreLnkId(int ParamIntReturnId, string ParamStrRoleURI)
        {
            // The path ends in the template's Id: return 7 whose template has Id 3 gives
            // ".../7/Mapping_3.xml". The template lookup needs PreLnkBases.xml to exist and to
            // contain the RoleURI.
            string StrPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + ParamIntReturnId + "/Mapping_" + new ClsPreLnkBase().FunPubSelect(ParamIntReturnId, ParamStrRoleURI).PropPubIntId + ".xml";
            if (!File.Exists(StrPath))
                return new List<ClsMappingEle>();
            return XDocument.Load(StrPath).Root.Elements("Row").Select(Row => FunPriRead(Row)).ToList();
        }

        /// <summary>
        /// Fills the given cell's mapping in place; a cell that is not mapped keeps its values.
        /// </summary>
        public void FunPubSelectByCell(ClsMappingEle ParamObjMappingEle)
        {
            // The caller sets ReturnId, RoleURI and Cell before the call, and the first row whose
            // Cell matches is used.
            ClsMappingEle Found = FunPubSelectByPreLnkId(ParamObjMappingEle.PropPubIntReturnId, ParamObjMappingEle.PropPubStrRoleURI).FirstOrDefault(Map => Map.PropPubStrCell == ParamObjMappingEle.PropPubStrCell);
            if (Found == null)
                return;
            // Reflection copies each writable property of ClsColumnMapping or its bases, except
            // the return id. PropPubIsCustom is declared on this class, so it is copied on its
            // own.
            foreach (var Prop in typeof(ClsColumnMapping).GetProperties().Where(Prop => Prop.CanWrite && Prop.Name != "PropPubIntReturnId"))
                Prop.SetValue(ParamObjMappingEle, Prop.GetValue(Found, null), null);
            ParamObjMappingEle.PropPubIsCustom = Found.PropPubIsCustom;
        }
    }
}
