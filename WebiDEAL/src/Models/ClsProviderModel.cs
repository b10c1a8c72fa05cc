/*
 * Keeps data-source providers in XML_Providers.xml under the RepositoryPath and XmlDataBasePath
 * settings. Each provider is a Row with id, name, type and active-flag attributes and an encrypted
 * ConnectionString child element. Every method loads the file afresh, and the update and insert
 * methods save the whole document back. Reads decrypt connection strings with EncryptDecrypt, and
 * writes encrypt them with the same key argument, so both sides must keep using the same key.
 * Update and insert take their values from the current object's properties.
 */
using BridgeTool.BO;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Xml.Linq;


namespace WebiDEAL.Models
{
    /// <summary>
    /// Each instance is both one provider's data and the entry point for the file operations below.
    /// </summary>
    [Serializable]
    public class ClsProviderModel : ClsMasterModel
    {

        #region Properties

        public int PropPubIntProviderId { get; set; }
        public string PropPubStrProviderName { get; set; }
        public string PropPubStrConnectionString { get; set; }
        public string PropPubStrProviderType { get; set; }
        /// <summary>
        /// Holds select-list items for provider types; none of the methods here fills it.
        /// </summary>
        public IEnumerable<SelectListItem> PropPubEnProviderType { get; set; }
        public bool PropPubBoolIsActive { get; set; }
        #endregion
        #region Public Methods
        /// <summary>
        /// Unlike the other readers, this one takes every child of the root, not only Row elements;
        /// the result is sorted by name and deferred, so decryption runs again each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<ClsProviderModel> FunPubSelectProviders()
        {

            XElement Xml = XElement.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Providers.xml");
            var Providers = from Pro in Xml.Elements()
                            select new ClsProviderModel { PropPubIntProviderId = int.Parse(Pro.Attribute("ProviderId").Value), 
                                                            PropPubStrProviderName = Pro.Attribute("ProviderName").Value,
                                                            PropPubStrConnectionString = EncryptDecrypt.Decrypt(Pro.Element("ConnectionString").Value, "<connection-string-key>"),
                                                            PropPubStrProviderType = Pro.Attribute("ProviderType").Value, 
                                                            PropPubBoolIsActive = Convert.ToBoolean(Pro.Attribute("IsActive").Value) };
            return Providers.OrderBy(dr => dr.PropPubStrProviderName);
        }


        // Gets the Provider Details for the given Id
        public ClsProviderModel FunPubSelectProviders(string Id)
        {
            XDocument XmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Providers.xml");
            // First throws InvalidOperationException when no Row has this ProviderId.
            var xml = XmlDoc.Descendants("Row").Where(xdoc => xdoc.Attribute("ProviderId").Value == Id).First();
            var Providers = new ClsProviderModel { PropPubIntProviderId = int.Parse(xml.Attribute("ProviderId").Value), 
                                 PropPubStrProviderName = xml.Attribute("ProviderName").Value,
                                 PropPubStrConnectionString = EncryptDecrypt.Decrypt(xml.Element("ConnectionString").Value, "<connection-string-key>"),
                                 PropPubStrProviderType = xml.Attribute("ProviderType").Value, PropPubBoolIsActive = Convert.ToBoolean(xml.Attribute("IsActive").Value) 
                                };
            return Providers;
        }

        // Update Provider Details - if in case its called
        public void FunPubUpdateProvider(int ProviderId)
        {
            // Only the row matching ProviderId changes: its name, type, active flag and encrypted
            // connection string are replaced with this object's values, and PropPubIntProviderId
            // is not read.
            XDocument XmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Providers.xml");
            var xml2 = from xml in XmlDoc.Descendants("Row")
                       where xml.Attribute("ProviderId").Value == ProviderId.ToString()
                       select xml;
            // First throws when the id is absent, so nothing is saved.
            var xml3 = xml2.First();
            xml3.SetAttributeValue("ProviderName", PropPubStrProviderName);
            xml3.SetElementValue("ConnectionString", EncryptDecrypt.Encrypt(PropPubStrConnectionString, "<connection-string-key>"));
            xml3.SetAttributeValue("ProviderType", PropPubStrProviderType);
            // The bool is written as "true" or "false", which bool.Parse and Convert.ToBoolean
            // read back.
            xml3.SetAttributeValue("IsActive", PropPubBoolIsActive);
            XmlDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Providers.xml");

        }

        // Insert New Provider Details
        public void FunPubInsertProvider()
        {
            XDocument XmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Providers.xml");
            // The new id is one above the highest existing ProviderId, or 1001 for a file with no
            // rows; with ids 1001 and 1004 the next is 1005, and a non-numeric ProviderId makes
            // int.Parse throw.
            int ProviderId = (XmlDoc.Descendants("Row").Count() > 0) ? XmlDoc.Descendants("Row").Select(Pro => int.Parse(Pro.Attribute("ProviderId").Value)).Max() : 1000;
            ProviderId++;


            // Needs a root element named Document, since Element returns null otherwise and Add
            // would throw; the new Row is appended as its last child.
            XmlDoc.Element("Document").Add(
                new XElement("Row", new XAttribute("ProviderId", ProviderId),
                                    new XAttribute("ProviderName", PropPubStrProviderName),
                                    new XElement("ConnectionString", EncryptDecrypt.Encrypt(PropPubStrConnectionString, "<connection-string-key>")),
                                    new XAttribute("ProviderType", PropPubStrProviderType),
                                    new XAttribute("IsActive", PropPubBoolIsActive))
                                   );

            XmlDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Providers.xml");
        }


        // Select Providers based on IsActive
        public IEnumerable<ClsProviderModel> FunPubSelectAllActiveProviders()
        {
            XDocument XmlDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + @"\XML_Providers.xml");
            // Keeps rows whose IsActive parses to true; the query is deferred and runs against the
            // document loaded here when it is enumerated.
            return XmlDoc.Descendants("Row").Where(XDoc => bool.Parse(XDoc.Attribute("IsActive").Value)).Select(XDoc => new ClsProviderModel
            {
                PropPubIntProviderId = int.Parse(XDoc.Attribute("ProviderId").Value),
                PropPubStrProviderName = XDoc.Attribute("ProviderName").Value,
                PropPubStrConnectionString = EncryptDecrypt.Decrypt(XDoc.Element("ConnectionString").Value, "<connection-string-key>"), 
                PropPubStrProviderType = XDoc.Attribute("ProviderType").Value,
                PropPubBoolIsActive = bool.Parse(XDoc.Attribute("IsActive").Value)
            });
        }
        #endregion
    }
}
