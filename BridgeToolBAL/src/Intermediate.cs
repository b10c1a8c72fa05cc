/*
 * Reads and writes the intermediate XML file at FilePath. The file has an IntermediateData root
 * with a reportingDate attribute, holding Row elements with from and to attributes plus ctx
 * children (Dim, DomMem, Value) and PrimEle children (Tag, Value). setIntermediateXML turns a grid
 * of headers and cell strings into Rows, using the provider's field mapping, domain mapping and
 * filter contexts. WriteIntermediateXML builds Rows from prepared staging rows, and
 * setExcelIntermediateXML copies the root's children from another file. Because setIntermediateXML
 * and WriteIntermediateXML load the existing file and append, Rows accumulate until
 * resetIntermediateXML rewrites an empty root. Every method catches exceptions and logs them
 * through ErrorLog instead of throwing.
 */
namespace BridgeTool.BAL
{
    using BridgeTool.BO;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Xml;

    public class Intermediate
    {
        /// <summary>
        /// Path of the file every method reads or saves. setExcelIntermediateXML also loads the
        /// form's Intermediate path obtained from FolderPath.
        /// </summary>
        private string FilePath = "";
        /// <summary>
        /// A single DataSet kept for the instance and refilled by each getIntermediateXML call, so
        /// a caller holding an earlier result sees it change.
        /// </summary>
        private DataSet intermediateobj = new DataSet();

        public Intermediate(string FilePath)
        {
            this.FilePath = FilePath;
        }

        private DataSet intermediateDS
        {
            get
            {
                return this.intermediateobj;
            }
            set
            {
                this.intermediateobj = value;
            }
        }

        /// <summary>
        /// Clear removes rows but keeps tables from earlier reads, so ReadXml fills the existing
        /// schema. If the read fails, the exception is logged and the DataSet is returned holding
        /// whatever was read before the failure.
        /// </summary>
        public DataSet getIntermediateXML()
        {
            try
            {
                this.intermediateDS.Clear();
                this.intermediateDS.ReadXml(this.FilePath);
            }
            catch (Exception exception)
            {
                new ErrorLog().Save(exception);
            }
            return this.intermediateDS;
        }

        /// <summary>
        /// Overwrites the file with an empty IntermediateData root, dropping all Rows. Its
        /// reportingDate comes from the static FolderPath.repDate. Returns false only when building
        /// or saving the document throws.
        /// </summary>
        public bool resetIntermediateXML()
        {
            try
            {
                XmlDocument document1 = new XmlDocument();
                XmlNode newChild = document1.CreateNode(XmlNodeType.Element, "IntermediateData", null);
                XmlAttribute attribute = document1.CreateAttribute("reportingDate");
                XmlText text = document1.CreateTextNode(FolderPath.repDate);
                attribute.AppendChild(text);
                newChild.Attributes.Append(attribute);
                document1.AppendChild(newChild);
                document1.Save(this.FilePath);
                return true;
            }
            catch (Exception exception)
            {
                new ErrorLog().Save(exception);
                return false;
            }
        }

