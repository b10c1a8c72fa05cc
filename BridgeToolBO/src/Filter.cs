/*
 * Stores per-provider filter rules in an XML file. Each FilterDetail element, keyed by a Provider
 * attribute, holds Filter elements with an XML tag and min/max values, and each Filter has Context
 * children that carry a dimension value and context text. setFilter escapes one provider's rules
 * and writes them, replacing its old ones; getFilter reads them back into a three-table DataSet
 * linked by FilterDetail_Id and Filter_Id and reverses the escaping. The delete methods drop whole
 * providers or single contexts by dimension value, and RemoveFilter drops filters that match rows
 * of a caller's DataSet.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
namespace BridgeTool.BO
{
    public class Filter
    {

        /// <summary>
        /// Set by the delete methods on failure or when their file is missing; setFilter and
        /// getFilter only log their errors.
        /// </summary>
        public string errStr = "";
        string FilePath = "";
        /// <summary>
        /// Form-level path kept so each vendor-code call derives the alias file from it; for
        /// example "Filter.xml" becomes "P1_Filter.xml" for alias "P1".
        /// </summary>
        string FormFilePath = "";
        DataSet filterXML = new DataSet();     
        DataSet dsProviderFilter = new DataSet();

        /// <summary>
        /// FilePath is rewritten by the vendor-code branch to the alias's own file on each such
        /// call, and then stays there.
        /// </summary>
        public Filter(string formName)
        {
            FolderPath folderPath = new FolderPath();
            FilePath = folderPath.getPath("Filter", formName);           
            FormFilePath = FilePath;
        }
        DataSet filterDS
        {
            set { this.filterXML = value; }
            get { return this.filterXML; }
        }
        DataSet filterProviderDetails
        {
            set { this.dsProviderFilter = value; }
            get { return this.dsProviderFilter; }
        }
        /// <summary>
        /// Mapping and saving the Filter done by the user for a particular provider
        /// </summary>
        /// <param name="provAliasName"></param>
        /// <param name="vendorCode"></param>
        /// <param name="SetFilterDS"></param>
        /// <returns></returns>
        public bool setFilter(string provAliasName, string vendorCode, DataSet SetFilterDS)
        {
            string provName = provAliasName;
            // With a vendor code the data moves to a "<alias>_Filter.xml" file and entries are
            // keyed by the vendor code instead of the alias; each alias gets its own file.
            if (vendorCode != "")
            {
                FilePath = FormFilePath.Replace("Filter.xml", provAliasName + "_Filter.xml");
                provName = vendorCode;
            }

            // Becomes true once the provider's existing FilterDetail is found and emptied, so no
            // second FilterDetail is appended for it.
            bool isAdd = false;
            try
            {
                try
                {
                    // Input rows are escaped in a copy, so the caller's DataSet is left as it was;
                    // getFilter reverses the same escaping when reading back.
                    SetFilterDS = SetFilterDS.Copy();
                    foreach (DataRow dr in SetFilterDS.Tables["Context"].Rows)
                    {
                        dr["Context_text"] = Common.ReplaceXmlSpecialChars(dr["Context_text"].ToString());
                    }
                    foreach (DataRow dr in SetFilterDS.Tables["Filter"].Rows)
                    {
                        dr["XmlTag"] = Common.ReplaceXmlSpecialChars(dr["XmlTag"].ToString());
                    }
                    XmlDocument xmldoc = new XmlDocument();
                    // The file must already exist, because setFilter does not create it; a missing
                    // file is reported as "Filter File not Found", logged, and the method returns
                    // false.
                    xmldoc.Load(FilePath);
                    XmlNode r = xmldoc.DocumentElement;
                    isAdd = false;
                    foreach (XmlNode node in r.ChildNodes)
                    {
                        if (node.Attributes["Provider"].Value == provName)
                        {
                            // The outer loop runs once per original child, so every child is
                            // removed even if one pass of the inner foreach removes only some of
                            // them.
                            int nodeCount = node.ChildNodes.Count;
                            for (int i = 0; i < nodeCount; i++)
                            {
                                foreach (XmlNode p in node.ChildNodes)
                                {
                                    node.RemoveChild(p);
                                }
                            }
                            isAdd = true;
                            break;
                        }
                    }
                    // Saving here persists the emptied entry, so if writing the new rules later
                    // fails, the provider is left with no filters.
                    xmldoc.Save(FilePath);
                    if (!isAdd)
                    {
                        // Adds a new FilterDetail element carrying the Provider attribute,
                        // appended under the root.
                        XmlNode childElement = xmldoc.CreateNode(XmlNodeType.Element, "FilterDetail", null);
                        XmlAttribute ProviderAttribute = xmldoc.CreateAttribute("Provider");
                        XmlText ProviderText = xmldoc.CreateTextNode(provName);
                        ProviderAttribute.AppendChild(ProviderText);
                        childElement.Attributes.Append(ProviderAttribute);
                        r.AppendChild(childElement);
                        xmldoc.Save(FilePath);
                    }

                    XmlNode xn = null;
                    // Every Filter row is written once for each FilterDetail row in the input, and
                    // the two are not matched by id; two FilterDetail rows would write each filter
                    // twice.
                    foreach (DataRowView FilterDetail in SetFilterDS.Tables["FilterDetail"].DefaultView)
                    {
                        foreach (DataRowView Filter in SetFilterDS.Tables["Filter"].DefaultView)
                        {
                            xn = xmldoc.CreateNode(XmlNodeType.Element, "Filter", null);
                            XmlAttribute XMLTagAttribute = xmldoc.CreateAttribute("XMLTag");
                            // "XMLTag" here and "XmlTag" in the escaping loop reach the same
                            // column, because DataTable column lookup by name falls back to a
                            // case-insensitive match.
                            XmlText XMLTagText = xmldoc.CreateTextNode(Filter["XMLTag"].ToString());
                            XMLTagAttribute.AppendChild(XMLTagText);
                            xn.Attributes.Append(XMLTagAttribute);
                            XmlAttribute MinValueAttribute = xmldoc.CreateAttribute("MinValue");
                            XmlText MinValueText = xmldoc.CreateTextNode(Filter["MinValue"].ToString());
                            MinValueAttribute.AppendChild(MinValueText);
                            xn.Attributes.Append(MinValueAttribute);
                            XmlAttribute MaxValueAttribute = xmldoc.CreateAttribute("MaxValue");
                            XmlText MaxValueText = xmldoc.CreateTextNode(Filter["MaxValue"].ToString());
                            MaxValueAttribute.AppendChild(MaxValueText);
                            xn.Attributes.Append(MaxValueAttribute);

                            foreach (DataRowView Context in SetFilterDS.Tables["Context"].DefaultView)
                            {
                                // Contexts are attached to a filter by comparing Filter_Id values
                                // as strings.
                                if (Filter["Filter_Id"].ToString() == Context["Filter_Id"].ToString())
                                {
                                    XmlNode childXn = xmldoc.CreateNode(XmlNodeType.Element, "Context", null);
                                    XmlAttribute DimValueAttribute = xmldoc.CreateAttribute("DimValue");
                                    DimValueAttribute.Value = Context["DimValue"].ToString();
                                    childXn.Attributes.Append(DimValueAttribute);
                                    // The text was escaped above, and saving escapes it again; for
                                    // example "a<b" becomes "a&lt;b" and is saved as "a&amp;lt;b".
                                    // getFilter reads it back through InnerText as "a&lt;b" and
                                    // restores "a<b".
                                    XmlText DimValueText = xmldoc.CreateTextNode(Context["Context_text"].ToString());
                                    childXn.AppendChild(DimValueText);
                                    xn.AppendChild(childXn);
                                }
                            }
                            // Appending a node that is already a child of the root moves it to the
                            // end, so after each save the provider's FilterDetail is the last
                            // child.
                            foreach (XmlNode node in r.ChildNodes)
                            {
                                if (node.Attributes["Provider"].Value == provName)
                                {
                                    node.AppendChild(xn);
                                    r.AppendChild(node);
                                    xmldoc.Save(FilePath);
                                }
                            }

                        }
                        xmldoc.Save(FilePath);
                    }
                }
                catch (FileNotFoundException)
                {
                    throw new Exception("Filter File not Found");
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fetch the Filters saved for a particular provider
        /// </summary>
        /// <param name="provAliasName"></param>
        /// <param name="vendorCode"></param>
        /// <returns></returns>
        public DataSet getFilter(string provAliasName, string vendorCode)
        {
            string provName = provAliasName;
            if (vendorCode != "")
            {
                FilePath = FormFilePath.Replace("Filter.xml", provAliasName + "_Filter.xml");
                provName = vendorCode;
            }
            // Clears the old DataSet before replacing it below, so a DataSet returned by an
            // earlier call is emptied and not refilled.
            filterDS.Clear();
            int count = 0;
            int filterID = 0;
            DataRow filterRow = null;
            DataRow contextRow = null;
            DataRow filterDetailRow = null;
            XmlDocument xdoc = new XmlDocument();
            try
            {
                // A missing file is created with an empty FilterMapped root, so a first call
                // returns empty tables instead of an error.
                if (!System.IO.File.Exists(FilePath))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmldoc.AppendChild(xmldoc.CreateNode(XmlNodeType.Element, "FilterMapped", null));
                    xmldoc.Save(FilePath);
                }
                // Gives the empty FilterDetail, Filter and Context tables with the linking id
                // columns that the rows below fill in.
                filterDS = CreateDataSetForFilter();
                xdoc.Load(FilePath);
                XmlNode xNode = xdoc.DocumentElement;
                foreach (XmlNode filterDetail in xNode.ChildNodes)
                {
                    // Only the first matching FilterDetail is read, because of the break below, so
                    // count stays 0 and every Filter row gets FilterDetail_Id 0.
                    if (filterDetail.Attributes["Provider"].Value == provName)
                    {
                        filterDetailRow = filterDS.Tables["FilterDetail"].NewRow();
                        filterDetailRow["Provider"] = provName;
                        filterDetailRow["FilterDetail_Id"] = count;
                        filterDS.Tables["FilterDetail"].Rows.Add(filterDetailRow);
                        filterDS.Tables["FilterDetail"].AcceptChanges();
                        foreach (XmlNode filter in filterDetail.ChildNodes)
                        {
                            filterRow = filterDS.Tables["Filter"].NewRow();
                            filterRow["FilterDetail_Id"] = filterID;
                            filterRow["XMLTag"] = filter.Attributes["XMLTag"].Value;
                            filterRow["MinValue"] = filter.Attributes["MinValue"].Value;
                            filterRow["MaxValue"] = filter.Attributes["MaxValue"].Value;
                            filterRow["FilterDetail_Id"] = count;
                            // Filter_Id runs 0, 1, 2 across this provider's filters, and the
                            // Context rows of the second filter get Filter_Id 1.
                            filterRow["Filter_Id"] = filterID;
                            filterDS.Tables["Filter"].Rows.Add(filterRow);
                            filterDS.Tables["Filter"].AcceptChanges();
                            foreach (XmlNode context in filter.ChildNodes)
                            {
                                contextRow = filterDS.Tables["Context"].NewRow();
                                contextRow["DimValue"] = context.Attributes["DimValue"].Value;
                                contextRow["Context_text"] = context.InnerText;
                                contextRow["Filter_Id"] = filterID;
                                filterDS.Tables["Context"].Rows.Add(contextRow);
                                filterDS.Tables["Context"].AcceptChanges();
                            }
                            filterID++;
                        }
                        count++;
                        filterDS.Tables["FilterDetail"].AcceptChanges();
                        filterDS.Tables["Filter"].AcceptChanges();
                        filterDS.Tables["Context"].AcceptChanges();
                        break;
                    }
                }
                // Reverses setFilter's escaping of context text and tags, after InnerText has
                // already removed the file's own XML escaping.
                foreach (DataRow dr in filterDS.Tables["Context"].Rows)
                {
                    dr["Context_text"] = Common.ReverseXmlSpecialChars(dr["Context_text"].ToString());
                }
                foreach (DataRow dr in filterDS.Tables["Filter"].Rows)
                {
                    dr["XmlTag"] = Common.ReverseXmlSpecialChars(dr["XmlTag"].ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the partly filled DataSet is returned, for example when a
                // child has no Provider attribute.
                new ErrorLog().Save(ex);
            }

            return filterDS;
        }
        /// <summary>
        /// Delete all the filters for multiple providers
        /// </summary>
        /// <param name="providerNames"></param>
        /// <returns></returns>
        public bool DeleteFiltersForProvider(List<string> providerNames)
        {
            try
            {
                // A missing file counts as success with a note in errStr; the path is FilePath as
                // last set, which may be an alias file.
                if (!System.IO.File.Exists(FilePath))
                {
                    errStr = "Filter.xml does not exist for this provider";
                    return true;
                }
                XDocument filterDoc = XDocument.Load(FilePath);
                List<XElement> elementsToBeRemoved = new List<XElement>();
                XElement filterElements;
                // Collects the FilterDetail elements whose Provider is in the list before removing
                // any, so the Descendants enumeration is not disturbed.
                foreach (XElement filterElement in filterDoc.Root.Descendants("FilterDetail"))
                {
                    filterElements = filterElement;
                    if (providerNames.Contains(filterElements.Attribute("Provider").Value))
                        elementsToBeRemoved.Add(filterElements);
                }
                foreach (XElement fe in elementsToBeRemoved)
                {
                    filterElements = fe;
                    filterElements.Remove();
                }
                filterDoc.Save(FilePath);
            }
            catch (Exception ex)
            {
                errStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the filter based on the domains removed from domain mapped
        /// This function is called only when domains are removed from domainmapped
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="domainsToRemove"></param>
        /// <returns></returns>
        public bool DeleteDomainsFromFilter(string provider, List<string> domainsToRemove,string formName)
        {
            // Removes Context elements whose DimValue is in domainsToRemove, but only inside the
            // first FilterDetail for the provider; the Filter elements stay even if no contexts
            // are left.
            try
            {
                if (!System.IO.File.Exists(FilePath))
                {
                    errStr = "Filter.xml does not exist for this provider";
                    return true;
                }
                XDocument filterDoc = XDocument.Load(FilePath);
                Domain domain = new Domain(formName);
                DataSet dsDomainMapped = domain.getDomainMapped(provider, "");
                List<XElement> elementsToBeRemoved = new List<XElement>();
                XElement filterElements;
                foreach (XElement filterDetailElement in filterDoc.Root.Descendants("FilterDetail"))
                {
                    filterElements = filterDetailElement;
                    if (filterElements.Attribute("Provider").Value == provider)
                    {                        
                        foreach (XElement filterElement in filterElements.Descendants("Filter"))
                        {
                            foreach (XElement contextElement in filterElement.Descendants("Context"))
                            {
                                // DimValue is matched exactly and case-sensitively against the
                                // list.
                                if (domainsToRemove.Contains(contextElement.Attribute("DimValue").Value))
                                {                                    
                                    elementsToBeRemoved.Add(contextElement);
                                }
                            }
                        }
                        break;
                    }
                }
                // Removal happens after the scan, for the same reason as in
                // DeleteFiltersForProvider.
                foreach (XElement fe in elementsToBeRemoved)
                {
                    filterElements = fe;
                    filterElements.Remove();
                }
                filterDoc.Save(FilePath);
            }
            catch (Exception ex)
            {
                errStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Remove the filter mapped for a particular provider
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="removeDS"></param>
        /// <returns></returns>
        public bool RemoveFilter(string providerName, DataSet removeDS)
        {

            // Removes filter elements that match rows of removeDS, with tables and columns taken
            // by position. The first table holds filters, read as column 0 Filter_Id, 1 provider,
            // 2 XML tag, 3 min and 4 max. The second table holds contexts, whose first column is
            // compared with each Context element's text.
            bool flag = false;
            string filterID = "";
            int count = 0;
            int noOfMatchedTags = 0;
            ArrayList deleteRowArray = new ArrayList();
            ArrayList deletetabArray = new ArrayList();
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                try
                {
                    xmldoc.Load(FilePath);
                }
                catch (FileNotFoundException)
                {
                    throw new Exception("Filter File not Found");
                }

                XmlNode r = xmldoc.DocumentElement;

                // Table names are collected so the first and second tables can be addressed by
                // position.
                foreach (DataTable dt in removeDS.Tables)
                {
                    deletetabArray.Add(dt.TableName);
                }

                string xmlTag;

                foreach (DataRowView deleteRow in removeDS.Tables[deletetabArray[0].ToString()].DefaultView)
                {
                    foreach (DataColumn dc in removeDS.Tables[deletetabArray[0].ToString()].Columns)
                    {
                        // Column names are appended again for every row, but only entries 0 to 4
                        // are read, and those come from the first pass.
                        deleteRowArray.Add(dc.ColumnName);
                        count = deleteRowArray.Count;
                    }

                    foreach (XmlNode detailNode in r.ChildNodes)
                    {
                        // A filter node qualifies only when provider, XML tag, MinValue and
                        // MaxValue all equal the row's values as strings.
                        if (deleteRow[deleteRowArray[1].ToString()].ToString() == detailNode.Attributes["Provider"].Value)
                        {
                          foreach (XmlNode node in detailNode.ChildNodes)
                          {
                            if (deleteRow[deleteRowArray[2].ToString()].ToString() == node.Attributes["XMLTag"].Value)
                            {
                                if (deleteRow[deleteRowArray[3].ToString()].ToString() == node.Attributes["MinValue"].Value)
                                {
                                    if (deleteRow[deleteRowArray[4].ToString()].ToString() == node.Attributes["MaxValue"].Value)
                                    {
                               
                                        filterID = deleteRow[deleteRowArray[0].ToString()].ToString();
                                        // Filters the second table by the first table's first
                                        // column name, for example "Filter_Id='2'", so both tables
                                        // need a column with that name.
                                        removeDS.Tables[deletetabArray[1].ToString()].DefaultView.RowFilter = deleteRowArray[0] + "='" + filterID + "'";

                                        if (removeDS.Tables[deletetabArray[1].ToString()].DefaultView.Count > 0)
                                        {
                                            // The match count restarts for each candidate filter
                                            // node.
                                            noOfMatchedTags = 0;
                                            foreach (XmlNode childNode in node.ChildNodes)
                                            {
                                                xmlTag = childNode.InnerText;
                                                foreach (DataRowView argCtx in removeDS.Tables[deletetabArray[1].ToString()].DefaultView)
                                                {

                                                    if (xmlTag == argCtx[0].ToString())
                                                    {
                                                        noOfMatchedTags++;
                                                        // Once the number of matched context texts reaches
                                                        // the node's number of Context children, the node is
                                                        // removed and the file saved.
                                                        if (noOfMatchedTags == node.ChildNodes.Count)
                                                            flag = true;
                                                    }
                                                    else
                                                    {
                                                        flag = false;

                                                    }
                                                    if (flag)
                                                    {
                                                        detailNode.RemoveChild(node);
                                                        xmldoc.Save(FilePath);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                          }
                        }
                        xmldoc.Save(FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns the whole file through ReadXml, with no provider selection and no unescaping;
        /// unlike getFilter, a missing file is not created, and the error reaches the caller.
        /// </summary>
        public DataSet getFilters()
        {
            filterDS.Clear();
            filterDS.ReadXml(FilePath);

            return filterDS;
        }

        /// <summary>
        /// Builds an empty DataSet from a sample document. ReadXmlSchema infers the nested
        /// FilterDetail, Filter and Context tables and adds FilterDetail_Id and Filter_Id columns
        /// linking them, but loads none of the sample rows.
        /// </summary>
        DataSet CreateDataSetForFilter()
        {

            String FilterXML = @"<?xml version='1.0' encoding='UTF-8'?><Validations><FilterDetail Provider='provider1'>
                                    <Filter XMLTag='x1' MinValue='m1' MaxValue='m2'>
                                <Context DimValue='t1'>c1</Context>
                                <Context DimValue='t2'>c2</Context>
                            </Filter></FilterDetail></Validations>";

            DataSet ds = new DataSet();
            ds.ReadXmlSchema(new System.IO.StringReader(FilterXML));
            return ds;
        }



    }
}
