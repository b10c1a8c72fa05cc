/*
 * Reads period ids and names from XML_Period.xml, found under the RepositoryPath and
 * XmlDataBasePath settings, and reloads the file on every call. It can list all periods, look up
 * one name by period id, or first map a return id to a period through ClsReturn.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    public class ClsPeriodViewModel
    {

        public int PropPubIntPeriodId { get; set; }

        public string PropPubStrPeriodName { get; set; }

        /// <summary>
        /// Builds a new list on each call; a Period_Id that isn't an integer makes Convert.ToInt32
        /// throw.
        /// </summary>
        public IEnumerable<ClsPeriodViewModel> FunPubCPVMSelect()
        {
            var XmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Period.xml");
            var XmlPeriodList = (from XmlPeriod in XmlDoc.Element("Document").Elements("Row")
                                 select XmlPeriod);

            List<ClsPeriodViewModel> periodtype = new List<ClsPeriodViewModel>();

            foreach (var row in XmlPeriodList)
            {
                ClsPeriodViewModel cpvm = new ClsPeriodViewModel();
                cpvm.PropPubIntPeriodId = Convert.ToInt32(row.Attribute("Period_Id").Value);
                cpvm.PropPubStrPeriodName = row.Attribute("PeriodName").Value;
                periodtype.Add(cpvm);
            }
            return periodtype;
        }


        /// <summary>
        /// Compares Id with Period_Id as strings, so "07" won't match "7"; First throws when no row
        /// matches.
        /// </summary>
        public string FunPubCPVMSelect(string Id)
        {
            var XmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Period.xml");
            return (from XmlPeriod in XmlDoc.Element("Document").Elements("Row")
                                 where XmlPeriod.Attribute("Period_Id").Value == Id
                                 select XmlPeriod.Attribute("PeriodName").Value).First();
        }

        public string FunPubStrSelectPeriod(string Id)
        {
            var XmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"XML_Period.xml");
            // FunPubStrSelectByReturnId sits inside the where clause, so it is called once per
            // Row; First throws when the return's period id has no row.
            return (from XmlPeriod in XmlDoc.Element("Document").Elements("Row")
                                 where XmlPeriod.Attribute("Period_Id").Value == new ClsReturn().FunPubStrSelectByReturnId(Id)
                                 select XmlPeriod.Attribute("PeriodName").Value).First();
        }
    }
}
