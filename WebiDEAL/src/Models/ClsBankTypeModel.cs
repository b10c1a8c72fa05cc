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
        string _IntBankTypeId;
        string _IntBankTypeName;


        /// <summary>
        /// Gets or sets Bank Type Id
        /// </summary>
        public string PropPubIntBankTypeId
        {
            get { return _IntBankTypeId; }
            set { _IntBankTypeId = value; }
        }
        /// <summary>
        /// Gets or sets Bank Type Name
        /// </summary>
        public string PropPubIntBankTypeName
        {
            get { return _IntBankTypeName; }
            set { _IntBankTypeName = value; }
        }

        #region FunPubCBTMSelect
        /// <summary>
        /// Function to Select Items from XMl
        /// </summary>
        public IEnumerable<ClsBankTypeModel> FunPubCBTMSelect()
        {
            XDocument doc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_BankType.xml");

            var Lines = from XmlPeriod in doc.Element("Document").Elements("Row")
                        select XmlPeriod;
            List<ClsBankTypeModel> LstPeriod = new List<ClsBankTypeModel>();

            foreach (var item in Lines)
            {
                ClsBankTypeModel objPeriod = new ClsBankTypeModel();
                objPeriod.PropPubIntBankTypeId = item.Attribute("Id").Value;
                objPeriod.PropPubIntBankTypeName = item.Attribute("Name").Value;
                LstPeriod.Add(objPeriod);

            }
            return LstPeriod;
        }
    }
        #endregion
}
