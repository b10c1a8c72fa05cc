/*
 * Reads and writes per-provider mappings of taxonomy elements to XML tags. They are kept as Field
 * elements with Element children in an XML file whose path FolderPath gives for the form.
 * getFieldMapper and getExcelFieldMapped build a starting mapping from the form's taxonomy schema.
 * getFieldMapped loads one provider's entries into the shared dsField DataSet and unescapes
 * form-level tags; setFieldMapped escapes them and writes them back, replacing that provider's old
 * elements. With a non-empty vendor code, both methods move MappedFilepath to a
 * "<provider>_FieldMapped.xml" file and key entries by the vendor code, and later calls on the
 * instance keep that path.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Xml;
using System.Collections.Generic;

namespace BridgeTool.BO
{
    public class Field
    {
        /// <summary>
        /// Holds the message from the last failure in getFieldMapper or
        /// CreateDataSetForFieldMapped, the duplicate list from CheckUniqueFields, or the
        /// missing-file note from DeleteFieldsForProvider.
        /// </summary>
        public string errStr = "";
        /// <summary>
        /// Result DataSet returned by both getFieldMapped overloads; each call clears it first, so
        /// a DataSet returned by an earlier call can be emptied by the next one.
        /// </summary>
        private DataSet dsField = new DataSet();
        string MapperFilepath = "";
        string MappedFilepath = "";
        /// <summary>
        /// Form-level path kept unchanged, so each vendor-code call derives the per-provider file
        /// name from it rather than from an already redirected path.
        /// </summary>
        string FormMappedFilepath = "";

        /// <summary>
        /// Resolves the form's mapped-file path once; the vendor-code branches may later redirect
        /// MappedFilepath, while FormMappedFilepath keeps this value.
        /// </summary>
        public Field(string formName)
        {
            FolderPath folderPath = new FolderPath();
            MappedFilepath = folderPath.getPath("FieldMapped", formName);
            FormMappedFilepath = MappedFilepath;
        }

        DataSet fieldDS
        {
            set { this.dsField = value; }
            get { return this.dsField; }
        }

        /// <summary>
        /// Builds the path from the form's Taxonomy folder and its schema file name, loads that
        /// taxonomy, and returns the form's primary elements; getExcelFieldMapped reads the Element
        /// table of this result.
        /// </summary>
        public DataSet getFieldMapper(string formName)
        {
            try
            {
                errStr = "";
                DataSet dsTempFiled = new DataSet();
                FolderPath folderPath = new FolderPath();
                FormDetails formDetails = new FormDetails();                
                string fileName = formDetails.GetSchemaFileName(formName);
                string toloadPath = folderPath.getPath("Taxonomy", formName);
                string xsd_path = toloadPath + fileName;

                TaxonomyLoader.TaxonomyLoading _obj = new TaxonomyLoader.TaxonomyLoading(
                    "", 
                    null, 
                    null);
              

                // The taxonomy is loaded before GetPrimaryElement is called, and that call
                // receives only the form name, not the loader object.
                _obj.LoadEntireTaxonomy(xsd_path, true, true);
                TaxonomyLoader.GetDimensionPrimaryElements callGotPrimary = new TaxonomyLoader.GetDimensionPrimaryElements();
              

                dsTempFiled = callGotPrimary.GetPrimaryElement(formName);
                return dsTempFiled;
            }
            catch (Exception ex)
            {
                // Failures are logged, the message goes to errStr and the result is null, so
                // callers check for null before using it.
                new ErrorLog().Save(ex);
                errStr = ex.Message;
                return null;
            }
        }
        /// <summary>
        /// Fetch the Mapper.xml 
        /// </summary>
        /// <returns></returns>
        public DataSet getFieldMapped(string providerName, string vendorCode)
        {

            // Clears the shared DataSet, picks the file, then copies every root child whose
            // Provider matches into Field and Element rows linked by a running Field_Id that
            // starts at 0.
            fieldDS.Clear();
            int count = 0;
            DataRow fieldRow = null;
            DataRow elementRow = null;
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                // If the form path ends in "FieldMapped.xml", a provider "P1" reads
                // "P1_FieldMapped.xml" in the same folder, and matching uses the vendor code
                // instead of the provider name.
                if (vendorCode != "")
                {
                    MappedFilepath = FormMappedFilepath.Replace("FieldMapped.xml", providerName + "_FieldMapped.xml");
                    providerName = vendorCode;
                }

                if (File.Exists(MappedFilepath))
                {                    
                    xmldoc.Load(MappedFilepath);
                }
                else
                {
                    // A missing file is created with an empty FieldMapped root, so the load and
                    // schema read below have a file to work on.
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.AppendChild(xdoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xdoc.AppendChild(xdoc.CreateNode(XmlNodeType.Element, "FieldMapped", null));
                    xdoc.Save(MappedFilepath);
                    xmldoc.Load(MappedFilepath);
                }
                // Only the table shape is taken from the file here; rows are added by hand in the
                // loop below, not by ReadXml.
                fieldDS.ReadXmlSchema(MappedFilepath);
                if (fieldDS.Tables.Count == 0)    // if the Mapper.xml file does not contain any data
                    fieldDS = CreateDataSetForFieldMapped();  /* the DataSet is created with the table and column details.*/

                XmlNode xmlNode = xmldoc.DocumentElement;
                foreach (XmlNode fieldNode in xmlNode.ChildNodes)
                {
                    // Every child of the root needs a Provider attribute; a child without one
                    // throws, and the catch returns the DataSet as filled so far.
                    if (fieldNode.Attributes["Provider"].Value == providerName)
                    {                       
                        // Add the row details of Field in the DataSet
                        fieldRow = fieldDS.Tables["Field"].NewRow();
                        // Field_Id counts matched providers in file order, so the first match gets
                        // 0; Element rows are linked by this counter, not by any id stored in the
                        // file.
                        fieldRow["Field_Id"] = count;
                        fieldRow["Provider"] = providerName;
                        fieldDS.Tables["Field"].Rows.Add(fieldRow);
                        fieldDS.Tables["Field"].AcceptChanges();

                        foreach (XmlNode elementNode in fieldNode.ChildNodes)
                        {
                            // Add the row details of Element in the DataSet
                            elementRow = fieldDS.Tables["Element"].NewRow();
                            elementRow["TagName"] = elementNode.Attributes["TagName"].Value;
                            elementRow["isPrimaryElement"] = elementNode.Attributes["isPrimaryElement"].Value;
                            elementRow["Label"] = elementNode.Attributes["Label"].Value;
                            elementRow["XMLTag"] = elementNode.Attributes["XMLTag"].Value;
                            elementRow["isDefault"] = elementNode.Attributes["isDefault"].Value;
                            elementRow["Field_Id"] = count;
                            fieldDS.Tables["Element"].Rows.Add(elementRow);
                        }
                        count++;
                        fieldDS.Tables["Field"].AcceptChanges();
                        fieldDS.Tables["Element"].AcceptChanges();
                    }
                }

                // Only form-level tags are unescaped; vendor-code tags are assigned back
                // unchanged, which mirrors setFieldMapped escaping only in the same case.
                foreach (DataRow dr in fieldDS.Tables["Element"].Rows)
                {
                    if (vendorCode != "")
                        dr["XMLTag"] = dr["XMLTag"].ToString();
                    else
                        dr["XMLTag"] = Common.ReverseXmlSpecialChars(dr["XMLTag"].ToString());
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
            }
            // Any error after Clear still returns the DataSet as filled so far; the caller gets no
            // failure signal apart from the log.
            return fieldDS;
        }


        /// <summary>
        /// Returns true when any child of the root in the current MappedFilepath has the given
        /// Provider; this can be a vendor file if a vendor-code call ran earlier on the instance.
        /// Exceptions are logged and give false.
        /// </summary>
        public bool hasFieldMapped(string providerName)
        {
            bool hasMapping = false;
            try
            {
                XmlDocument xmldoc = new XmlDocument();

                if (File.Exists(MappedFilepath))
                {                    
                    xmldoc.Load(MappedFilepath);
                }
                else
                {
                    XmlNode xn = xmldoc.CreateNode(XmlNodeType.Element, "Mapper", null);
                    xmldoc.Save(MappedFilepath);
                    xmldoc.Load(MappedFilepath);
                }
                XmlNode r = xmldoc.DocumentElement;
                foreach (object Child in r.ChildNodes)
                {
                    XmlNode node = (XmlNode)Child;

                    if (node.Attributes["Provider"].Value == providerName)
                    {

                        hasMapping = true;
                    }
                }
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
            }
            return hasMapping;
        }


        /// <summary>
        /// Mapping and saving the Field Mapping done by the user for a particular provider
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="fieldMappedDS"></param>
        /// <returns></returns>
        public bool setFieldMapped(string providerName, DataSet fieldMappedDS, string vendorCode)
        {
            // Merges one provider's mapping into the file. It finds the provider's Field_Id, then
            // either deletes that provider's old Element rows or adds a new Field row, appends the
            // caller's elements under that id, and rewrites the whole file.
            try
            {
                if (vendorCode != "")
                {
                    // Uses the same redirect as getFieldMapped, so a vendor mapping is written to
                    // the file it will later be read from.
                    MappedFilepath = FormMappedFilepath.Replace("FieldMapped.xml", providerName + "_FieldMapped.xml");
                    providerName = vendorCode;
                }
                //create mapper xml if not exists
                if (!File.Exists(MappedFilepath))
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.AppendChild(xdoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xdoc.AppendChild(xdoc.CreateNode(XmlNodeType.Element, "FieldMapped", null));
                    xdoc.Save(MappedFilepath);
                }
                //load xml to dataset
                DataSet dsFMapped = new DataSet();                
                // ReadXml loads both the shape and the rows; a file with only an empty FieldMapped
                // root yields no tables, hence the fixed schema below.
                dsFMapped.ReadXml(MappedFilepath);
                if(dsFMapped.Tables.Count == 0)    // if the Mapper.xml file does not contain any data
                    dsFMapped = CreateDataSetForFieldMapped();  /* the DataSet is created with the table and column details.*/

                // The tags are escaped in a copy, so the caller's DataSet is left as it was.
                fieldMappedDS = fieldMappedDS.Copy();
                foreach (DataRow dr in fieldMappedDS.Tables["Element"].Rows)
                {
                    // Vendor-code tags are kept exactly as given; only form-level tags are
                    // escaped.
                    if (vendorCode != "")
                        dr["XMLTag"] = dr["XMLTag"].ToString();
                    else
                        dr["XMLTag"] = Common.ReplaceXmlSpecialChars(dr["XMLTag"].ToString());
                }

                // If several Field rows share the provider, the last one wins; -1 means the
                // provider has no entry yet.
                int fid = -1;
                foreach (DataRow row in dsFMapped.Tables["Field"].Rows)
                {
                    if (row["Provider"].ToString() == providerName)
                        fid = Convert.ToInt32(row["Field_Id"]);
                }

                DataRow arg;
                if (fid == -1)
                {
                    // The new id is the current Field row count; for example, with 3 Field rows
                    // the new provider gets Field_Id 3.
                    fid = dsFMapped.Tables["Field"].Rows.Count;
                    arg = dsFMapped.Tables["Field"].NewRow();
                    arg["Provider"] = providerName;
                    arg["Field_Id"] = fid;
                    dsFMapped.Tables["Field"].Rows.Add(arg);
                }
                else
                {
                    // The filter string is built from the integer id, for example "Field_Id=2";
                    // matched rows are removed outright, so WriteXml leaves them out.
                    DataRow[] oldRows = dsFMapped.Tables["Element"].Select("Field_Id=" + fid);
                    foreach (DataRow row in oldRows)
                    {
                        arg = row;
                        dsFMapped.Tables["Element"].Rows.Remove(arg);
                    }
                }
                // Only the named columns are copied from the caller's rows; any Field_Id those
                // rows carry is ignored and replaced by fid.
                foreach (DataRow row in fieldMappedDS.Tables["Element"].Rows)
                {
                    arg = row;
                    DataRow ele = dsFMapped.Tables["Element"].NewRow();
                    ele["TagName"] = arg["TagName"].ToString();
                    ele["Label"] = arg["Label"].ToString();
                    // Form-level tags are upper-cased after escaping, for example "net_amount" is
                    // stored as "NET_AMOUNT"; vendor-code tags keep their case.
                    if (vendorCode != "")
                        ele["XMLTag"] = arg["XMLTag"].ToString();
                    else
                        ele["XMLTag"] = arg["XMLTag"].ToString().ToUpper();
                    ele["isPrimaryElement"] = arg["isPrimaryElement"].ToString();
                    ele["Field_Id"] = fid;
                    // isDefault is normalised: only the exact string "1" stays "1", and anything
                    // else, including an empty value, becomes "0".
                    if (arg["isDefault"].ToString() == "1")
                        ele["isDefault"] = "1";
                    else
                        ele["isDefault"] = "0";
                    dsFMapped.Tables["Element"].Rows.Add(ele);
                }
                // The whole file is rewritten from dsFMapped, so other providers' entries survive
                // only because ReadXml loaded them above.
                dsFMapped.WriteXml(MappedFilepath);
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                // Any failure is logged and returns false, including a caller DataSet without an
                // Element table; the rewrite comes last, so earlier failures leave the file's
                // existing contents in place.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes the fields for all providers in the list
        /// </summary>
        /// <param name="providerNames"></param>
        /// <returns></returns>
        public bool DeleteFieldsForProvider(List<string> providerNames)
        {
            try
            {
                // A missing file means there is nothing to delete, so the method reports success
                // and puts a note in errStr.
                if (!File.Exists(MappedFilepath))
                {
                    errStr = "FieldMapped.xml does not exist";
                    return true;
                }
                System.Xml.Linq.XDocument mapDoc = System.Xml.Linq.XDocument.Load(MappedFilepath);
                List<System.Xml.Linq.XElement> elementsToBeRemoved = new List<System.Xml.Linq.XElement>();
                System.Xml.Linq.XElement mapElements;
                // Matches are collected first and removed afterwards, because removing elements
                // while Descendants is still being enumerated would disturb the iteration.
                foreach (System.Xml.Linq.XElement mapElement in mapDoc.Root.Descendants("Field"))
                {
                    mapElements = mapElement;
                    // Provider names are matched exactly and case-sensitively by List.Contains.
                    if (providerNames.Contains(mapElements.Attribute("Provider").Value))
                        elementsToBeRemoved.Add(mapElements);
                }
                foreach (System.Xml.Linq.XElement me in elementsToBeRemoved)
                {
                    mapElements = me;
                    mapElements.Remove();
                }
                // Writes back to the current MappedFilepath, which may be a vendor file if a
                // vendor-code call ran earlier on this instance.
                mapDoc.Save(MappedFilepath);
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds an empty DataSet shaped like the mapped file from a one-entry sample document.
        /// ReadXmlSchema takes only the structure, so the sample values are not loaded. Nesting
        /// Element inside Field makes inference add a Field_Id column to both tables, which is the
        /// link the other methods fill in.
        /// </summary>
        DataSet CreateDataSetForFieldMapped()
        {
            try
            {
                // XML Scehma of Mapper.xml - file which contains the mapping of Primary Concepts to XML tag
                String MapperXML = @"<?xml version='1.0' encoding='UTF-8'?>
                    <Mapper>
                        <Field Provider='p1'>
                            <Element TagName='t1' isPrimaryElement='1' Label='l1' XMLTag='x1' isDefault='1' />
                        </Field>
                    </Mapper>
                ";
                // Xml Schema created is converted into a string and is loaded
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new System.IO.StringReader(MapperXML));
                return ds;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                errStr = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Fetch the Mapper.xml 
        /// </summary>
        /// <returns></returns>
        public DataSet getFieldMapped()
        {
            // Returns the raw file for every provider through ReadXml, with no provider filter and
            // no unescaping of tags.
            fieldDS.Clear();
            XmlDocument xmldoc = new XmlDocument();

            try
            {
                if (File.Exists(MappedFilepath))
                {                    
                    xmldoc.Load(MappedFilepath);
                }
                else
                {
                    // A missing file is created here with an empty root named Mapper, not
                    // FieldMapped as in the other methods.
                    XmlNode xn = xmldoc.CreateNode(XmlNodeType.Element, "Mapper", null);
                    xmldoc.AppendChild(xn);
                    xmldoc.Save(MappedFilepath);
                }

                fieldDS.ReadXml(MappedFilepath);

            }
            catch (FileNotFoundException)
            {
                // Only FileNotFoundException is turned into this message; any other exception
                // propagates to the caller unchanged.
                throw new Exception("Field Mapped not found");
            }
            return fieldDS;
        }

        /// <summary>
        /// Returns false if any TagName occurs in more than one Element row, and lists each such
        /// row's label in errStr; a tag shared by two rows gives two lines.
        /// </summary>
        public bool CheckUniqueFields(DataSet ds)
        {
            System.Text.StringBuilder errmsg = new System.Text.StringBuilder();
            bool check_unique = true;        
            // The RowFilter is set on a copy's view, so the caller's DataSet keeps its own view
            // filter.
            DataSet dsTemp = ds.Copy();
            foreach (DataRow workrow in ds.Tables["Element"].Rows)
            {
                   dsTemp.Tables["Element"].DefaultView.RowFilter = ("TagName='" + workrow["TagName"].ToString() + "'");
                   
                   if (dsTemp.Tables["Element"].DefaultView.Count > 1)
                   {
                        errmsg.Append(" Duplicate Label: " );
                        errmsg.Append(workrow["Label"].ToString());
                        errmsg.Append("\n");
                        check_unique = false;
                   }   
            }

            // errStr is overwritten on every call, so a successful check leaves it empty.
            errStr = errmsg.ToString();
            return check_unique;
        }

         /// <summary>
         /// This function is called when a provider is created using Excel.
         /// </summary>
         /// <param name="providerName"></param>
         /// <param name="formName"></param>
         /// <returns></returns>
        public DataSet getExcelFieldMapped(string providerName, string formName)
        {

            try
            {
                // Builds a fresh single-provider mapping in which each taxonomy element maps to
                // its own TagName as XMLTag and none is default.
                DataSet fieldMappedDS = CreateDataSetForFieldMapped();
                DataSet dsFieldMapperTax = getFieldMapper(formName);
                 
                DataRow fieldRow = fieldMappedDS.Tables["Field"].NewRow(); // Only one field Row  
                fieldRow["Provider"] = providerName;
                fieldRow["Field_Id"] = 0;   //Hard coded values. As only single entries will go in tables 
                fieldMappedDS.Tables["Field"].Rows.Add(fieldRow);
                                
                // If getFieldMapper failed it returned null, so this access throws into the catch
                // and the method also returns null.
                foreach(DataRow TaxElementRow in dsFieldMapperTax.Tables["Element"].Rows)
                {
                    DataRow elementRow = fieldMappedDS.Tables["Element"].NewRow();
                    elementRow["TagName"] = TaxElementRow["TagName"].ToString();
                    elementRow["isPrimaryElement"] = TaxElementRow["isPrimaryElement"].ToString();
                    elementRow["Label"] = TaxElementRow["Label"].ToString();
                    elementRow["XMLTag"] = TaxElementRow["TagName"].ToString();
                    elementRow["isDefault"] = 0;
                    elementRow["Field_Id"] = 0;
                    fieldMappedDS.Tables["Element"].Rows.Add(elementRow);

                }
                
                return fieldMappedDS;

            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                return null;
            }

        }
    }
}
