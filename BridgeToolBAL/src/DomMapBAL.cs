/*
 * Builds and saves a provider's domain-member mapping DataSet. GetBaseDomainsForProvider joins the
 * stored mapping with the form's taxonomy domains and the provider's field mapping, and adds the
 * display columns Dimension and IsDisabled. SaveDomainsForProvider strips those columns, checks
 * uniqueness, deletes filter entries for members no longer present and writes the mapping back.
 * GetBaseFieldsForProvider merges stored XmlValue lists into an existing DataSet, or overwrites
 * them. ValidateAndFilterHeaders screens input column headers against the field mapping. All four
 * report problems through the shared errorStr field.
 */
namespace BridgeTool.BAL
{
    using BridgeTool.BO;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;

    public class DomMapBAL
    {
        /// <summary>
        /// Holds messages from the last call. GetBaseDomainsForProvider and
        /// ValidateAndFilterHeaders clear it on entry, while GetBaseFieldsForProvider and
        /// SaveDomainsForProvider only set it on failure, so read it only after checking the return
        /// value.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Returns the stored mapping with one Element row per pair of taxonomy member and usable
        /// dimension. Each distinct taxonomy member is matched to every dimension whose domain
        /// lists it, and a dimension is usable only when exactly one provider field has that
        /// dimension tag as its TagName. On any exception it returns null, with the message in
        /// errorStr and the exception logged.
        /// </summary>
        public DataSet GetBaseDomainsForProvider(string formName, string provAliasName, string vendorCode)
        {
            DataSet theDataset;
            try
            {
                this.errorStr = "";
                DataSet providerFields = null;
                string mapProv = provAliasName;
                // A vendor code takes the provider fields from the staging-database element
                // details. It also makes the vendor code, not the alias, the Provider of a newly
                // created Domain row.
                if (vendorCode != "")
                {
                    StagDbBAL sbal = new StagDbBAL(formName, provAliasName);
                    providerFields = sbal.GetElementDetails(true);
                    mapProv = vendorCode;
                }
                else
                {
                    Field field = new Field(formName);
                    providerFields = field.getFieldMapped(mapProv, "");
                }
                BridgeTool.BO.Domain domain = new BridgeTool.BO.Domain(formName);
                DataSet mappedDomains = domain.getDomainMapped(provAliasName, vendorCode);
                domain = new BridgeTool.BO.Domain(formName);
                DataSet taxonomyDomains = domain.getDomainMapper(formName);
                // These columns are for display only; SaveDomainsForProvider removes them again
                // before writing.
                mappedDomains.Tables["Element"].Columns.Add("Dimension", typeof(string));
                mappedDomains.Tables["Element"].Columns.Add("IsDisabled", typeof(int));
                string dimensionTag = "";
                int domainId = -1;
                // With no stored Domain row, a placeholder with Domain_Id 0 is added so that new
                // Element rows have an id to use. For example, vendor code V1 gives Provider V1,
                // and an empty vendor code gives the alias.
                if (mappedDomains.Tables["Domain"].Rows.Count == 0)
                {
                    DataRow row = mappedDomains.Tables["Domain"].NewRow();
                    domainId = 0;
                    row["Domain_Id"] = domainId;
                    row["Provider"] = mapProv;
                    mappedDomains.Tables["Domain"].Rows.Add(row);
                }
                domainId = Convert.ToInt32(mappedDomains.Tables["Domain"].Rows[0]["Domain_Id"]);
                HashSet<string> seenTags = new HashSet<string>();
                foreach (DataRow memberRow in taxonomyDomains.Tables["Element"].Rows)
                {
                    // The taxonomy can list one member under several domains, so each TagName is
                    // handled once here. All of its domains are gathered by the Select calls
                    // below.
                    if (!seenTags.Add(memberRow["TagName"].ToString()))
                    {
                        continue;
                    }
                    mappedDomains.Tables["Element"].DefaultView.RowFilter = "TagName='" + memberRow["TagName"] + "'";
                    // With exactly one stored row, that row takes the first usable dimension and
                    // each further usable dimension gets a copied row.
                    if (mappedDomains.Tables["Element"].DefaultView.Count == 1)
                    {
                        DataRow[] dimensionRows = taxonomyDomains.Tables["Element"].Select("TagName='" + memberRow["TagName"] + "'");
                        bool firstDimensionFilled = false;
                        for (int i = 0; i < dimensionRows.Length; i++)
                        {
                            DataRow dimensionRow = dimensionRows[i];
                            // Maps the member's domain to its dimension tag through the Domain
                            // table; the provider field must carry that tag as TagName.
                            dimensionTag = taxonomyDomains.Tables["Domain"].Select("Domain_Id=" + dimensionRow["Domain_Id"])[0]["Dim"].ToString();
                            providerFields.Tables["Element"].DefaultView.RowFilter = "TagName='" + dimensionTag + "'";
                            if (providerFields.Tables["Element"].DefaultView.Count != 1)
                            {
                                continue;
                            }
                            if (!firstDimensionFilled)
                            {
                                // A default provider field shows as "(Default-Dimension) " plus
                                // its Label. Otherwise the field's XMLTag is shown and isDefault
                                // is set to 0.
                                if (providerFields.Tables["Element"].DefaultView[0]["isDefault"].ToString() == "1")
                                {
                                    mappedDomains.Tables["Element"].DefaultView[0]["Dimension"] = "(Default-Dimension) " + providerFields.Tables["Element"].DefaultView[0]["Label"];
                                }
                                else
                                {
                                    mappedDomains.Tables["Element"].DefaultView[0]["Dimension"] = providerFields.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                    mappedDomains.Tables["Element"].DefaultView[0]["isDefault"] = "0";
                                }
                                firstDimensionFilled = true;
                                continue;
                            }
                            // Each extra dimension gets a new row sharing the stored TagName and
                            // XBRLValue, so a member under dimensions A and B ends up as two rows.
                            // A default dimension gets an empty XMLValue; any other copies the
                            // stored XMLValue.
                            DataRow copyRow = mappedDomains.Tables["Element"].NewRow();
                            copyRow["Domain_Id"] = domainId;
                            copyRow["TagName"] = mappedDomains.Tables["Element"].DefaultView[0]["TagName"].ToString();
                            copyRow["XBRLValue"] = mappedDomains.Tables["Element"].DefaultView[0]["XBRLValue"].ToString();
                            if (providerFields.Tables["Element"].DefaultView[0]["isDefault"].ToString() == "1")
                            {
                                copyRow["Dimension"] = "(Default-Dimension) " + providerFields.Tables["Element"].DefaultView[0]["Label"];
                                copyRow["XMLValue"] = "";
                            }
                            else
                            {
                                copyRow["Dimension"] = providerFields.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                copyRow["XMLValue"] = mappedDomains.Tables["Element"].DefaultView[0]["XMLValue"].ToString();
                                copyRow["isDefault"] = "0";
                            }
                            copyRow["IsDisabled"] = 0;
                            mappedDomains.Tables["Element"].Rows.Add(copyRow);
                        }
                        continue;
                    }
                    // Two or more stored rows for one member break the uniqueness rule. The
                    // message is appended and the member's rows are left as stored.
                    if (mappedDomains.Tables["Element"].DefaultView.Count != 0)
                    {
                        this.errorStr = this.errorStr + "DomainMapped.xml must have unique domain-member mappings for a provider.\nThere is error in DomainMapped.xml for " + memberRow["TagName"];
                        continue;
                    }
                    // With no stored row, each usable dimension gets a fresh row carrying the
                    // taxonomy's XBRLValue and an empty XMLValue.
                    DataRow[] unmappedDimensionRows = taxonomyDomains.Tables["Element"].Select("TagName='" + memberRow["TagName"] + "'");
                    bool rowAdded = false;
                    for (int j = 0; j < unmappedDimensionRows.Length; j++)
                    {
                        DataRow dimensionRow = unmappedDimensionRows[j];
                        dimensionTag = taxonomyDomains.Tables["Domain"].Select("Domain_Id=" + dimensionRow["Domain_Id"])[0]["Dim"].ToString();
                        providerFields.Tables["Element"].DefaultView.RowFilter = "TagName='" + dimensionTag + "'";
                        if (providerFields.Tables["Element"].DefaultView.Count == 1)
                        {
                            DataRow newRow = mappedDomains.Tables["Element"].NewRow();
                            newRow["Domain_Id"] = domainId;
                            newRow["TagName"] = memberRow["TagName"].ToString();
                            newRow["XBRLValue"] = memberRow["XBRLValue"].ToString();
                            if (providerFields.Tables["Element"].DefaultView[0]["isDefault"].ToString() == "1")
                            {
                                newRow["Dimension"] = "(Default-Dimension) " + providerFields.Tables["Element"].DefaultView[0]["Label"];
                            }
                            else
                            {
                                newRow["Dimension"] = providerFields.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                newRow["isDefault"] = "0";
                            }
                            newRow["XMLValue"] = "";
                            // The first row added for a member keeps IsDisabled as DBNull; rows
                            // added after it get 0.
                            if (rowAdded)
                            {
                                newRow["IsDisabled"] = 0;
                            }
                            rowAdded = true;
                            mappedDomains.Tables["Element"].Rows.Add(newRow);
                        }
                    }
                }
                // Clearing the filter gives the caller the full view, and AcceptChanges marks all
                // added rows as unchanged.
                mappedDomains.Tables["Element"].DefaultView.RowFilter = "";
                mappedDomains.AcceptChanges();
                // Rows shown as default dimensions have the column at position 2 emptied. Because
                // this runs after AcceptChanges, these edits remain pending changes.
                DataRow[] defaultDimensionRows = mappedDomains.Tables["Element"].Select("Dimension like '%Default-Dimension%'");
                foreach (DataRow defaultRow in defaultDimensionRows)
                {
                    defaultRow[2] = "";
                }
                return mappedDomains;
            }
            catch (Exception exception)
            {
                this.errorStr = exception.Message;
                new ErrorLog().Save(exception);
                theDataset = null;
            }
            return theDataset;
        }

