/*
 * Keeps named lists of strings in one XML file whose path comes from FolderPath; each list is a
 * List element with a Type attribute and child value elements. GetList reads one list as plain
 * strings, getMasterList fills a DataSet with one list or with the whole file, and setMasterList
 * replaces a list's values on disk, creating the file and the list when they are absent. Both
 * DataSet variants clear and refill the same instance field, so an earlier caller's result changes
 * under it.
 */
using System;
using System.Xml;
using System.Data;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;

namespace BridgeTool.BO
{
    public class MasterList
    {
        string FilePath = "";
        DataSet dsMaster = new DataSet();

        public MasterList()
        {
            FolderPath Fpath = new FolderPath();
            FilePath = Fpath.getPath("MasterList", "");
        }
        /// <summary>
        /// Returns the element values of the first List whose Type equals type, in document order.
        /// An unknown type gives an empty list; a load failure, or a List without a Type attribute,
        /// is logged and gives null, so callers must check for both.
        /// </summary>
        public List<string> GetList(string type)
        {
            try {
                XDocument doc = XDocument.Load(FilePath);
                List<string> MasterList = new List<string>();
                foreach (XElement xEl in doc.Descendants("List"))
                {
                    if (xEl.Attribute("Type").Value == type)
                    {
                        foreach (XNode node in xEl.Nodes())
                        {
                            XElement e = node as XElement;
                            // Only element children count; text, comments and other node kinds are
                            // skipped.
                            if (e != null)
                                MasterList.Add(e.Value);
                        }
                        break;
                    }
                }
                return MasterList;
            } 
            catch (Exception exc)
            {
                new UserLog().Save("Unable to load MasterList.xml", "LoadErrors");
                new ErrorLog().Save(exc);
                return null;
            }
        }

        DataSet MasterListDS
        {
            get { return dsMaster; }
            set { dsMaster = value; }
        }

        /// <summary>
        /// Fills the List and Value tables defined by the schema read at the start. Each matching
        /// element gets one List row, with List_Id numbered from 0, and each of its children gets
        /// one Value row linked by that id. For example, two matching elements with 3 and 2
        /// children give List_Id 0 and 1 and five Value rows.
        /// </summary>
        public DataSet getMasterList(string ListType)
        {
            MasterListDS.Clear();
            int i = 0;
            DataRow Lrow = null;
            DataRow Vrow = null;
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                // A missing file is rethrown as a general exception, which the outer catch logs,
                // so the caller still gets the cleared DataSet rather than an exception.
                try
                {
                    MasterListDS.ReadXmlSchema(FilePath);
                    xmldoc.Load(FilePath);
        }
                catch (FileNotFoundException) { throw new Exception("MasteList File not Found"); }
                XmlNode xmlNode = xmldoc.DocumentElement;
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    // Every child of the root must carry a Type attribute; one without it throws
                    // and ends the scan, and whatever rows were already added are returned.
                    if (node.Attributes["Type"].Value == ListType)
                    {
                        Lrow = MasterListDS.Tables["List"].NewRow();
                        Lrow["List_Id"] = i;
                        Lrow["Type"] = ListType;
                        MasterListDS.Tables["List"].Rows.Add(Lrow);
                        MasterListDS.Tables["List"].AcceptChanges();

                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            Vrow = MasterListDS.Tables["Value"].NewRow();
                            Vrow["Value_Text"] = subNode.InnerText;
                            Vrow["List_Id"] = i;
                            MasterListDS.Tables["Value"].Rows.Add(Vrow);
                        }
                        i++;
                        MasterListDS.Tables["List"].AcceptChanges();
                        MasterListDS.Tables["Value"].AcceptChanges();
                    }
                }
            }
            catch (Exception exc)
            {
                new ErrorLog().Save(exc);
                
            }
            return MasterListDS;
        }

        /// <summary>
        /// Loads the whole file with ReadXml; if the file does not exist, the cleared DataSet comes
        /// back with no rows.
        /// </summary>
        public DataSet getMasterList()
        {
            MasterListDS.Clear();
            if (File.Exists(FilePath))
                MasterListDS.ReadXml(FilePath);
            return MasterListDS;
        }
        
        /// <summary>
        /// Replaces rather than merges the values of the list named ListType: its children are
        /// removed, the List element is appended if it is missing, and each array entry becomes a
        /// Value element in order, with duplicates kept. For example, ("Units", {"m","ft"}) leaves
        /// one List with Type="Units" holding two Value elements. Any exception, such as a null
        /// array or a root child without Type, is logged and gives false, though earlier saves may
        /// already be on disk.
        /// </summary>
        public bool setMasterList(string ListType, string[] arrSourceValues)
        {
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                if (File.Exists(FilePath))
                {
                    xmldoc.Load(FilePath);
                }
                else
                {
                    XmlNode n=xmldoc.CreateNode(System.Xml.XmlNodeType.Element, "Master", null);
                    xmldoc.AppendChild(n);
                    xmldoc.Save(FilePath);
                    xmldoc.Load(FilePath);
                }
                XmlNode xmlNode = xmldoc.DocumentElement;
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    if (node.Attributes["Type"].Value == ListType)
                    {
                        int n=node.ChildNodes.Count;
                        // The removal pass repeats up to the original child count, so every child
                        // goes even if a single foreach over the live ChildNodes list ends early
                        // after a removal.
                        for(int i=0;i<n;i++)
                        {
                            foreach (XmlNode childnode in node.ChildNodes)
                            {
                                node.RemoveChild(childnode);
                            }
                        }
                    }
                }
                xmldoc.Save(FilePath);
                
                bool typeExists = false;
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    if (node.Attributes["Type"].Value == ListType)
                    {
                        typeExists = true;
                    }
                }
                if (!typeExists)
                {
                    XmlNode xnode = xmldoc.CreateNode(System.Xml.XmlNodeType.Element, "List", null);
                    XmlAttribute xAttribute = xmldoc.CreateAttribute("Type");
                    XmlText xtext = xmldoc.CreateTextNode(ListType);
                    xAttribute.AppendChild(xtext);
                    xnode.Attributes.Append(xAttribute);
                    xmlNode.AppendChild(xnode);
                    xmldoc.Save(FilePath);
                }
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    if (node.Attributes["Type"].Value == ListType)
                    {
                        for (int i = 0; i < arrSourceValues.Length; i++)
                        {
                             XmlNode xnode = xmldoc.CreateNode(System.Xml.XmlNodeType.Element, "Value", null);
                            XmlText xtext = xmldoc.CreateTextNode(arrSourceValues[i]);
                            xnode.AppendChild(xtext);
                            node.AppendChild(xnode);
                        }
                    }
                }
                xmldoc.Save(FilePath);
            }
            catch (Exception exc)
            {
                new ErrorLog().Save(exc);
                return false;
            }
            return true;
        }
    }
}
