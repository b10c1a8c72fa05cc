/*
 * Sets ORIGINALMATURITY to "6" on each Row of the 1006 Staging.xml whose PreLnkBaseId is "3" and
 * whose trimmed REMAININGMATURITY is "6", then saves the file back to the same path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Configuration;

namespace NRDiDEAL
{
    class ClsCustomInput
    {
        public void getCustomInput()
        {

            XDocument xmldoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "/1006" + "/Staging.xml");
            IEnumerable<XElement> Rows = (from b in xmldoc.Descendants("Row") where b.Attribute("PreLnkBaseId").Value == "3" select b);

            foreach (XElement xeRow in Rows)
            {
                // Empty values are skipped; a Row with no REMAININGMATURITY attribute makes
                // Attribute return null, so reading Value throws.
                if (xeRow.Attribute("REMAININGMATURITY").Value != "")
                {
                    if (xeRow.Attribute("REMAININGMATURITY").Value.Trim() == "6")
                    {
                        xeRow.Attribute("ORIGINALMATURITY").Value = "6";
                    }
                }

            }
            xmldoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "/1006" + "/Staging.xml");
        }
    }
}
