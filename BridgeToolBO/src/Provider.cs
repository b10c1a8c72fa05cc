/*
 * Keeps a list of providers, each with a name, a data source and a multiplier, in an XML file
 * whose path FolderPath resolves from "Provider" and the form name. getProviders loads the file
 * into a cached DataSet, first creating a file with an empty ProviderDetails root if none exists.
 * setProviderSource writes a whole DataSet back to the file. SaveProvider, DeleteProvider and
 * EditProvider each reload the file with LINQ to XML, change one Provider element and save it
 * again. Every caught exception is logged through ErrorLog.
 */
#region Using Directive

using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using System.Linq;
using System.Data;
using System.IO;
using System.Data.SqlServerCe;
#endregion

namespace BridgeTool.BO
{
    public class Provider
    {
        string FilePath = "";
        /// <summary>
        /// Holds the message of the last exception caught by SaveProvider, DeleteProvider or
        /// EditProvider; a later successful call does not clear it.
        /// </summary>
        public string errorStr = "";
        private DataSet providerXML = new DataSet();
        private DataSet providerDS
        {
            get { return providerXML; }
            set { providerXML = value; }
        }
        /// <summary>
        /// The path is resolved once here, so all methods of one instance read and write the same
        /// file.
        /// </summary>
        public Provider(string formName)
        {
            FolderPath Fpath = new FolderPath();
            FilePath = Fpath.getPath("Provider", formName);
        }        

        public DataSet getProviders()
        {
            try
            {
                // Emptying the cached rows first stops a repeated call from adding the file's rows
                // a second time.
                providerDS.Clear();
                if (!File.Exists(FilePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlDoc.AppendChild(xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "ProviderDetails", null));
                    xmlDoc.Save(FilePath);
                }
                providerDS.ReadXml(FilePath);
                // A file holding only the empty root yields no tables, so a schema-only DataSet is
                // returned instead, giving callers an empty Provider table with Name, DataSource
                // and Multiplier columns.
                if (providerDS.Tables.Count == 0)
                    providerDS = CreateDataSetForProvider();
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
            }
            return providerDS;
        }

        public void setProviderSource(DataSet providerXMLDetails)
        {
            try
            {
                // Dropping the cache means the next getProviders builds its tables from the file
                // just written.
                providerDS = new DataSet();
                providerXMLDetails.WriteXml(FilePath);
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
            }
        }

        DataSet CreateDataSetForProvider()
        {
            // The sample element only gives schema inference a shape; ReadXmlSchema loads no row
            // from it.
            String schema = "<?xml version='1.0' encoding='UTF-8'?><ProviderDetails><Provider Name='p1' DataSource='ds1' Multiplier=''/></ProviderDetails>";
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(new StringReader(schema));
            return ds;
        }
        //..................................SAVE....................
        public bool SaveProvider(string name, string dataSource, double multiplier)
        {
            try
            {
                XDocument ProviderDetails = XDocument.Load(FilePath);
                XElement element = new XElement("Provider",
                    new XAttribute("Name", name ?? ""),
                    new XAttribute("DataSource", dataSource ?? ""),
                    new XAttribute("Multiplier", multiplier.ToString()));
                bool isNew = true;
                foreach (XElement xa in ProviderDetails.Descendants("Provider"))
                {
                    // Elements are compared as serialized XML text, so a match needs identical
                    // values in the same attribute order; an existing entry with the same Name but
                    // Multiplier 2 instead of 1.5 is treated as new and added.
                    if (element.ToString() == xa.ToString())
                    {
                        isNew = false;
                        break;
                    }
                }
                if (isNew)
                {
                    ProviderDetails.Root.Add(element);
                    ProviderDetails.Save(FilePath);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception exc)
            {
                errorStr = exc.Message;
                new ErrorLog().Save(exc);
                return false;
            }

        }
        //............................DELETE...............
        public bool DeleteProvider(string name, string dataSource, double multiplier)
        {
            try
            {
                XDocument ProviderDetails = XDocument.Load(FilePath);


                // The multiplier is matched as text against multiplier.ToString(), so 1.5 matches
                // a stored "1.5". Only the first match is removed. The file is saved and true is
                // returned even when nothing matched. An element missing one of these attributes
                // throws here, which is caught and returns false.
                List<XElement> element = (from xele in ProviderDetails.Root.Descendants("Provider")
                                          where xele.Attribute("Name").Value == name && xele.Attribute("DataSource").Value == dataSource && xele.Attribute("Multiplier").Value == multiplier.ToString()
                                          select xele).ToList<XElement>();
                if (element.Count > 0)
                    element[0].Remove();
                ProviderDetails.Save(FilePath);
                return true;
            }
            catch (Exception exc)
            {
                errorStr = exc.Message;
                new ErrorLog().Save(exc);
                return false;
            }
        }

        public bool EditProvider(string name, string dataSource, double multiplier)
        {
            try
            {
                XDocument ProviderDetails = XDocument.Load(FilePath);

                // Entries are found by Name alone and only the first match is updated. When no
                // name matches, the unchanged file is saved and true is still returned.
                List<XElement> element = (from xele in ProviderDetails.Root.Descendants("Provider")
                                          where xele.Attribute("Name").Value == name
                                          select xele).ToList<XElement>();
                if (element.Count > 0)
                {
                    element[0].Attribute("DataSource").Value = dataSource;
                    element[0].Attribute("Multiplier").Value = multiplier.ToString();
                }
                ProviderDetails.Save(FilePath);
                return true;
            }
            catch (Exception exc)
            {
                errorStr = exc.Message;
                new ErrorLog().Save(exc);
                return false;
            }
        }
    }
    
}
