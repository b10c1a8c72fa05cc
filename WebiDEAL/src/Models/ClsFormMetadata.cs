using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The reporting status of a form for the instance creation page, from its rows in XML_InstanceLog.xml:
    /// New (none), In Progress (one still queued, Status 0), Revised (instances made before).
    /// </summary>
    public class ClsFormMetadata
    {
        public ClsMetaData FunPubGetFormMetada(int ParamIntFormId)
        {
            string StrPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml";
            var Rows = File.Exists(StrPath) ? XDocument.Load(StrPath).Descendants("Row").Where(Inst => Inst.Attribute("FormId").Value == ParamIntFormId.ToString()).ToList() : new System.Collections.Generic.List<XElement>();
            ClsMetaData ObjMetaData = new ClsMetaData { PropPubBoolIsRevised = Rows.Any(Inst => Inst.Attribute("Status").Value != "0") };
            ObjMetaData.PropPubStrReportingStatus = Rows.Any(Inst => Inst.Attribute("Status").Value == "0") ? "In Progress" : ObjMetaData.PropPubBoolIsRevised ? "Revised" : "New";
            return ObjMetaData;
        }
    }
}
