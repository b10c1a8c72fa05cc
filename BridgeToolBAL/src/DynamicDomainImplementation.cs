/*
 * Reads repeating values from one column of a supporting Excel sheet, numbers each one so it is
 * unique, records them in a domain-mapping XML file and regenerates an XBRL extension taxonomy for
 * one company: a schema plus definition, label and presentation linkbases. The constructor
 * registers the form and resolves every file path through FolderPath, so it must run before any
 * other member. GetListOfDynamicDomain drives the work. For each mapped sheet it matches
 * field-mapped dimensions against the dynamic-domain list, reads the sheet through OLE DB and
 * collects values. Each sheet's values in DynamicDomainList go to ProcessDynamicDomain. The
 * run-wide UniqueDynamicDomain list goes to WriteTaxonomy and WriteNewTaxonomy, after which the
 * current taxonomy files are copied into the validator folder. Most methods log exceptions through
 * ErrorLog and return null, false or nothing instead of throwing.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using System.Xml.Linq;
using System.Configuration;
using System.IO;
using System.Data.OleDb;
using Microsoft.Win32;
#endregion

namespace BridgeTool.BAL
{
    /// <summary>
    /// An instance holds the resolved paths and the collected value lists for one form, report date
    /// and company. Only DynamicDomainList is ever cleared. UniqueDynamicDomain and
    /// DistinctDynamicDomain only grow, so a second GetListOfDynamicDomain call on the same
    /// instance carries the earlier values forward.
    /// </summary>
    public class DynamicDomainImplementation
    {

        /// <summary>
        /// Location of the dynamic-domain XML read by GetDimensionList: the DynamicDomainPath app
        /// setting resolved against the application base directory. Path.Combine returns the
        /// setting unchanged when it is already rooted.
        /// </summary>
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationSettings.AppSettings["DynamicDomainPath"]);
        /// <summary>
        /// The paths below are filled once by the constructor from FolderPath.getPath, keyed by
        /// form name. Xsdpath is set later by WriteTaxonomy.
        /// </summary>
        string FieldMappedPath = "";
        string ProviderPath = "";
        /// <summary>
        /// Path of the supporting workbook. It stays empty when the form has no EXCEL-REPORT
        /// provider; the File.Exists check in GetListOfDynamicDomain then skips all sheet reading.
        /// </summary>
        string ExcelFilePath = "";
        string ExcelMapping = "";
        string DomainMappedpath = "";
        string OldTaxonomyPath = "";
        string Xsdpath = "";
        /// <summary>
        /// Holds the last GetDimensionList result. GetDimensionListForSheet declares its own local
        /// of the same name, so it never touches this field.
        /// </summary>
        List<string> xeleList = new List<string>();
        /// <summary>
        /// Dimensions of the current sheet's text provider, replaced on every sheet iteration.
        /// </summary>
        List<string> DimensionList = new List<string>();
        /// <summary>
        /// Suffixed values for the sheet being processed. It is cleared at the start of every
        /// sheet, so numbering restarts at 1 per sheet and only this sheet's values reach
        /// ProcessDynamicDomain.
        /// </summary>
        List<string> DynamicDomainList = new List<string>();
        /// <summary>
        /// Filled by WriteTaxonomy on the branch that creates a new dated folder. Every incoming
        /// value is appended each time that branch runs.
        /// </summary>
        List<string> DistinctDynamicDomain = new List<string>();
        /// <summary>
        /// Suffixed values collected across all sheets of one run, without repeats. This is the
        /// list written into the taxonomy.
        /// </summary>
        List<string> UniqueDynamicDomain = new List<string>();

        /// <summary>
        /// Method to intialize path of file
        /// </summary>
        /// <param name="FormName"></param>
        /// <param name="ReportDate"></param>
        /// <param name="CompanyName"></param>
        public DynamicDomainImplementation(string FormName, string ReportDate, string CompanyName)
        {
            // Runs before any path is resolved, so the form's entry already exists in the
            // form-details file when the FolderPath lookups happen. AddFormDetails has no handler
            // of its own, so its exceptions propagate out of the constructor.
            AddFormDetails(FormName, CompanyName);
            BridgeTool.BO.FolderPath objfpath = new BridgeTool.BO.FolderPath();
            FieldMappedPath = objfpath.getPath("FieldMapped", FormName);
            ProviderPath = objfpath.getPath("Provider", FormName);
            ExcelMapping = objfpath.getPath("ExcelData", FormName);
            DomainMappedpath = objfpath.getPath("DomainMapped", FormName);
            OldTaxonomyPath = objfpath.getPath("Taxonomy", FormName);
            BridgeTool.BAL.ProviderBAL objprov = new ProviderBAL();
            List<BridgeTool.BAL.ProviderBO> ListProvider = objprov.GetProviderLists(FormName);
            // The user-data folder is joined to ReportDate by plain concatenation, so its value
            // must already end with a separator for the report-date folder to nest under it.
            string spath = objfpath.getPath("UserDataSource", FormName);
            foreach (var item in ListProvider)
            {
                // Only providers whose DataSource is EXCEL-REPORT name the supporting workbook.
                // When several do, the last one in the list wins, because each one overwrites
                // ExcelFilePath.
                if (item.DataSource == "EXCEL-REPORT")
                {
                    // Example: a user-data folder ending in Data\, ReportDate R1 and provider name
                    // Holdings give Data\R1\Holdings.xls.
                    ExcelFilePath = spath + ReportDate + @"\" + item.Name + ".xls";

                    // The .xls name is tried first and the .xlsx name is used when it is missing.
                    // The .xlsx path is kept even if that file does not exist either.
                    if (!File.Exists(ExcelFilePath))
                    {
                        ExcelFilePath = spath + ReportDate + @"\" + item.Name + ".xlsx";
                    }
                }

            }

        }


        /// <summary>
        /// Method to get list of all dimension from dynamic domain xml
        /// </summary>
        /// <returns></returns>

        public List<string> GetDimensionList()
        {
            // Any failure, including an Element without a Name attribute, is logged and becomes a
            // null result. GetListOfDynamicDomain then fails on Count inside its own try block and
            // returns false.
            try
            {
                

                XDocument doc = XDocument.Load(path);
                // Every Element at any depth contributes its Name. Distinct drops repeats while
                // keeping first-seen order, and the result is also stored in the xeleList field.
                xeleList = doc.Descendants("Element").Select(xele => xele.Attribute("Name").Value.ToString()).Distinct().ToList();
                return xeleList;
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
                return null;
            }
        }


        /// <summary>
        /// Method to get list of dynamic domain, XBRL value and XML value from supporting excel
        /// </summary>
        /// <returns></returns>
        public bool GetListOfDynamicDomain(string CompanyName, string FormName,string CompanyURL)
        {
            // Returns true both when the work finishes and when there is nothing to do (no
            // TEXT-PIPE provider or no dynamic dimensions). It returns false only when an
            // exception was logged.
            try
            {
                


                XDocument doc1 = XDocument.Load(ProviderPath);
                // Spaces are stripped before validation because this space-free name becomes the
                // file stem of every taxonomy file and folder. Example: Sample Fund gives
                // SampleFund.xsd.
                CompanyName=CompanyName.Replace(" ", "");
                // Throws ArgumentException for names containing path or invalid file-name
                // characters. The catch below logs it and the method returns false before any file
                // is touched.
                EnsureFileName(CompanyName);
                
                // This list serves only as a gate: the sheet loop runs only when at least one
                // TEXT-PIPE provider exists. A Provider element missing DataSource or Name makes
                // the query throw.
                List<string> ListProvider = doc1.Descendants("Provider").Where(xele => xele.Attribute("DataSource").Value == "TEXT-PIPE").Select(xele => xele.Attribute("Name").Value.ToString()).Distinct().ToList();
              
                List<string> ListDimension = GetDimensionList();

                // Name of all sheets in mapping
                List<string> ListSheetPath = GetSheetName();

              
                // Count on a null list throws, and so does a foreach over a null sheet list. A
                // failed GetDimensionList or GetSheetName therefore ends in the catch, not in the
                // else branch.
                if (ListProvider.Count > 0 && ListDimension.Count > 0)
                {
                    
                    foreach (var sheet in ListSheetPath)
                    {
                        // Clearing per sheet rather than per dimension lets several matching
                        // dimensions of one sheet share one suffix sequence.
                        DynamicDomainList.Clear();
                        // Only the first Cell's textProvider is used for the whole sheet, and a
                        // sheet with no Cell elements throws here.
                        string StrTextProvider = GetTextProvider(sheet)[0].ToString();

                        // get all dimension from fieldmapped
                        DimensionList = GetDimensionListForSheet(StrTextProvider);


                        // now iterate thru all dimensions from  dynamic domain Mapping and fieldmapped if matches
                        foreach (var item in DimensionList)
                        {
                            // Each sheet dimension is compared with each dynamic-domain name. Only
                            // the dynamic-domain side is upper-cased, so a field-mapped XMLTag
                            // matches only when it is stored in upper case.
                            foreach (var item1 in ListDimension)
                            {
                                if (item1.ToUpper().ToString() == item.ToString())
                                {
                                    // get all data from supporting excel
                                    DataSet excelData = new DataSet();
                                    // Without the supporting workbook the dimension is skipped
                                    // silently and no values are collected.
                                    if (File.Exists(ExcelFilePath))
                                    {
                                        // The sheet is read again for every matching dimension.
                                        excelData = GetSupportingExcelData(ExcelFilePath, sheet);

                                        // The excel mapping is loaded again here. The headerrow,
                                        // cols, endsymcol and endsymbol values are all taken from
                                        // the first Cell under the matching Sheet.
                                        XDocument doc2 = XDocument.Load(ExcelMapping);

                                        // get start row number ie 2 from excel mapped file
                                        List<string> headerrow = doc2.Descendants("Sheet").Where(xele3 => xele3.Attribute("Name").Value == sheet).SelectMany(xele1 => xele1.Descendants("Cell"), (xele3, xele1) => xele1.Attribute("headerrow").Value.ToString()).ToList();

                                        // get column list seperated by ',' from excel mapped file
                                        List<string> columns = doc2.Descendants("Sheet").Where(xele3 => xele3.Attribute("Name").Value == sheet).SelectMany(xele1 => xele1.Descendants("Cell"), (xele3, xele1) => xele1.Attribute("cols").Value.ToString()).ToList();
                                        // cols is a comma-separated list of column letters. Only
                                        // its largest column number is kept, and it bounds how
                                        // many columns are searched for the header. Example:
                                        // A,C,AB gives 1, 3 and 28, so column indexes 0 to 27 are
                                        // searched.
                                        string colstr = columns[0].ToString();

                                        // convert column names to integer values and store in a list
                                        List<int> IntList = new List<int>();
                                        foreach (var colName in colstr.Split(','))
                                        {
                                            int col = GetColumnNumber(colName.ToString());
                                            IntList.Add(col);
                                        }

                                        // max integer value of column
                                        int col1 = IntList.Select(xele9 => xele9).Max();

                                        //convert string to int value
                                        int StartRow = Convert.ToInt32(headerrow[0].ToString());
                                        // Converts a 1-based sheet row into a DataTable row index.
                                        // HDR=Yes consumes sheet row 1 as column names, so sheet
                                        // row 2 is index 0. Example: headerrow 5 gives index 3,
                                        // the row holding the captions matched below.
                                        int intOffset1 = StartRow - 2;

                                        // get last row no from excel mapped file
                                        List<string> endsymcol = doc2.Descendants("Sheet").Where(xele2 => xele2.Attribute("Name").Value == sheet).SelectMany(xele2 => xele2.Descendants("Cell"), (xele2, xele4) => xele4.Attribute("endsymcol").Value.ToString()).ToList();
                                        // endsymcol names the column holding the end marker and
                                        // endsymbol gives the marker text. The scan walks rows
                                        // from the header index up to index 1499 and stops at the
                                        // first row whose cell in that column equals the marker.
                                        // If no row matches within that bound, Offset stays 0 and
                                        // no values are read for the dimension.
                                        string endsymbol = endsymcol[0].ToString();

                                        //convert character value to columnnumber
                                        int colnum = GetColumnNumber(endsymbol);
                                        
                                        // get end row value from tags
                                        List<string> endrow = doc2.Descendants("Sheet").Where(xele2 => xele2.Attribute("Name").Value == sheet).SelectMany(xele2 => xele2.Descendants("Cell"), (xele2, xele4) => xele4.Attribute("endsymbol").Value.ToString()).ToList();

                                        //initializing a variable
                                        int Offset = 0;


                                        // search for the end row based on the end symbol; dynamic domain is read only up to that row.
                                        for (int i = intOffset1; i < 1500; i++)
                                        {
                                            // check the value of last column till we get the required row end no. and store in a variable
                                            if (excelData.Tables[0].Rows[i].ItemArray[colnum - 1].ToString() == endrow[0].ToString())
                                            {
                                                Offset = i;
                                                break;
                                            }
                                        }

                                        //---------------------------------------------
                                        //Loop for each column in a row
                                        //Adding columns data to Dynamic XSD combing all column values
                                        List<string> Trows = new List<string>();
                                        // Finds every column whose caption in the header row
                                        // equals the dimension name, ignoring case. If several
                                        // columns share the caption, all of them are read.
                                        for (int j = 0; j < col1; j++)
                                        {
                                            //Comparing the Column Name from form mapping with column name in excel
                                            if (excelData.Tables[0].Rows[intOffset1].ItemArray[j].ToString().ToUpper() == item1.ToUpper())
                                            {
                                                //Iterating the all Values from Rows into a variable
                                                for (int k = intOffset1 + 1; k < Offset; k++)
                                                {

                                                    // Values come from rows strictly between the header
                                                    // row and the end-marker row. Example: header index
                                                    // 3 and the marker at index 10 read indexes 4 to 9.
                                                    string xbrlValue = excelData.Tables[0].Rows[k].ItemArray[j].ToString();
                                                    // The value is cleaned by
                                                    // ExcelMappingBAL.ReplaceXmlChars, and values that
                                                    // end up empty are skipped.
                                                    xbrlValue = ExcelMappingBAL.ReplaceXmlChars(xbrlValue);
                                                    if (xbrlValue != "")
                                                    {
                                                        //Check if the Value in Variable(xbrlValue) already exists in the XSD 
                                                        //--And if not that adding value to XSD file
                                                        if (!DynamicDomainList.Contains(xbrlValue + System.Convert.ToString(1)))
                                                        {
                                                            // Every value is stored with a numeric suffix. The
                                                            // first occurrence on a sheet becomes value1, and a
                                                            // repeat takes the first unused higher suffix.
                                                            // Example: Equity, Debt, Equity, Equity give
                                                            // Equity1, Debt1, Equity2, Equity3.
                                                            DynamicDomainList.Add(xbrlValue + System.Convert.ToString(1));

                                                            // To get a list of DynamicDomain to send to Taxonomy
                                                            if (!UniqueDynamicDomain.Contains(xbrlValue + System.Convert.ToString(1)))
                                                            {
                                                                // UniqueDynamicDomain spans all sheets, so Equity1
                                                                // found on two sheets is listed once for the
                                                                // taxonomy.
                                                                UniqueDynamicDomain.Add(xbrlValue + System.Convert.ToString(1));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // The search starts at 1, which is already taken on
                                                            // this path, so the suffix added here is 2 or
                                                            // higher. The search stops at Offset - 1.
                                                            for (int itr = 1; itr < Offset; itr++)
                                                            {
                                                                if (!DynamicDomainList.Contains(xbrlValue + System.Convert.ToString(itr)))
                                                                {
                                                                    DynamicDomainList.Add(xbrlValue + System.Convert.ToString(itr));

                                                                    // To get a list of DynamicDomain to send to Taxonomy
                                                                    if (!UniqueDynamicDomain.Contains(xbrlValue + System.Convert.ToString(itr)))
                                                                    {
                                                                        UniqueDynamicDomain.Add(xbrlValue + System.Convert.ToString(itr));
                                                                    }

                                                                    // Only one suffixed copy is added per occurrence.
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // update domain mapped file and save
                        if (DynamicDomainList.Count > 0)
                        {
                            // Writes this sheet's values into the Domain entries of its text
                            // provider in the domain-mapped file.
                            ProcessDynamicDomain(StrTextProvider);
                        }

                    }

                    /*update taxonomy*/
                    if (UniqueDynamicDomain.Count > 0)
                    {
                        // Runs once after all sheets, with every value collected in the run.
                        WriteTaxonomy(UniqueDynamicDomain, CompanyName, FormName, CompanyURL);
                    }

                    //retrieve last directory (xbrl/fund/*) from taxonomy path
                    DirectoryInfo di = new DirectoryInfo(OldTaxonomyPath);
                    // Lists all subdirectories at any depth and takes the first entry as the
                    // folder holding the current taxonomy files; an empty result throws and the
                    // method returns false. This runs after WriteTaxonomy, so it sees any folders
                    // that call created or removed.
                    DirectoryInfo[] tdirs = di.GetDirectories("*.*", SearchOption.AllDirectories);

                    // The four files share the company-name stem, matching the names
                    // WriteNewTaxonomy writes.
                    string OldXsdpath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + ".xsd";
                    string OldDefinitionLinkPath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + "-definition.xml";
                    string OldLabelLinkPath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + "-label.xml";
                    string OldPresentationLinkPath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + "-presentation.xml";

                    // Trailing separators are trimmed so the backslash appended below yields
                    // exactly one separator.
                    string PathOfValidate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ValidatorTaxonomies"]).TrimEnd('/', '\\');

                    // delete old validator xsd if anything exists
                    if (File.Exists(PathOfValidate + @"\" + CompanyName + ".xsd"))
                    {
                        // Old copies are removed first because File.Copy without the overwrite
                        // flag throws when the target already exists.
                        File.Delete(PathOfValidate + @"\" + CompanyName + ".xsd");
                    }
                    if (File.Exists(PathOfValidate + @"\" + CompanyName + "-definition.xml"))
                    {
                        File.Delete(PathOfValidate + @"\" + CompanyName + "-definition.xml");
                    }
                    if (File.Exists(PathOfValidate + @"\" + CompanyName + "-label.xml"))
                    {
                        File.Delete(PathOfValidate + @"\" + CompanyName + "-label.xml");
                    }
                    if (File.Exists(PathOfValidate + @"\" + CompanyName + "-presentation.xml"))
                    {
                        File.Delete(PathOfValidate + @"\" + CompanyName + "-presentation.xml");
                    }

                    // copy files to validator taxonomy
                    if (File.Exists(OldXsdpath))
                    {
                        // Only the schema's existence is checked. The three linkbases are expected
                        // beside it, and if one is missing, Copy throws after the schema has
                        // already been copied.
                        File.Copy(OldXsdpath, PathOfValidate + @"\" + CompanyName + ".xsd");
                        File.Copy(OldDefinitionLinkPath, PathOfValidate + @"\" + CompanyName + "-definition.xml");
                        File.Copy(OldLabelLinkPath, PathOfValidate + @"\" + CompanyName + "-label.xml");
                        File.Copy(OldPresentationLinkPath, PathOfValidate + @"\" + CompanyName + "-presentation.xml");
                    }

                    

                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
                return false;
            }
        }


        /// <summary>
        /// Process dynamicdomain for each mapped file
        /// </summary>
        /// <param name="providername"></param>
        public void ProcessDynamicDomain(string providername)
        {
            // Errors are logged and swallowed, so the caller goes on with the next sheet.
            try
            {
                XmlDocument xdoc = new XmlDocument();
                // When the file is missing, it is created holding only an empty Mapped root.
                // XmlTextWriter.Close ends the open element, and the XmlDocument load and save
                // round-trip the new file before XDocument reads it.
                if (!File.Exists(DomainMappedpath))
                {
                    XmlTextWriter newXmlTxtWriter = new XmlTextWriter(DomainMappedpath, Encoding.UTF8);
                    newXmlTxtWriter.Formatting = Formatting.Indented;
                    newXmlTxtWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    newXmlTxtWriter.WriteStartElement("Mapped");
                    newXmlTxtWriter.Close();

                    XmlDocument xd = new XmlDocument();
                    xd.Load(DomainMappedpath);
                    XmlNode node = xd.DocumentElement;
                    xd.Save(DomainMappedpath);
                }

                XDocument doc = XDocument.Load(DomainMappedpath);

                bool IsDuplicated = false;
                // Only Domain elements whose Provider equals the sheet's text provider are
                // updated; if there are none, nothing is added or saved. A Domain without a
                // Provider attribute makes this loop throw.
                foreach (XElement xele in doc.Descendants("Domain").Where(xele => xele.Attribute("Provider").Value == providername))
                {
                    foreach (string DynamicDomain in DynamicDomainList)
                    {
                        // IsDuplicated starts true for each value and is cleared when an Element
                        // with the same TagName already exists. So true means the value is new and
                        // gets appended.
                        IsDuplicated = true;
                        string TagName = "";
                        string XbrlValue = "";
                        string XmlValue = "";

                        // TagName drops spaces plus the characters removed by ReplaceXmlChars,
                        // while XbrlValue keeps its spaces. Example: Govt. Sec (G-Sec)1 gives
                        // TagName GovtSecGSec1 and XbrlValue Govt Sec GSec1. The double-space
                        // Replace below is a single pass that halves runs of spaces, so four
                        // spaces become two.
                        TagName = DynamicDomain;
                        XbrlValue = ReplaceXmlChars(DynamicDomain);// Xbrl Value
                        TagName = DynamicDomain.Replace(" ", ""); // XML Value
                        TagName = ReplaceXmlChars(TagName);  // update xbrl/xml value

                        //reemove multi spaces from url and xbrl value
                        XbrlValue = XbrlValue.Replace("  ", " ");
                        XmlValue = DynamicDomain.Replace("  ", " ");
                        XmlValue = ExcelMappingBAL.ReplaceXmlChars(XmlValue);

                        foreach (XElement ele in xele.Descendants("Element"))
                        {
                            // Existing elements are compared by TagName only, so two values that
                            // clean to the same TagName are stored once.
                            if ((ele.Attribute("TagName").Value) == TagName)
                            {
                                IsDuplicated = false;
                                break;
                            }
                        }
                        if (IsDuplicated)
                        {
                            // New elements are marked isDefault 0 and appended inside the matching
                            // Domain.
                            XElement xEle = XElement.Parse("<Element TagName='" + TagName + "' XBRLValue='" + XbrlValue + "' XMLValue='" + XbrlValue + "' isDefault='" + 0 + "'/>");
                            xele.Add(xEle);
                        }
                    }
                    // The file is saved once per matching Domain element, after all values have
                    // been added to it.
                    doc.Save(DomainMappedpath);
                }
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
            }
        }

        /// <summary>
        /// Method to get all sheet name from excelmapped
        /// </summary>
        /// <returns></returns>

        public List<string> GetSheetName()
        {
            try
            {
                XDocument doc = XDocument.Load(ExcelMapping);
                // Returns distinct sheet names in document order, or null on failure.
                return doc.Descendants("Sheet").Select(xele => xele.Attribute("Name").Value.ToString()).Distinct().ToList();
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
                return null;
            }
        }
        /// <summary>
        /// Method to get all data of supporting excel
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="SheetName"></param>
        /// <returns></returns>
        public DataSet GetSupportingExcelData(string FilePath, string SheetName)
        {
            // ds stays null if the failure happens before the DataSet is created. Otherwise a
            // possibly empty DataSet comes back, and callers that index Tables[0] then fail inside
            // their own handler.
            DataSet ds = null;
            try
            {
                string excelConnectivity = null;
                // Whether this Excel options key exists under the current user picks the provider.
                // ACE, which reads both .xls and .xlsx, is used when the key exists; otherwise
                // Jet, which reads .xls only, is used.
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\12.0\\Excel\\Options\\", true);
                if (key != null)
                {
                    // HDR=Yes turns the first sheet row into column names, and IMEX=1 reads
                    // mixed-type columns as text. This is why row numbers elsewhere subtract 2 and
                    // values are compared as strings.
                    excelConnectivity = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1' ";
                }
                else
                {
                    excelConnectivity = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1' ";
                }

                ds = new DataSet();
                System.Data.OleDb.OleDbConnection oleConnection = new System.Data.OleDb.OleDbConnection(excelConnectivity);
                oleConnection.Open();
                // A closing bracket inside the name is doubled so it stays inside the bracketed
                // identifier. The $ suffix addresses the whole worksheet.
                string safeSheetName = SheetName == null ? null : SheetName.Replace("]", "]]");
                System.Data.OleDb.OleDbCommand oleDbCommand = new System.Data.OleDb.OleDbCommand("SELECT * FROM [" + safeSheetName + "$]", oleConnection);
                System.Data.OleDb.OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(oleDbCommand);
                // Fill places the sheet in Tables[0], the only table callers read.
                dataAdapter.Fill(ds);
                oleConnection.Close();
                return ds;
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
                return ds;
            }
        }

        /// <summary>
        /// Method to convert column name to number
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int GetColumnNumber(string name)
        {
            // Reads the letters from the right as bijective base 26: A=1, Z=26, AA=27. Example: AB
            // gives 2×1 + 1×26 = 28. It expects upper-case letters, and callers subtract 1 to get
            // a zero-based index.
            int number = 0;
            int pow = 1;
            for (int i = name.Length - 1; i >= 0; i--)
            {
                number += (name[i] - 'A' + 1) * pow;
                pow *= 26;
            }
            return number;
        }

        /// <summary>
        /// Method to get TextProvider to which dimension is mapped in excelmapped
        /// </summary>
        /// <returns></returns>
        public List<string> GetTextProvider(string sheet)
        {

            try
            {
                XDocument doc1 = XDocument.Load(ExcelMapping);

                // Returns one entry per Cell under the named Sheet, and the caller uses only the
                // first. A Cell without textProvider makes this fail and return null.
                return doc1.Descendants("Sheet").Where(xele => xele.Attribute("Name").Value == sheet).SelectMany(xele => xele.Descendants("Cell"), (xele, xele3) => xele3.Attribute("textProvider").Value.ToString()).ToList();
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
                return null;
            }
        }

        /// <summary>
        /// Method to get dimension list for provider
        /// </summary>
        /// <param name="Provider"></param>
        /// <returns></returns>
        public List<string> GetDimensionListForSheet(string Provider)
        {
            try
            {
                // This local shadows the xeleList field, which stays unchanged.
                List<string> xeleList = new List<string>();

                XDocument doc = XDocument.Load(FieldMappedPath);

                foreach (XElement xele in doc.Descendants("Field"))
                {
                    if (xele.Attribute("Provider").Value == Provider)
                    {
                        foreach (XElement ele in xele.Descendants("Element"))
                        {
                            // Only non-primary, non-default elements count as dimension
                            // candidates, with both attributes compared to the string 0. XMLTag
                            // values keep their stored case, and duplicates are kept.
                            if (ele.Attribute("isPrimaryElement").Value == "0" && ele.Attribute("isDefault").Value == "0")
                            {
                                xeleList.Add(ele.Attribute("XMLTag").Value.ToString());
                            }
                        }

                    }
                }

                return xeleList;
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
                return null;
            }
        }

        /// <summary>
        /// Method to copy taxonomy XSD,Label,Definition and Relation Files to new directories.
        /// The newly created directory will be moved to taxonomy files
        /// </summary>
        /// <param name="DynamicDomain"></param>
        public void WriteTaxonomy(List<string> DynamicDomain, string CompanyName, string FormName, string CmnyURL)
        {
            // Failures are only logged, and GetListOfDynamicDomain still goes on to copy files
            // into the validator folder.
            try
            {
                string dirname1 = "";
                EnsureFileName(CompanyName);
                BridgeTool.BO.FolderPath objfpath = new BridgeTool.BO.FolderPath();

                //retrieve last directory (xbrl/fund/*) from taxonomy path
                DirectoryInfo di = new DirectoryInfo(OldTaxonomyPath);
                // This is the same recursive listing as the caller's, and its first entry is taken
                // as the current taxonomy folder.
                DirectoryInfo[] tdirs = di.GetDirectories("*.*", SearchOption.AllDirectories);

                // The Xsdpath field records the schema location. Whether that file exists decides
                // between building a fresh dated folder and rewriting the files in place.
                Xsdpath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + ".xsd";
                string DefinitionLinkPath = "";
                string LabelLinkPath = "";
                string PresentationLinkPath = "";

                if (!File.Exists(Xsdpath))
                {
                    // The yyyy-MM-dd date is appended to OldTaxonomyPath by plain concatenation.
                    // AddFormDetails builds SchemaFileLoc with the same date pattern, so both end
                    // in date\CompanyName.xsd when they run on the same day.
                    dirname1 = OldTaxonomyPath + System.DateTime.Now.ToString("yyyy-MM-dd");
                    Xsdpath = dirname1 + @"\" + CompanyName + ".xsd";
                    DefinitionLinkPath = dirname1 + @"\" + CompanyName + "-definition.xml";
                    LabelLinkPath = dirname1 + @"\" + CompanyName + "-label.xml";
                    PresentationLinkPath = dirname1 + @"\" + CompanyName + "-presentation.xml";
                    string TaxonomyDirectory = OldTaxonomyPath + @"\" + tdirs[0].Name;
                    // if directory not exists,create it
                    if (!Directory.Exists(dirname1))
                    {
                        Directory.CreateDirectory(dirname1);
                    }
                    // Values are appended to DistinctDynamicDomain, which keeps entries from
                    // earlier calls on this instance.
                    foreach (string item in DynamicDomain)
                    {
                        DistinctDynamicDomain.Add(item);
                    }

                    // Existing taxonomy files move into CompanyName plus a fixed subfolder under
                    // the new dated folder. The new schema imports its base schema by the relative
                    // path CompanyName/ that subfolder, so this layout must stay in step with
                    // sebiUrl in WriteNewTaxonomy.
                    dirname1 = dirname1 + @"\" + CompanyName + @"\Northwind_MF_Taxonomy_SEBI";
                    if (!Directory.Exists(dirname1))// check whether directory exists or not
                    {
                        Directory.CreateDirectory(dirname1);// create directory if does not exists
                    }
                    string SourcRelDir = dirname1;// target directory for the existing taxonomy files
                    if (Directory.Exists(TaxonomyDirectory))
                    {
                        string[] filesdir = Directory.GetFiles(TaxonomyDirectory);
                        foreach (string item in filesdir)
                        {
                            dirname1 = SourcRelDir;
                            // The last backslash-separated segment is the file name.
                            string[] itemName = item.Split('\\');
                            dirname1 = dirname1 + @"\" + itemName[itemName.Length - 1].ToString();
                            // Copying with overwrite and then deleting acts as a move that
                            // replaces same-named files left by an earlier run on the same day.
                            File.Copy(item, dirname1, true); // if folder exists then copy the taxonomy files inside the taxonomy folder
                            File.Delete(item);
                        }
                    }

                    // write new taxonomy
                    WriteNewTaxonomy(Xsdpath, DefinitionLinkPath, LabelLinkPath, PresentationLinkPath, DistinctDynamicDomain, CompanyName, FormName, CmnyURL);

                    //delete folder if empty
                    string[] filesdirs = Directory.GetFiles(TaxonomyDirectory);
                    // The old folder is removed only once all its files have moved.
                    // Directory.Delete without the recursive flag also needs it to have no
                    // subfolders.
                    if (filesdirs.Length == 0)
                    {
                        Directory.Delete(TaxonomyDirectory);
                    }
                }
                else
                {
                    // call only to write dynamic domain
                    DefinitionLinkPath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + "-definition.xml";
                    LabelLinkPath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + "-label.xml";
                    PresentationLinkPath = OldTaxonomyPath + @"\" + tdirs[0].Name + @"\" + CompanyName + "-presentation.xml";
                    // This branch rewrites the four files in the existing folder. It passes the
                    // UniqueDynamicDomain field rather than the DynamicDomain argument, and the
                    // call in GetListOfDynamicDomain passes that same list.
                    WriteNewTaxonomy(Xsdpath, DefinitionLinkPath, LabelLinkPath, PresentationLinkPath, UniqueDynamicDomain, CompanyName, FormName, CmnyURL);
                }
            }
            catch (Exception ex)
            {
                new BO.ErrorLog().Save(ex);
            }
        }


        /// <summary>
        /// Method to create new taxonomy files
        /// </summary>
        /// <param name="XsdPath"></param>
        /// <param name="DefinitionLinkPath"></param>
        /// <param name="LabelLinkPath"></param>
        /// <param name="PresentationLinkPath"></param>
        public void WriteNewTaxonomy(string XsdPath, string DefinitionLinkPath, string LabelLinkPath, string PresentationLinkPath, List<string> DynamicDomain, string CompanyName, string FormName, string CmnyURL)
        {
            // Builds the four files as text with StringBuilder and writes each one with
            // StreamWriter. Its default UTF-8 encoding agrees with the declaration at the top of
            // each file.
            try
            {
                // Delete existing Taxonomy
                if (File.Exists(XsdPath))
                {
                    // All four files are deleted before any is written, so an exception part way
                    // through leaves the set incomplete; the catch only logs it.
                    File.Delete(XsdPath);
                }
                if (File.Exists(DefinitionLinkPath))
                {
                    File.Delete(DefinitionLinkPath);
                }
                if (File.Exists(PresentationLinkPath))
                {
                    File.Delete(PresentationLinkPath);
                }
                if (File.Exists(LabelLinkPath))
                {
                    File.Delete(LabelLinkPath);
                }

                StringBuilder Xsdsb = new StringBuilder();

                string Head1 = "http://www.w3.org/2001/XMLSchema";
                string Head2 = "http://www.fundhouse.example/xbrl";
                string strform = "qualified";
                string LinkbaseNs = "http://www.xbrl.org/2003/linkbase";
                string RefNs = "http://www.xbrl.org/2006/ref";
                string DimensionsNs = "http://xbrl.org/2005/xbrldt";
                string XlinkNs = "http://www.w3.org/1999/xlink";
                string XbrliNs = "http://www.xbrl.org/2003/instance";
                string SebiNs = "http://www.xbrl.in/sebi/2010-09-30";
                string XsiNs = "http://www.w3.org/2001/XMLSchema-instance";
                string XlNS = "http://www.xbrl.org/2003/XLink";
                // Relative location of the base schema, prefixed with the company name wherever it
                // is used. It resolves against the schema's own folder, which is where
                // WriteTaxonomy moves the earlier files.
                string sebiUrl = "Northwind_MF_Taxonomy_SEBI/sebi-2010-09-30.xsd";


                // Root schema element. The target namespace is Head2, bound to the lic prefix that
                // the element ids below use, and elements are qualified.
                string strSchema = "<xsd:schema targetNamespace='" + Head2 + "' elementFormDefault='" + strform + "' xmlns:xsd='" + Head1 + "' xmlns:lic='" + Head2 + "' xmlns:link='" + LinkbaseNs + "' xmlns:ref='" + RefNs + "' xmlns:xbrldt='" + DimensionsNs + "' xmlns:xl='" + XlNS + "' xmlns:xsi='" + XsiNs + "' xmlns:sebi='" + SebiNs + "' xmlns:xbrli='" + XbrliNs + "' xmlns:xlink='" + XlinkNs + "'>";
                string strAnn = "<xsd:annotation>";
                string strInfo = "<xsd:appinfo>";
                // The three linkbaseRefs name the linkbases by bare file name, so all four files
                // must sit in one folder.
                string stlinkp = "<link:linkbaseRef xlink:type='simple' xlink:href='" + CompanyName + "-presentation.xml' xlink:role='http://www.xbrl.org/2003/role/presentationLinkbaseRef' xlink:arcrole='http://www.w3.org/1999/xlink/properties/linkbase' />";
                string stlinkf = "<link:linkbaseRef xlink:type='simple' xlink:href='" + CompanyName + "-definition.xml' xlink:role='http://www.xbrl.org/2003/role/definitionLinkbaseRef' xlink:arcrole='http://www.w3.org/1999/xlink/properties/linkbase' />";
                string slabelp = "<link:linkbaseRef xlink:type='simple' xlink:href='" + CompanyName + "-label.xml' xlink:role='http://www.xbrl.org/2003/role/labelLinkbaseRef' xlink:arcrole='http://www.w3.org/1999/xlink/properties/linkbase' />";
                string strInfocls = "</xsd:appinfo>";
                string strANncls = "</xsd:annotation>";
                // Imports the XBRL instance schema, which defines stringItemType and the item
                // substitution group used below. The next import brings in the base schema that
                // the locators for SchemeNameDomain point into.
                string strimport = "<xsd:import namespace='" + XbrliNs + "' schemaLocation='http://www.xbrl.org/2003/xbrl-instance-2003-12-31.xsd' />";

                string strimport1 = "<xsd:import namespace='" + SebiNs + "' schemaLocation='" + CompanyName + "/" + sebiUrl + "' />";
                string STRschemaend = "</xsd:schema>";
                string XMLPrefix = "lic";
                string XMLLCN = "<?xml version='1.0' encoding='utf-8'?>";
                string XMLCmnt = "<!-- Generated by Northwind Filing -->";



                Xsdsb.Append(XMLLCN);
                Xsdsb.Append("\n");
                Xsdsb.Append(XMLCmnt);
                Xsdsb.Append("\n");
                Xsdsb.Append(strSchema);
                Xsdsb.Append("\n");
                Xsdsb.Append(strAnn);
                Xsdsb.Append("\n");
                Xsdsb.Append(strInfo);
                Xsdsb.Append("\n");
                Xsdsb.Append(stlinkp);
                Xsdsb.Append("\n");
                Xsdsb.Append(stlinkf);
                Xsdsb.Append("\n");
                Xsdsb.Append(slabelp);
                Xsdsb.Append("\n");
                Xsdsb.Append(strInfocls);
                Xsdsb.Append("\n");
                Xsdsb.Append(strANncls);
                Xsdsb.Append("\n");

                Xsdsb.Append(strimport);
                Xsdsb.Append("\n");
                Xsdsb.Append(strimport1);
                Xsdsb.Append("\n");

                for (int DyDom = 0; DyDom < DynamicDomain.Count; DyDom++)
                {
                    // Each value becomes one abstract element. Its name is the value with spaces
                    // and the ReplaceXmlChars characters removed, and its id is lic_ plus that
                    // name. Example: Debt Fund1 gives name DebtFund1 and id lic_DebtFund1.
                    // Linkbase locators point at that id, so all four files derive ElementId the
                    // same way.
                    string ElementId = DynamicDomain[DyDom].Replace(" ", ""); // Removed Spaces as in Agreed logic
                    ElementId = ReplaceXmlChars(ElementId);
                    string Name = XMLPrefix + "_" + ElementId;
                    Xsdsb.Append("<xsd:element name='" + ElementId + "' id='" + Name + "' type='xbrli:stringItemType' substitutionGroup='xbrli:item' abstract='true' nillable='true' xbrli:periodType='duration' />");
                    Xsdsb.Append("\n");
                }
                Xsdsb.Append(STRschemaend);
                TextWriter xsdtxtWritter = new StreamWriter(XsdPath);
                xsdtxtWritter.Write(Xsdsb.ToString());
                xsdtxtWritter.Flush();
                xsdtxtWritter.Close();

                StringBuilder Definitionsb = new StringBuilder();

                // Root shared by all three linkbases. Head1 plus -instance yields the XML Schema
                // instance namespace used for xsi:schemaLocation.
                string DefLinkbase = "<link:linkbase xmlns:xsi='" + Head1 + "-instance' xsi:schemaLocation='" + LinkbaseNs + " http://www.xbrl.org/2003/xbrl-linkbase-2003-12-31.xsd' xmlns:link='" + LinkbaseNs + "' xmlns:xlink='" + XlinkNs + "' xmlns:xbrli='" + XbrliNs + "'>";
                // Declares the role shared by the definition and presentation links; the role is
                // defined in the base schema.
                string RootRoleRef = "<link:roleRef roleURI='" + SebiNs + "/role/HalfYearlyPortfolio' xlink:type='simple' xlink:href='" + CompanyName + "/" + sebiUrl + "#HalfYearlyPortfolio' />";
                string DmnsArc = "<link:arcroleRef arcroleURI='http://xbrl.org/int/dim/arcrole/domain-member' xlink:type='simple' xlink:href='" + DimensionsNs + "-2005.xsd#domain-member' />";

                string Dlink = "<link:definitionLink xlink:type='extended' xlink:role='" + SebiNs + "/role/HalfYearlyPortfolio'>";
                // Locator for the parent domain in the base schema, labelled SchemeNameDomain.
                // Every new element hangs under it.
                string LocScheme = "<link:loc xlink:type='locator' xlink:href='" + CompanyName + "/" + sebiUrl + "#sebi_SchemeNameDomain' xlink:label='SchemeNameDomain' xlink:title='SchemeNameDomain' />";
                string DimensionClosing = "</link:definitionLink>";
                string LinkbaseClosing = "</link:linkbase>";
                Definitionsb.Append(XMLLCN);
                Definitionsb.Append("\n");
                Definitionsb.Append(XMLCmnt);
                Definitionsb.Append("\n");
                Definitionsb.Append(DefLinkbase);
                Definitionsb.Append("\n");
                Definitionsb.Append(RootRoleRef);
                Definitionsb.Append("\n");
                Definitionsb.Append(DmnsArc);
                Definitionsb.Append("\n");
                Definitionsb.Append(Dlink);
                Definitionsb.Append("\n");
                Definitionsb.Append(LocScheme);
                Definitionsb.Append("\n");
                // Order numbers run 1, 2, 3 in list order, so the taxonomy keeps the order in
                // which values were collected.
                double Priority = 1;
                for (int DyDom = 0; DyDom < DynamicDomain.Count; DyDom++)
                {
                    string ElementId = DynamicDomain[DyDom].Replace(" ", ""); //Removed Spaces as Agreed logic
                    ElementId = ReplaceXmlChars(ElementId);
                    // Each arc's to value equals the label of the locator written just before it,
                    // which ties the arc to the new element.
                    Definitionsb.Append("<link:loc xlink:type='locator' xlink:href='" + CompanyName + ".xsd#" + XMLPrefix + "_" + ElementId + "' xlink:label='" + ElementId + "' xlink:title='" + ElementId + "' />");
                    Definitionsb.Append("\n");
                    Definitionsb.Append("<link:definitionArc xlink:type='arc' xlink:arcrole='http://xbrl.org/int/dim/arcrole/domain-member' xlink:from='SchemeNameDomain' xlink:to='" + ElementId + "' xlink:title='definition: SchemeNameDomain to " + ElementId + "' order='" + Priority + "' />");
                    Definitionsb.Append("\n");
                    Priority = Priority + 1;
                }
                Definitionsb.Append(DimensionClosing);
                Definitionsb.Append("\n");
                Definitionsb.Append(LinkbaseClosing);

                TextWriter deftxtWritter = new StreamWriter(DefinitionLinkPath);
                deftxtWritter.Write(Definitionsb.ToString());
                deftxtWritter.Flush();
                deftxtWritter.Close();

                StringBuilder Labelsb = new StringBuilder();

                // The label link uses the standard link role, so the label file needs no roleRef.
                string LabelLinkbase = "<link:labelLink xlink:type='extended' xlink:role='http://www.xbrl.org/2003/role/link'>";
                string LabelClosing = "</link:labelLink>";
                Labelsb.Append(XMLLCN);
                Labelsb.Append("\n");
                Labelsb.Append(XMLCmnt);
                Labelsb.Append("\n");
                Labelsb.Append(DefLinkbase);
                Labelsb.Append("\n");
                Labelsb.Append(LabelLinkbase);
                Labelsb.Append("\n");

                for (int DyDom = 0; DyDom < DynamicDomain.Count; DyDom++)
                {
                    string ElementId = DynamicDomain[DyDom].Replace(" ", ""); //Removed Spaces as Agreed logic                   
                    ElementId = ReplaceXmlChars(ElementId);
                    // Label text keeps spaces but drops the ReplaceXmlChars characters. Example:
                    // Debt Fund1 is shown as Debt Fund1, while its resource id is label_DebtFund1.
                    string LabelName = DynamicDomain[DyDom];
                    LabelName = ReplaceXmlChars(LabelName);
                    Labelsb.Append("<link:loc xlink:type='locator' xlink:href='" + CompanyName + ".xsd#" + XMLPrefix + "_" + ElementId + "' xlink:label='" + ElementId + "' xlink:title='" + ElementId + "' />");
                    Labelsb.Append("\n");
                    Labelsb.Append("<link:label xlink:type='resource' xlink:label='label_" + ElementId + "' xlink:role='http://www.xbrl.org/2003/role/label' xlink:title='label_" + ElementId + "' xml:lang='en' id='label_" + ElementId + "'>" + LabelName + "</link:label>");
                    Labelsb.Append("\n");
                    // A concept-label arc links the element's locator to its label resource.
                    Labelsb.Append("<link:labelArc xlink:type='arc' xlink:arcrole='http://www.xbrl.org/2003/arcrole/concept-label' xlink:from='" + ElementId + "' xlink:to='label_" + ElementId + "' xlink:title='label: " + ElementId + " to label_" + ElementId + "' />");
                    Labelsb.Append("\n");
                }
                Labelsb.Append(LabelClosing);
                Labelsb.Append("\n");
                Labelsb.Append(LinkbaseClosing);

                TextWriter labeltxtWritter = new StreamWriter(LabelLinkPath);
                labeltxtWritter.Write(Labelsb);
                labeltxtWritter.Flush();
                labeltxtWritter.Close();


                StringBuilder Presentationsb = new StringBuilder();
                // The presentation link uses the same role as the definition link, declared by the
                // same roleRef.
                string PresLinkbase = "<link:presentationLink xlink:type='extended' xlink:role='" + SebiNs + "/role/HalfYearlyPortfolio'>";
                string PresClosing = " </link:presentationLink>";

                Presentationsb.Append(XMLLCN);
                Presentationsb.Append("\n");
                Presentationsb.Append(XMLCmnt);
                Presentationsb.Append("\n");
                Presentationsb.Append(DefLinkbase);
                Presentationsb.Append("\n");
                Presentationsb.Append(RootRoleRef);
                Presentationsb.Append("\n");
                Presentationsb.Append(PresLinkbase);
                Presentationsb.Append("\n");
                Presentationsb.Append(LocScheme);
                Presentationsb.Append("\n");
                double presentationPriority = 1;
                for (int DyDom = 0; DyDom < DynamicDomain.Count; DyDom++)
                {
                    string ElementId = DynamicDomain[DyDom].Replace(" ", ""); //Removed Spaces as Agreed logic
                    ElementId = ReplaceXmlChars(ElementId);
                    Presentationsb.Append("<link:loc xlink:type='locator' xlink:href='" + CompanyName + ".xsd#" + XMLPrefix + "_" + ElementId + "' xlink:label='" + ElementId + "' xlink:title='" + ElementId + "' />");
                    Presentationsb.Append("\n");
                    // Parent-child arcs place every element under SchemeNameDomain in collected
                    // order.
                    Presentationsb.Append("<link:presentationArc xlink:type='arc' xlink:arcrole='http://www.xbrl.org/2003/arcrole/parent-child' xlink:from='SchemeNameDomain' xlink:to='" + ElementId + "' xlink:title='presentation: SchemeNameDomain to " + ElementId + "' order='" + presentationPriority + "' />");
                    Presentationsb.Append("\n");
                    presentationPriority = presentationPriority + 1;
                }
                Presentationsb.Append(PresClosing);
                Presentationsb.Append("\n");
                Presentationsb.Append(LinkbaseClosing);

                TextWriter prestxtWritter = new StreamWriter(PresentationLinkPath);
                prestxtWritter.Write(Presentationsb);
                prestxtWritter.Flush();
                prestxtWritter.Close();
            }
            catch (Exception Ex)
            {
                new BO.ErrorLog().Save(Ex);
            }
        }

        /// <summary>
        /// Rejects null, the . and .. folder names and any character in
        /// Path.GetInvalidFileNameChars, which includes the directory separators, so the name stays
        /// a single path segment. The exception names CompanyName as its parameter.
        /// </summary>
        private static void EnsureFileName(string name)
        {
            if (name == null || name == "." || name == ".." || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Company name is not a valid file name.", "CompanyName");
            }
        }

        /// <summary>
        /// Replace XML charaters
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        public static string ReplaceXmlChars(string xmlStr)
        {
            // Removes characters and never escapes them. It drops parentheses, hyphen, slash,
            // double quote, period, the five-character text &amp; (a bare & remains) and the en
            // dash. Example: Govt. Sec (G-Sec) becomes Govt Sec GSec. A null input throws.
            xmlStr = xmlStr.Replace("(", String.Empty);
            xmlStr = xmlStr.Replace(")", String.Empty);
            xmlStr = xmlStr.Replace("-", String.Empty);
            xmlStr = xmlStr.Replace("/", String.Empty);
            xmlStr = xmlStr.Replace("\"", String.Empty);
            xmlStr = xmlStr.Replace(".", String.Empty);
            xmlStr = xmlStr.Replace("&amp;", String.Empty);
            xmlStr = xmlStr.Replace("–", String.Empty);
            return xmlStr;
        }

        /// <summary>
        /// Adds a Form entry for FormName to the first FormDetails element of the form-details
        /// file, but only when no Form anywhere in the file already has that Name, then saves. The
        /// inner scan uses doc.Descendants, so it checks the whole document rather than the current
        /// FormDetails. An existing form leaves the file untouched, and a file with no FormDetails
        /// element is never changed.
        /// </summary>
        public static void AddFormDetails(String FormName, String CompanyName)
        {
            BridgeTool.BO.FolderPath objfpath = new BridgeTool.BO.FolderPath();
            XDocument doc = XDocument.Load(objfpath.getPath("FormDetails", FormName));
            bool addForm = true;
            foreach (XElement xele in doc.Descendants("FormDetails"))
            {
                foreach (XElement frmName in doc.Descendants("Form"))
                {
                    if (frmName.Attribute("Name").Value.ToString() == FormName.ToString())
                    {
                        addForm = false;
                        break;
                    }
                }
                if (addForm)
                {
                    // SchemaFileLoc is today's date in yyyy-MM-dd, then the space-free company
                    // name with .xsd. This is the same shape WriteTaxonomy gives a schema in a new
                    // dated folder.
                    string SchemaFileLoc = System.DateTime.Now.ToString("yyyy-MM-dd") + @"\" + CompanyName.Replace(" ", "") + ".xsd";
                    string TaxonomyPrefix = "lic";
                    string SegmentType = "Segment";
                    string Multiplier = "1"; //MF
                    string PeriodType = "HalfYearly";
                    string headerurl = "xmlns:link='http://www.xbrl.org/2003/linkbase' xmlns:xlink='http://www.w3.org/1999/xlink' xmlns:iso4217='http://www.xbrl.org/2003/iso4217' xmlns:xbrldi='http://xbrl.org/2006/xbrldi' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xbrli='http://www.xbrl.org/2003/instance'  xmlns:xbrldt='http://xbrl.org/2005/xbrldt' xmlns:ref='http://www.xbrl.org/2004/ref'";
                    // The two namespace declarations in XbrlPrefix are joined by @ rather than by
                    // a space.
                    string schemaurl = "xmlns:sebi='http://www.xbrl.in/sebi/2010-09-30'@xmlns:lic='http://www.fundhouse.example/xbrl'";
                    string FormId = "7";
                    // FormName and SchemaFileLoc pass through SecurityElement.Escape so that
                    // quotes and markup characters in them don't end the double-quoted attribute
                    // text given to Parse.
                    XElement formele = System.Xml.Linq.XElement.Parse("<Form Id=\"" + FormId + "\" Name=\"" + System.Security.SecurityElement.Escape(FormName) + "\" SchemaFileLoc=\"" + System.Security.SecurityElement.Escape(SchemaFileLoc) + "\" TaxonomyPrefix=\"" + TaxonomyPrefix + "\" SegmentType=\"" + SegmentType + "\" Multiplier=\"" + Multiplier + "\" PeriodType=\"" + PeriodType + "\" FormRoot=\"" + System.Security.SecurityElement.Escape(FormName) + "\" XbrlHeader=\"" + headerurl + "\" XbrlPrefix=\"" + schemaurl + "\"></Form>");
                    xele.Add(formele);
                    doc.Save(objfpath.getPath("FormDetails", FormName));
                    // The break stops after the first FormDetails element receives the form and
                    // the file is saved.
                    break;
                }
            }
        }
        /// <summary>
        /// Appends one Element per string to the first DynamicDomain element of a fixed file and
        /// saves it. No duplicate check is made, so repeated calls add repeated entries. If the
        /// file has no DynamicDomain element, nothing is added or saved.
        /// </summary>
        public static void SaveDynamicElements(List<string> DynamicDomain)
        {
            string path = "C:\\BridgeRepository\\HYR_Portfolio\\Maps\\DynamicDomainList.xml";
            System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(path);
            foreach (XElement xele in doc.Descendants("DynamicDomain"))
            {
                foreach (String str in DynamicDomain)
                {
                    XElement ele = XElement.Parse("<Element Name='" + str + "' />");
                    xele.Add(ele);
                }
                doc.Save(path);
                break;
            }
        }
    }
}
