/*
 * Builds and saves one provider's column mappings for a form as DataSets with "Field" and
 * "Element" tables, all read and written through Field. The two readers load the provider's mapped
 * elements and the form's elements, keep only primary (flag "1") or only dimension (flag "0")
 * rows, and append form elements the provider lacks. GetBaseFieldsForProvider overlays another
 * provider's XmlTag and isDefault onto a caller's set, keeping the old values in PrevVal columns.
 * SetBaseFieldsForProvider checks uniqueness, removes domain values for dimensions that were
 * dropped or whose default flag changed, and then saves. Failures come back as null or false, with
 * the message left in errorStr.
 */
using System;
using System.Data;
using BridgeTool.BO;
using System.Collections.Generic;

namespace BridgeTool.BAL
{
    public class ColMapBAL
    {
        /// <summary>
        /// Holds the message of the last failure for the caller to read after a null or false
        /// result; nothing in this class clears it on success.
        /// </summary>
        public string errorStr = "";
        /// <summary>
        /// Returns the provider's primary elements plus every primary element of the form that the
        /// provider has not mapped yet, or null on any exception.
        /// </summary>
        public DataSet GetPrimaryElementsForProvider(string providerName, string formName, string vendorcode)
        {
            try
            {
                Field objField = new Field(formName);
                DataSet standaloneProv = objField.getFieldMapped(providerName, vendorcode);

                //remove non primary elements from the standalone provider
                for (int ctr = 0; ctr < standaloneProv.Tables["Element"].Rows.Count; ctr++)
                {
                    if (standaloneProv.Tables["Element"].Rows[ctr]["isPrimaryElement"].ToString() != "1")
                    {
                        // RemoveAt shifts later rows up, so ctr is stepped back to recheck the
                        // same index; with flags [1,0,0,1], both "0" rows are removed and neither
                        // is skipped.
                        standaloneProv.Tables["Element"].Rows.RemoveAt(ctr);
                        ctr--;
                    }
                }

                objField = null;

                objField = new Field(formName);
                // This second load is the form's own element list, which supplies the rows the
                // provider may still lack.
                DataSet qtFields = objField.getFieldMapper(formName);

                //remove non primary elements from the quarterly reports
                for (int ctr = 0; ctr < qtFields.Tables["Element"].Rows.Count; ctr++)
                {
                    if (qtFields.Tables["Element"].Rows[ctr]["isPrimaryElement"].ToString() != "1")
                    {
                        qtFields.Tables["Element"].Rows.RemoveAt(ctr);
                        ctr--;
                    }
                }
                objField = null;

                int colFieldId = -1;

                //Here element tagname is actually the table name

                if (standaloneProv.Tables["Field"].Rows.Count > 0)
                {
                    // An existing mapping supplies its Field_Id, which is stamped on every
                    // appended element row.
                    colFieldId = Convert.ToInt32(standaloneProv.Tables["Field"].Rows[0]["Field_Id"]);
                }
                else
                {
                    // With no mapping yet, a Field row with id 0 and the provider name is added,
                    // so the result always has exactly one Field row to work with.
                    colFieldId = 0;
                    DataRow mapRow = standaloneProv.Tables["Field"].NewRow();

                    mapRow["Field_Id"] = colFieldId;
                    mapRow["Provider"] = providerName;
                    standaloneProv.Tables["Field"].Rows.Add(mapRow);
                }
                foreach (DataRow dr in qtFields.Tables["Element"].Rows)
                {
                    // The filter matches rows by TagName; an empty view means the provider has no
                    // row for this form element yet.
                    standaloneProv.Tables["Element"].DefaultView.RowFilter = "TagName='" + dr["TagName"] + "'";
                    if (standaloneProv.Tables["Element"].DefaultView.Count == 0)
                    {
                        DataRow newRw = standaloneProv.Tables["Element"].NewRow();
                        newRw["Field_Id"] = colFieldId;
                        newRw["TagName"] = dr["TagName"].ToString();
                        newRw["isPrimaryElement"] = dr["IsPrimaryElement"].ToString();
                        newRw["Label"] = dr["Label"].ToString();
                        // Appended rows get an empty XMLTag, marking the element as present on the
                        // form but not yet mapped for this provider.
                        newRw["XMLTag"] = "";

                        standaloneProv.Tables["Element"].Rows.Add(newRw);
                    }
                }

                // Clearing the filter stops the returned DataSet from exposing a view narrowed to
                // the last TagName tested.
                standaloneProv.Tables["Element"].DefaultView.RowFilter = "";

                return standaloneProv;
            }
            catch (Exception ex)
            {
                // The error is both kept for the caller and saved through ErrorLog before null is
                // returned.
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return null;
            }
        }