        /// <summary>
        /// Appends every child of fileName's root to the form's intermediate document and saves the
        /// result to FilePath. A missing source file ends in false through the outer catch.
        /// </summary>
        public bool setExcelIntermediateXML(string providerName, string formName, string fileName, string repDate)
        {
            try
            {
                XmlDocument document1;
                XmlNode newChild;
                try
                {
                    document1 = new XmlDocument();
                    document1.Load(fileName);
                    newChild = document1.DocumentElement;
                }
                catch (FileNotFoundException)
                {
                    // This general exception is caught by the outer catch, which logs it and
                    // returns false.
                    throw new Exception("Intermediate File not present");
                }
                XmlDocument document = new XmlDocument();
                XmlNode documentElement;
                try
                {
                    document.Load(new FolderPath().getPath("Intermediate", formName));
                    documentElement = document.DocumentElement;
                }
                catch (FileNotFoundException)
                {
                    // When the form's intermediate file does not exist, a root with reportingDate
                    // set to repDate is written first.
                    XmlTextWriter writer1 = new XmlTextWriter(new FolderPath().getPath("Intermediate", formName), Encoding.UTF8);
                    writer1.Formatting = Formatting.Indented;
                    writer1.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    writer1.WriteStartElement("IntermediateData");
                    writer1.WriteAttributeString("reportingDate", repDate);
                    writer1.Close();
                    document.Load(this.FilePath);
                    documentElement = document.DocumentElement;
                }
                foreach (XmlNode rowNode in newChild.ChildNodes)
                {
                    // ImportNode with deep set to true copies each child and its subtree into this
                    // document, because nodes belonging to another XmlDocument cannot be appended
                    // directly.
                    documentElement.AppendChild(document.ImportNode(rowNode, true));
                }
                document.Save(this.FilePath);
                return true;
            }
            catch (Exception exception)
            {
                new ErrorLog().Save(exception);
                return false;
            }
        }

