/*
 * Business layer for provider filters and the dimension/domain contexts they may reference.
 * GetFilters and SetFilter read and write filter sets through Filter, and GetElementTags lists
 * primary-element tags. GetContexts and GetContextsForExcel build one ContextListBO per domain
 * value by joining a domain mapping, a dimension-domain mapper and a field/element set.
 * ValidateFilterContexts checks a filter set against such a list and collects its messages in
 * errorStr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BridgeTool.BO;
using System.Text.RegularExpressions;

namespace BridgeTool.BAL
{
    public class FilterLogBAL
    {
        /// <summary>
        /// Last error text. ValidateFilterContexts resets it at the start and then fills it with
        /// the unmatched contexts.
        /// </summary>
        public String errorStr = "";

        public DataSet GetFilters(String provName, String formName, String vendorCode)
        {
            try
            {
                Filter fil = new Filter(formName);
                DataSet result = fil.getFilter(provName, vendorCode);
                // An empty FilterDetail table gets one placeholder row with id 0 and the provider
                // name, so a returned set always has at least one such row.
                if (result.Tables["FilterDetail"].Rows.Count == 0)
                {
                    DataRow dr = result.Tables["FilterDetail"].NewRow();
                    dr["FilterDetail_Id"] = 0;
                    dr["Provider"] = provName;
                    result.Tables["FilterDetail"].Rows.Add(dr);
                }
                return result;
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return null;
            }
        }

        /* Returns list of primary-element tag names */
        public List<String> GetElementTags(string providerName, string formName, string vendorCode)
        {
            try
            {
                List<String> elementTags = new List<String>();

                // A non-empty vendor code reads primary elements from the staging database; null
                // also counts as non-empty here. Otherwise Field rows are joined to Element rows
                // on Field_Id, and each XmlTag flagged IsPrimaryElement = 1 is kept once per
                // matching Field row.
                if (vendorCode != "")
                {
                   StagDbBAL stagDB = new StagDbBAL(formName, providerName);
                   elementTags = stagDB.GetPrimaryElementDetails(vendorCode,false);
                }
                else
                {
                    Field fm = new Field(formName);
                    DataSet ds = fm.getFieldMapped(providerName, "");
                    int fieldid;
                    foreach (DataRow dr in ds.Tables["Field"].Rows)
                    {
                        fieldid = Convert.ToInt32(dr["Field_Id"]);
                        foreach (DataRow dr1 in ds.Tables["Element"].Rows)
                        {
                            if (fieldid == Convert.ToInt32(dr1["Field_Id"]))
                                if (dr1["IsPrimaryElement"].ToString() == "1")
                                    elementTags.Add(dr1["XmlTag"].ToString());
                        }
                    }
                }
                return elementTags;
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return null;
            }
        }

        /* Returns list of dimensions with appropriate domains */
        public List<ContextListBO> GetContexts(string providerName, string formName, string vendorCode)
        {
            // The list is created outside the try. On an exception the method therefore returns
            // whatever was collected so far, rather than null as GetContextsForExcel does.
            List<ContextListBO> ctxlst = new List<ContextListBO>();
            try
            {
                Domain dm = new Domain(formName);
                DataSet dtsetctxs = dm.getDomainMapped(providerName, vendorCode);

                //Check if exists
                if (dtsetctxs.Tables["Element"].Rows.Count == 0)
                    return ctxlst;

                DataSet dimDmnSet = new DataSet();
                // HYR_Portfolio takes its dimension-domain map from
                // GetTaxonomyElements.DimensionList, and other forms read theirs through
                // getDomainMapper.
                if (formName == "HYR_Portfolio")
                {
                    dimDmnSet = GetTaxonomyElements.DimensionList;
                }
                else
                {
                    dimDmnSet = dm.getDomainMapper(formName);
                }
                DataSet dimElementSet = null;

                if (vendorCode == "")
                {
                    Field fm = new Field(formName);
                    dimElementSet = fm.getFieldMapped(providerName, "");
                }
                else
                {
                    StagDbBAL stagDB = new StagDbBAL(formName, providerName);
                    dimElementSet = stagDB.GetElementDetails(true);
                }

                ContextListBO ctxbo = null;
                String tagname = "";
                foreach (DataRow ctxrow in dtsetctxs.Tables["Element"].Rows)
                {

                    // Rows marked isDefault = 1 produce no context.
                    if (ctxrow["isDefault"].ToString() == "1")
                        continue;

                    //getting dim tagname not its value
                    dimDmnSet.Tables["Element"].DefaultView.RowFilter = "TagName='" + ctxrow["TagName"].ToString() + "'";
                    // The join runs in three steps through DefaultView filters. The mapper's
                    // Element rows with this TagName give Domain_Ids, each matching Domain row's
                    // Dim is the dimension tag, and that tag is looked up in the field/element
                    // set. These filters stay set on the tables after return. A Domain_Id with no
                    // Domain row makes DefaultView[0] throw.
                    if (dimDmnSet.Tables["Element"].DefaultView.Count > 0)
                    {
                        foreach (DataRowView viewrow in dimDmnSet.Tables["Element"].DefaultView)
                        {
                            dimDmnSet.Tables["Domain"].DefaultView.RowFilter = "Domain_Id='" + viewrow["Domain_Id"].ToString() + "'";
                            tagname = dimDmnSet.Tables["Domain"].DefaultView[0]["Dim"].ToString();
                            dimElementSet.Tables["Element"].DefaultView.RowFilter = "TagName='" + tagname + "'";
                            if (dimElementSet.Tables["Element"].DefaultView.Count > 0)
                            {
                                //Do for multiple domains
                                String[] arrctx = Regex.Split(ctxrow["XMLValue"].ToString(), ":::");
                                // XMLValue may hold several domain values joined by ':::'. Each
                                // value becomes its own entry with the same dimension and domain
                                // tag, so A:::B yields two entries whose DomainValue is A and B.
                                foreach (String actx in arrctx)
                                {
                                    ctxbo = new ContextListBO();
                                    //Key from Element.xml
                                    ctxbo.DimensionTag = dimElementSet.Tables["Element"].DefaultView[0]["TagName"].ToString();
                                    //Value from Element.xml
                                    ctxbo.DimensionVal = dimElementSet.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                    // DomainTag is the row's XBRLValue, passed through
                                    // ReplaceXmlChars and then RemoveSpaces.
                                    ctxbo.DomainTag = ctxrow["XBRLValue"].ToString();
                                    ctxbo.DomainTag = ExcelMappingBAL.ReplaceXmlChars(ctxbo.DomainTag);
                                    ctxbo.DomainTag = ExcelMappingBAL.RemoveSpaces(ctxbo.DomainTag);
                                    ctxbo.DomainValue = actx;
                                    ctxlst.Add(ctxbo);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
            }
            return ctxlst;
        }

        /// <summary>
        /// Uses the same join as GetContexts, but over the Excel mappings and with no HYR_Portfolio
        /// branch. DomainTag is the row's raw TagName, and any exception returns null.
        /// </summary>
        public List<ContextListBO> GetContextsForExcel(string providerName, string formName)
        {
            try
            {
                List<ContextListBO> ctxlst = new List<ContextListBO>();
                Domain dm = new Domain(formName);
                DataSet dtsetctxs = dm.getExcelDomainMapped(providerName, formName);

                //Check if exists
                if (dtsetctxs.Tables["Element"].Rows.Count == 0)
                    return ctxlst;

                DataSet dimDmnSet = dm.getDomainMapper(formName);
                DataSet dimElementSet = null;

                Field fm = new Field(formName);
                dimElementSet = fm.getExcelFieldMapped(providerName, formName);

                ContextListBO ctxbo = null;
                String tagname = "";
                foreach (DataRow ctxrow in dtsetctxs.Tables["Element"].Rows)
                {

                    if (ctxrow["isDefault"].ToString() == "1")
                        continue;

                    //getting dim tagname not its value
                    dimDmnSet.Tables["Element"].DefaultView.RowFilter = "TagName='" + ctxrow["TagName"].ToString() + "'";
                    if (dimDmnSet.Tables["Element"].DefaultView.Count > 0)
                    {
                        foreach (DataRowView viewrow in dimDmnSet.Tables["Element"].DefaultView)
                        {
                            dimDmnSet.Tables["Domain"].DefaultView.RowFilter = "Domain_Id='" + viewrow["Domain_Id"].ToString() + "'";
                            tagname = dimDmnSet.Tables["Domain"].DefaultView[0]["Dim"].ToString();
                            dimElementSet.Tables["Element"].DefaultView.RowFilter = "TagName='" + tagname + "'";
                            if (dimElementSet.Tables["Element"].DefaultView.Count > 0)
                            {
                                //Do for multiple domains
                                String[] arrctx = Regex.Split(ctxrow["XMLValue"].ToString(), ":::");
                                foreach (String actx in arrctx)
                                {
                                    ctxbo = new ContextListBO();
                                    //Key from Element.xml
                                    ctxbo.DimensionTag = dimElementSet.Tables["Element"].DefaultView[0]["TagName"].ToString();
                                    //Value from Element.xml
                                    ctxbo.DimensionVal = dimElementSet.Tables["Element"].DefaultView[0]["XMLTag"].ToString();
                                    ctxbo.DomainTag = ctxrow["TagName"].ToString();
                                    ctxbo.DomainValue = actx;
                                    ctxlst.Add(ctxbo);
                                }
                            }
                        }
                    }
                }
                return ctxlst;
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return null;
            }
        }

        public bool SetFilter(String provName, DataSet ds, String formName, string vendorCode)
        {
            try
            {
                Filter fil = new Filter(formName);
                // ValidateFilterContexts leaves the Context view filtered to one Filter_Id. Both
                // views are reset here, and AcceptChanges commits pending edits, dropping deleted
                // rows, before setFilter receives the set.
                ds.Tables["Filter"].DefaultView.RowFilter = "";
                ds.Tables["Context"].DefaultView.RowFilter = "";
                ds.AcceptChanges();
                fil.setFilter(provName, vendorCode, ds);
                return true;
            }
            catch (Exception exe)
            {
                errorStr = exe.Message;
                new ErrorLog().Save(exe);
                return false;
            }
        }

        //Validates that every filter context matches a mapped domain value.
        public bool ValidateFilterContexts(DataSet ds, List<ContextListBO> ctxs)
        {
            // Each Context row of each Filter row must equal some DomainValue in ctxs, compared
            // exactly and case-sensitively. Misses are joined with " ; " and positions count from
            // 1, e.g. Filter at position 2 has un-mapped domain 'Q'. The method returns true only
            // when nothing was reported, so no Filter rows gives true. It has no try/catch.
            int id = -1;
            string context = "";
            bool validate = false;
            errorStr = "";
            for (int i = 0; i < ds.Tables["Filter"].Rows.Count; i++)
            {
                DataRow dr = ds.Tables["Filter"].Rows[i];
                id = Convert.ToInt32(dr["Filter_Id"]);

                ds.Tables["Context"].DefaultView.RowFilter = "Filter_Id=" + id;

                for (int j = 0; j < ds.Tables["Context"].DefaultView.Count; j++)
                {
                    validate = false;
                    context = ds.Tables["Context"].DefaultView[j]["Context_Text"].ToString();

                    foreach (ContextListBO ctx in ctxs)
                        if (ctx.DomainValue == context)
                        {
                            validate = true;
                            break;
                        }
                    if (!validate)
                    {
                        if (errorStr == "")
                            errorStr += "Filter at position " + (i + 1) + " has un-mapped domain '" + context + "'";
                        else
                            errorStr += " ; Filter at position " + (i + 1) + " has un-mapped domain '" + context + "'";
                    }
                }
            }

            if (errorStr == "")
                return true;
            else
                return false;

        }
    }

    /// <summary>
    /// One dimension/domain pair. DimensionTag and DimensionVal come from the element set's TagName
    /// and XMLTag, DomainTag comes from the mapping row, and DomainValue is one ':::' piece of that
    /// row's XMLValue.
    /// </summary>
    public class ContextListBO
    {
        String dimensionTag;
        String dimensionVal;
        String domainTag;
        String domainValue;

        public String DimensionTag
        {
            get { return dimensionTag; }
            set { dimensionTag = value; }
        }
        public String DimensionVal
        {
            get { return dimensionVal; }
            set { dimensionVal = value; }
        }
        public String DomainTag
        {
            get { return domainTag; }
            set { domainTag = value; }
        }
        public String DomainValue
        {
            get { return domainValue; }
            set { domainValue = value; }
        }
    }
}
