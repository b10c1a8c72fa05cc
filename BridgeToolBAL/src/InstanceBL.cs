/*
 * Builds the text of an XBRL instance document for one form and reporting date from the files
 * uploaded for that date. CreateInstance sets repdt first, because LoadIntermediate passes it on
 * when it rebuilds the form's Intermediate XML from the date folder. CreateInstance then reads
 * that file's Row elements, loads the taxonomy to map tag names to elements and namespace
 * prefixes, and turns each recognised PrimEle into a fact with a context and, for numeric types, a
 * unit. Contexts and units are deduplicated by id and written ahead of the facts. Results and
 * messages come back through the public fields error, repdt and instDoc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BridgeTool.BO;
using System.Windows.Forms;
using TaxonomyLoader;
using System.IO;
using System.Xml.Linq;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace BridgeTool.BAL
{
    public class InstanceBL
    {
        /// <summary>
        /// Cleared at the start of CreateInstance and ReadFile, so it only describes the latest
        /// failure.
        /// </summary>
        public string error;
        /// <summary>
        /// Reporting date as yyyyMMdd; LoadIntermediate reads it, so it must be set before that
        /// call.
        /// </summary>
        public string repdt;
        /// <summary>
        /// Holds the finished instance text only after CreateInstance returns true.
        /// </summary>
        public string instDoc;

        /// <summary>
        /// Builds the XBRL instance of a form for a reporting date from the data uploaded for that
        /// date. Keys: toDate (dd-MMM-yyyy), companyUrl (entity scheme), companyCode (entity
        /// identifier), companyName, formName, thread (the BackgroundWorker that reports progress).
        /// On true instDoc holds the instance text; on false error says why.
        /// </summary>
        public bool CreateInstance(Hashtable details)
        {
            // The cast gives null if the key is absent or holds another type; ReportProgress
            // tolerates a null worker.
            BackgroundWorker worker = details["thread"] as BackgroundWorker;
            string formName = (string)details["formName"];
            error = "";
            try
            {
                // The month abbreviation is parsed with the current culture, so it must match that
                // culture's names; a parse failure ends in the catch below with its message in
                // error.
                DateTime toDate = DateTime.ParseExact((string)details["toDate"], "dd-MMM-yyyy", CultureInfo.CurrentCulture);
                repdt = toDate.ToString("yyyyMMdd");
                // Stored on FolderPath's static field before any FolderPath path is requested
                // below.
                FolderPath.repDate = repdt;
                ReportProgress(worker, 0, "Reading uploaded data");
                FolderPath fp = new FolderPath();
                if (!LoadIntermediate(fp, formName, toDate))
                    return false;
                // Reads the file that LoadIntermediate has just rebuilt; an empty file means
                // nothing was uploaded for this form.
                List<XElement> rows = XDocument.Load(fp.getPath("Intermediate", formName)).Root.Elements("Row").ToList();
                if (rows.Count == 0)
                {
                    error = "No data present in data-repository for the date " + toDate.ToString("yyyy-MM-dd");
                    return false;
                }

                ReportProgress(worker, 40, "Reading taxonomy");
                FormDetails fd = new FormDetails();
                // The taxonomy folder path is concatenated directly with the file name, so it must
                // end with a separator.
                string schemaPath = fp.getPath("Taxonomy", formName) + fd.GetSchemaFileName(formName);
                Dictionary<string, Element> elements = new Dictionary<string, Element>();
                // Keyed by TagName for a direct lookup per PrimEle; a later element with the same
                // TagName replaces an earlier one. This call also loads the taxonomy that
                // TaxonomyManaging._DTS is read from below.
                foreach (Element el in ReadTaxonomyForPrimEl(formName))
                    elements[el.TagName] = el;
                string targetNs = XDocument.Load(schemaPath).Root.Attribute("targetNamespace").Value;
                string prefix = fd.GetAttribute(formName, "XbrlPrefix");
                // Falls back to the taxonomy's own prefix when the form has no XbrlPrefix set.
                if (prefix == "") prefix = fd.GetTaxonomyPrefix(formName);
                // Each element's prefix is that of its schema's namespace: the form's prefix for
                // the entry schema, ns1, ns2... for the schemas it imports.
                Dictionary<string, string> prefixes = new Dictionary<string, string> { { targetNs, prefix } };
                // Maps each element name to the prefix of the first schema seen declaring it.
                Dictionary<string, string> prefixOf = new Dictionary<string, string>();
                // Schemas without a target namespace are skipped. A namespace gets a prefix only
                // once one of its elements is seen. Example: the entry namespace holds the form
                // prefix at count 1, so the next new namespace gets ns1 and the one after it ns2.
                // The entry namespace keeps the form prefix because it is already a key.
                foreach (XsdSchema xs in TaxonomyManaging._DTS.XsdSchemas.Where(x => !string.IsNullOrEmpty(x.TargetNamespace)))
                    foreach (XsdElement xe in xs.Elements)
                    {
                        if (!prefixes.ContainsKey(xs.TargetNamespace))
                            prefixes.Add(xs.TargetNamespace, "ns" + prefixes.Count);
                        if (!prefixOf.ContainsKey(xe.Name))
                            prefixOf.Add(xe.Name, prefixes[xs.TargetNamespace]);
                    }
                // Names that no loaded schema declares, such as unknown dimensions, default to the
                // form prefix.
                Func<string, string> prefixFor = name => prefixOf.ContainsKey(name) ? prefixOf[name] : prefix;
                // Decides whether explicit members go into the scenario or the segment of each
                // context.
                bool isScenario = fd.GetsegmentType(formName).ToLower() == "scenario";
                // Computed once from the form's multiplier and shared by every numeric fact.
                string decimals = GetDecimals(fd.GetMultiplier(formName));
                // An empty result makes INR units fall back to iso4217:INR when the unit is built.
                string unitMeasure = fd.GetUnits("INR");

                ReportProgress(worker, 60, "Creating contexts, units and facts");
                Dictionary<string, InstanceContext> contexts = new Dictionary<string, InstanceContext>();
                Dictionary<string, InstanceUnit> units = new Dictionary<string, InstanceUnit>();
                List<InstanceElement> facts = new List<InstanceElement>();
                foreach (XElement row in rows)
                {
                    foreach (XElement prim in row.Elements("PrimEle"))
                    {
                        Element el;
                        // A PrimEle whose Tag is not a taxonomy element is dropped without an
                        // error; only an all-dropped result is reported.
                        if (!elements.TryGetValue((string)prim.Attribute("Tag"), out el))
                            continue;
                        // A context is built for every fact and then merged by id, so facts with
                        // the same period, entity and members share one context.
                        InstanceContext ctx = new InstanceContext { EntityScheme = (string)details["companyUrl"], EntityIdentifier = (string)details["companyCode"] };
                        string from = (string)row.Attribute("from"), to = (string)row.Attribute("to");
                        ctx.IsInstant = el.PeriodType == "instant";
                        // The row's to attribute is yyyyMMdd; when it is missing or empty, the
                        // reporting date is used. A row carries empty from/to when its file had
                        // equal from and to parts in LoadIntermediate.
                        ctx.PeriodEndDate = to == null || to == "" ? toDate : DateTime.ParseExact(to, "yyyyMMdd", CultureInfo.InvariantCulture);
                        ctx.InstanceDate = ctx.PeriodEndDate;
                        // Without a from attribute, the start comes from the form's rule for the
                        // period that ends on PeriodEndDate.
                        ctx.PeriodStartDate = from == null || from == "" ? Convert.ToDateTime(fd.GetPeriodStartDate(ctx.PeriodEndDate, formName))
                            : DateTime.ParseExact(from, "yyyyMMdd", CultureInfo.InvariantCulture);
                        // Each ctx child adds one explicit member; both the dimension and the
                        // member get their prefix from their own name.
                        foreach (XElement dim in row.Elements("ctx"))
                            ctx.explicitMembers.Add(new ExplicitMember { DimensionNs = prefixFor((string)dim.Attribute("Dim")), Dimension = (string)dim.Attribute("Dim"),
                                DomainNs = prefixFor((string)dim.Attribute("DomMem")), Domain = (string)dim.Attribute("DomMem"), isScenario = isScenario });
                        // The id that SetID computes is the dedup key, so the first context stored
                        // under an id is the one written.
                        ctx.SetID();
                        if (!contexts.ContainsKey(ctx.Id))
                            contexts.Add(ctx.Id, ctx);

                        // The document is built by string concatenation, so the value is escaped
                        // here, for example "&" becomes "&amp;".
                        InstanceElement fact = new InstanceElement { ElementNs = prefixFor(el.TagName), Element = el.TagName, contextRef = ctx.Id, value = System.Security.SecurityElement.Escape((string)prim.Attribute("Value")) };
                        // Monetary facts use INR, shares facts use shares, other numeric types use
                        // pure, and non-numeric facts get no unit and no decimals.
                        string unitId = el.DataType == "monetaryItemType" ? "INR" : el.DataType == "sharesItemType" ? "shares" : IsNumeric(el.DataType) ? "pure" : null;
                        if (unitId != null)
                        {
                            fact.unitRef = unitId;
                            fact.decimals = decimals;
                            if (!units.ContainsKey(unitId))
                                units.Add(unitId, new InstanceUnit { Id = unitId, Measure = unitId == "INR" ? (unitMeasure == "" ? "iso4217:INR" : unitMeasure) : "xbrli:" + unitId });
                        }
                        facts.Add(fact);
                    }
                }
                if (facts.Count == 0)
                {
                    error = "None of the loaded values is an element of the form's taxonomy";
                    return false;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version='1.0' encoding='UTF-8' ?>").Append(Environment.NewLine);
                sb.Append("<xbrli:xbrl xmlns:xbrli='http://www.xbrl.org/2003/instance' xmlns:link='http://www.xbrl.org/2003/linkbase'")
                  .Append(" xmlns:xlink='http://www.w3.org/1999/xlink' xmlns:xbrldi='http://xbrl.org/2006/xbrldi'")
                  .Append(" xmlns:iso4217='http://www.xbrl.org/2003/iso4217'");
                // Declares every prefix assigned above, including the form prefix and the ns1, ns2
                // prefixes that facts and members may reference.
                foreach (KeyValuePair<string, string> ns in prefixes)
                    sb.Append(" xmlns:").Append(ns.Value).Append("='").Append(ns.Key).Append("'");
                sb.Append(">").Append(Environment.NewLine);
                // Backslashes are turned into the platform separator before the schema path
                // becomes an absolute file URI for the schemaRef href.
                sb.Append("<link:schemaRef xlink:type='simple' xlink:href='").Append(new Uri(Path.GetFullPath(schemaPath.Replace('\\', Path.DirectorySeparatorChar))).AbsoluteUri).Append("' />").Append(Environment.NewLine);
                // Contexts and units are written before the facts that refer to them.
                sb.Append(InstanceContext.GetXML(contexts.Values.ToList()));
                sb.Append(InstanceUnit.GetXML(units.Values.ToList()));
                sb.Append(InstanceElement.GetXML(facts));
                sb.Append("</xbrli:xbrl>");
                instDoc = sb.ToString();
                ReportProgress(worker, 100, "Instance document created");
                // Logged only after the document has been built.
                new UserLog().Save("Instance created for form " + formName + " for date " + repdt, "Instance Activity");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and its message is exposed through error; instDoc keeps
                // its earlier value.
                new ErrorLog().Save(ex);
                error = ex.Message;
                return false;
            }
        }

        private static void ReportProgress(BackgroundWorker worker, int percent, string state)
        {
            // BackgroundWorker.ReportProgress throws when WorkerReportsProgress is false, so
            // progress is sent only when the worker allows it.
            if (worker != null && worker.WorkerReportsProgress)
                worker.ReportProgress(percent, state);
        }

        private static bool IsNumeric(string dataType)
        {
            // Numeric item types that take the pure unit; monetary and shares types are matched
            // before this check.
            return new[] { "decimalItemType", "integerItemType", "pureItemType", "percentItemType", "nonNegativeIntegerItemType",
                "positiveIntegerItemType", "floatItemType", "doubleItemType", "perShareItemType" }.Contains(dataType);
        }

        /// <summary>Values counted in units of 10^i (the form's multiplier) are accurate to -i decimals.</summary>
        private static string GetDecimals(decimal multiplier)
        {
            // Tries exponents from -10 to 9. Example: multiplier 1000 equals 10^3, giving "-3";
            // multiplier 1 gives "0". A multiplier that is no such power yields "INF".
            for (int i = -10; i < 10; i++)
                if ((double)multiplier == Math.Pow(10, i))
                    return (-i).ToString();
            return "INF";
        }

        /// <summary>
        /// Rebuilds the form's Intermediate data from the files uploaded for the date: text and CSV
        /// files (Provider_from_to) in the date folder, and the Excel uploads' Intermediate files in
        /// its subfolders, as the run loader reads them.
        /// </summary>
        private bool LoadIntermediate(FolderPath fp, string formName, DateTime toDate)
        {
            // Bound to the same Intermediate path that CreateInstance reads afterwards.
            Intermediate inter = new Intermediate(fp.getPath("Intermediate", formName));
            // Uploads for a date live in a yyyy-MM-dd folder under the form's DataSource path.
            string dateDir = fp.getPath("DataSource", formName) + toDate.ToString("yyyy-MM-dd");
            if (!Directory.Exists(dateDir))
            {
                error = "No data uploaded for the date " + toDate.ToString("yyyy-MM-dd");
                return false;
            }
            // Cleared before any provider data is appended, so values from an earlier run do not
            // remain in the file.
            if (!inter.resetIntermediateXML())
            {
                error = "The intermediate file could not be reset";
                return false;
            }
            foreach (ProviderBO prov in new ProviderBAL().GetProviderLists(formName))
            {
                if (prov.DataSource == "EXCEL-REPORT")
                {
                    // Excel uploads keep their Intermediate output in subfolders of the date
                    // folder, named ProviderName_*.xml, and are merged with repdt.
                    foreach (string dir in Directory.GetDirectories(dateDir))
                        foreach (string file in Directory.GetFiles(dir, prov.Name + "_*.xml"))
                            if (!inter.setExcelIntermediateXML(prov.Name, formName, file, repdt))
                            {
                                error = "Error in setting intermediate.xml for provider " + prov.Name;
                                return false;
                            }
                }
                else if (prov.DataSource != "DB")
                {
                    // The pattern also matches providers whose names extend this one. Example: for
                    // provider A, file A_B_x_y splits into A, B, x, y, and the first two parts
                    // rejoin as A_B, not A, so the check below skips it.
                    foreach (string file in Directory.GetFiles(dateDir, prov.Name + "_*"))
                    {
                        string[] parts = Path.GetFileNameWithoutExtension(file).Split('_');
                        if (parts.Length < 3 || string.Join("_", parts, 0, parts.Length - 2) != prov.Name)
                            continue;
                        ProviderData data = new ProviderData(prov, formName, file);
                        if (!data.getData(true))
                        {
                            error = "Error in file " + Path.GetFileName(file) + " :" + data.errorStr;
                            return false;
                        }
                        // Equal from and to parts mean the file has no period. Empty strings are
                        // then passed, and CreateInstance fills in the reporting date and the
                        // form's period start.
                        bool noPeriod = parts[parts.Length - 1] == parts[parts.Length - 2];
                        if (!inter.setIntermediateXML(prov.Name, data.dataValue, noPeriod ? "" : parts[parts.Length - 2],
                            noPeriod ? "" : parts[parts.Length - 1], formName, "", false))
                        {
                            error = "Error in setting intermediate.xml for provider " + prov.Name;
                            return false;
                        }
                    }
                }
            }
            // Also true when no files matched; CreateInstance then reports that no data is
            // present.
            return true;
        }
        /// <summary>
        /// Loads the whole taxonomy from the form's entry schema and returns the elements read with
        /// the true flag. CreateInstance reads TaxonomyManaging._DTS right after calling this
        /// method.
        /// </summary>
        private List<Element> ReadTaxonomyForPrimEl(string formName)
        {
            List<Element> lstElement = new List<Element>();
            FolderPath fp = new FolderPath();
            FormDetails fd = new FormDetails();
            string schemaFileName = fd.GetSchemaFileName(formName);
            string taxForm = fp.getPath("Taxonomy", formName);
            string path = taxForm + schemaFileName;
            TaxonomyLoading taxDimmensions = new TaxonomyLoading("", null, null);
            taxDimmensions.LoadEntireTaxonomy(path, true, true);
            GetDimensionPrimaryElements dimPrimElement = new GetDimensionPrimaryElements();
            lstElement = dimPrimElement.ReadTaxonomyForDimensionAndPrimaryElement(true);

            return lstElement;
        }
        /// <summary>
        /// Collects paths to schemas imported by Filepath, relative to its folder and joined with a
        /// backslash. strnamespace keeps the last namespace outside the three standard XBRL ones.
        /// When a standard import is met, the previous value is looked up again. Example: imports
        /// X, instance, Y yield the paths of X, X, Y. Any exception, such as an import without a
        /// namespace attribute, is logged and null is returned.
        /// </summary>
        private List<string> GetImportSchemeElement(string Filepath)
        {
            try
            {
                string Currentpath = Path.GetDirectoryName(Filepath);
                string path = "";
                string strnamespace = "";
                List<string> lstimportfileList = new List<string>();


                XDocument xDoc = XDocument.Load(Filepath);
                List<string> rootElemets = (from xele in xDoc.Root.Elements()
                                            where (xele.Name.LocalName == "import")
                                            select xele.Attribute("namespace").Value).ToList();
                foreach (string ns in rootElemets)
                {
                    if (ns == "http://www.xbrl.org/2003/instance" || ns == "http://xbrl.org/2005/xbrldt" ||
                        ns == "http://www.xbrl.org/2006/ref")
                    {
                    }
                    else
                    {
                        strnamespace = ns;
                    }
                    rootElemets = (from xele in xDoc.Root.Elements()
                                   where (xele.Name.LocalName == "import" && xele.Attribute("namespace").Value == strnamespace)
                                   select xele.Attribute("schemaLocation").Value).ToList();
                    if (rootElemets.Count > 0)
                    {
                        path = rootElemets[0].ToString();
                        path = Currentpath + "\\" + path;
                    }
                    else
                        path = "";
                    if (path != "")
                        lstimportfileList.Add(path);
                }
                return lstimportfileList;
            }
            catch (Exception ex)
            {
                
                ErrorLog objerr = new ErrorLog();
                
                objerr.Save(ex);
                return null;
            }
        }
        /// <summary>
        /// Same load as ReadTaxonomyForPrimEl but reads elements with the false flag.
        /// </summary>
        private List<Element> ReadTaxonomyForDimension(string formName)
        {
            List<Element> lstElement = new List<Element>();
            FolderPath fp = new FolderPath();
            FormDetails fd = new FormDetails();
            string schemaFileName = fd.GetSchemaFileName(formName);
            string taxForm = fp.getPath("Taxonomy", formName);
            string path = taxForm + schemaFileName;
            TaxonomyLoading taxDimmensions = new TaxonomyLoading("", null, null);
            taxDimmensions.LoadEntireTaxonomy(path, true, true);
            GetDimensionPrimaryElements dimPrimElement = new GetDimensionPrimaryElements();
            lstElement = dimPrimElement.ReadTaxonomyForDimensionAndPrimaryElement(false);

            return lstElement;
        }
        /// <summary>
        /// Reads the distinct header/value pairs from the text file. For each name in retVal, it
        /// finds non-primary mapped elements with that TagName and gathers the pairs whose header
        /// equals the element's XMLTag, ignoring case. It returns true in every case that does not
        /// throw.
        /// </summary>
        private bool ProcessDyndomForText(string prName, string formName, List<string> retVal, string FileName)
        {
            Field objfld = new Field(formName);
            DataSet ds = objfld.getFieldMapped(prName, "");

            List<DomList> Doms = ReadFile(FileName, prName, formName);

            if (retVal != null)
            {
                if (retVal.Count > 0)
                {

                    foreach (string strElement in retVal)
                    {
                        for (int i = 0; i < ds.Tables["Element"].Rows.Count; i++)
                        {
                            if (ds.Tables["Element"].Rows[i]["isPrimaryElement"].ToString() == "0")
                            {
                                if (ds.Tables["Element"].Rows[i]["TagName"].ToString() == strElement)
                                {
                                    List<DomList> lstdom = new List<DomList>();
                                    foreach (DomList dom in Doms)
                                    {
                                        if (dom.Hdr.ToUpper() == (ds.Tables["Element"].Rows[i]["XMLTag"].ToString()).ToUpper())
                                        {
                                            lstdom.Add(dom);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }


            return true;
        }

        /// <summary>
        /// Returns the name attribute of every element in the DynamicDomain file; an element
        /// without one raises a NullReferenceException.
        /// </summary>
        private List<string> GetDimensionList()
        {
            FolderPath fp = new FolderPath();

            XDocument xDoc = XDocument.Load(fp.getPath("DynamicDomain", ""));

            List<string> dimList = (from xele in xDoc.Descendants("element")
                                    select xele.Attribute("name").Value).ToList();

            return dimList;
        }


        /// <summary>
        /// Reads a pipe-separated file whose first line holds headers and returns each distinct
        /// header/value pair once. An empty file gives an empty list.
        /// </summary>
        private List<DomList> ReadFile(String fileName, String provName, string formName)
        {
            error = "";
            List<DomList> Dom = new List<DomList>();

            char seperator = '|';
            
            using (TextReader tr = new StreamReader(fileName))
            {
                string st = "";

                String[] headers = null;
                DomMapBAL dm = null;
                DomList mappingObj = null;
                bool Hdr;
                if ((st = tr.ReadLine()) != null)
                {
                    headers = st.Split(seperator);
                    // A single column means the file is not pipe-separated; error is set and an
                    // empty list is returned.
                    if (headers.Length == 1)
                    {
                        error = "The sample file is not matching with the provider source-type";
                        Dom = new List<DomList>();
                        return Dom;
                    }
                    dm = new DomMapBAL();
                    // Headers are validated and filtered against the provider's mapping. Its error
                    // is copied, but reading continues.
                    headers = dm.ValidateAndFilterHeaders(headers, provName, formName);
                    if (dm.errorStr != "")
                    {
                       error = dm.errorStr;
                    }
                    while ((st = tr.ReadLine()) != null)
                    {

                        string[] fileValue = st.Split(seperator);
                        for (int counter = 0; counter < fileValue.Length; counter++)
                        {

                            // Empty values and values under an emptied header are not recorded.
                            if (fileValue[counter] == "")
                                continue;
                            if (headers[counter] != "")
                            {
                                Hdr = true;
                                // Linear search over the pairs collected so far keeps each
                                // header/value pair unique, for example the same value repeated on
                                // many lines is stored once.
                                foreach (DomList strDom in Dom)
                                {
                                    if (strDom.Hdr == headers[counter] && strDom.Val == fileValue[counter])
                                    {
                                        Hdr = false;
                                        break;
                                    }
                                }
                                if (Hdr == true)
                                {
                                    mappingObj = new DomList
                                    {
                                        Hdr = headers[counter],
                                        Val = fileValue[counter]
                                    };
                                    Dom.Add(mappingObj);
                                }
                            }
                        }
                    }
                }


                tr.Close();
            }
            return Dom;
        }

    }
}
