using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BridgeTool.BO;
using System.Windows.Forms;
using TaxonomyLoader;
using System.IO;
using System.Xml.Linq;

namespace BridgeTool.BAL
{
    public class InstanceBL
    {
        public string error;
        public string repdt;
        public string instDoc;
        /// <summary>
        /// Loads the form's whole taxonomy from its schema file in the taxonomy folder, then
        /// returns the elements read with the flag set to true. ReadTaxonomyForDimension does the
        /// same with the flag set to false.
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
        /// Returns the schema locations of the import elements directly under the schema root,
        /// resolved against the folder of the given file. On any exception it logs the error and
        /// returns null rather than an empty list, so callers must check for null.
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
                    // These standard XBRL namespaces do not update strnamespace, so the
                    // schemaLocation lookup below uses the namespace kept from an earlier import.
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
                        // A relative schemaLocation such as "a.xsd" next to "C:\\tax\\f.xsd"
                        // becomes "C:\\tax\\a.xsd".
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
        /// Reads the distinct column/value pairs from the sample file and matches them to the
        /// non-primary field rows whose TagName is in retVal. It returns true on every path that
        /// completes.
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
                            // Only dimension rows ("0") take part. Primary elements are skipped.
                            if (ds.Tables["Element"].Rows[i]["isPrimaryElement"].ToString() == "0")
                            {
                                if (ds.Tables["Element"].Rows[i]["TagName"].ToString() == strElement)
                                {
                                    List<DomList> lstdom = new List<DomList>();
                                    foreach (DomList dom in Doms)
                                    {
                                        // Headers and XMLTag are compared case-insensitively here,
                                        // while ReadFile itself compares headers case-sensitively.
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
        /// Lists the name attribute of every "element" node, at any depth, in the dynamic domain
        /// file. Only element names with no namespace match.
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
        /// Returns each distinct (header, value) pair in the pipe-delimited file, in the order
        /// first seen. The error field is reset first, so a caller reads it only after this call.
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
                    // A first line with no '|' gives one column. That is taken as the wrong source
                    // type, and an empty list is returned with error set.
                    if (headers.Length == 1)
                    {
                        error = "The sample file is not matching with the provider source-type";
                        Dom = new List<DomList>();
                        return Dom;
                    }
                    dm = new DomMapBAL();
                    headers = dm.ValidateAndFilterHeaders(headers, provName, formName);
                    // A header validation message is recorded, but reading still goes on with the
                    // filtered headers.
                    if (dm.errorStr != "")
                    {
                       error = dm.errorStr;
                    }
                    while ((st = tr.ReadLine()) != null)
                    {

                        string[] fileValue = st.Split(seperator);
                        for (int counter = 0; counter < fileValue.Length; counter++)
                        {

                            // Empty cells add nothing. With headers "A|B" and a row "x|", only (A,
                            // x) is kept.
                            if (fileValue[counter] == "")
                                continue;
                            // An empty header marks a column whose values are ignored.
                            if (headers[counter] != "")
                            {
                                Hdr = true;
                                // Linear scan for an exact, case-sensitive match on both header
                                // and value, so each pair appears at most once. The cost grows
                                // with the number of pairs already collected.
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