        /// <summary>
        /// Converts a string grid into Row elements appended to FilePath, where row 0 holds column
        /// headers and later rows hold values. Mappings come from the Excel mapper files when
        /// isExcel is true, from the staging database when a vendor code is given, and from the
        /// field mapper otherwise. Every Row gets the same fromDate and toDate. Returns true even
        /// when no entries result, and false after logging any exception.
        /// </summary>
        public bool setIntermediateXML(string providerName, string[,] dataValue, string fromDate, string toDate, string formName, string vendorCode, bool isExcel)
        {
            DataSet fieldMapping = null;
            DataSet domainMapping = null;
            try
            {
                StagDbBAL sbal;
                try
                {
                    if (isExcel)
                    {
                        fieldMapping = new Field(formName).getExcelFieldMapped(providerName, formName);
                        domainMapping = new BridgeTool.BO.Domain(formName).getExcelDomainMapped(providerName, formName);
                    }
                    else
                    {
                        if (vendorCode != "")
                        {
                            sbal = new StagDbBAL(formName, providerName);
                            fieldMapping = sbal.GetElementDetails(false);
                        }
                        else
                        {
                            fieldMapping = new Field(formName).getFieldMapped(providerName, "");
                        }
                        domainMapping = new BridgeTool.BO.Domain(formName).getDomainMapped(providerName, vendorCode);
                    }
                }
                catch (InvalidDataException)
                {
                    // An InvalidDataException from the mappers becomes a general exception, so the
                    // method logs it and returns false.
                    throw new Exception("No data Found from Field or Domain mapper files");
                }
                string domainTag = "";
                string dimensionTag = "";
                string primaryTag = "";
                string cellValue = "";
                ArrayList entries = new ArrayList();
                XmlDocument document = new XmlDocument();
                // A missing file is first created with an empty root, so the append code below
                // always has a root element.
                if (File.Exists(this.FilePath))
                {
                    document.Load(this.FilePath);
                }
                else
                {
                    XmlNode node = document.CreateNode(XmlNodeType.Element, "IntermediateData", null);
                    XmlAttribute attribute = document.CreateAttribute("reportingDate");
                    XmlText text = document.CreateTextNode(FolderPath.repDate);
                    attribute.AppendChild(text);
                    node.Attributes.Append(attribute);
                    document.AppendChild(node);
                    document.Save(this.FilePath);
                }
                // For each isDefault field, the first member of that dimension's domains found in
                // the domain mapping is added to every data row. A dimension with no mapped member
                // gets no entry. Two default fields with the same TagName make Hashtable.Add
                // throw, and the method returns false.
                Hashtable defaultMembers = new Hashtable();
                DataRow[] defaultFields = fieldMapping.Tables["Element"].Select("isDefault='1'");
                DataRow[] mappedMembers = null;
                FolderPath path = new FolderPath();
                BridgeTool.BO.Domain domain = new BridgeTool.BO.Domain(formName);
                DataSet taxonomyDomains = domain.getDomainMapper(formName);
                foreach (DataRow row in defaultFields)
                {
                    taxonomyDomains.Tables["Domain"].DefaultView.RowFilter = "Dim='" + row["TagName"] + "'";
                    // Domains and members are searched in view order, and the search for a
                    // dimension stops at its first mapped member.
                    foreach (DataRowView domainRow in taxonomyDomains.Tables["Domain"].DefaultView)
                    {
                        taxonomyDomains.Tables["Element"].DefaultView.RowFilter = "Domain_Id='" + domainRow["Domain_Id"] + "'";
                        foreach (DataRowView memberRow in taxonomyDomains.Tables["Element"].DefaultView)
                        {
                            mappedMembers = domainMapping.Tables["Element"].Select("TagName='" + memberRow["TagName"] + "'");
                            if (mappedMembers.Length > 0)
                            {
                                defaultMembers.Add(row["TagName"].ToString(), mappedMembers[0]["TagName"].ToString());
                                break;
                            }
                        }
                        if (defaultMembers.ContainsKey(row["TagName"].ToString()))
                        {
                            break;
                        }
                    }
                }
                IList<ContextListBO> contexts = null;
                FilterLogBAL filterLog = new FilterLogBAL();
                if (isExcel)
                {
                    contexts = filterLog.GetContextsForExcel(providerName, formName);
                }
                else
                {
                    contexts = filterLog.GetContexts(providerName, formName, vendorCode);
                }
                int rowNumber = 0;
                if ((fieldMapping != null) || (domainMapping != null))
                {
                    // Starts at 1 to skip the header row. rowNumber is the 1-based data row number that
                    // groups entries into one Row.
                    for (int i = 1; i < dataValue.GetLength(0); i++)
                    {
                        rowNumber++;
                        foreach (string defaultDimension in defaultMembers.Keys)
                        {
                            // Default-dimension entries have an empty value segment and come first
                            // among each row's entries, so they start that row's Row element.
                            entries.Add("Dimension|" + defaultDimension + "|" + defaultMembers[defaultDimension] + "||" + rowNumber);
                        }
                        for (int j = 0; j < dataValue.GetLength(1); j++)
                        {
                            cellValue = dataValue[i, j];
                            if (cellValue != "")
                            {
                                domainTag = "";
                                dimensionTag = "";
                                primaryTag = "";
                                // The cell is a domain member when a context pairs this column's
                                // header with this cell value; if several match, the last one
                                // wins.
                                if (contexts != null)
                                {
                                    foreach (ContextListBO rbo in contexts)
                                    {
                                        if ((rbo.DimensionVal == dataValue[0, j]) && (rbo.DomainValue == dataValue[i, j]))
                                        {
                                            domainTag = rbo.DomainTag;
                                        }
                                    }
                                }
                                // Each field is checked against the column header. With a matching
                                // context, only non-primary fields add a Dimension entry; without
                                // one, only primary fields add a Primary entry, so a non-primary
                                // cell with no context is dropped. For example, headers Amount and
                                // Region with values 100 and North, Amount primary as P1, Region
                                // non-primary as D1, and a context mapping (Region, North) to M1
                                // give Primary|P1|100|1 and Dimension|D1|M1|North|1.
                                foreach (DataRowView fieldRow in fieldMapping.Tables["Element"].DefaultView)
                                {
                                    if (!domainTag.Equals(""))
                                    {
                                        string columnTag = dataValue[0, j];
                                        if (fieldRow["XMLTag"].ToString() != columnTag)
                                        {
                                            continue;
                                        }
                                        string primaryFlag = fieldRow["isPrimaryElement"].ToString();
                                        if (primaryFlag != "0")
                                        {
                                            continue;
                                        }
                                        dimensionTag = fieldRow["TagName"].ToString();
                                        if ((((dimensionTag != "") && (domainTag != "")) && (cellValue != "")) && !(cellValue == ""))
                                        {
                                            entries.Add("Dimension|" + dimensionTag + "|" + domainTag + "|" + cellValue + "|" + rowNumber);
                                        }
                                    }
                                    else if (domainTag.Equals("") && (fieldRow["XMLTag"].ToString() == dataValue[0, j]))
                                    {
                                        string primaryFlag = fieldRow["isPrimaryElement"].ToString();
                                        if (primaryFlag != "1")
                                        {
                                            continue;
                                        }
                                        primaryTag = fieldRow["TagName"].ToString();
                                        if (((primaryTag != "") && (cellValue != "")) && !(cellValue == ""))
                                        {
                                            entries.Add("Primary|" + primaryTag + "|" + cellValue + "|" + rowNumber);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // previousRowNumber holds the row number of the previous entry. Entries of one data row are
                // contiguous, so a change of number starts a new Row element. A data row that
                // produced no entries yields no Row, but rowNumber still advanced for it.
                string previousRowNumber = "";
                XmlNode rowNode = null;
                if (entries.Count > 0)
                {
                    for (int k = 0; k < entries.Count; k++)
                    {
                        XmlText text4 = null;
                        XmlAttribute attribute2 = null;
                        // Entries are "|"-separated with the row number last. Dimension entries
                        // carry dimension, member, value and row; Primary entries carry tag, value
                        // and row.
                        string[] strArray = entries[k].ToString().Split('|');
                        if (previousRowNumber != strArray[strArray.Length - 1])
                        {
                            rowNode = document.CreateNode(XmlNodeType.Element, "Row", null);
                            attribute2 = document.CreateAttribute("from");
                            text4 = document.CreateTextNode(fromDate);
                            attribute2.AppendChild(text4);
                            rowNode.Attributes.Append(attribute2);
                            attribute2 = document.CreateAttribute("to");
                            text4 = document.CreateTextNode(toDate);
                            attribute2.AppendChild(text4);
                            rowNode.Attributes.Append(attribute2);
                        }
                        previousRowNumber = strArray[strArray.Length - 1];
                        if (strArray[0].ToString() == "Dimension")
                        {
                            XmlNode ctxNode = document.CreateNode(XmlNodeType.Element, "ctx", null);
                            attribute2 = document.CreateAttribute("Dim");
                            text4 = document.CreateTextNode(strArray[1]);
                            attribute2.AppendChild(text4);
                            ctxNode.Attributes.Append(attribute2);
                            XmlAttribute domMemAttribute = document.CreateAttribute("DomMem");
                            XmlText domMemText = document.CreateTextNode(strArray[2]);
                            domMemAttribute.AppendChild(domMemText);
                            ctxNode.Attributes.Append(domMemAttribute);
                            XmlAttribute ctxValueAttribute = document.CreateAttribute("Value");
                            XmlText ctxValueText = document.CreateTextNode(strArray[3]);
                            ctxValueAttribute.AppendChild(ctxValueText);
                            ctxNode.Attributes.Append(ctxValueAttribute);
                            rowNode.AppendChild(ctxNode);
                        }
                        else if ((strArray[0].ToString() == "Primary") && (previousRowNumber == strArray[3].ToString()))
                        {
                            XmlNode primEleNode = document.CreateNode(XmlNodeType.Element, "PrimEle", null);
                            XmlAttribute tagAttribute = document.CreateAttribute("Tag");
                            XmlText tagText = document.CreateTextNode(strArray[1]);
                            tagAttribute.AppendChild(tagText);
                            primEleNode.Attributes.Append(tagAttribute);
                            XmlAttribute valueAttribute = document.CreateAttribute("Value");
                            XmlText valueText = document.CreateTextNode(strArray[2]);
                            valueAttribute.AppendChild(valueText);
                            primEleNode.Attributes.Append(valueAttribute);
                            rowNode.AppendChild(primEleNode);
                        }
                        XmlNode documentElement = document.DocumentElement;
                        // AppendChild on a node already under the root moves it to the end. The
                        // current Row is already last, so repeating this for each entry of one Row
                        // leaves a single copy in place.
                        documentElement.AppendChild(rowNode);
                    }
                    // The file is saved only when entries were produced; otherwise it stays as it
                    // was loaded or created.
                    document.Save(this.FilePath);
                }
                return true;
            }
            catch (Exception exception)
            {
                new ErrorLog().Save(exception);
                return false;
            }
        }

        /// <summary>
        /// Appends one Row per staging row, with that row's own from and to dates, a single PrimEle
        /// first and then one ctx per dimension-domain pair. The file is saved once after all rows.
        /// Returns false after logging any exception, and in that case this call saves nothing
        /// beyond a newly created empty root.
        /// </summary>
        public bool WriteIntermediateXML(List<StagingDataRow> StageData)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                // The file is created with an empty root when missing, in the same way as in
                // setIntermediateXML.
                if (File.Exists(this.FilePath))
                {
                    document.Load(this.FilePath);
                }
                else
                {
                    XmlNode node = document.CreateNode(XmlNodeType.Element, "IntermediateData", null);
                    XmlAttribute attribute = document.CreateAttribute("reportingDate");
                    XmlText text = document.CreateTextNode(FolderPath.repDate);
                    attribute.AppendChild(text);
                    node.Attributes.Append(attribute);
                    document.AppendChild(node);
                    document.Save(this.FilePath);
                }
                XmlNode rowNode = null;
                foreach (StagingDataRow row in StageData)
                {
                    XmlAttribute attribute2 = null;
                    XmlText text2 = null;
                    rowNode = document.CreateNode(XmlNodeType.Element, "Row", null);
                    attribute2 = document.CreateAttribute("from");
                    text2 = document.CreateTextNode(row.FromDate);
                    attribute2.AppendChild(text2);
                    rowNode.Attributes.Append(attribute2);
                    attribute2 = document.CreateAttribute("to");
                    text2 = document.CreateTextNode(row.ToDate);
                    attribute2.AppendChild(text2);
                    rowNode.Attributes.Append(attribute2);
                    XmlNode primEleNode = document.CreateNode(XmlNodeType.Element, "PrimEle", null);
                    XmlAttribute tagAttribute = document.CreateAttribute("Tag");
                    XmlText tagText = document.CreateTextNode(row.PrimaryElement);
                    tagAttribute.AppendChild(tagText);
                    primEleNode.Attributes.Append(tagAttribute);
                    XmlAttribute valueAttribute = document.CreateAttribute("Value");
                    XmlText valueText = document.CreateTextNode(row.ActVal);
                    valueAttribute.AppendChild(valueText);
                    primEleNode.Attributes.Append(valueAttribute);
                    rowNode.AppendChild(primEleNode);
                    foreach (BridgeTool.BO.DimensionDomain domain in row.Dimdom)
                    {
                        XmlNode ctxNode = document.CreateNode(XmlNodeType.Element, "ctx", null);
                        attribute2 = document.CreateAttribute("Dim");
                        text2 = document.CreateTextNode(domain.Dimension);
                        attribute2.AppendChild(text2);
                        ctxNode.Attributes.Append(attribute2);
                        XmlAttribute domMemAttribute = document.CreateAttribute("DomMem");
                        XmlText domMemText = document.CreateTextNode(domain.Domain);
                        domMemAttribute.AppendChild(domMemText);
                        ctxNode.Attributes.Append(domMemAttribute);
                        XmlAttribute ctxValueAttribute = document.CreateAttribute("Value");
                        XmlText ctxValueText = document.CreateTextNode(domain.Value);
                        ctxValueAttribute.AppendChild(ctxValueText);
                        ctxNode.Attributes.Append(ctxValueAttribute);
                        rowNode.AppendChild(ctxNode);
                    }
                    XmlNode documentElement = document.DocumentElement;
                    documentElement.AppendChild(rowNode);
                }
                document.Save(this.FilePath);
                return true;
            }
            catch (Exception exception)
            {
                new ErrorLog().Save(exception);
                return false;
            }
        }
    }

}
