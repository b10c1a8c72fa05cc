/*
 * Reads a form's mapping XML and reads worksheets from Excel workbooks through OLE DB. The
 * constructor resolves the mapping file path once, from FolderPath's "Mapping" entry for the form,
 * and the mapping methods use that path rather than their FormName argument. GetMappingDetails
 * creates an empty Mapping document when the file is absent and loads it into a reused DataSet;
 * GetList collects each Sheet element's Source attribute. None of the public methods throws:
 * failures become null or partly filled results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Data.OleDb;
using Microsoft.Win32;
using BridgeTool.BO;


namespace BridgeTool.BAL
{
    public class ValidateMappingBAL
    {
        private string _Name;
        /// <summary>
        /// Reused across calls. GetMappingDetails clears it and returns this same instance, so a
        /// reference kept from an earlier call sees the newly loaded data.
        /// </summary>
        private DataSet mappingXML = new DataSet();
        public String errorStr = "";
        string FilePath = "";
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        public ValidateMappingBAL(String FormName)
        {
            FolderPath folpath = new FolderPath();
            FilePath = folpath.getPath("Mapping", FormName);
        }
        private DataSet mappingDS
        {
            get
            {
                return this.mappingXML;
            }
            set
            {
                this.mappingXML = value;
            }
        }
        /// <summary>
        /// On failure the error is logged and the cleared or partly read DataSet is still returned,
        /// so the result alone does not tell an error from an empty mapping.
        /// </summary>
        public DataSet GetMappingDetails(string FormName)
        {
            try
            {
                mappingDS.Clear(); //Clear previously loaded strings
                if (!File.Exists(FilePath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                    doc.AppendChild(doc.CreateNode(XmlNodeType.Element, "Mapping", null));
                    doc.Save(FilePath);
                }
                mappingDS.ReadXml(FilePath);
            }
            catch (Exception e)
            {
                new ErrorLog().Save(e);
            }
            return mappingDS;
        }
        public List<String> GetList(String FormName)
        {
            try
            {
                XDocument xmlDoc = XDocument.Load(FilePath);
                // A Sheet without a Source attribute makes Attribute return null and throws, so
                // the whole result becomes null, not just that entry.
                return xmlDoc.Root.Descendants("Sheet").Select(xele => xele.Attribute("Source").Value.ToString()).ToList();
            }
            catch (Exception e)
            {
                new UserLog().Save("Unable to load Mapping.xml", "LoadErrors");
                new ErrorLog().Save(e);
                return null;
            }
        }
        /// <summary>
        /// Uses the Jet 4.0 provider with Excel 8.0 if the Office 11.0 Excel options key exists
        /// under the current user, otherwise ACE 12.0 with Excel 12.0. HDR=Yes takes the first
        /// sheet row as column names, and IMEX=1 reads mixed-type columns as text. A failure before
        /// the DataSet is created returns null; a later one returns the DataSet as filled so far.
        /// </summary>
        public DataSet GetExcelFileData(String FilePath, String SheetName)
        {
            DataSet data = null;
            try
            {
                string type = null;
                RegistryKey localRegKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\11.0\Excel\Options\", true);
                if (localRegKey != null)
                {
                    type = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1' ";
                }
                else
                {
                    type = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1' ";
                }
                data = new DataSet();
                using (OleDbConnection Econ = new OleDbConnection(type))
                {
                    Econ.Open();
                    // Closing brackets are removed from the sheet name so it cannot end the
                    // bracketed identifier early, and the "$" suffix selects the whole worksheet.
                    // A null name gives "[$]".
                    OleDbCommand Ecom = new OleDbCommand("SELECT * FROM [" + (SheetName == null ? null : SheetName.Replace("]", "")) + "$]", Econ);
                    OleDbDataAdapter Eda = new OleDbDataAdapter(Ecom);
                    Eda.Fill(data);
                    Econ.Close();
                }
                return data;
            }
            catch (Exception)
            {
                return data;
            }
        }
        /// <summary>
        /// Same read as GetExcelFileData, but always with the ACE 12.0 provider and no registry
        /// check.
        /// </summary>
        public DataSet GetSupportingExcelData(String FilePath, String SheetName)
        {
            DataSet data = null;
            try
            {
                string type = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath + ";Extended Properties='Excel 12.0;HDR=Yes;IMEX=1' ";
                data = new DataSet();
                using (OleDbConnection Econ = new OleDbConnection(type))
                {
                    Econ.Open();
                    OleDbCommand Ecom = new OleDbCommand("SELECT * FROM [" + (SheetName == null ? null : SheetName.Replace("]", "")) + "$]", Econ);
                    OleDbDataAdapter Eda = new OleDbDataAdapter(Ecom);
                    Eda.Fill(data);
                    Econ.Close();
                }
                return data;
            }
            catch (Exception)
            {
                return data;
            }
        }
    }
}
