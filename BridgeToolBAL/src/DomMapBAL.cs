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
        /// Message of the last failure. Several problems from one call can accumulate here.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Builds the editable domain grid for a provider. It takes the provider's DomainMapped
        /// data and adds display columns Dimension and IsDisabled, with one row per member and
        /// dimension pair. A pair is listed only when the taxonomy dimension is one of the
        /// provider's fields. Returns null on failure, with errorStr set.
        /// </summary>
        public DataSet GetBaseDomainsForProvider(string formName, string provAliasName, string vendorCode)
        {
            DataSet theDataset;
            try
            {
                this.errorStr = "";
                DataSet set = null;
                string mapProv = provAliasName;
                // With a vendor code, new rows are stamped with the vendor code as provider.
                if (vendorCode != "")
                {
                    StagDbBAL sbal = new StagDbBAL(formName, provAliasName);
                    set = sbal.GetElementDetails(true);
                    mapProv = vendorCode;
                }
                else
                {
                    Field field = new Field(formName);
                    set = field.getFieldMapped(mapProv, "");
                }
                BridgeTool.BO.Domain domain = new BridgeTool.BO.Domain(formName);
                DataSet set2 = domain.getDomainMapped(provAliasName, vendorCode);
                domain = new BridgeTool.BO.Domain(formName);
                DataSet set3 = domain.getDomainMapper(formName);
                set2.Tables["Element"].Columns.Add("Dimension", typeof(string));
                set2.Tables["Element"].Columns.Add("IsDisabled", typeof(int));
                string str2 = "";
                int num = -1;
                // A provider with no mapping yet gets a placeholder Domain row with id 0. Every
                // added Element row then takes the first Domain row's id.
                if (set2.Tables["Domain"].Rows.Count == 0)
                {
                    DataRow row = set2.Tables["Domain"].NewRow();
                    num = 0;
                    row["Domain_Id"] = num;
                    row["Provider"] = mapProv;
                    set2.Tables["Domain"].Rows.Add(row);
                }
                num = Convert.ToInt32(set2.Tables["Domain"].Rows[0]["Domain_Id"]);
                HashSet<string> seenTags = new HashSet<string>();
                foreach (DataRow row2 in set3.Tables["Element"].Rows)
                {
                    if (!seenTags.Add(row2["TagName"].ToString()))
                    {
                        continue;
                    }
                    set2.Tables["Element"].DefaultView.RowFilter = "TagName='" + row2["TagName"] + "'";
                    // The member is already mapped once. Its first qualifying dimension fills the
                    // existing row, and each further dimension adds a copy with the same TagName
                    // and XBRLValue.
                    if (set2.Tables["Element"].DefaultView.Count == 1)
                    {
                        DataRow[] rowArray = set3.Tables["Element"].Select("TagName='" + row2["TagName"] + "'");
                        bool flag = false;
                        for (int i = 0; i < rowArray.Length; i++)
                        {
                            DataRow row3 = rowArray[i];
                            str2 = set3.Tables["Domain"].Select("Domain_Id=" + row3["Domain_Id"])[0]["Dim"].ToString();
                            set.Tables["Element"].DefaultView.RowFilter = "TagName='" + str2 + "'";
                            // A dimension counts only when exactly one provider field has its
                            // TagName.
                            if (set.Tables["Element"].DefaultView.Count != 1)
                            {
                                continue;
                            }
                            if (!flag)
                            {
                                // Default dimensions are shown as "(Default-Dimension) " plus the
                                // field label. Others show the field's XMLTag and get isDefault
                                // "0".
                                if (set.Tables["Element"].DefaultView[0]["isDefault"].ToString() == "1")
                                {
                                    set2.Tables["Element"].DefaultView[0]["Dimension"] = "(Default-Dimension) " + set.Tables["Element"].DefaultView[0]["Label"];
                                }
                                else
                                {
                                    set2.Tables["Element"].DefaultView[0]["Dimension"] = set.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                    set2.Tables["Element"].DefaultView[0]["isDefault"] = "0";
                                }
                                flag = true;
                                continue;
                            }
                            DataRow row4 = set2.Tables["Element"].NewRow();
                            row4["Domain_Id"] = num;
                            row4["TagName"] = set2.Tables["Element"].DefaultView[0]["TagName"].ToString();
                            row4["XBRLValue"] = set2.Tables["Element"].DefaultView[0]["XBRLValue"].ToString();
                            if (set.Tables["Element"].DefaultView[0]["isDefault"].ToString() == "1")
                            {
                                row4["Dimension"] = "(Default-Dimension) " + set.Tables["Element"].DefaultView[0]["Label"];
                                row4["XMLValue"] = "";
                            }
                            else
                            {
                                row4["Dimension"] = set.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                row4["XMLValue"] = set2.Tables["Element"].DefaultView[0]["XMLValue"].ToString();
                                row4["isDefault"] = "0";
                            }
                            row4["IsDisabled"] = 0;
                            set2.Tables["Element"].Rows.Add(row4);
                        }
                        continue;
                    }
                    // More than one mapping for the member: an error is recorded and the member is
                    // skipped, but the loop goes on.
                    if (set2.Tables["Element"].DefaultView.Count != 0)
                    {
                        this.errorStr = this.errorStr + "DomainMapped.xml must have unique domain-member mappings for a provider.\nThere is error in DomainMapped.xml for " + row2["TagName"];
                        continue;
                    }
                    // The member is not mapped yet, so one row per qualifying dimension is added
                    // with an empty XMLValue. Only the rows after the first get IsDisabled 0; the
                    // first is left DBNull.
                    DataRow[] rowArray2 = set3.Tables["Element"].Select("TagName='" + row2["TagName"] + "'");
                    bool flag2 = false;
                    for (int j = 0; j < rowArray2.Length; j++)
                    {
                        DataRow row5 = rowArray2[j];
                        str2 = set3.Tables["Domain"].Select("Domain_Id=" + row5["Domain_Id"])[0]["Dim"].ToString();
                        set.Tables["Element"].DefaultView.RowFilter = "TagName='" + str2 + "'";
                        if (set.Tables["Element"].DefaultView.Count == 1)
                        {
                            DataRow row6 = set2.Tables["Element"].NewRow();
                            row6["Domain_Id"] = num;
                            row6["TagName"] = row2["TagName"].ToString();
                            row6["XBRLValue"] = row2["XBRLValue"].ToString();
                            if (set.Tables["Element"].DefaultView[0]["isDefault"].ToString() == "1")
                            {
                                row6["Dimension"] = "(Default-Dimension) " + set.Tables["Element"].DefaultView[0]["Label"];
                            }
                            else
                            {
                                row6["Dimension"] = set.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                row6["isDefault"] = "0";
                            }
                            row6["XMLValue"] = "";
                            if (flag2)
                            {
                                row6["IsDisabled"] = 0;
                            }
                            flag2 = true;
                            set2.Tables["Element"].Rows.Add(row6);
                        }
                    }
                }
                // Clears the filter so the caller sees every row. AcceptChanges makes the built
                // rows count as unchanged.
                set2.Tables["Element"].DefaultView.RowFilter = "";
                set2.AcceptChanges();
                // Runs after AcceptChanges, so the blanked column (ordinal 2) stays a pending
                // modification on these rows.
                DataRow[] rowArray3 = set2.Tables["Element"].Select("Dimension like '%Default-Dimension%'");
                foreach (DataRow row7 in rowArray3)
                {
                    row7[2] = "";
                }
                return set2;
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
        /// Copies XmlValue from mapProvider's domain mapping into currDs by TagName and skips
        /// default-dimension rows. Returns currDs untouched when there is no mapping, and null on
        /// failure. Column lookup by name ignores case, so XmlValue finds an XMLValue column.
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
                    if (row["Dimension"].ToString().Contains("Default-Dimension"))
                    {
                        continue;
                    }
                    // PrevVal keeps the value from before the merge, even for rows with no match.
                    if (keepExisting)
                    {
                        row["PrevVal"] = row["XmlValue"].ToString();
                    }
                    dataSet.Tables["Element"].DefaultView.RowFilter = "TagName='" + row["TagName"] + "'";
                    if (dataSet.Tables["Element"].DefaultView.Count <= 0)
                    {
                        continue;
                    }
                    if (keepExisting)
                    {
                        // Merges the ":::" lists, keeping current entries first. Example: "A:::B"
                        // with "B:::C" gives "A:::B:::C". An empty current value splits to one ""
                        // entry, which Remove drops, so "" with "C" gives "C".
                        List<string> list = Regex.Split(row["XmlValue"].ToString(), ":::").ToList<string>();
                        List<string> collection = Regex.Split(dataSet.Tables["Element"].DefaultView[0]["XmlValue"].ToString(), ":::").ToList<string>();
                        foreach (string str in collection)
                        {
                            if (!list.Contains(str))
                            {
                                list.Add(str);
                            }
                        }
                        list.Remove("");
                        row["XmlValue"] = string.Join(":::", list.ToArray());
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
        /// Saves the grid's rows as the provider's domain mapping. The display-only columns are
        /// removed first, so the validated and stored schema matches the mapping file. The caller's
        /// dataset loses them too.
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
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                DataSet dataSet = domain.getDomainMapped(provName, vendorCode);
                bool flag = false;
                // Collects the XMLValues of stored members that are no longer in the grid. They
                // are deleted from the filters before saving, and a failure there stops the save.
                foreach (DataRow row in dataSet.Tables["Element"].Rows)
                {
                    flag = true;
                    foreach (DataRow row2 in ds.Tables["Element"].Rows)
                    {
                        if (row2["TagName"].ToString() == row["TagName"].ToString())
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        list.Add(row["XMLValue"].ToString());
                    }
                }
                if (list.Count > 0)
                {
                    BridgeTool.BO.Filter filter = new BridgeTool.BO.Filter(formName);
                    if (!filter.DeleteDomainsFromFilter(provName, list, formName))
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
        /// Blanks, in place, every header that maps to a primary field or to no field, and returns
        /// the same array. Unknown headers are listed in errorStr separated by " , ". Only the
        /// first matching field's isPrimaryElement is consulted.
        /// </summary>
        public string[] ValidateAndFilterHeaders(string[] headers, string providerName, string formName)
        {
            this.errorStr = "";
            Field field = new Field(formName);
            DataSet set = field.getFieldMapped(providerName, "");
            for (int i = 0; i < headers.Length; i++)
            {
                set.Tables["Element"].DefaultView.RowFilter = "XMLTag='" + headers[i] + "'";
                if (set.Tables["Element"].DefaultView.Count > 0)
                {
                    if (set.Tables["Element"].DefaultView[0]["isPrimaryElement"].ToString() == "1")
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