        /// <summary>
        /// Same steps as GetPrimaryElementsForProvider, but it keeps only rows whose flag is
        /// exactly "0", so rows with "1", an empty value or any other value are all dropped.
        /// </summary>
        public DataSet GetDimensionsForProvider(string providerName, string formName)
        {
            try
            {
                Field objField = new Field(formName);
                // An empty vendor code is passed here, unlike the primary-element reader.
                DataSet dimProv = objField.getFieldMapped(providerName, "");

                //remove primary elements from the dimensions provider
                for (int ctr = 0; ctr < dimProv.Tables["Element"].Rows.Count; ctr++)
                {
                    if (dimProv.Tables["Element"].Rows[ctr]["isPrimaryElement"].ToString() != "0")
                    {
                        dimProv.Tables["Element"].Rows.RemoveAt(ctr);
                        ctr--;
                    }
                }

                objField = null;

                objField = new Field(formName);
                DataSet qtFields = objField.getFieldMapper(formName);

                //remove primary elements from qt dims            
                for (int ctr = 0; ctr < qtFields.Tables["Element"].Rows.Count; ctr++)
                {
                    if (qtFields.Tables["Element"].Rows[ctr]["isPrimaryElement"].ToString() != "0")
                    {
                        qtFields.Tables["Element"].Rows.RemoveAt(ctr);
                        ctr--;
                    }
                }
                objField = null;

                int colFieldId = -1;

                //Here element tagname is actually the table name

                if (dimProv.Tables["Field"].Rows.Count > 0)
                {
                    colFieldId = Convert.ToInt32(dimProv.Tables["Field"].Rows[0]["Field_Id"]);
                }
                else
                {
                    colFieldId = 0;
                    DataRow mapRow = dimProv.Tables["Field"].NewRow();

                    mapRow["Field_Id"] = colFieldId;
                    mapRow["Provider"] = providerName;
                    dimProv.Tables["Field"].Rows.Add(mapRow);
                }
                foreach (DataRow dr in qtFields.Tables["Element"].Rows)
                {
                    dimProv.Tables["Element"].DefaultView.RowFilter = "TagName='" + dr["TagName"] + "'";
                    if (dimProv.Tables["Element"].DefaultView.Count == 0)
                    {
                        DataRow newRw = dimProv.Tables["Element"].NewRow();
                        newRw["Field_Id"] = colFieldId;
                        newRw["TagName"] = dr["TagName"].ToString();
                        newRw["isPrimaryElement"] = dr["IsPrimaryElement"].ToString();
                        newRw["Label"] = dr["Label"].ToString();
                        newRw["XMLTag"] = "";
                        dimProv.Tables["Element"].Rows.Add(newRw);
                    }

                }

                dimProv.Tables["Element"].DefaultView.RowFilter = "";

                return dimProv;

            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return null;
            }
        }

        /// <summary>
        /// Overlays the XmlTag and isDefault of mapProvider onto currDs, matched by TagName, and
        /// returns the same currDs instance rather than a copy.
        /// </summary>
        public DataSet GetBaseFieldsForProvider(string provider, string mapProvider, DataSet currDs, string formName)
        {
            try
            {
                Field objField = new Field(formName);
                DataSet mapDs = objField.getFieldMapped(mapProvider, "");
                // Without a mapping for mapProvider, currDs comes back unchanged and no PrevVal
                // columns are added.
                if (mapDs == null)
                {
                    return currDs;
                }

                //In order to have XMLTag and Previous value together
                if (currDs.Tables["Element"].Columns.IndexOf("PrevVal") <= 0)
                {
                    currDs.Tables["Element"].Columns.Add("PrevVal", typeof(string));
                    currDs.AcceptChanges();
                }
                //To have isDefault and Prev_Val Together
                if (currDs.Tables["Element"].Columns.IndexOf("PrevVal1") <= 0)
                {
                    currDs.Tables["Element"].Columns.Add("PrevVal1", typeof(string));
                    currDs.AcceptChanges();
                }

                foreach (DataRow cdRow in currDs.Tables["Element"].Rows)
                {
                    // The current values are copied before any overwrite, so each row carries both
                    // the old and the new mapping; rows with no match keep equal current and
                    // previous values.
                    cdRow["PrevVal"] = cdRow["XmlTag"].ToString();
                    cdRow["PrevVal1"] = cdRow["isDefault"].ToString();
                    mapDs.Tables["Element"].DefaultView.RowFilter = "TagName='" + cdRow["TagName"] + "'";
                    // Only the first matching row of mapDs is used when several share a TagName.
                    if (mapDs.Tables["Element"].DefaultView.Count > 0)
                    {
                        cdRow["XmlTag"] = mapDs.Tables["Element"].DefaultView[0]["XmlTag"].ToString();
                        cdRow["isDefault"] = mapDs.Tables["Element"].DefaultView[0]["isDefault"].ToString();
                    }
                }
                  // Accepting changes marks every row Unchanged, so the overlay itself is not seen
                  // as a pending edit.
                  currDs.AcceptChanges();
                  return currDs;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this path returns null without writing to ErrorLog.
                errorStr = ex.Message;
                return null;
            }
        }
        

