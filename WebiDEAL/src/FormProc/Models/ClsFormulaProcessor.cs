/*
 * Checks the facts of an XML instance document against rules from an XML rule file by turning each
 * rule into a formula that Excel evaluates, then writes one Log element per evaluated formula to
 * Log.xml beside the instance. FunPubBlvalFormulasNew drives the run: it reads the rules and their
 * cntx components, reads the instance facts twice, and dispatches each rule by type to build
 * equations into lstEntireFormulaList. FunPubValidateEntireFormula evaluates those equations into
 * lstEntireFormulaLogList, which FunPubBlWriteFormulaLog writes out. Nothing here clears either
 * list, so a reused instance carries earlier results into later logs.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Text;
using System.Globalization;
using System.Security;
using Application = Microsoft.Office.Interop.Excel.Application;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using XlLineStyle = Microsoft.Office.Interop.Excel.XlLineStyle;
using XlColorIndex = Microsoft.Office.Interop.Excel.XlColorIndex;
using XlBorderWeight = Microsoft.Office.Interop.Excel.XlBorderWeight;
using XlHAlign = Microsoft.Office.Interop.Excel.XlHAlign;
using WebiDEAL.Models;
namespace FormProc.Models
{
    /// <summary>
    /// Keeps the equations and log entries of a run in its two public list fields, so each
    /// validation run should use a fresh instance.
    /// </summary>
    public class ClsFormulaProcessor
    {
        /// <summary>
        /// Builds one ClsFormulaProc per Rule element in document order, holding only its id, type
        /// and description text; the caller later attaches components by position, so this order
        /// must match the cntx query in FunPubBlvalFormulasNew. A Rule lacking FormulaId,
        /// FormulaType or FormulaDesc makes Attribute(...).Value throw, which the caller reports as
        /// a failed status.
        /// </summary>
        private List<ClsFormulaProc> FunPriGetFormulaType(string StrFormulaFile)
        {
            #region Reading XML Using Linq
            List<ClsFormulaProc> lstNumberOfFormulas = new List<ClsFormulaProc>();
            XDocument xDoc = XDocument.Load(StrFormulaFile);
            // Only Rule elements directly under a root named Formula are read; any other root name
            // yields an empty list and an empty log.
            var v = from c in xDoc.Elements("Formula").Elements("Rule")
                    select new
                    {
                        StrRuleID = c.Attribute("FormulaId").Value,
                        StrRuleType = c.Attribute("FormulaType").Value,
                        StrDescription = c.Attribute("FormulaDesc").Value
                    };
            foreach (var u in v)
            {
                ClsFormulaProc objClsFormulaProc = new ClsFormulaProc();
                objClsFormulaProc.PropPubStrRuleID = u.StrRuleID.ToString();
                objClsFormulaProc.PropPubStrType = u.StrRuleType.ToString();
                objClsFormulaProc.PropPubLstClsFormulaDescr = u.StrDescription.ToString();
                lstNumberOfFormulas.Add(objClsFormulaProc);
            }
            return lstNumberOfFormulas;
            #endregion
        }
        /// <summary>
        /// Runs the whole validation and never throws: success returns PropPubBlStatus true with
        /// the log file path, and any exception returns false with only its message. The steps must
        /// stay in this order, because each one fills the list the next one reads.
        /// </summary>
        public ClsFormulaStatus FunPubBlvalFormulasNew(string StrInstancePath, string StrFormulaFile, string TaxnomyPath)
        {
            try
            {
                // The rule file is loaded again here to read the cntx children; the query has the
                // same shape as in FunPriGetFormulaType, so the n-th group of cntx elements
                // belongs to the n-th rule.
                XDocument xDoc = XDocument.Load(StrFormulaFile);
                List<ClsFormulaProc> lstNumberOfFormulas = FunPriGetFormulaType(StrFormulaFile);
                var b = from c in xDoc.Elements("Formula").Elements("Rule")
                        select c.Elements("cntx");
                // Position counter pairing each cntx group with the rule read at the same index.
                int i = 0;
                foreach (var z in b)
                {
                    List<ClsFormulaComponent> lstFormulaComponent = new List<ClsFormulaComponent>();
                    foreach (var x in z)
                    {
                        ClsFormulaComponent objClsFormulaComponent = new ClsFormulaComponent();
                        objClsFormulaComponent.PropPubStrId = x.Attribute("Id").Value;
                        objClsFormulaComponent.PropPubStrPrimaryElement = x.Attribute("PrimaryElement").Value;
                        // DimDom becomes the component's dimension list, for example "Dom|Seg"
                        // gives ["Dom","Seg"], "Dom" gives ["Dom"] and "" gives an empty list; a
                        // trailing bar as in "Dom|" gives ["Dom",""].
                        string DimDomToSplit = x.Attribute("DimDom").Value;
                        if (DimDomToSplit.Contains('|'))
                        {
                            objClsFormulaComponent.PropPubStrDimDom = DimDomToSplit.Split('|').ToList<string>();
                        }
                        else if (DimDomToSplit != "")
                        {
                            objClsFormulaComponent.PropPubStrDimDom = new List<string>() { DimDomToSplit };
                        }
                        else
                        {
                            objClsFormulaComponent.PropPubStrDimDom = new List<string>();
                        }
                        objClsFormulaComponent.PropPubStrPre = x.Attribute("Pre").Value;
                        objClsFormulaComponent.PropPubStrFormulaValue = x.Attribute("Value").Value;
                        lstFormulaComponent.Add(objClsFormulaComponent);
                    }
                    lstNumberOfFormulas[i].PropPubLstClsFormulaComponent = lstFormulaComponent;
                    i++;
                }
                // Boolean rules match facts on dimensions only, while SameCntx rules use the
                // second reading, whose dimension lists also end with the period part of the
                // context id.
                List<ClsRenderingVELDALIX> lstInstanceValue = FunPubLstReadInstanceDoc(StrInstancePath);
                List<ClsRenderingVELDALIX> lstInstanceValueWithperiod = FunPubLstReadInstanceDocWithPeriod(StrInstancePath);
                FunPubBlFormulaValidator(lstNumberOfFormulas, lstInstanceValue, lstInstanceValueWithperiod);
                // The taxonomy path serves only to turn element and dimension names into labels
                // while evaluating and logging.
                FunPubValidateEntireFormula(TaxnomyPath);
                string FormulaLogFile = FunPubBlWriteFormulaLog(StrInstancePath);
                ClsFormulaStatus objClsFormulaStatus = new ClsFormulaStatus();
                objClsFormulaStatus.PropPubBlStatus = true;
                objClsFormulaStatus.PropPubStrDescription = FormulaLogFile;
                return objClsFormulaStatus;
            }
            catch (Exception e)
            {
                // Catches failures from every step, including XML loading, Excel evaluation and
                // writing the log.
                ClsFormulaStatus objClsFormulaStatus = new ClsFormulaStatus();
                objClsFormulaStatus.PropPubBlStatus = false;
                objClsFormulaStatus.PropPubStrDescription = e.Message;
                return objClsFormulaStatus;
            }
        }
        /// <summary>
        /// Places Log.xml in the instance's folder, taking everything before the last backslash, so
        /// C:\data\inst.xml gives C:\data\Log.xml. A path with no backslash makes LastIndexOf
        /// return -1 and Substring throw. StreamWriter replaces any existing Log.xml.
        /// </summary>
        private string FunPubBlWriteFormulaLog(string StrInstancePath)
        {
            int pos = StrInstancePath.LastIndexOf(@"\");
            string LogFileStr = StrInstancePath.Substring(0, pos) + "\\" + "Log.xml";

            TextWriter tw = new StreamWriter(LogFileStr);
            StringBuilder strb = new StringBuilder();
            strb.Append("<FormulaLog>");
            strb.AppendLine();
            for (int i = 0; i < lstEntireFormulaLogList.Count; i++)
            {
                // Each text attribute passes through SecurityElement.Escape so quotes, ampersands
                // and angle brackets in labels or values keep the XML well formed; the status is a
                // bool written as True or False.
                strb.Append("<Log FormulaId=" + '"' + SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrRuleID) + '"' + " FormulaStatus=" + '"' + lstEntireFormulaLogList[i].PropBlStrStatus + '"' + " ErrorDesc=" + '"' + SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrErrorDesc) + '"' + "  FormulaType=" + '"' + SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrType) + '"' + " FormulaDesc=" + '"' + SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrFormula) + '"' + " FormulaDescWithValue=" + '"' + SecurityElement.Escape(lstEntireFormulaLogList[i].PropPubStrFormulaWithValue) + '"' + "  />");
                strb.AppendLine();
            }
            strb.Append("</FormulaLog>");
            tw.WriteLine(strb);
            tw.Flush();
            tw.Close();
            return LogFileStr;
        }
        #region Blvalcounting For both Boolean and SameCntx
        /// <summary>
        /// Picks the handler from the type text before the first bar, so "SameCntx|x" runs as
        /// SameCntx. Rules of any other type get no equation and therefore no log entry.
        /// </summary>
        private void FunPubBlFormulaValidator(List<ClsFormulaProc> lstNumberOfFormulas, List<ClsRenderingVELDALIX> lstInstanceValue, List<ClsRenderingVELDALIX> lstInstanceValueWithperiod)
        {
            for (int i = 0; i < lstNumberOfFormulas.Count; i++)
            {
                string StrRuleType = lstNumberOfFormulas[i].PropPubStrType;
                if (StrRuleType.Contains('|'))
                {
                    StrRuleType = StrRuleType.Split('|')[0];
                }
                switch (StrRuleType)
                {
                    case "Boolean":
                        FunPubBLFormulaAirthmatic(lstNumberOfFormulas[i], lstInstanceValue);
                        break;
                    case "SameCntx":
                        FunPubBLFormulaSameCntx(lstNumberOfFormulas[i], lstInstanceValueWithperiod);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Evaluates every collected equation in one Excel instance and records one ClsFormulaLog
        /// each. An evaluation result of "True" or "Success" passes; a result containing '#' is
        /// taken as the id of a missing component and turned into a "label is missing" message; any
        /// other text is stored as the error description.
        /// </summary>
        private void FunPubValidateEntireFormula(string TaxnomyPath)
        {
            try
            {
                TaxonomyLoader.TaxonomyManaging objTaxonomyManaging = new TaxonomyLoader.TaxonomyManaging();
                TaxonomyLoader.TaxonomyLoading objTaxonomyLoading = new TaxonomyLoader.TaxonomyLoading(null, null, null);
                // The taxonomy is loaded before any GetHrefById or GetLabelValue call below, since
                // all log labels come from it.
                objTaxonomyLoading.LoadEntireTaxonomy(TaxnomyPath, true, true);

                Application xlApp;
                // Excel is started once for all rules; the finally block quits it and releases the
                // COM object even when an evaluation throws, so the Excel process does not outlive
                // the run.
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                try
                {
                foreach (ClsFormulaProc objClsFormulaProc in lstEntireFormulaList)
                {
                    ClsFormulaLog objClsFormulaLog = new ClsFormulaLog();
                    // Single quotes in the equation become double quotes before evaluation, and
                    // the log copy turns them back. Apostrophes inside fact values survive this
                    // because FunPriStrFormulaOperand encodes them as CHAR(39).
                    objClsFormulaProc.PropPubStrEquation = objClsFormulaProc.PropPubStrEquation.Replace("'", '"'.ToString());
                    string ErrorDesc = "";
                    string message = xlApp.Evaluate(objClsFormulaProc.PropPubStrEquation).ToString();
                    // "Fail" matches neither branch of the next if, so its false status stands;
                    // other texts such as "False" leave the status as ClsFormulaLog initialises
                    // it.
                    if (message == "Fail")
                    {
                        objClsFormulaLog.PropBlStrStatus = false;
                    }
                    if (message == "True" || message == "Success")
                    {
                        objClsFormulaLog.PropBlStrStatus = true;
                    }
                    else if (message.Contains('#'))
                    {
                        // Swapping '#' for '$' turns the result back into a component id as
                        // written in the rule file, for example "#c2" becomes "$c2". If no
                        // component has that id, FirstOrDefault gives null, the lookup below
                        // throws and the run fails through the outer catch.
                        message = message.Replace('#', '$');

                        objClsFormulaLog.PropBlStrStatus = false;
                       
                        ClsFormulaComponent ObjectClsFormulaComponent = objClsFormulaProc.PropPubLstClsFormulaComponent.Where(n => n.PropPubStrId == message).FirstOrDefault();

                        // Taxonomy element ids carry the in-veldalix-rep_ prefix, while the rule file
                        // and the instance use bare local names.
                        string StrHref = objTaxonomyManaging.GetHrefById("in-veldalix-rep_" + ObjectClsFormulaComponent.PropPubStrPrimaryElement);
                        
                        // Uses the standard XBRL label role to fetch the element's human-readable
                        // label.
                        string StrLabel = objTaxonomyManaging.GetLabelValue(StrHref, "http://www.xbrl.org/2003/role/label");

                        // Here dimension labels are joined with no separator, so dimensions Dom
                        // and Seg give their two labels run together.
                        string DimDomlabel = "";
                        for (int i = 0; i < ObjectClsFormulaComponent.PropPubStrDimDom.Count; i++)
                        {
                            if (i == ObjectClsFormulaComponent.PropPubStrDimDom.Count - 1)
                            {
                                var dHref = objTaxonomyManaging.GetHrefById("in-veldalix-rep_" + ObjectClsFormulaComponent.PropPubStrDimDom[i]);

                                string DimLabelId = objTaxonomyManaging.GetLabelValue(dHref, "http://www.xbrl.org/2003/role/label");

                                DimDomlabel += DimLabelId;
                            }
                            else
                            {
                                var dHref = objTaxonomyManaging.GetHrefById("in-veldalix-rep_" + ObjectClsFormulaComponent.PropPubStrDimDom[i]);

                                string DimLabelId = objTaxonomyManaging.GetLabelValue(dHref, "http://www.xbrl.org/2003/role/label");

                                DimDomlabel += DimLabelId;
                            }
                        }
                        if (DimDomlabel != "")
                        {
                            message = StrLabel + "|" + DimDomlabel;
                        }
                        else
                        {
                            message = StrLabel;
                        }
                        // For example primary label "Revenue" with dimension label "Domestic"
                        // gives "Revenue|Domestic is missing".
                        ErrorDesc = message + " is missing";

                    }
                    objClsFormulaLog.PropPubStrFormulaWithValue = objClsFormulaProc.PropPubStrEquation.Replace('"'.ToString(), "'");
                    // Without a missing-component message, the raw evaluation text becomes the
                    // error description.
                    objClsFormulaLog.PropPubStrErrorDesc = ErrorDesc == "" ? message : ErrorDesc;
                    objClsFormulaLog.PropPubStrRuleID = objClsFormulaProc.PropPubStrRuleID;
                    objClsFormulaLog.PropPubStrFormula = objClsFormulaProc.PropPubStrEquationDesc;
                    objClsFormulaLog.PropPubStrType = objClsFormulaProc.PropPubStrType;
                    // Rebuilds the description with labels for the log: each component id is
                    // replaced in both its $ form and its # form by the primary label plus, when
                    // dimensions exist, a bar and the dimension labels joined with "~". A
                    // dimension with no taxonomy entry keeps its raw name.
                    var DescWithLabel = objClsFormulaProc.PropPubLstClsFormulaDescr;

                    foreach (var p in objClsFormulaProc.PropPubLstClsFormulaComponent)
                    {
                        string StrHref = objTaxonomyManaging.GetHrefById("in-veldalix-rep_" + p.PropPubStrPrimaryElement);

                        string StrLabel = objTaxonomyManaging.GetLabelValue(StrHref, "http://www.xbrl.org/2003/role/label");

                        string DimDomlabel = "";
                        for (int i = 0; i < p.PropPubStrDimDom.Count; i++)
                        {
                            if (i == p.PropPubStrDimDom.Count - 1)
                            {
                                var dHref = objTaxonomyManaging.GetHrefById("in-veldalix-rep_" + p.PropPubStrDimDom[i]);
                                if (dHref != null)
                                {
                                    string DimLabelId = objTaxonomyManaging.GetLabelValue(dHref, "http://www.xbrl.org/2003/role/label");

                                    DimDomlabel += DimLabelId;
                                }
                                else
                                {
                                    DimDomlabel += p.PropPubStrDimDom[i].ToString();
                                }
                            }
                            else
                            {
                                var dHref = objTaxonomyManaging.GetHrefById("in-veldalix-rep_" + p.PropPubStrDimDom[i]);
                                if (dHref != null)
                                {
                                    string DimLabelId = objTaxonomyManaging.GetLabelValue(dHref, "http://www.xbrl.org/2003/role/label");

                                    DimDomlabel = DimDomlabel + DimLabelId + "~";
                                }
                                else
                                {
                                    DimDomlabel += p.PropPubStrDimDom[i].ToString();
                                }
                            }
                        }
                        if (DimDomlabel != "")
                        {
                            // String.Replace rewrites every occurrence as plain text, so an id
                            // that is a prefix of another id, such as "$c1" inside "$c10", also
                            // rewrites part of the longer one.
                            DescWithLabel = DescWithLabel.Replace(p.PropPubStrId, StrLabel + "|" + DimDomlabel);
                            var p2 = p.PropPubStrId.Replace("$", "#");
                            DescWithLabel = DescWithLabel.Replace(p2, StrLabel + "|" + DimDomlabel);

                        }
                        else
                        {
                            DescWithLabel = DescWithLabel.Replace(p.PropPubStrId, StrLabel);
                            var p2 = p.PropPubStrId.Replace("$", "#");
                            DescWithLabel = DescWithLabel.Replace(p2, StrLabel);
                        }
                    }
                    objClsFormulaLog.PropPubStrFormula = DescWithLabel;
                    lstEntireFormulaLogList.Add(objClsFormulaLog);
                }
                }
                finally
                {
                    xlApp.Quit();
                    Marshal.ReleaseComObject(xlApp);
                }
            }
            catch (Exception e)
            {
                // Only the message is carried on, which is all the caller's catch reports.
                throw (new Exception(e.Message));
            }
        }
        #region Blvalcounting For SameCntx
        /// <summary>
        /// Expands one SameCntx rule into one copy per instance fact of its first component's
        /// primary element, giving every component of a copy that fact's dimension list, period
        /// included. Copies are numbered after the rule id, so rule "R5" with three such facts
        /// yields R5.1, R5.2 and R5.3; with none, the rule produces no equation and no log entry.
        /// </summary>
        private void FunPubBLFormulaSameCntx(ClsFormulaProc ObjectclsFormulaProc, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            try
            {
                // Every matching fact contributes its own list, so facts with equal dimension
                // lists produce repeated copies.
                List<List<string>> lstFilteredDomValue = FunPubGetDistinctDimensionDomain(ObjectclsFormulaProc.PropPubLstClsFormulaComponent[0].PropPubStrPrimaryElement, lstInstanceValue);

                List<ClsFormulaProc> lstNumberOfFormulas = new List<ClsFormulaProc>();
                int FormulaIterator = 1;
                string TempRuleDesc = ObjectclsFormulaProc.PropPubStrRuleID;
                // The rule is serialised once to an in-memory buffer and read back for each
                // dimension set, so each copy gets its own component objects.
                Stream stream = new MemoryStream();
                // Serialising once and deserialising per dimension set gives each copy its own
                // component objects; without this, setting PropPubStrDimDom would change the one
                // shared rule. ClsFormulaProc must therefore stay serialisable by
                // DataContractSerializer.
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(ClsFormulaProc));
                serializer.WriteObject(stream, ObjectclsFormulaProc);
                byte[] RuleBytes = ((MemoryStream)stream).ToArray();
                stream.Close();
                foreach (List<string> StrDimDom in lstFilteredDomValue)
                {
                    ClsFormulaProc ObjClsFormulaProc = null;
                    stream = new MemoryStream(RuleBytes);
                    serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(ClsFormulaProc));
                    ObjClsFormulaProc = (ClsFormulaProc)serializer.ReadObject(stream);
                    stream.Close();
                    ObjClsFormulaProc.PropPubStrRuleID = TempRuleDesc + "." + FormulaIterator;
                    for (int i = 0; i < ObjClsFormulaProc.PropPubLstClsFormulaComponent.Count; i++)
                    { ObjClsFormulaProc.PropPubLstClsFormulaComponent[i].PropPubStrDimDom = StrDimDom; }

                    lstNumberOfFormulas.Add(ObjClsFormulaProc);
                    FormulaIterator++;
                }

                foreach (ClsFormulaProc objClsFormulaProc in lstNumberOfFormulas)
                {
                    ClsFormulaProc tempObjClsFormulaProc = new ClsFormulaProc();


                    tempObjClsFormulaProc = objClsFormulaProc;
                    // Fills the copy's equation and description in place before it joins the list
                    // Excel evaluates.
                    FunPubGetValues(ref tempObjClsFormulaProc, lstInstanceValue);
                    lstEntireFormulaList.Add(tempObjClsFormulaProc);
                }
            }
            catch (Exception e)
            {
                throw (new Exception(e.Message));
            }
        }
        /// <summary>
        /// Returns the dimension list of each fact whose primary element matches, in instance
        /// order, sharing the fact's list objects rather than copying them.
        /// </summary>
        private List<List<string>> FunPubGetDistinctDimensionDomain(string StrPrimaryElement, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            return lstInstanceValue.Where(c => c.PropPubStrPrimaryElement == StrPrimaryElement).Select(c => c.PropPubLstDimension).ToList();
        }
        #endregion
        #region Blvalcounting For Arithmetic
        /// <summary>
        /// A Boolean rule is evaluated once, using the dimensions given in its own cntx elements.
        /// </summary>
        private void FunPubBLFormulaAirthmatic(ClsFormulaProc clsFormulaProc, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            FunPubGetValues(ref clsFormulaProc, lstInstanceValue);
            lstEntireFormulaList.Add(clsFormulaProc);
        }
        /// <summary>
        /// Builds two strings from the rule description: the equation, where each component id
        /// becomes its fact value as an Excel operand, and a readable form, where each id becomes
        /// the primary element plus "|" and the dimensions joined with "~". For example "$a=$b+$c"
        /// with a=100, b=60 and no fact for c gives 100=60+"" for Excel. Ids are replaced as plain
        /// text in component order.
        /// </summary>
        private void FunPubGetValues(ref ClsFormulaProc ObjclsFormulaProc, List<ClsRenderingVELDALIX> lstInstanceValue)
        {

            string str = ObjclsFormulaProc.PropPubLstClsFormulaDescr;
            string DescWithLabel = ObjclsFormulaProc.PropPubLstClsFormulaDescr;
            foreach (ClsFormulaComponent ObjClsFormulaComponent in ObjclsFormulaProc.PropPubLstClsFormulaComponent)
            {
                string Value = FunPubStrGetFactValue(ObjClsFormulaComponent, lstInstanceValue);
                if (Value != null)
                {
                    ObjClsFormulaComponent.PropPubStrValue = Value;
                    str = str.Replace(ObjClsFormulaComponent.PropPubStrId, FunPriStrFormulaOperand(Value));
                }
                else
                {
                    // A component with no matching fact becomes "", an empty Excel string literal,
                    // so the formula still parses.
                    str = str.Replace(ObjClsFormulaComponent.PropPubStrId, @"""""");
                }
                string DimDomId = "";
                for (int i = 0; i < ObjClsFormulaComponent.PropPubStrDimDom.Count; i++)
                {
                    if (i == ObjClsFormulaComponent.PropPubStrDimDom.Count - 1)
                    {
                        DimDomId += ObjClsFormulaComponent.PropPubStrDimDom[i];
                    }
                    else
                    {
                        DimDomId = DimDomId + ObjClsFormulaComponent.PropPubStrDimDom[i] + "~";
                    }
                }

                if (DimDomId != "")
                {
                    DescWithLabel = DescWithLabel.Replace(ObjClsFormulaComponent.PropPubStrId, ObjClsFormulaComponent.PropPubStrPrimaryElement + "|" + DimDomId);
                }
                else
                {
                    DescWithLabel = DescWithLabel.Replace(ObjClsFormulaComponent.PropPubStrId, ObjClsFormulaComponent.PropPubStrPrimaryElement);
                }
            }
            ObjclsFormulaProc.PropPubStrEquation = str;
            ObjclsFormulaProc.PropPubStrEquationDesc = DescWithLabel;
        }
        /// <summary>
        /// Numbers parsed with the invariant culture pass through trimmed, so " 12.5 " gives 12.5,
        /// while "1,000" is not accepted by NumberStyles.Float and becomes text. Text is quoted
        /// with inner double quotes doubled, and apostrophes become CHAR(39) joins wrapped in
        /// parentheses, so O'Neil gives ("O"&amp;CHAR(39)&amp;"Neil").
        /// </summary>
        private static string FunPriStrFormulaOperand(string Value)
        {
            decimal decValue;
            if (decimal.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out decValue))
            {
                return Value.Trim();
            }
            string StrLiteral = "\"" + Value.Replace("\"", "\"\"").Replace("'", "\"&CHAR(39)&\"") + "\"";
            return Value.Contains("'") ? "(" + StrLiteral + ")" : StrLiteral;
        }
        /// <summary>
        /// Returns the value of the first fact whose primary element matches the component and
        /// whose dimension list EXTENSION.eq accepts against the component's, or null when none
        /// does.
        /// </summary>
        private string FunPubStrGetFactValue(ClsFormulaComponent objClsFormulaComponent, List<ClsRenderingVELDALIX> lstInstanceValue)
        {
            var v = from ClsRenderingVELDALIX objClsClsRenderingVELDALIX in lstInstanceValue
                    where objClsClsRenderingVELDALIX.PropPubStrPrimaryElement == objClsFormulaComponent.PropPubStrPrimaryElement
                    && EXTENSION.eq(objClsClsRenderingVELDALIX.PropPubLstDimension, objClsFormulaComponent.PropPubStrDimDom)
                    select (objClsClsRenderingVELDALIX.PropPubStrValue);
            return v.FirstOrDefault();
        }
        #endregion
        /// <summary>
        /// Turns every child of the root element that has a contextRef into a fact. The context id
        /// is split on '_': segment 1 is stored as the date, and later segments made only of ASCII
        /// letters become dimensions, so "ctx_P1_Domestic_Retail" gives date "P1" and dimensions
        /// ["Domestic","Retail"]. An id without '_' makes the [1] index throw.
        /// </summary>
        private List<ClsRenderingVELDALIX> FunPubLstReadInstanceDoc(string StrInstancePath)
        {
            XDocument xInstanceDoc = XDocument.Load(StrInstancePath);
            var v1 = from p in xInstanceDoc.Elements().Elements()
                     where p.Attribute("contextRef") != null
                     select p;
            List<ClsRenderingVELDALIX> lstInstanceValue = new List<ClsRenderingVELDALIX>();
            for (int i = 0; i < v1.Count(); i++)
            {
                ClsRenderingVELDALIX ObjClsRenderingVELDALIX = new ClsRenderingVELDALIX();
                List<string> lstDimension = new List<string>();

                // Both the contextRef list and ElementAt come from the same filtered sequence, so
                // index i refers to the same element in each.
                ObjClsRenderingVELDALIX.PropPubStrContextRef = v1.Attributes("contextRef").ToList()[i].Value;
                for (int j = 2; j < ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_').Length; j++)
                {
                    if (IsAlphabetic(ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[j]) == true)
                    {
                        lstDimension.Add(ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[j]);
                    }
                }
                ObjClsRenderingVELDALIX.PropPubStrDate = ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[1];
                ObjClsRenderingVELDALIX.PropPubLstDimension = lstDimension;
                ObjClsRenderingVELDALIX.PropPubStrValue = v1.ElementAt(i).Value;
                ObjClsRenderingVELDALIX.PropPubStrPrimaryElement = v1.ElementAt(i).Name.LocalName;
                lstInstanceValue.Add(ObjClsRenderingVELDALIX);
            }
            return lstInstanceValue;
        }
        /// <summary>
        /// Like FunPubLstReadInstanceDoc but scanning from segment 1 and appending a period string
        /// as the last dimension. Each non-alphabetic segment sets the period to the context id up
        /// to that segment's end, the last one winning, so "ctx_12_Domestic" gives
        /// ["Domestic","ctx_12"]; with no such segment, "" is appended.
        /// </summary>
        private List<ClsRenderingVELDALIX> FunPubLstReadInstanceDocWithPeriod(string StrInstancePath)
        {
            XDocument xInstanceDoc = XDocument.Load(StrInstancePath);
            var v1 = from p in xInstanceDoc.Elements().Elements()
                     where p.Attribute("contextRef") != null
                     select p;
            List<ClsRenderingVELDALIX> lstInstanceValue = new List<ClsRenderingVELDALIX>();
            for (int i = 0; i < v1.Count(); i++)
            {
                ClsRenderingVELDALIX ObjClsRenderingVELDALIX = new ClsRenderingVELDALIX();
                List<string> lstDimension = new List<string>();
                string PeriodStr = "";
                ObjClsRenderingVELDALIX.PropPubStrContextRef = v1.Attributes("contextRef").ToList()[i].Value;
                for (int j = 1; j < ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_').Length; j++)
                {
                    if (IsAlphabetic(ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[j]) == true)
                    {
                        lstDimension.Add(ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[j]);
                    }
                    else
                    {
                        // IndexOf finds the segment's first occurrence anywhere in the id, so in
                        // "c1_1_X" the segment "1" is found inside "c1" and the period becomes
                        // "c1".
                        PeriodStr = ObjClsRenderingVELDALIX.PropPubStrContextRef.Substring(0, ObjClsRenderingVELDALIX.PropPubStrContextRef.IndexOf(ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[j]) + ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[j].Length);
                    }
                }
                lstDimension.Add(PeriodStr);
                ObjClsRenderingVELDALIX.PropPubStrDate = ObjClsRenderingVELDALIX.PropPubStrContextRef.Split('_')[1];
                ObjClsRenderingVELDALIX.PropPubLstDimension = lstDimension;
                ObjClsRenderingVELDALIX.PropPubStrValue = v1.ElementAt(i).Value;
                ObjClsRenderingVELDALIX.PropPubStrPrimaryElement = v1.ElementAt(i).Name.LocalName;
                lstInstanceValue.Add(ObjClsRenderingVELDALIX);
            }
            return lstInstanceValue;
        }
        /// <summary>
        /// True only when every character is an ASCII letter A to Z or a to z; digits, accented
        /// letters and punctuation give false, and an empty string gives true, so an empty segment
        /// from "__" counts as a dimension.
        /// </summary>
        private bool IsAlphabetic(string strToCheck)
        {
            int charValue;

            for (int i = 0; i < strToCheck.Length; i++)
            {
                // Get the character value
                charValue = (int)(strToCheck[i]);

                if (charValue >= 65 && charValue <= 90 ||
                    charValue >= 97 && charValue <= 122)
                {
                }
                else
                {
                    return (false);
                }
            }

            return (true);
        }
        /// <summary>
        /// Equations built by the type handlers, read by FunPubValidateEntireFormula.
        /// </summary>
        public List<ClsFormulaProc> lstEntireFormulaList = new List<ClsFormulaProc>();
        /// <summary>
        /// Evaluation results in the order they were evaluated, read by FunPubBlWriteFormulaLog.
        /// </summary>
        public List<ClsFormulaLog> lstEntireFormulaLogList = new List<ClsFormulaLog>();
    }
}