        /// <summary>
        /// Updates XmlValue in each non-default Element row of currDs from the provider's stored
        /// mapping, read with an empty vendor code, and returns the same DataSet. With
        /// keepExisting, the old value is first copied to PrevVal and stored values are merged in;
        /// without it, a stored match replaces the value. currDs comes back untouched when no
        /// stored mapping is returned, and null comes back on exception with errorStr set.
        /// </summary>
        public DataSet GetBaseFieldsForProvider(string mapProvider, bool isDb, DataSet currDs, string formName, bool keepExisting)
        {
            try
            {
                BridgeTool.BO.Domain domain = new BridgeTool.BO.Domain(formName);
                DataSet dataSet = domain.getDomainMapped(mapProvider, "");
                if (dataSet == null)
                {
                    return currDs;
                }
                if (currDs.Tables["Element"].Columns.IndexOf("PrevVal") <= 0)
                {
                    currDs.Tables["Element"].Columns.Add("PrevVal", typeof(string));
                    currDs.AcceptChanges();
                }
                foreach (DataRow row in currDs.Tables["Element"].Rows)
                {
                    // Default-dimension rows are never updated, whatever keepExisting is.
                    if (row["Dimension"].ToString().Contains("Default-Dimension"))
                    {
                        continue;
                    }
                    if (keepExisting)
                    {
                        row["PrevVal"] = row["XmlValue"].ToString();
                    }
                    // Only the first stored row with the same TagName is used.
                    dataSet.Tables["Element"].DefaultView.RowFilter = "TagName='" + row["TagName"] + "'";
                    if (dataSet.Tables["Element"].DefaultView.Count <= 0)
                    {
                        continue;
                    }
                    if (keepExisting)
                    {
                        // Values are ":::"-separated lists. Stored values missing from the current
                        // list are appended in stored order, and one empty entry is dropped. For
                        // example, current A:::B with stored B:::C gives A:::B:::C, and current
                        // empty with stored X splits to ["", "X"] and gives X.
                        List<string> currentValues = Regex.Split(row["XmlValue"].ToString(), ":::").ToList<string>();
                        List<string> storedValues = Regex.Split(dataSet.Tables["Element"].DefaultView[0]["XmlValue"].ToString(), ":::").ToList<string>();
                        foreach (string value in storedValues)
                        {
                            if (!currentValues.Contains(value))
                            {
                                currentValues.Add(value);
                            }
                        }
                        currentValues.Remove("");
                        row["XmlValue"] = string.Join(":::", currentValues.ToArray());
                        continue;
                    }
                    row["XmlValue"] = dataSet.Tables["Element"].DefaultView[0]["XmlValue"].ToString();
                }
                currDs.AcceptChanges();
                return currDs;
            }
            catch (Exception exception)
            {
                this.errorStr = exception.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves ds as the provider's domain mapping in this order: drop the display columns,
        /// reject non-unique mappings, delete filter entries for members no longer present, then
        /// write a copy of ds. Any failing or throwing step returns false with errorStr set. ds
        /// itself is changed, because it loses its Dimension and IsDisabled columns.
        /// </summary>
        public bool SaveDomainsForProvider(string provName, string vendorCode, DataSet ds, string formName)
        {
            try
            {
                if (ds.Tables["Element"].Columns.IndexOf("Dimension") >= 0)
                {
                    ds.Tables["Element"].Columns.Remove("Dimension");
                }
                if (ds.Tables["Element"].Columns.IndexOf("IsDisabled") >= 0)
                {
                    ds.Tables["Element"].Columns.Remove("IsDisabled");
                }
                ds.AcceptChanges();
                BridgeTool.BO.Domain domain = new BridgeTool.BO.Domain(formName);
                if (!domain.CheckUniqueDomains(ds))
                {
                    this.errorStr = domain.errStr;
                    return false;
                }
                domain = null;
                domain = new BridgeTool.BO.Domain(formName);
                // Collects the XMLValue of every stored row whose TagName appears nowhere in ds. A
                // member still present under any dimension does not count as removed.
                System.Collections.Generic.List<string> removedValues = new System.Collections.Generic.List<string>();
                DataSet dataSet = domain.getDomainMapped(provName, vendorCode);
                bool removed = false;
                foreach (DataRow row in dataSet.Tables["Element"].Rows)
                {
                    removed = true;
                    foreach (DataRow gridRow in ds.Tables["Element"].Rows)
                    {
                        if (gridRow["TagName"].ToString() == row["TagName"].ToString())
                        {
                            removed = false;
                            break;
                        }
                    }
                    if (removed)
                    {
                        removedValues.Add(row["XMLValue"].ToString());
                    }
                }
                // Filter entries are deleted before the new mapping is written, so a later failure
                // of setDomainMapped leaves these deletions in place.
                if (removedValues.Count > 0)
                {
                    BridgeTool.BO.Filter filter = new BridgeTool.BO.Filter(formName);
                    if (!filter.DeleteDomainsFromFilter(provName, removedValues, formName))
                    {
                        this.errorStr = filter.errStr;
                        return false;
                    }
                }
                DataSet set = ds.Copy();
                if (!domain.setDomainMapped(provName, vendorCode, set))
                {
                    this.errorStr = domain.errStr;
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                this.errorStr = exception.Message;
                new ErrorLog().Save(exception);
                return false;
            }
        }

        /// <summary>
        /// Empties, in place, every header that maps to a primary field or to no field, and returns
        /// the same array. Unknown headers are listed in errorStr, joined by " , ". For example,
        /// ["Amt", "Region", "Foo", "Bar"] with Amt primary and Region not primary gives ["",
        /// "Region", "", ""] and errorStr "Foo , Bar". Exceptions are not caught here.
        /// </summary>
        public string[] ValidateAndFilterHeaders(string[] headers, string providerName, string formName)
        {
            this.errorStr = "";
            Field field = new Field(formName);
            DataSet fieldMapping = field.getFieldMapped(providerName, "");
            for (int i = 0; i < headers.Length; i++)
            {
                fieldMapping.Tables["Element"].DefaultView.RowFilter = "XMLTag='" + headers[i] + "'";
                if (fieldMapping.Tables["Element"].DefaultView.Count > 0)
                {
                    // Only the first field with this XMLTag decides whether the column counts as
                    // primary.
                    if (fieldMapping.Tables["Element"].DefaultView[0]["isPrimaryElement"].ToString() == "1")
                    {
                        headers[i] = "";
                    }
                }
                else
                {
                    if (this.errorStr == "")
                    {
                        this.errorStr = headers[i];
                    }
                    else
                    {
                        this.errorStr = this.errorStr + " , " + headers[i];
                    }
                    headers[i] = "";
                }
            }
            return headers;
        }
    }

}
