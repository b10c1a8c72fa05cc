/*
 * Appends a log entry to an XML file under an ErrorDetails root, creating the file first if it
 * does not exist; each entry is an Error element with Type, message and TimeStamp attributes.
 * Every call loads and rewrites the whole file, so cost grows with the log's size. On failure it
 * logs through ErrorLog, keeps the message in errorStr and returns false.
 */
#region USING DIRECTIVES

using System;
using System.Windows.Forms;
using System.Xml;
using System.Linq;
using System.Data.SqlServerCe;

#endregion

namespace BridgeTool.BO
{
    public class UserLog
    {
        private string filePath = null;
        public string errorStr = "";

        public UserLog()
        {
            filePath = (new FolderPath()).getPath("UserLog", "");
        }

        public bool Save(String message, string type)
        {
            try
            {
                if (!System.IO.File.Exists(filePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlDoc.AppendChild(xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "ErrorDetails", null));
                    xmlDoc.Save(filePath);
                }
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(filePath);
                XmlNode xmlNodeRoot = xmlDocument.DocumentElement;
                XmlAttribute xmlAttribute;
                XmlNode xmlNode= xmlDocument.CreateNode(System.Xml.XmlNodeType.Element, "Error", System.Type.Missing.ToString());
                xmlNodeRoot.AppendChild(xmlNode);
                xmlAttribute = xmlDocument.CreateAttribute("Type");
                xmlAttribute.Value = type;
                xmlNode.Attributes.Append(xmlAttribute);
                xmlAttribute = xmlDocument.CreateAttribute("message");
                xmlAttribute.Value = message;
                xmlNode.Attributes.Append(xmlAttribute);
                xmlAttribute = xmlDocument.CreateAttribute("TimeStamp");
                // DateTime.Now.ToString() uses local time and the current culture, so stamps
                // written under different settings format differently.
                xmlAttribute.Value = DateTime.Now.ToString();
                xmlNode.Attributes.Append(xmlAttribute);
                xmlDocument.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errorStr = ex.Message;
                return false;
            }
        }
    }
}
