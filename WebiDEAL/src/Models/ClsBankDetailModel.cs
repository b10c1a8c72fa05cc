/*
 * Reads and rewrites the single bank-detail row of an XML file. FunPubSelectBankDetail returns a
 * new model built from the first Row, and FunPubUpdate writes this model's posted values back onto
 * that same row.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    /// <summary>
    /// The reporting bank's details, one Row of XML_BankDetail.xml (BankCode, BankType, CRR).
    /// </summary>
    public class ClsBankDetailModel : ClsMasterModel
    {
        public string PropPubStrBankCode { get; set; }
        public string PropPubStrBankType { get; set; }
        public string PropPubStrCRR { get; set; }
        public IEnumerable<SelectListItem> PropPubIEBankType { get; set; }
        public string PropPubStatusMessage { get; set; }

        public ClsBankDetailModel FunPubSelectBankDetail()
        {
            // The file must exist and hold at least one Row; any further rows are never read.
            XElement Row = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_BankDetail.xml").Descendants("Row").First();
            return new ClsBankDetailModel
            {
                PropPubStrBankCode = Row.Attribute("BankCode").Value,
                PropPubStrBankType = Row.Attribute("BankType").Value,
                PropPubStrCRR = Row.Attribute("CRR").Value
            };
        }

        public void FunPubUpdate()
        {
            string StrPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_BankDetail.xml";
            // The whole file is loaded, the first row is changed in place and the document is
            // saved back, so other rows and other attributes are kept.
            XDocument Doc = XDocument.Load(StrPath);
            XElement Row = Doc.Descendants("Row").First();
            // An empty field is posted as null, which would remove its attribute: it is stored empty.
            PropPubStrBankCode = PropPubStrBankCode ?? string.Empty;
            PropPubStrCRR = PropPubStrCRR ?? string.Empty;
            Row.SetAttributeValue("BankCode", PropPubStrBankCode);
            Row.SetAttributeValue("BankType", PropPubStrBankType);
            Row.SetAttributeValue("CRR", PropPubStrCRR);
            Doc.Save(StrPath);
        }
    }
}
