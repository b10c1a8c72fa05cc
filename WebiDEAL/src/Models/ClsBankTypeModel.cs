/*
 * Reads bank types from XML_BankType.xml in the configured XML data folder and maps each Row
 * element to a ClsBankTypeModel using its Id and Name attributes. The class is both the row type
 * and the loader, so callers create an instance just to call FunPubCBTMSelect.
 */
#region Include namespace
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Xml.Linq;
#endregion
namespace WebiDEAL.Models
{
    public class ClsBankTypeModel
    {
        string _StrBankTypeId;
        string _StrBankTypeName;


        /// <summary>
        /// Gets or sets Bank Type Id
        /// </summary>
        public string PropPubIntBankTypeId
        {
            // Holds the Id attribute text as a string; it is null until set.
            get { return _StrBankTypeId; }
            set { _StrBankTypeId = value; }
        }
        /// <summary>
        /// Gets or sets Bank Type Name
        /// </summary>
        public string PropPubIntBankTypeName
        {
            get { return _StrBankTypeName; }
            set { _StrBankTypeName = value; }
        }

        #region FunPubCBTMSelect
        /// <summary>
        /// Function to Select Items from XMl
        /// </summary>
        public IEnumerable<ClsBankTypeModel> FunPubCBTMSelect()
        {
            // The file is read from disk on every call with no caching. Its path is
            // RepositoryPath, XmlDataBasePath and the file name joined as plain text.
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_BankType.xml");

            // A missing Document root makes Element return null, and the query then throws.
            var Lines = from XmlBankType in doc.Element("Document").Elements("Row")
                        select XmlBankType;
            List<ClsBankTypeModel> LstBankType = new List<ClsBankTypeModel>();

            foreach (var item in Lines)
            {
                ClsBankTypeModel objBankType = new ClsBankTypeModel();
                // A Row lacking an Id or Name attribute throws a NullReferenceException, which
                // ends the whole load.
                objBankType.PropPubIntBankTypeId = item.Attribute("Id").Value;
                objBankType.PropPubIntBankTypeName = item.Attribute("Name").Value;
                LstBankType.Add(objBankType);

            }
            return LstBankType;
        }
    }
        #endregion
}
