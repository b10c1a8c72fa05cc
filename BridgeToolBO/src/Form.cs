/*
 * Keeps two XML files in step: a form-details file with one Form element per form, holding
 * attributes and child Template elements, and a master list whose List elements of Type Form hold
 * each form name as a Value child. Both paths come from FolderPath when the object is built, and
 * the methods load the files fresh and save them on each call rather than caching them. Saving
 * adds the name to the master list and then the Form element, and deleting removes them in the
 * same order. getForms reads the details file into the DataSet held by formDS. Other failures are
 * logged and reported by a false, null or zero result, with the message in errorStr.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.Generic;
namespace BridgeTool.BO
{
    public class Form
    {
        #region Initializa

        /// <summary>
        /// Path of the form-details XML file; getForms creates it with an empty FormDetails root
        /// when it is missing.
        /// </summary>
        string FilePath = "";
        /// <summary>
        /// Path of the master list XML file, whose List elements are told apart by their Type
        /// attribute.
        /// </summary>
        string FormPath = "";

        /// <summary>
        /// Message of the last exception caught by SaveFormDetails, EditForm, DeleteForm or
        /// GetMaxFormId; it is not cleared on success, so read it only after a false or zero
        /// result.
        /// </summary>
        public string errorStr = "";

        /// <summary>
        /// Backing store for formDS; getForms clears and refills it on each call, so a DataSet
        /// returned earlier loses its rows on the next call.
        /// </summary>
        DataSet formXML = new DataSet();

        public Form(string formName)
        {
            FolderPath ifp = new FolderPath();
            FilePath = ifp.getPath("FormDetails", "");
            FormPath = ifp.getPath("MasterList", "");
        }

        #endregion

        #region Load and to data

        DataSet formDS
        {
            get { return formXML; }
            set { formXML = value; }
        }

        #endregion

        #region To save element

        /// <summary>
        /// To save the Form Detail in to XML
        /// </summary>
        /// <returns>Boolean</returns>
        public bool SaveFormDetails(string Formname, int FormId, string SchemaLoc,
            string TxnPrefix, string SegType, double multiplier, string PeriodType,
            string FormRoot, string XbrlHeader, string XbrlPrefix, Array ChildForm)
        {
            try
            {
                int i = 0;
                XElement xelement;
                // Every List element typed Form gets the new name, and the name is escaped because
                // it is spliced into XML text.
                XDocument doc2 = XDocument.Load(FormPath);

                foreach (XElement source in doc2.Descendants("List"))
                {
                    if (source.Attribute("Type").Value == "Form")
                    {
                        xelement = XElement.Parse("<Value>" + SecurityElement.Escape(Formname) + "</Value>");
                        source.Add(xelement);

                    }
                }
                // The master list is saved before the details file is touched, so an exception
                // after this point leaves the name listed without a matching Form element.
                doc2.Save(FormPath);
                doc2 = null;
                xelement = null;

                doc2 = XDocument.Load(FilePath);
                // String attributes are escaped; Id and Multiplier use current-culture formatting,
                // so a multiplier of 1.5 may be written as 1,5 on some systems.
                xelement = XElement.Parse("<Form Id=\"" + FormId + "\" Name=\"" + SecurityElement.Escape(Formname) + "\" SchemaFileLoc=\"" + SecurityElement.Escape(SchemaLoc) + "\" TaxonomyPrefix=\"" + SecurityElement.Escape(TxnPrefix) + "\" SegmentType=\"" + SecurityElement.Escape(SegType) + "\" Multiplier=\"" + multiplier + "\" PeriodType=\"" + SecurityElement.Escape(PeriodType) + "\" FormRoot=\"" + SecurityElement.Escape(FormRoot) + "\" XbrlHeader=\"" + SecurityElement.Escape(XbrlHeader) + "\" XbrlPrefix=\"" + SecurityElement.Escape(XbrlPrefix) + "\"></Form>");
                doc2.Root.Add(xelement);
                doc2.Save(FilePath);

                if (ChildForm != null)
                {
                    // Templates go to every Form element with this name, including any that
                    // existed before.
                    foreach (XElement el in doc2.Descendants("Form"))
                    {
                        if (el.Attribute("Name").Value == Convert.ToString(Formname))
                        {
                            // ChildForm is read as a two-dimensional array at row i+1, column 1,
                            // for i from 0 to Length-1, as a single-column array with lower bounds
                            // of 1 allows; any other shape makes GetValue throw after the Form
                            // element is already saved. Template Ids run 1, 2, 3 in order.
                            for (i = 0; i < ChildForm.Length; i++)
                            {
                                xelement = null;
                                xelement = XElement.Parse("<Template Id='" + (i + 1) + "' Name='" + SecurityElement.Escape((string)ChildForm.GetValue((i + 1), 1)) + "' ToRun='1' />");
                                el.Add(xelement);
                            }
                        }

                    }
                }
                doc2.Save(FilePath);
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged and reported as false; writes saved before it stay in
                // place.
                errorStr = ex.Message;
                ErrorLog elog = new ErrorLog();
                elog.Save(ex);
                return false;
            }
        }
        #endregion

        #region To edit Form
        /// <summary>
        /// Updates the first Form whose Name matches; its name, Id and FormRoot stay, and
        /// SchemaFileLoc and TaxonomyPrefix change only when given non-empty. A missing attribute
        /// makes its Value setter throw, giving false. With no match the file is saved unchanged
        /// and true is returned.
        /// </summary>
        public bool EditForm(string Formname, int FormId, string SegType, string PeriodType, string SchemaLoc, string TxnPrefix, double multiplier, string XbrlHeader, string XbrlPrefix, Array ChildForm)
        {
            try
            {
                int i = 0;
                XDocument doc2 = XDocument.Load(FilePath);
                List<XElement> lst = doc2.Root.Descendants("Form").Where(xele => xele.Attribute("Name").Value == Formname).ToList();
                if (lst.Count > 0)
                {
                    lst[0].Attribute("SegmentType").Value = SegType;
                    lst[0].Attribute("PeriodType").Value = PeriodType;
                    lst[0].Attribute("XbrlHeader").Value = XbrlHeader;
                    lst[0].Attribute("XbrlPrefix").Value = XbrlPrefix;
                    if (SchemaLoc != "")
                    {
                        lst[0].Attribute("SchemaFileLoc").Value = SchemaLoc;
                    }
                    if (TxnPrefix != "")
                    {
                        lst[0].Attribute("TaxonomyPrefix").Value = TxnPrefix;
                    }
                    lst[0].Attribute("Multiplier").Value = multiplier.ToString();
                }
                doc2.Save(FilePath);

                if (ChildForm != null)
                {
                    // SelectMany yields the parent Form once per Template it contains, so lst[0]
                    // is the first matching Form that has templates; RemoveNodes then clears all
                    // its child nodes, not just Template elements.
                    lst = doc2.Root.Descendants("Form").Where(xele => xele.Attribute("Name").Value == Formname).SelectMany(xele => xele.Descendants("Template"), (xele, xele1) => xele).ToList();
                    if (lst.Count > 0)
                        lst[0].RemoveNodes();
                    doc2.Save(FilePath);

                    XElement xelement;
                    // Templates are rebuilt from ChildForm as in SaveFormDetails, numbered from 1.
                    foreach (XElement el in doc2.Descendants("Form"))
                    {
                        if (el.Attribute("Name").Value == Convert.ToString(Formname))
                        {
                            for (i = 0; i < ChildForm.Length; i++)
                            {
                                xelement = null;
                                xelement = XElement.Parse("<Template Id='" + (i + 1) + "' Name='" + SecurityElement.Escape((string)ChildForm.GetValue((i + 1), 1)) + "' ToRun='1' />");
                                el.Add(xelement);
                            }
                        }

                    }
                    doc2.Save(FilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog elog = new ErrorLog();
                elog.Save(ex);
                return false;
            }
        }
        #endregion


        #region method for get Taxonomy:
        /// <summary>
        /// Returns the href of each linkbaseRef under annotation/appinfo directly below the schema
        /// root, matching local names so any namespace prefix is accepted. No such entries give an
        /// empty list; a load failure, or a linkbaseRef lacking href, gives null.
        /// </summary>
        public List<string> GetLinkBase(string schemaPath)
        {
            List<string> lstRel;
            try
            {
                FolderPath fp = new FolderPath();
                string temp = fp.GetRootPath();

                XDocument doc = XDocument.Load(schemaPath);
                lstRel = doc.Root.Elements().Where(xele => xele.Name.LocalName == "annotation").SelectMany(xele => xele.Elements(), (xele, xele1) => new { xele, xele1 }).Where(a => a.xele1.Name.LocalName == "appinfo").SelectMany(a => a.xele1.Elements(), (a, xele2) => new { a, xele2 }).Where(a => a.xele2.Name.LocalName == "linkbaseRef").Select(a => a.xele2.Attributes().FirstOrDefault(i => i.Name.LocalName == "href").Value).ToList();
            }
            catch
            {
                lstRel = null;
            }
            return lstRel;
        }

        #endregion


        #region To Get From Details

        /// <summary>
        /// To Get Form Details
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getForms()
        {
            try
            {
                // Clearing first keeps the file's rows from being appended to those of an earlier
                // call.
                formDS.Clear();
                // A missing file is created with only a declaration and an empty FormDetails root.
                if (!File.Exists(FilePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, "FormDetails", null));
                    xmlDoc.Save(FilePath);
                }
                formDS.ReadXml(FilePath);
                // An empty root yields no tables, so an empty DataSet with the Form columns
                // replaces it and is kept for later calls.
                if (formDS.Tables.Count == 0)
                    formDS = CreateDataSetForForm();
            }
            catch (Exception ex)
            {
                // Errors are only logged here; errorStr is not set and the DataSet is returned as
                // far as it was filled.
                ErrorLog elog = new ErrorLog();
                elog.Save(ex);
            }
            return formDS;
        }

        /// <summary>
        /// To Create DataSet for Default
        /// </summary>
        /// <returns>DataSet</returns>
        private DataSet CreateDataSetForForm()
        {
            // Sample document naming every Form attribute; ReadXmlSchema takes only its structure,
            // so the result has no rows.
            string xmlStr = "<?xml version='1.0' encoding='UTF-8'?><FormDetails><Form Id='0' Name='' SchemaFileLoc='' TaxonomyPrefix='' SegmentType='' Multiplier='' PeriodType='' FormRoot='' XbrlHeader='' XbrlPrefix=''/></FormDetails>";

            DataSet xmlDs = new DataSet();
            StringReader obStrRead;
            obStrRead = new StringReader(xmlStr);
            xmlDs.ReadXmlSchema(obStrRead);

            return xmlDs;
        }

        #endregion

        #region To delete
        /// <summary>
        /// To delete the element
        /// </summary>
        /// <param name="name">string</param>
        /// <returns>boolean status</returns>
        public bool DeleteForm(string name, string dataSource, double multiplier)
        {
            try
            {
                XDocument doc = XDocument.Load(FilePath);
                // Only the first Form with this name is removed; the file is saved even when none
                // matched.
                List<XElement> lst = doc.Root.Descendants("Form").Where(xele => xele.Attribute("Name").Value == name).ToList();
                if (lst.Count > 0)
                    lst[0].Remove();
                doc.Save(FilePath);
                lst = null;

                doc = XDocument.Load(FormPath);
                lst = doc.Root.Descendants("List").Where(xele => xele.Attribute("Type").Value == "Form").ToList();

                // Wrapping both sides in the same tags makes the test equal to comparing each
                // Value element's text with name; the unescaped name works because the cast reads
                // unescaped text.
                string strElement = "<Value>" + name + "</Value>";

                // Elements() walks the children of every Form-typed list; the loop stops at the
                // first match, so a name listed twice loses one entry.
                foreach (XElement element in lst.Elements())
                {
                    if (("<Value>" + (string)element + "</Value>") == strElement)
                    {
                        element.Remove();
                        doc.Save(FormPath);
                        break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog elog = new ErrorLog();
                elog.Save(ex);
                return false;
            }
        }


        #endregion

        /// <summary>
        /// Returns the largest Form Id, or 0 when there are no forms; for Ids 1, 4 and 2 the loop
        /// keeps 1, then 4, and returns 4.
        /// </summary>
        public int GetMaxFormId(string FormName)
        {
            int maxId = 0;
            try
            {
                XDocument xDoc = XDocument.Load(FilePath);
                List<string> lstFormId = xDoc.Descendants("Form").Select(xele => xele.Attribute("Id").Value).ToList();

                foreach (string id in lstFormId)
                {
                    // Convert.ToInt16 limits Ids to -32768..32767; a larger or non-numeric Id
                    // throws and the method returns 0, the same as with no forms.
                    if (maxId < Convert.ToInt16(id))
                    {
                        maxId = Convert.ToInt16(id);
                    }
                }
                return maxId;
            }
            catch (Exception ex)
            {
                errorStr = ex.Message;
                ErrorLog elog = new ErrorLog();
                elog.Save(ex);
                return 0;
            }
        }

    }
}
