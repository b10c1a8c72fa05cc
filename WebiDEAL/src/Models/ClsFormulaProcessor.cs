/*
 * Checks the facts of an instance document against rules read from a formula XML file, then writes
 * the failed rules to a log file next to the instance. FunPubBlvalFormulasNew drives the run. It
 * reads the rules and their cntx components and reads the instance facts twice.
 * FunPubBlFormulaValidator then turns each rule into an Excel formula string with fact values
 * substituted. FunPubValidateEntireFormula evaluates those strings in Excel and labels them from a
 * taxonomy, and the log is written last. The two public lists carry results between these steps
 * and are never cleared, so a second call on the same instance appends to the earlier results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using TaxonomyLoader;
using Microsoft.Office.Interop.Excel;
using System.Xml.Linq;
using System.Text;
using System.Runtime.Serialization;
using FormProc.Models;

namespace WebiDEAL.Models
{
    public class ClsFormulaProcessor
    {
        /// <summary>
        /// Rules ready for evaluation, filled by FunPubBLFormulaAirthmatic and
        /// FunPubBLFormulaSameCntx and read by FunPubValidateEntireFormula. A SameCntx rule appears
        /// here once for each matching fact.
        /// </summary>
        public List<ClsFormulaProc> lstEntireFormulaList = new List<ClsFormulaProc>();
        /// <summary>
        /// One entry per evaluated rule, in the order of lstEntireFormulaList.
        /// FunPubBlWriteFormulaLog writes only the entries whose status is false.
        /// </summary>
        public List<ClsFormulaLog> lstEntireFormulaLogList = new List<ClsFormulaLog>();

        /// <summary>
        /// Builds one ClsFormulaProc per Rule element, in document order, from the FormulaId,
        /// FormulaType and FormulaDesc attributes. A Rule that lacks any of these attributes makes
        /// .Value throw a NullReferenceException while the loop runs.
        /// </summary>
        private List<ClsFormulaProc> FunPriGetFormulaType(string StrFormulaFile)
        {
            List<ClsFormulaProc> lstFormulaProc = new List<ClsFormulaProc>();
            XDocument xDoc = XDocument.Load(StrFormulaFile);
            //seggregating rules id,tye,description
            var lstEachRule = from c in xDoc.Elements("Formula").Elements("Rule")
                              select new
                              {
                                  Rule = c.Attribute("FormulaId").Value,
                                  Type = c.Attribute("FormulaType").Value,
                                  Description = c.Attribute("FormulaDesc").Value
                              };
            //creating list of formula proc class and inserting rule id,type,description from file
            ClsFormulaProc objClsFormulaProc;
            foreach (var item in lstEachRule)
            {
                objClsFormulaProc = new ClsFormulaProc();
                objClsFormulaProc.PropPubStrRuleID = item.Rule.ToString();
                objClsFormulaProc.PropPubStrType = item.Type.ToString();
                objClsFormulaProc.PropPubLstClsFormulaDescr = item.Description.ToString();
                lstFormulaProc.Add(objClsFormulaProc);
            }
            return lstFormulaProc;
        }

        /// <summary>
        /// new validator funtion 
        /// </summary>
        /// <param name="StrInstancePath"></param>
        /// <param name="StrFormulaFile1"></param>
        /// <param name="TaxnomyPath"></param>
        /// <returns></returns>
        public ClsFormulaStatus FunPubBlvalFormulasNew(string StrInstancePath, string StrFormulaFile1, string TaxnomyPath)
        {
            try
            {
                // StrFormulaFile1 is a folder, and only the first path GetFiles returns is read.
                // An empty folder throws here, which ends as a false status.
                string[] filePaths = Directory.GetFiles(StrFormulaFile1);
                string StrFormulaFile = filePaths[0];
                XDocument xDoc = XDocument.Load(StrFormulaFile);
                List<ClsFormulaProc> lstNumberOfFormulas = FunPriGetFormulaType(StrFormulaFile);


                // Yields one group of cntx elements per Rule, in the same document order as
                // lstNumberOfFormulas, so the index below pairs each group with its rule.
                var lstFormulaContexts = from c in xDoc.Elements("Formula").Elements("Rule")
                                         select c.Elements("cntx");
                //fetching and inserting contextref,primary element,dimensiondomain and value in formula xml
                int index = 0;
                foreach (var list in lstFormulaContexts)
                {
                    List<ClsFormulaComponent> lstFormulaComp = new List<ClsFormulaComponent>();
                    ClsFormulaProc objClsFormulaProc = new ClsFormulaProc();
                    foreach (var item in list)
                    {
                        ClsFormulaComponent objClsFormulaComponent = new ClsFormulaComponent();
                        // Id, PrimaryElement, DimDom, Pre and Value must all be present, or .Value
                        // throws. Id is the placeholder text that FunPubGetValues later replaces
                        // in the rule description.
                        objClsFormulaComponent.PropPubStrId = item.Attribute("Id").Value;
                        objClsFormulaComponent.PropPubStrPrimaryElement = item.Attribute("PrimaryElement").Value;
                        string strDimDom = item.Attribute("DimDom").Value;
                        // DimDom holds dimension names joined by '|'. "A|B" becomes ["A","B"], "A"
                        // becomes ["A"], and an empty value becomes an empty list, so later loops
                        // can always iterate it.
                        if (strDimDom.Contains('|'))
                        {
                            objClsFormulaComponent.PropPubStrDimDom = strDimDom.Split('|').ToList();
                        }
                        else if (strDimDom != "")
                        {
                            objClsFormulaComponent.PropPubStrDimDom = new List<string> { strDimDom };
                        }
                        else
                        {
                            objClsFormulaComponent.PropPubStrDimDom = new List<string>();
                        }
                        objClsFormulaComponent.PropPubStrPre = item.Attribute("Pre").Value;
                        objClsFormulaComponent.PropPubStrFormulaValue = item.Attribute("Value").Value;
                        lstFormulaComp.Add(objClsFormulaComponent);
                    }
                    lstNumberOfFormulas[index].PropPubLstClsFormulaComponent = lstFormulaComp;
                    index++;
                }

                //getting instance values with period
                List<ClsRenderingVELDALIX> lstInstanceValue = FunPubLstReadInstanceDoc(StrInstancePath);
                // The plain list keeps only the letter-only dimension names of each context. The
                // period list also adds a context prefix as the last dimension. Boolean rules use
                // the first list and SameCntx rules use the second.
                List<ClsRenderingVELDALIX> lstInstanceValueWithperiod = FunPubLstReadInstanceDocWithPeriod(StrInstancePath);


                //validator function
                FunPubBlFormulaValidator(lstNumberOfFormulas, lstInstanceValue, lstInstanceValueWithperiod);
                //calling function to perform airthmetic operation after calculating its block value
                FunPubValidateEntireFormula(TaxnomyPath);
                // Runs after the validator and FunPubValidateEntireFormula have filled both lists.
                // The returned log path becomes the success description.
                string StrInstancePath18 = FunPubBlWriteFormulaLog(StrInstancePath);
                return new ClsFormulaStatus { PropPubBlStatus = true, PropPubStrDescription = StrInstancePath18 };
            }
            catch (Exception exce)
            {
                // Any failure, including those rethrown by the helpers, is reported only through
                // its message with a false status instead of propagating.
                return new ClsFormulaStatus { PropPubBlStatus = false, PropPubStrDescription = exce.Message };
            }
        }

        /// <summary>
        /// Writes the log next to the instance by prefixing its file name, so C:\data\inst.xml
        /// gives C:\data\Formula_Log_inst.xml. The path must contain a backslash: with none, pos is
        /// -1 and Substring(0, -1) throws.
        /// </summary>
        private string FunPubBlWriteFormulaLog(string StrInstancePath)
        {
            int pos = StrInstancePath.LastIndexOf("\\");
            string Str = StrInstancePath.Substring(pos + 1);
            string StrFilePath = StrInstancePath.Substring(0, pos) + "\\Formula_Log_" + Str;
            TextWriter txtFacts = new StreamWriter(StrFilePath);
            StringBuilder StrBuilder = new StringBuilder();
            StrBuilder.Append("<FormulaLog>");
            StrBuilder.AppendLine();
            for (int i = 0; i < lstEntireFormulaLogList.Count; i++)
            {
                // Only failed rules are logged. String fields go through SecurityElement.Escape so
                // quotes and angle brackets stay valid inside the XML attributes, while the bool
                // status prints as False.
                if (lstEntireFormulaLogList[i].PropBlStrStatus == false)
                {
                    StrBuilder.Append("<Log FormulaId=\"" + System.Security.SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrRuleID) + "\" FormulaStatus=\"" + lstEntireFormulaLogList[i].PropBlStrStatus +
                                        "\" ErrorDesc=\"" + System.Security.SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrErrorDesc) + "\"  FormulaType=\"" + System.Security.SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrType) +
                                        "\" FormulaDesc=\"" + System.Security.SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrFormula) + "\" FormulaDescWithValue=\"" + System.Security.SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrFormulaWithValue) + "\"  />");
                    StrBuilder.AppendLine();
                }
            }
            StrBuilder.Append("</FormulaLog>");
            txtFacts.WriteLine(StrBuilder);
            txtFacts.Flush();
            txtFacts.Close();
            return StrFilePath;
        }

        /// <summary>
        /// Routes each rule by the part of FormulaType before any '|', so "SameCntx|x" is handled
        /// as "SameCntx". Boolean rules keep the DimDom read from the formula file. Types other
        /// than Boolean and SameCntx are skipped, so they never reach evaluation or the log.
        /// </summary>
        private void FunPubBlFormulaValidator(List<ClsFormulaProc> lstNumberOfFormulas, List<ClsRenderingVELDALIX> lstInstanceValue, List<ClsRenderingVELDALIX> lstInstanceValueWithperiod)
        {
            for (int index = 0; index < lstNumberOfFormulas.Count; index++)
            {
                string StrFormulaType = lstNumberOfFormulas[index].PropPubStrType;
                if (StrFormulaType.Contains('|'))
                {
                    StrFormulaType = StrFormulaType.Split('|')[0];
                }
                switch (StrFormulaType)
                {
                    case "Boolean":
                        FunPubBLFormulaAirthmatic(lstNumberOfFormulas[index], lstInstanceValue);
                        break;
                    case "SameCntx":
                        FunPubBLFormulaSameCntx(lstNumberOfFormulas[index], lstInstanceValueWithperiod);
                        break;
                    default:
                        break;
                }
            }
           

        }
        /// <summary>
        /// This function evaluates every prepared formula and builds its log entry with taxonomy labels
        /// </summary>
        /// <param name="TaxnomyPath"></param>
        private void FunPubValidateEntireFormula(string TaxnomyPath)
        {
            try
            {

                TaxonomyManaging ObjectTaxonomyManaging = new TaxonomyLoader.TaxonomyManaging();
                TaxonomyLoading objectLoadTaxonomy = new TaxonomyLoading(null, null, null);
                // The taxonomy is loaded once per run, before any href or label lookup through
                // ObjectTaxonomyManaging below.
                objectLoadTaxonomy.LoadEntireTaxonomy(TaxnomyPath, true, true);

                // A single Excel instance evaluates every formula of the run.
                Application ObjectValidator = new ApplicationClass();
                try
                {
                ClsFormulaLog obCls;
                foreach (ClsFormulaProc objectEntireFormula in lstEntireFormulaList)
                {
                    obCls = new ClsFormulaLog();
                    // Rule descriptions write string literals in single quotes, but Evaluate needs
                    // double quotes. The logged copy is turned back to single quotes further down.
                    objectEntireFormula.PropPubStrEquation = objectEntireFormula.PropPubStrEquation.Replace("'", "\"");
                    string modifiedMessage = "";
                    string message;
                    // The result is compared as text. "True" or "Success" passes and "Fail" fails.
                    // A result containing '#' is treated as a component placeholder. Any other
                    // text leaves the status as ClsFormulaLog starts it and is logged unchanged.
                    message = ObjectValidator.Evaluate(objectEntireFormula.PropPubStrEquation).ToString();
                    if (message == "Fail")
                    {
                        obCls.PropBlStrStatus = false;
                    }
                    if (message == "True" || message == "Success")
                    {
                        obCls.PropBlStrStatus = true;
                    }
                    else if (message.Contains('#'))
                    {
                        // Component ids use '$' where the result shows '#', so "#A1" becomes "$A1"
                        // to find the component. If none matches, the null component makes the
                        // label lookup throw, and the whole run ends with a false status.
                        message = message.Replace('#', '$');
                        obCls.PropBlStrStatus = false;
                        ClsFormulaComponent objClsFormulaComponent = objectEntireFormula.PropPubLstClsFormulaComponent.Where(p => p.PropPubStrId == message).FirstOrDefault();
                        // Element ids are looked up with the "in-veldalix-rep_" prefix added.
                        String primaryElement = ObjectTaxonomyManaging.GetHrefById("in-veldalix-rep_" + objClsFormulaComponent.PropPubStrPrimaryElement);
                        string label = ObjectTaxonomyManaging.GetLabelValue(primaryElement, "http://www.xbrl.org/2003/role/label");
                        String completeLabel = "";
                        // Joins the labels of all dimension members with no separator. The final
                        // message reads like "Label|DimLabels is missing".
                        for (int index = 0; index < objClsFormulaComponent.PropPubStrDimDom.Count; index++)
                        {
                            if (index == objClsFormulaComponent.PropPubStrDimDom.Count - 1)
                            {
                                String dimDom = ObjectTaxonomyManaging.GetHrefById("in-veldalix-rep_" + objClsFormulaComponent.PropPubStrDimDom[index]);
                                completeLabel += ObjectTaxonomyManaging.GetLabelValue(dimDom, "http://www.xbrl.org/2003/role/label");
                            }
                            else
                            {
                                String dimDom = ObjectTaxonomyManaging.GetHrefById("in-veldalix-rep_" + objClsFormulaComponent.PropPubStrDimDom[index]);
                                completeLabel = completeLabel + ObjectTaxonomyManaging.GetLabelValue(dimDom, "http://www.xbrl.org/2003/role/label");
                            }

                        }
                        if (completeLabel != "")
                        {
                            message = label + "|" + completeLabel;
                        }
                        else
                        {
                            message = label;
                        }
                        modifiedMessage = message + " is missing";
                    }
                    obCls.PropPubStrFormulaWithValue = objectEntireFormula.PropPubStrEquation.Replace("\"", "'");
                    // The error text is the "is missing" message when a placeholder was found, and
                    // otherwise the raw evaluation result such as "Fail".
                    obCls.PropPubStrErrorDesc = modifiedMessage == "" ? message : modifiedMessage;
                    obCls.PropPubStrRuleID = objectEntireFormula.PropPubStrRuleID;
                    obCls.PropPubStrFormula = objectEntireFormula.PropPubStrEquationDesc;
                    obCls.PropPubStrType = objectEntireFormula.PropPubStrType;                   


                    // Rebuilds a readable formula from the raw rule description by replacing each
                    // component id, in both its '$' and '#' forms, with taxonomy labels. For id
                    // "$A1" with element label L and dimension labels D1 and D2, both "$A1" and
                    // "#A1" become "L|D1~D2". The result replaces the value taken from
                    // PropPubStrEquationDesc above.
                    string s = objectEntireFormula.PropPubLstClsFormulaDescr;

                    foreach (ClsFormulaComponent objectClsFormulacomponent in objectEntireFormula.PropPubLstClsFormulaComponent)
                    {


                        String primaryElement = ObjectTaxonomyManaging.GetHrefById("in-veldalix-rep_" + objectClsFormulacomponent.PropPubStrPrimaryElement);
                        string label = ObjectTaxonomyManaging.GetLabelValue(primaryElement, "http://www.xbrl.org/2003/role/label");
                        String subLabel = "";
                        for (int index = 0; index < objectClsFormulacomponent.PropPubStrDimDom.Count; index++)
                        {
                            if (index == objectClsFormulacomponent.PropPubStrDimDom.Count - 1)
                            {
                                String dimDom = ObjectTaxonomyManaging.GetHrefById("in-veldalix-rep_" + objectClsFormulacomponent.PropPubStrDimDom[index]);
                                // A dimension that GetHrefById leaves unresolved (null) is written
                                // as its raw name instead of a label.
                                if (dimDom != null)
                                {
                                    subLabel += ObjectTaxonomyManaging.GetLabelValue(dimDom, "http://www.xbrl.org/2003/role/label");
                                }
                                else
                                {
                                    subLabel += objectClsFormulacomponent.PropPubStrDimDom[index].ToString();
                                }
                            }
                            else
                            {
                                String dimDom = ObjectTaxonomyManaging.GetHrefById("in-veldalix-rep_" + objectClsFormulacomponent.PropPubStrDimDom[index]);
                                if (dimDom != null)
                                {
                                    subLabel = subLabel + ObjectTaxonomyManaging.GetLabelValue(dimDom, "http://www.xbrl.org/2003/role/label") + "~";
                                }
                                else
                                {
                                    subLabel += objectClsFormulacomponent.PropPubStrDimDom[index].ToString();
                                }
                            }

                        }
                        if (subLabel != "")
                        {
                            s = s.Replace(objectClsFormulacomponent.PropPubStrId, label + "|" + subLabel);
                            string val = objectClsFormulacomponent.PropPubStrId.Replace("$", "#");
                            s = s.Replace(val, label + "|" + subLabel);
                        }
                        else
                        {
                            s = s.Replace(objectClsFormulacomponent.PropPubStrId, label);
                            string val = objectClsFormulacomponent.PropPubStrId.Replace("$", "#");
                            s = s.Replace(val, label);
                        }


                    }


                    obCls.PropPubStrFormula = s;
                    lstEntireFormulaLogList.Add(obCls);
                }
                }
                finally
                {
                    // Quits and releases Excel whether or not evaluation succeeded.
                    ObjectValidator.Quit();
                    Marshal.ReleaseComObject(ObjectValidator);
                }
            }
            catch (Exception exce)
            {
                // Only the message is kept, and FunPubBlvalFormulasNew turns it into a false
                // status.
                throw new Exception(exce.Message);
            }
        }

        /// <summary>
        /// Expands one SameCntx rule into a copy per fact of its first component's primary element.
        /// Each copy gets the id "&lt;rule&gt;.&lt;n&gt;", so rule "R5" yields "R5.1", "R5.2", and
        /// so on. Every component of a copy is given that fact's dimension list, which ends with
        /// the context prefix, so all its components look up facts with the same dimensions and
        /// prefix. A rule with no matching fact adds nothing, and a rule without components throws
        /// at index 0.
        /// </summary>
        private void FunPubBLFormulaSameCntx(ClsFormulaProc ObjectclsFormulaProc, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            try
            {
                List<List<string>> lstUniqueDimension = FunPubGetDistinctDimensionDomain(ObjectclsFormulaProc.PropPubLstClsFormulaComponent[0].PropPubStrPrimaryElement, lstInstanceValue);
                List<ClsFormulaProc> lstNewClsFormulaProc = new List<ClsFormulaProc>();
                int newFormulaId = 1;
                String StrFormulaString = ObjectclsFormulaProc.PropPubStrRuleID;
                // Round-trips the rule through DataContractSerializer using an in-memory buffer,
                // so each ReadObject returns an independent deep copy. ClsFormulaProc
                // must be serializable by that serializer.
                Stream ClsStream = new MemoryStream();
                DataContractSerializer objSerializer = new DataContractSerializer(typeof(ClsFormulaProc));
                objSerializer.WriteObject(ClsStream, ObjectclsFormulaProc);
                byte[] ClsBytes = ((MemoryStream)ClsStream).ToArray();
                ClsStream.Close();
                foreach (List<string> lstDimentionDomain in lstUniqueDimension)
                {
                    ClsFormulaProc objectNewClsFormulaProc = null;
                    ClsStream = new MemoryStream(ClsBytes);
                    DataContractSerializer objSerializer1 = new DataContractSerializer(typeof(ClsFormulaProc));
                    objectNewClsFormulaProc = (ClsFormulaProc)objSerializer1.ReadObject(ClsStream);
                    ClsStream.Close();
                    objectNewClsFormulaProc.PropPubStrRuleID = StrFormulaString + "." + newFormulaId;
                    for (int index = 0; index < objectNewClsFormulaProc.PropPubLstClsFormulaComponent.Count; index++)
                    {
                        // All components of a copy share one list object, the fact's own
                        // PropPubLstDimension, so a change made through one component is seen by
                        // all of them.
                        objectNewClsFormulaProc.PropPubLstClsFormulaComponent[index].PropPubStrDimDom = lstDimentionDomain;
                    }
                    lstNewClsFormulaProc.Add(objectNewClsFormulaProc);
                    newFormulaId++;
                }
                foreach (ClsFormulaProc individualFormula in lstNewClsFormulaProc)
                {
                    ClsFormulaProc obj = new ClsFormulaProc();
                    obj = individualFormula;
                    // Fills the equation and description of the copy in place before it joins
                    // lstEntireFormulaList.
                    FunPubGetValues(ref obj, lstInstanceValue);
                    lstEntireFormulaList.Add(obj);
                }

            }
            catch (Exception exce)
            {
                throw new Exception(exce.Message);
            }
        }
        /// <summary>
        ///  This function is used to get the distinct dimension domain values
        /// </summary>
        /// <param name="StrPrimaryElement"></param>
        /// <param name="lstInstanceValue"></param>
        /// <returns></returns>
        private List<List<string>> FunPubGetDistinctDimensionDomain(string StrPrimaryElement, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            // Returns one dimension list per fact of element StrPrimaryElement, in document order. Repeated lists
            // are not removed, so each one produces its own copy of the rule.
            return lstInstanceValue.Where(c => c.PropPubStrPrimaryElement == StrPrimaryElement).Select(c => c.PropPubLstDimension).ToList();
        }
        /// <summary>
        /// This function is used to perform aithamtic operation on new formula class object
        /// </summary>
        /// <param name="clsFormulaProc"></param>
        /// <param name="lstInstanceValue"></param>
        private void FunPubBLFormulaAirthmatic(ClsFormulaProc clsFormulaProc, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            FunPubGetValues(ref clsFormulaProc, lstInstanceValue);
            lstEntireFormulaList.Add(clsFormulaProc);
        }

        /// <summary>
        /// Builds two strings from the rule description. In the equation, each component id is
        /// replaced by its fact value; in the description, by element and dimension names. With
        /// description "$A1&gt;$B1", $A1 found as 5 and $B1 not found, the equation becomes
        /// 5&gt;"", because a missing fact is written as an empty Excel string. The description
        /// becomes "ElemA|D1~D2&gt;ElemB" when only $A1 has dimensions.
        /// </summary>
        private void FunPubGetValues(ref ClsFormulaProc ObjclsFormulaProc, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            try
            {
                String str = ObjclsFormulaProc.PropPubLstClsFormulaDescr;
                String strDescription = ObjclsFormulaProc.PropPubLstClsFormulaDescr;
                foreach (ClsFormulaComponent objClsFormulaComponent in ObjclsFormulaProc.PropPubLstClsFormulaComponent)
                {
                    string value = FunPubStrGetFactValue(objClsFormulaComponent, lstInstanceValue);

                    if (value != null)
                    {
                        objClsFormulaComponent.PropPubStrValue = value;
                        // The fact text is inserted unquoted, so a non-numeric value appears in
                        // the Excel formula exactly as written.
                        str = str.Replace(objClsFormulaComponent.PropPubStrId, value);
                    }
                    else
                    {
                        str = str.Replace(objClsFormulaComponent.PropPubStrId, "\"\"");
                    }


                    //description part start
                    String completeLabel = "";
                    for (int index = 0; index < objClsFormulaComponent.PropPubStrDimDom.Count; index++)
                    {
                        if (index == objClsFormulaComponent.PropPubStrDimDom.Count - 1)
                        {
                            completeLabel += objClsFormulaComponent.PropPubStrDimDom[index];
                        }
                        else
                        {
                            completeLabel = completeLabel + objClsFormulaComponent.PropPubStrDimDom[index] + "~";
                        }

                    }

                    String val = objClsFormulaComponent.PropPubStrId.Replace('$', '#');

                    if (completeLabel != "")
                    {
                        strDescription = strDescription.Replace(objClsFormulaComponent.PropPubStrId, objClsFormulaComponent.PropPubStrPrimaryElement + "|" + completeLabel);

                    }
                    else
                    {
                        strDescription = strDescription.Replace(objClsFormulaComponent.PropPubStrId, objClsFormulaComponent.PropPubStrPrimaryElement);
                    }

                    //description part ends
                }
                ObjclsFormulaProc.PropPubStrEquation = str;
                ObjclsFormulaProc.PropPubStrEquationDesc = strDescription;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
        }
        /// <summary>
        /// function used to get instance value according to primary element and dimension domains
        /// </summary>
        /// <param name="objClsFormulaComponent"></param>
        /// <param name="lstInstanceValue"></param>
        /// <returns></returns>
        private string FunPubStrGetFactValue(ClsFormulaComponent objClsFormulaComponent, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            // Returns the value of the first fact whose element name equals the component's
            // PrimaryElement and whose dimension list passes EXTENSION.eq against DimDom. Returns
            // null when no fact does.
            String strValue;
            strValue = lstInstanceValue.Where(c => (c.PropPubStrPrimaryElement == objClsFormulaComponent.PropPubStrPrimaryElement
                                                                        && EXTENSION.eq(c.PropPubLstDimension, objClsFormulaComponent.PropPubStrDimDom))).Select(p => p.PropPubStrValue).FirstOrDefault();
            return strValue;

        }

        /// <summary>
        /// This function is to fetch all instance values first
        /// </summary>
        /// <param name="StrInstancePath"></param>
        /// <returns></returns>
        private List<ClsRenderingVELDALIX> FunPubLstReadInstanceDoc(string StrInstancePath)
        {

            try
            {
                // Facts are the root's direct children that carry a contextRef attribute; deeper
                // elements are not read.
                XDocument xDoc = XDocument.Load(StrInstancePath);
                var dtInstance = from p in xDoc.Elements().Elements()
                                 where p.Attribute("contextRef") != null
                                 select p;

                List<ClsRenderingVELDALIX> lstInstanceValue = new List<ClsRenderingVELDALIX>();
                string[] strDimension;
                // dtInstance is a query, so Count, Attributes and ElementAt re-run it on each
                // pass. Each fact has exactly one contextRef, so the same index picks the
                // contextRef and the element of one fact.
                for (int index = 0; index < dtInstance.Count(); index++)
                {
                    ClsRenderingVELDALIX objClsRenderingVELDALIX = new ClsRenderingVELDALIX();
                    List<string> lstDimension = new List<string>();
                    objClsRenderingVELDALIX.PropPubStrContextRef = dtInstance.Attributes("contextRef").ToList()[index].Value;
                    // The contextRef is split on '_'. Segment 1 is kept as the date, and from
                    // segment 2 on only letter-only segments become dimensions. For
                    // "I_P1_Alpha_Beta2_Gamma" the date is "P1" and the dimensions are
                    // ["Alpha","Gamma"]. A contextRef without '_' makes the date lookup throw.
                    strDimension = objClsRenderingVELDALIX.PropPubStrContextRef.Split('_');
                    for (int count = 2; count < strDimension.Length; count++)
                    {
                        if (IsAlphabetic((strDimension[count])))
                        {
                            lstDimension.Add(strDimension[count]);
                        }
                    }
                    objClsRenderingVELDALIX.PropPubStrDate = objClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[1];
                    objClsRenderingVELDALIX.PropPubLstDimension = lstDimension;
                    objClsRenderingVELDALIX.PropPubStrValue = dtInstance.ElementAt(index).Value;
                    objClsRenderingVELDALIX.PropPubStrPrimaryElement = dtInstance.ElementAt(index).Name.LocalName;
                    lstInstanceValue.Add(objClsRenderingVELDALIX);
                }

                return lstInstanceValue;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
        }
        /// <summary>
        /// function used to pick all fact values in instance doc with date fetched according to context
        /// </summary>
        /// <param name="StrInstancePath"></param>
        /// <returns></returns>
        private List<ClsRenderingVELDALIX> FunPubLstReadInstanceDocWithPeriod(string StrInstancePath)
        {
            try
            {
                XDocument xDoc = XDocument.Load(StrInstancePath);
                var dtInstance = from p in xDoc.Elements().Elements()
                                 where p.Attribute("contextRef") != null
                                 select p;



                List<ClsRenderingVELDALIX> lstInstanceValue = new List<ClsRenderingVELDALIX>();
                string[] strDimension;
                for (int index = 0; index < dtInstance.Count(); index++)
                {
                    ClsRenderingVELDALIX objClsRenderingVELDALIX = new ClsRenderingVELDALIX();
                    List<string> lstDimension = new List<string>();
                    string Str = "";
                    objClsRenderingVELDALIX.PropPubStrContextRef = dtInstance.Attributes("contextRef").ToList()[index].Value;
                    strDimension = objClsRenderingVELDALIX.PropPubStrContextRef.Split('_');
                    // Unlike FunPubLstReadInstanceDoc, segment 1 is scanned too. Letter-only
                    // segments become dimensions, and each other segment sets Str to the
                    // contextRef up to the end of that segment, so the last such segment wins.
                    // "I_P1_Alpha_Beta2_Gamma" gives ["Alpha","Gamma","I_P1_Alpha_Beta2"].
                    for (int count = 1; count < strDimension.Length; count++)
                    {
                        if (IsAlphabetic((strDimension[count])))
                        {
                            lstDimension.Add(strDimension[count]);
                        }
                        else
                        {
                            // IndexOf finds the first occurrence of the segment text anywhere in
                            // the contextRef, which need not be this segment's own position.
                            int pos = objClsRenderingVELDALIX.PropPubStrContextRef.IndexOf(strDimension[count]) + strDimension[count].Length;
                            Str = objClsRenderingVELDALIX.PropPubStrContextRef.Substring(0, pos);
                        }
                    }
                    // The prefix is always added last, as an empty string when no segment after
                    // the first has a non-letter. So every list from this method holds one entry
                    // more than its letter-only dimensions.
                    lstDimension.Add(Str);
                    objClsRenderingVELDALIX.PropPubStrDate = objClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[1];
                    objClsRenderingVELDALIX.PropPubLstDimension = lstDimension;
                    objClsRenderingVELDALIX.PropPubStrValue = dtInstance.ElementAt(index).Value;
                    objClsRenderingVELDALIX.PropPubStrPrimaryElement = dtInstance.ElementAt(index).Name.LocalName;
                    lstInstanceValue.Add(objClsRenderingVELDALIX);
                }

                return lstInstanceValue;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// Accepts only ASCII letters, so digits, hyphens and accented letters fail. An empty
        /// segment, as between two adjacent underscores, passes and is kept as an empty dimension.
        /// </summary>
        private bool IsAlphabetic(string strToCheck)
        {
            foreach (char c in strToCheck)
            {
                if (!((c >= 'a' && c <= 'z') ||
                (c >= 'A' && c <= 'Z')))
                    return false;

            }
            return true;
        }
    }
}
