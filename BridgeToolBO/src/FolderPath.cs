/*
 * Resolves file locations from an XML configuration of Files entries, each with Type, Location,
 * FileName and the flags AddFormRoot and SuffixRepDate, and writes changes back to that
 * configuration. FolderPath finds it from two AppSettings: FolderPath for the root folder and
 * FolderPathFile for the file name. Paths are built by joining the root, an optional form root,
 * Location and FileName. ErrorLog gets its own file through getPath with type ErrorLog and appends
 * one Error element per call; FolderPath logs its failures through ErrorLog in turn. The static
 * repDate is shared by all instances and must be set before asking for a file whose name carries
 * the date suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Configuration;
using System.Data;

namespace BridgeTool.BO
{
    public class FolderPath
    {
        /// <summary>
        /// Full path of the configuration file, fixed at construction.
        /// </summary>
        string FilePath;
        public string errorStr = "";
        /// <summary>
        /// Set by GetRootPath and prefixed to every path getPath builds, so it has to be filled
        /// before getPath runs, which the constructor does.
        /// </summary>
        string RootFolder = "";
     
        /// <summary>
        /// Static, so one value serves every instance; while it is empty, the date-suffixed lookups
        /// throw.
        /// </summary>
        public static string repDate="";

        public FolderPath()
        {
         // Plain concatenation, so any separator between the root and the file name has to come
         // from the settings.
         FilePath = GetRootPath() + ConfigurationSettings.AppSettings["FolderPathFile"];
        
        }

        public string getPath(string fileType, string formName)
        {
          
            errorStr = "";
            try
            {
                XDocument xdoc = XDocument.Load(FilePath);
                // The type counts as form-rooted only when exactly one Files element of that type
                // has AddFormRoot set to Y. A Files element missing its Type or AddFormRoot
                // attribute throws, which ends in a null result.
                bool isFileAddWithFormRoot = xdoc.Root.Descendants("Files").Where(xele => xele.Attribute("Type").Value == fileType && xele.Attribute("AddFormRoot").Value == "Y").ToList().Count == 1;
                if (isFileAddWithFormRoot)//Ex Taxonomy,DomainMapped
                {
                    FormDetails fd = new FormDetails();
                    string formRoot = fd.GetFormRoot(formName);
                    // With root C:\data\, form root F1, Location Taxonomy\ and FileName a.xsd,
                    // this gives C:\data\F1\Taxonomy\a.xsd; when several entries share the type,
                    // the first one is used.
                    List<string> pathList = xdoc.Root.Descendants("Files").Where(xele => xele.Attribute("Type").Value == fileType).Select((xele) => RootFolder + formRoot + "\\" + xele.Attribute("Location").Value + xele.Attribute("FileName").Value).ToList();
                    if (pathList.Count > 0) return pathList[0];
                }
                else
                {
                    // Same lookup without the form root, so formName plays no part here.
                    List<string> pathList = xdoc.Root.Descendants("Files").Where(xele => xele.Attribute("Type").Value == fileType).Select((xele) => RootFolder + xele.Attribute("Location").Value + xele.Attribute("FileName").Value).ToList();
                    if (pathList.Count > 0) return pathList[0];
                }

            }
            catch (Exception ex) {
                // ErrorLog resolves its own path through getPath, so its own lookup does not log.
                if (fileType != "ErrorLog") new ErrorLog().Save(ex);
            }

            // Reached when no entry has the type or an exception was caught.
            return null;
        
        }


        public string GetRootPath()
        {
            // Re-reads the setting on every call and refreshes the cached root as well; a relative
            // setting is taken from the program's folder.
            RootFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationSettings.AppSettings["FolderPath"]);
            return RootFolder;

        }

        /// <summary>
        /// Loads the whole configuration into a DataSet for editing, with no exception handling, so
        /// failures reach the caller.
        /// </summary>
        public DataSet GetFolderPaths()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(FilePath);
            return ds;
        }

        /// <summary>
        /// Overwrites the whole configuration file with the DataSet's contents; exceptions reach
        /// the caller.
        /// </summary>
        public void SetAllPaths(DataSet ds)
        {
            ds.WriteXml(FilePath);
        }
     


        /// <summary>
        /// Returns the Location of each Files entry in document order. The array is sized by all
        /// child nodes, so with five children of which four are Files, the last slot stays null.
        /// </summary>
        public string[] getAllPaths()
        {
            errorStr = "";


            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(FilePath);
                XmlNode xmlnodes1 = xmldoc.DocumentElement;
                string[] paths = new string[xmlnodes1.ChildNodes.Count];
                int i = 0;
                foreach (XmlNode xmlnode in xmlnodes1.ChildNodes)
                {
                    if (xmlnode.LocalName == "Files")
                    {
                      
                        paths[i++] = xmlnode.Attributes.GetNamedItem("Location").Value;
                    }
                }
      
                return paths;
            }
            catch (Exception ex) {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
            }
            return null;

        }


        /// <summary>
        /// Fills location and fileName for the type. There is no break, so the last matching entry
        /// wins, and with no match it still returns true with both outputs empty. Entries whose
        /// SuffixRepDate is neither Y nor N are ignored.
        /// </summary>
        public bool getFileNPath(string fileType, out string location, out string fileName)
        {
            location = "";
            fileName = "";
            errorStr = "";

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(FilePath);

                XmlNode xmlnodes1 = xmldoc.DocumentElement;
                foreach (XmlNode xmlnode in xmlnodes1.ChildNodes)
                {
                    if (xmlnode.LocalName == "Files")
                    {
                        if (fileType.Equals(xmlnode.Attributes.GetNamedItem("Type").Value) && xmlnode.Attributes.GetNamedItem("SuffixRepDate").Value == "Y")
                        {

                            if (repDate == "")
                                throw new Exception("Please assign the global date");

                            string fileNameStr = xmlnode.Attributes.GetNamedItem("FileName").Value;
                            // The date goes before the first dot: Report.xml with repDate Q1 gives
                            // Report_Q1.xml, and a.b.xml gives a_Q1.b.xml. A name without a dot
                            // throws, and the method returns false.
                            fileName = fileNameStr.Substring(0, fileNameStr.IndexOf('.')) + "_" + repDate + fileNameStr.Substring(fileNameStr.IndexOf('.'));
                            location = xmlnode.Attributes.GetNamedItem("Location").Value;
                         
                        }
                        else if (fileType.Equals(xmlnode.Attributes.GetNamedItem("Type").Value) && xmlnode.Attributes.GetNamedItem("SuffixRepDate").Value == "N")
                        {
                            location = xmlnode.Attributes.GetNamedItem("Location").Value;
                            fileName = xmlnode.Attributes.GetNamedItem("FileName").Value;
                       }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
        }

        /// <summary>
        /// Applies the same name rules as getFileNPath but returns at the first matching entry, or
        /// null when none matches or an error is caught.
        /// </summary>
        public string getFilename(string fileType)
        {
            errorStr = "";

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(FilePath);

                XmlNode xmlnodes1 = xmldoc.DocumentElement;
                foreach (XmlNode xmlnode in xmlnodes1.ChildNodes)
                {
                    if (xmlnode.LocalName == "Files")
                    {
                        if (fileType.Equals(xmlnode.Attributes.GetNamedItem("Type").Value) && xmlnode.Attributes.GetNamedItem("SuffixRepDate").Value == "Y")
                        {

                            if (repDate == "")
                                throw new Exception("Please assign the global date");

                            string fileNameStr = xmlnode.Attributes.GetNamedItem("FileName").Value;
                            return fileNameStr.Substring(0, fileNameStr.IndexOf('.')) + "_" + repDate + fileNameStr.Substring(fileNameStr.IndexOf('.'));
                         
                        }
                        else if (fileType.Equals(xmlnode.Attributes.GetNamedItem("Type").Value) && xmlnode.Attributes.GetNamedItem("SuffixRepDate").Value == "N")
                        {
                            return xmlnode.Attributes.GetNamedItem("FileName").Value;
                         
                        }
                    }
                }
              
            }
            catch (Exception ex) {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
            }
            return null;
        }
        
     

        /// <summary>
        /// Sets Location on every Files entry of the type and saves the whole file; it returns true
        /// even when no entry matched.
        /// </summary>
        public bool setPath(string fileType,string location)
        {
            errorStr = "";
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(FilePath);

                XmlNode xmlnodes1 = xmldoc.DocumentElement;
                foreach (XmlNode xmlnode in xmlnodes1.ChildNodes)
                {
                    if (xmlnode.LocalName == "Files")
                    {
                        if (fileType.Equals(xmlnode.Attributes.GetNamedItem("Type").Value))
                        {
                            xmlnode.Attributes.GetNamedItem("Location").Value = location;
                        }
                    }
                }
                xmldoc.Save(FilePath);

                return true;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return false;
            }
        }

        /// <summary>
        /// Works like the overload above, but also replaces FileName on each matching entry.
        /// </summary>
        public bool setPath(string fileType, string location,string fileName)
        {
            errorStr = "";
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(FilePath);

                XmlNode xmlnodes1 = xmldoc.DocumentElement;
                foreach (XmlNode xmlnode in xmlnodes1.ChildNodes)
                {
                    if (xmlnode.LocalName == "Files")
                    {
                        if (fileType.Equals(xmlnode.Attributes.GetNamedItem("Type").Value))
                        {
                            xmlnode.Attributes.GetNamedItem("Location").Value = location;
                            xmlnode.Attributes.GetNamedItem("FileName").Value = fileName;
                        }
                    }
                }
                xmldoc.Save(FilePath);
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
        }

    }

    /// <summary>
    /// Appends error records to the XML log whose path getPath gives for type ErrorLog. Each write
    /// loads the whole log, adds one Error element and saves it again.
    /// </summary>
    public class ErrorLog
    {
        string filePath;
        public string errorStr = "";

        public ErrorLog() {
                // A failed lookup here is not logged by getPath, since logging it would construct
                // yet another ErrorLog.
                filePath = new FolderPath().getPath("ErrorLog","");
                
        }

        /// <summary>
        /// Records a plain message rather than an exception: Type is Error and TechMessage is the
        /// literal Manual, because there is no exception type or stack trace to store.
        /// </summary>
        public bool StringSave(string ex) {
            try
            {
                // A missing log is started as an empty ErrorDetails document before it is loaded.
                if (!System.IO.File.Exists(filePath))
                {
                    XmlDocument xmlDocTemp = new XmlDocument();
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateNode(XmlNodeType.Element, "ErrorDetails", null));
                    xmlDocTemp.Save(filePath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                XmlNode xmlNode = xmlDoc.DocumentElement;
                XmlAttribute xmlAttr;
                XmlNode xmlChildNode;

                xmlChildNode = xmlDoc.CreateNode(XmlNodeType.Element, "Error", System.Type.Missing.ToString());
                xmlNode.AppendChild(xmlChildNode);

                xmlAttr = xmlDoc.CreateAttribute("Type");
                xmlAttr.Value = "Error";
                xmlChildNode.Attributes.Append(xmlAttr);

                xmlAttr = xmlDoc.CreateAttribute("message");
                xmlAttr.Value = ex;
                xmlChildNode.Attributes.Append(xmlAttr);

                xmlAttr = xmlDoc.CreateAttribute("TechMessage");
                xmlAttr.Value = "Manual";
                xmlChildNode.Attributes.Append(xmlAttr);

                xmlAttr = xmlDoc.CreateAttribute("TimeStamp");
                // Local time, formatted with the current culture's default pattern.
                xmlAttr.Value = DateTime.Now.ToString();
                xmlChildNode.Attributes.Append(xmlAttr);

                xmlDoc.Save(filePath);
                return true;
            }
            catch (Exception ex1) {
                errorStr = ex1.Message;
                return false;
            }

        }
    


        /// <summary>
        /// Records an exception's runtime type name, message and stack trace under a timestamp. The
        /// catch blocks in Domain and FolderPath call it and do not check its result.
        /// </summary>
        public bool Save(Exception ex)
        {

            try
            {
                if (!System.IO.File.Exists(filePath))
                {
                    XmlDocument xmlDocTemp = new XmlDocument();
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateNode(XmlNodeType.Element, "ErrorDetails", null));
                    xmlDocTemp.Save(filePath);
                
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                XmlNode xmlNode = xmlDoc.DocumentElement;
                XmlAttribute xmlAttr;
                XmlNode xmlChildNode;

                xmlChildNode = xmlDoc.CreateNode(XmlNodeType.Element, "Error", System.Type.Missing.ToString());
                xmlNode.AppendChild(xmlChildNode);

                xmlAttr = xmlDoc.CreateAttribute("Type");
                xmlAttr.Value = ex.GetType().ToString();
                xmlChildNode.Attributes.Append(xmlAttr);

                xmlAttr = xmlDoc.CreateAttribute("message");
                xmlAttr.Value = ex.Message;
                xmlChildNode.Attributes.Append(xmlAttr);

                xmlAttr = xmlDoc.CreateAttribute("TechMessage");
                xmlAttr.Value = ex.StackTrace;
                xmlChildNode.Attributes.Append(xmlAttr);

                xmlAttr = xmlDoc.CreateAttribute("TimeStamp");
                xmlAttr.Value = DateTime.Now.ToString();
                xmlChildNode.Attributes.Append(xmlAttr);
           
                xmlDoc.Save(filePath);
                return true;
            }
            catch (Exception exlg) {
                // As in StringSave, a failure to log is kept in errorStr and never logged itself.
                errorStr = exlg.Message;
                return false;
              
            }
          
        }

        /// <summary>
        /// Loads the whole log into a DataSet, returning null with errorStr set when the file
        /// cannot be read.
        /// </summary>
        public DataSet read() {
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(filePath);
                return ds;
            }
            catch (Exception ex) {
                errorStr = ex.Message;
                return null;
            }
        }

        public DataSet read(DateTime dt) {

            return null;
        }

    }
}
