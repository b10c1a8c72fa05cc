/*
 * Escapes and unescapes four XML special characters in stored text, and defines a plain holder for
 * a dimension, domain and value.
 */
using System;

namespace BridgeTool.BO
{
    public class Common
    {

        internal static string ReplaceXmlSpecialChars(string xmlStr)
        {
            xmlStr = xmlStr.Replace("<", "&lt;");
            xmlStr = xmlStr.Replace(">", "&gt;");
            xmlStr = xmlStr.Replace("\"", "&quot;");
            xmlStr = xmlStr.Replace("'", "&apos;");
            return xmlStr;
        }

        /// <summary>
        /// Maps each of the four entities back to its character; for example "&amp;lt;A&amp;gt;"
        /// becomes "&lt;A&gt;".
        /// </summary>
        internal static string ReverseXmlSpecialChars(string xmlStr)
        {
            xmlStr = xmlStr.Replace( "&lt;","<");
            xmlStr = xmlStr.Replace("&gt;",">");
            xmlStr = xmlStr.Replace("&quot;","\"");
            xmlStr = xmlStr.Replace("&apos;","'");
            return xmlStr;
        }
    }

    public class DimensionDomain
    {
        public string Dimension = "";
        public string Domain = "";
        public string Value = "";
    }
}
