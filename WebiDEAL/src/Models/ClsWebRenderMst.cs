/*
 * Lists the instances that have a rendered workbook by reading the instance log and naming each
 * row's form from the returns ClsReturn gives.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// An instance whose rendered workbook can be shown by the web renderer (XML_InstanceLog.xml rows with a RenderedExcelDocPath).
    /// Render/{PropPubStrInstanceName}/{PropPubIntFormId} opens it.
    /// </summary>
    public class ClsWebRenderMst : ClsMasterModel
    {
        public int PropPubIntFormId { get; set; }
        public string PropPubStrFormName { get; set; }
        public string PropPubStrReportingDate { get; set; }
        public string PropPubStrInstanceName { get; set; }

        public IEnumerable<ClsWebRenderMst> Select()
        {
            // A missing log gives an empty list.
            string StrPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml";
            if (!File.Exists(StrPath))
                return new List<ClsWebRenderMst>();
            // ToDictionary throws if two returns share an Id.
            var Forms = new ClsReturn().FunPubSelectAll().ToDictionary(Frm => Frm.PropPubIntId, Frm => Frm.PropPubStrName);
            // Rows with an empty RenderedExcelDocPath are skipped, and that attribute must be
            // present on every row.
            return (from Inst in XDocument.Load(StrPath).Descendants("Row")
                    where Inst.Attribute("RenderedExcelDocPath").Value != ""
                    select new ClsWebRenderMst
                    {
                        // An unknown form id leaves the name empty, and the instance name carries
                        // the rendered path itself.
                        PropPubIntFormId = int.Parse(Inst.Attribute("FormId").Value),
                        PropPubStrFormName = Forms.ContainsKey(int.Parse(Inst.Attribute("FormId").Value)) ? Forms[int.Parse(Inst.Attribute("FormId").Value)] : "",
                        PropPubStrReportingDate = Inst.Attribute("ReportingDate").Value,
                        PropPubStrInstanceName = Inst.Attribute("RenderedExcelDocPath").Value
                    }).ToList();
        }
    }
}
