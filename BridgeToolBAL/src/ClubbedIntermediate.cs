/*
 * Merges one form's intermediate XML into a clubbed intermediate XML file at FilePath, combining
 * rows that describe the same period and dimension context. setClubbedIntermediateXML needs
 * FolderPath.repDate set first. It empties or creates the clubbed file and copies in every row of
 * the form's intermediate file. It then uses the form's field mapper to replace unparsable numeric
 * values with 0, folds duplicate-context rows into the earliest one, calls removePM and saves.
 * getClubbedIntermediateXML loads the saved file into the DataSet exposed by
 * ClubbedIntermediateDS; failures are logged and their message is left in errStr.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;
using BridgeTool.BO; 
using System.Text;
using System.Collections.Generic;

namespace BridgeTool.BAL
{
    public class ClubbedIntermediate
    {
        /// <summary>
        /// Path of the clubbed XML file; the merge both reads and rewrites it.
        /// </summary>
        private string FilePath = string.Empty;
                       
        /// <summary>
        /// Filled by getClubbedIntermediateXML; ReadXml adds to whatever the DataSet already holds,
        /// so repeated calls on one instance read into the same object.
        /// </summary>
        private DataSet ClubbedIntermediateobj = new DataSet();
        /// <summary>
        /// Cleared at the start of each load or merge call and set to the exception message on
        /// failure.
        /// </summary>
        public string errStr = "";
        /// <summary>
        /// This class only appends to it, so notes from several removePM runs on one instance
        /// accumulate.
        /// </summary>
        public string delPrimaryElements = ""; 

        public ClubbedIntermediate(string FilePath)
        {
            this.FilePath = FilePath;
        }
        
        public DataSet ClubbedIntermediateDS
        {
            get { return ClubbedIntermediateobj; }
            set { ClubbedIntermediateobj = value; }
        }


        public DataSet getClubbedIntermediateXML()
        {
            errStr = "";
            try
            {
                ClubbedIntermediateDS.ReadXml(FilePath);
            }
            catch (Exception exp)
            {
                errStr = exp.Message;
                ErrorLog err = new ErrorLog();
                err.Save(exp);
            }

            return ClubbedIntermediateDS;

        }


        /// <summary>
        /// To Set ClubbedIntermediate XML
        /// </summary>
        /// <param name="formName">Form Name</param>
        /// <returns>Boolean</returns>
        public bool setClubbedIntermediateXML(string formName)
        {
            try
            {
                errStr = "";
                // The date stamped onto the root later comes from this shared value, so an unset
                // date aborts before any file is touched.
                if (FolderPath.repDate == "")
                {
                    throw new Exception("please assign the global date");
                }

                XmlDocument xDocIntermediate;
                XmlNode rootIntermediate;
                try
                {
                    xDocIntermediate = new XmlDocument();
                    xDocIntermediate.XmlResolver = null;
                    // With XmlResolver set to null, external resources referenced by the document
                    // are not fetched while loading.
                    xDocIntermediate.Load(new FolderPath().getPath("Intermediate", formName));
                    rootIntermediate = xDocIntermediate.DocumentElement;
                }
                catch (System.IO.FileNotFoundException)
                {
                    // Only a missing file gets this message; parse errors reach the outer catch
                    // unchanged.
                    throw new Exception("Intermediate File not present");
                }

                XmlDocument xDocClubbedIntermediate = new XmlDocument();
                xDocClubbedIntermediate.XmlResolver = null;
                XmlNode rootClubbedIntermediate;
                try
                {
                    xDocClubbedIntermediate.Load(FilePath);
                    rootClubbedIntermediate = xDocClubbedIntermediate.DocumentElement;
                    // Blank the root's date and drop all existing rows, so the merge always starts
                    // from this form's intermediate data alone. Children are removed from the end
                    // so the remaining indexes don't shift. A root without a reportingDate
                    // attribute fails here through the outer catch.
                    rootClubbedIntermediate.Attributes.GetNamedItem("reportingDate").Value = "";
                    for (int i = rootClubbedIntermediate.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        rootClubbedIntermediate.RemoveChild(rootClubbedIntermediate.ChildNodes[i]);
                    }
                }
                catch (System.IO.FileNotFoundException)
                {
                    // clubbed intermediate file
                    XmlTextWriter XTWclubbedoutput = new XmlTextWriter(FilePath, System.Text.Encoding.UTF8);
                    // A missing clubbed file is created as an empty ClubbedIntermediateData root
                    // with a blank reportingDate and then loaded, giving the same starting state
                    // as the cleared branch.
                    XTWclubbedoutput.Formatting = Formatting.Indented;
                    XTWclubbedoutput.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    XTWclubbedoutput.WriteStartElement("ClubbedIntermediateData");
                    XTWclubbedoutput.WriteAttributeString("reportingDate", "");
                    XTWclubbedoutput.Close();
                    xDocClubbedIntermediate.Load(FilePath);
                    rootClubbedIntermediate = xDocClubbedIntermediate.DocumentElement;
                }

                Field objField = new Field(formName);
                DataSet ds = new DataSet();
                // Table 1 of the field mapper maps TagName to an XBRL Type and drives the numeric
                // check below; the DataSet created on the line above is replaced by this one.
                ds = objField.getFieldMapper(formName);
                foreach (XmlNode node in rootIntermediate.ChildNodes)
                {
                    // ImportNode with deep set to true copies each row with all its children into
                    // the clubbed document, since nodes owned by another XmlDocument can't be
                    // appended directly.
                    rootClubbedIntermediate.AppendChild(xDocClubbedIntermediate.ImportNode(node, true));
                }
                // This save writes the copied rows before any merging; the merged result is saved
                // at the end.
                xDocClubbedIntermediate.Save(FilePath);
                // One flag per row: 1 marks a row folded into an earlier row that must be removed
                // at the end. The array is sized here, so it matches the row indexes only until
                // those removals.
                int[] contextDeleteArr=new int[rootClubbedIntermediate.ChildNodes.Count];
                for (int i = 0; i < contextDeleteArr.Count(); i++) contextDeleteArr[i] = 0;
                rootClubbedIntermediate.Attributes.GetNamedItem("reportingDate").Value = FolderPath.repDate;
                //To check the decimal values
                for (int i = 0; i < rootClubbedIntermediate.ChildNodes.Count; ++i)
                {
                    // No row is flagged yet, so this pass checks every row.
                    if (contextDeleteArr[i] == 0)
                    {
                        XmlNode nodeClub = rootClubbedIntermediate.ChildNodes[i];
                        foreach (XmlNode nodePri in nodeClub.ChildNodes)
                        {
                            if (nodePri.LocalName == "PrimEle")
                            {
                                String type = "";

                                if (ds.Tables.Count >1)
                                {
                                    if (ds.Tables[1].Rows.Count > 0)
                                    {
                                        // Filter table 1 to the mapper row for this element's Tag;
                                        // tags missing from the mapper, or a mapper with fewer
                                        // than two tables, skip the check.
                                        ds.Tables[1].DefaultView.RowFilter = "TagName='" + nodePri.Attributes["Tag"].Value.ToString() + "'";
                                        if (ds.Tables[1].DefaultView.Count > 0)
                                        {
                                            type = ds.Tables[1].DefaultView[0]["Type"].ToString();
                                            if (type == "xbrli:monetaryItemType" || type == "xbrli:decimalItemType")
                                            {
                                                try
                                                {
                                                    // decimal.Parse uses the current culture; for
                                                    // monetary and decimal tags, any value it rejects,
                                                    // such as text or an empty string, is replaced with
                                                    // "0", e.g. "N/A" becomes "0".
                                                    decimal result = decimal.Parse(nodePri.Attributes["Value"].Value);
                                                }
                                                catch
                                                {
                                                    nodePri.Attributes["Value"].Value = "0";
                                                }
                                            }
                                        }
                                    }
                                
                                }
                            }
                        }
                    }

                }

                // Scratch values for the tag merge below, reset before each pair of matching
                // elements.
                bool isDecimalVal1 = false;
                decimal decimaVall = 0;
                bool isDecimalVal2 = false;
                decimal decimaVall2 = 0;
                string strVal1 = "", strVal2 = "";

                List<XmlNode> lstNode1 = new List<XmlNode>();
                List<XmlNode> lstNode2 = new List<XmlNode>();                         

                // Compares each unflagged row i with every later row j; the bound stops at Count-1
                // because the last row has no later row.
                for (int i = 0; i < rootClubbedIntermediate.ChildNodes.Count-1; ++i)
                {
                    if (contextDeleteArr[i] == 0)
                    {
                    XmlNode nodeClub = rootClubbedIntermediate.ChildNodes[i];
                    lstNode1.Clear();
                    foreach(XmlNode node in nodeClub.ChildNodes )
                    {                         
                        // Row i's context is its list of ctx children, each with a Dim and a
                        // DomMem.
                        if (node.LocalName == "ctx") lstNode1.Add(node);
                    }
                    for (int j = i + 1; j < rootClubbedIntermediate.ChildNodes.Count; ++j)
                    {
                        XmlNode nodeClub2 = rootClubbedIntermediate.ChildNodes[j];
                        // Rows are candidates only when both their from and to attributes are
                        // equal strings.
                        if (nodeClub.Attributes["from"].Value == nodeClub2.Attributes["from"].Value && nodeClub.Attributes["to"].Value == nodeClub2.Attributes["to"].Value)
                        {
                            lstNode2.Clear();
                                foreach (XmlNode node in nodeClub2.ChildNodes)
                                {
                                    if (node.LocalName == "ctx") lstNode2.Add(node);
                                }
                                bool IsSame = false;
                                bool IsContextsame = false;
                                // Contexts count as the same when the ctx counts match and each
                                // ctx of row i has a ctx in row j with equal Dim and DomMem. E.g.
                                // (D1,M1),(D2,M2) matches (D2,M2),(D1,M1), since order is ignored;
                                // a different count means no merge.
                                if (lstNode1.Count == lstNode2.Count)
                                {
                                    IsContextsame = true;
                                    foreach (XmlNode nodeC1 in lstNode1)
                                    {//foreach: count of node1
                                        IsSame = false;
                                        foreach (XmlNode nodeC2 in lstNode2)
                                        {//foreach: count of node2
                                            if (nodeC1.Attributes["Dim"].Value==nodeC2.Attributes["Dim"].Value&&nodeC1.Attributes["DomMem"].Value==nodeC2.Attributes["DomMem"].Value)
                                            {
                                                IsSame = true;
                                                break;
                                            }                                            
                                        }//end_foreach: count of node2
                                        if (!IsSame)
                                        {                                            
                                            IsContextsame = false;
                                            break;
                                        }
                                    }
                                }

                                if (IsContextsame)
                                {
                                    // Row j is folded into row i and flagged for removal; row i
                                    // stays as the surviving row.
                                    contextDeleteArr[j] = 1;
                                    bool IsPresent = false;
                                    // lstPE1 is collected before any appends, so elements copied
                                    // into row i below are not matched against later elements of
                                    // row j.
                                    List<XmlNode> lstPE1 = new List<XmlNode>();
                                    foreach (XmlNode xNode in nodeClub.ChildNodes)
                                    {
                                        if (xNode.LocalName == "PrimEle") 
                                        {
                                            lstPE1.Add(xNode);
                                        }                                        
                                    }

                                    List<XmlNode> lstPE2 = new List<XmlNode>();
                                    foreach (XmlNode node2 in nodeClub2.ChildNodes)
                                    {
                                        if (node2.LocalName == "PrimEle")
                                        {
                                            lstPE2.Add(node2);
                                        }                                       
                                        
                                    }

                                    foreach (XmlNode node2 in lstPE2)
                                    {
                                        IsPresent = false;
                                        foreach (XmlNode xNode in lstPE1)
                                        {
                                            // Elements match on equal Tag; the first match in row
                                            // i absorbs the value of row j's element.
                                            if (xNode.Attributes.GetNamedItem("Tag").Value == node2.Attributes.GetNamedItem("Tag").Value)
                                            {
                                                strVal1 = ""; strVal2 = "";
                                                isDecimalVal1 = false; isDecimalVal2 = false;

                                                decimaVall = 0.0M; decimaVall2 = 0.0M;

                                                // Each side is parsed as a decimal or kept as text.
                                                // The outer catch covers a missing Value attribute:
                                                // the inner catch then fails too, which leaves the
                                                // text empty and the flag false.
                                                try
                                                {
                                                    try
                                                    {
                                                        decimaVall = decimal.Parse(xNode.Attributes.GetNamedItem("Value").Value);
                                                        isDecimalVal1 = true;
                                                    }
                                                    catch
                                                    {
                                                        strVal1 = xNode.Attributes.GetNamedItem("Value").Value;
                                                        isDecimalVal1 = false;
                                                    }

                                                }
                                                catch
                                                {
                                                }

                                                try
                                                {
                                                    try
                                                    {
                                                        decimaVall2 = decimal.Parse(node2.Attributes.GetNamedItem("Value").Value);
                                                        isDecimalVal2 = true;
                                                    }
                                                    catch
                                                    {
                                                        strVal2 = node2.Attributes.GetNamedItem("Value").Value;
                                                        isDecimalVal2 = false;
                                                    }

                                                }
                                                catch
                                                {
                                                }


                                                // Two numbers are summed, e.g. 100 and 25.5 give
                                                // "125.5"; a number and text give "100 + N/A"; two
                                                // texts give "a + b", or just the first when they
                                                // differ only in case, e.g. "Yes" and "YES" give
                                                // "Yes". The result goes onto row i's element.
                                                if (isDecimalVal1 && isDecimalVal2)
                                                {
                                                    xNode.Attributes.GetNamedItem("Value").Value = (decimaVall + decimaVall2).ToString();
                                                }
                                                else if (isDecimalVal1 && !isDecimalVal2)
                                                {
                                                    xNode.Attributes.GetNamedItem("Value").Value = decimaVall.ToString() + " + " + strVal2;
                                                }
                                                else if (!isDecimalVal1 && isDecimalVal2)
                                                {
                                                    xNode.Attributes.GetNamedItem("Value").Value = strVal1 + " + " + decimaVall2.ToString();
                                                }
                                                else
                                                {
                                                    if (strVal1.ToUpper() != strVal2.ToUpper())
                                                    {
                                                        xNode.Attributes.GetNamedItem("Value").Value = strVal1 + " + " + strVal2;
                                                    }
                                                    else
                                                    {
                                                        xNode.Attributes.GetNamedItem("Value").Value = strVal1;
                                                    }
                                                }
                                                IsPresent = true;
                                                break;                                                
                                            }
                                        }
                                        if (!IsPresent)
                                        {
                                            // A tag that only row j has is copied onto row i so it
                                            // survives row j's removal.
                                            XmlNode newNode = node2.Clone();
                                            nodeClub.AppendChild(newNode);
                                        }
                                    }//end_foreach: count of node2
                                }//end_if:IsContextsame   
                            }
                        }
                    }
                }
                // Flagged rows are removed from the end so the flags still line up with the child
                // indexes.
                for (int i = contextDeleteArr.Count() - 1; i >= 0; i--)
                {
                    if (contextDeleteArr[i] == 1)
                    {
                        rootClubbedIntermediate.RemoveChild(rootClubbedIntermediate.ChildNodes[i]);
                    }
                }
                removePM(xDocClubbedIntermediate, rootClubbedIntermediate);
                xDocClubbedIntermediate.Save(FilePath);
                return true;

            }
            catch (Exception exp)
            {
                errStr = exp.Message;
                ErrorLog err = new ErrorLog();
                err.Save(exp);
                return false;
            }
        }

        /// <summary>
        /// Removes each row that has no PrimEle child and notes it in delPrimaryElements; any
        /// PrimEle child keeps the row, whatever its value. The index in the note is the row's
        /// position after earlier removals in this pass, and i is stepped back after a removal so
        /// the row that shifts into that place is still visited.
        /// </summary>
        public void removePM(XmlDocument xDocClubbedIntermediate, XmlNode rootClubbedIntermediate)
        {
            double val = 0;
            bool b= false;
            for (int i = 0; i < rootClubbedIntermediate.ChildNodes.Count; ++i)
            {
                XmlNode nodeClub = rootClubbedIntermediate.ChildNodes[i];
                b = true;
                StringBuilder strPM = new StringBuilder();
                for(int j=0; j<nodeClub.ChildNodes .Count; ++j)
                {
                    XmlNode nodePri = nodeClub.ChildNodes[j];
                    if (nodePri.LocalName == "PrimEle")
                    {
                        try
                        {
                            val = Convert.ToDouble(nodePri.Attributes.GetNamedItem("Value").Value);
                            if (val < 0)
                            {
                                b = false;
                            }
                            else
                            {
                                b = false;
                            }
                        }
                        catch       
                        {
                            b = false;                                    
                        }                        
                    }
                }
                if (strPM.ToString() != "")
                {
                    delPrimaryElements += "The following primary elements are ignored in row no." + i + ": " + strPM.ToString();
                }

                if (b)
                {
                    rootClubbedIntermediate.RemoveChild(nodeClub);
                    delPrimaryElements += "The following row is ignored :" + i;
                    i--;
                }                    
                
            }               
        }
       
    }



}