        /// <summary>
        /// Saves ds as the provider's mapping, but first removes the domain values of dimensions
        /// whose mapping is going away; returns false with errorStr set on any failure.
        /// </summary>
        public bool SetBaseFieldsForProvider(string provider, DataSet ds, string formName, string vendorCode)
        {
            try
            {
                Field objField = new Field(formName);
                
                ///Format of ds get
                ///*ds.Field has the single row for field_id and Provider
                ///*ds.Element - rows of
                ///                   Tagname - Staging Table, XML - Level Field in XML Path, isPrimaryElement - Field size, Label - Description of the staging table
                ///
                ////First check uniqueness then proceed

                ds.Tables["Element"].DefaultView.RowFilter = "";
                // The filter is cleared and changes accepted so the uniqueness check and the
                // comparison below see every Element row.
                ds.AcceptChanges();

                if (!objField.CheckUniqueFields(ds))
                {
                    errorStr = objField.errStr;
                    return false;
                }

                objField = null;

                // All dimensions whose mapping changed should get deleted
                List<string> lstDims = new List<string>();

                // The saved mapping must be read before setFieldMapped runs, because the
                // comparison needs the state from before this save.
                objField = new Field(formName);

                /////NEED to get the fields before SET for comparison
                DataSet tmpField = objField.getFieldMapped(provider, vendorCode);
                objField = null;
                
                bool delRemovedDim = false;

                // A stored row is flagged when its TagName is missing from ds, or when its
                // isDefault changed to "1" or to "0"; for example, stored "0" and new "1" flags
                // it, while stored "1" and new "" does not.
                foreach (DataRow dr in tmpField.Tables["Element"].Rows)
                {
                    //check if all the rows were exactly the same then we need not complain
                    delRemovedDim = true;

                    foreach (DataRow drNw in ds.Tables["Element"].Rows)
                    {
                        //Check whether rows are equal
                        if (drNw["TagName"].ToString() == dr["TagName"].ToString())
                        {
                            // Only the first new row with the same TagName is compared, because
                            // both branches break.
                            if ((drNw["isDefault"].ToString() == "1" && dr["isDefault"].ToString() != "1") || (drNw["isDefault"].ToString() == "0" && dr["isDefault"].ToString() != "0"))
                            {
                                delRemovedDim = true;
                                break;
                            }
                            else
                            {
                                delRemovedDim = false;
                                break;
                            }
                        }

                    }
                    // Only dimension rows (isPrimaryElement "0") are collected, each TagName once.
                    if (delRemovedDim)
                    {
                        ////collect the dimensions whose mapped values must be removed
                        if (dr["isPrimaryElement"].ToString() == "0")
                            if (!lstDims.Contains(dr["TagName"].ToString()))
                                lstDims.Add(dr["TagName"].ToString());
                    }

                }

                // Domain removal runs before the save, so if it fails the new mapping is never
                // written.
                if (lstDims.Count > 0)
                {
                    bool isDelDomRemovedDim = false;
                    Domain objDom = new Domain(formName);
                    isDelDomRemovedDim = objDom.RemoveDomainsForDimensionProvider(provider, lstDims, formName);

                    //release the memory taken by objDom
                    GC.Collect();

                    if (!isDelDomRemovedDim)
                    {
                        errorStr = "Error in deleting mapped values of deleted headers : " + objDom.errStr;
                        return false;
                    }
                }


                // A new Field instance performs the final write of ds for this provider and vendor
                // code.
                objField = new Field(formName);
                if (!objField.setFieldMapped(provider, ds, vendorCode))
                {
                    errorStr = objField.errStr;
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the element details of the staging database named by aliasName for the form;
        /// with no try/catch here, exceptions reach the caller and errorStr is not set.
        /// </summary>
        public DataSet GetElementsFromDb(string aliasName,string formName)
        {
            StagDbBAL objStag = new StagDbBAL(formName, aliasName);
            return objStag.GetElementDetails(false);
        }
    }
}
