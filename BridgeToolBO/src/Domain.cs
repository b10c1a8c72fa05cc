/*
 * Keeps, per form, an XML file that maps taxonomy domain members to the XML values a provider
 * uses, and moves it to and from DataSets. getDomainMapper loads the taxonomy and returns its
 * dimension domains, and getExcelDomainMapped turns those into a default mapping. getDomainMapped
 * and setDomainMapped read and replace one provider's block in the mapped file, escaping XMLValue
 * on write and reversing that on read. Domain rows carry a Provider and a Domain_Id, and Element
 * rows point back to them through Domain_Id. mappedFilePath is shared state: the vendor branches
 * repoint it, and the delete methods use whatever it holds at the time they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;
using TaxonomyLoader;

namespace BridgeTool.BO 
{
    public class Domain
    {
        string mapperFilePath;
        string mappedFilePath;
        /// <summary>
        /// Set once by the constructor and never reassigned; mappedFilePath is the path the methods
        /// actually read and write.
        /// </summary>
        string formMappedFilePath;

   
        /// <summary>
        /// Methods set it to a caught exception's message before returning null or false, and
        /// CheckUniqueDomains puts its list of duplicates here.
        /// </summary>
        public string errStr = "";

        /// <summary>
        /// getPath returns null when the folder configuration has no DomainMapped entry or its
        /// lookup fails.
        /// </summary>
        public Domain(string formName)
        {

            FolderPath fp = new FolderPath();
            // The path is resolved once here; the vendor branches below point it at the alias's
            // own file on each call.
            mappedFilePath = fp.getPath("DomainMapped", formName);
            formMappedFilePath = mappedFilePath;

        }

        /// <summary>
        /// Builds the schema path from the form's Taxonomy folder and schema file name, loads the
        /// whole taxonomy, then asks GetDimensionPrimaryElements for the dimension domains as a
        /// DataSet. Callers read its Element table (TagName, XBRLValue) and Domain table (Dim,
        /// Domain_Id). On any exception it logs, sets errStr and returns null.
        /// </summary>
        public DataSet getDomainMapper(string formName)
        {
            try
            {
                errStr = "";
                DataSet dsTaxonomy = new DataSet();

                FolderPath fp = new FolderPath();
                FormDetails fd = new FormDetails();

                string schemaFileName = fd.GetSchemaFileName( formName);
                string taxonomyFolderPath = fp.getPath("Taxonomy", formName);
                // Plain concatenation, so any separator between folder and file name has to be
                // part of the folder path.
                string filePath = taxonomyFolderPath + schemaFileName;

                #region using BaseClass Library
                TaxonomyLoader.TaxonomyLoading tlOBJ = new TaxonomyLoader.TaxonomyLoading("", null, null);
                tlOBJ.LoadEntireTaxonomy(filePath, true, true);

                TaxonomyLoader.GetDimensionPrimaryElements obj = new TaxonomyLoader.GetDimensionPrimaryElements();
                dsTaxonomy = obj.GetDimensionDomain();

                #endregion


                return dsTaxonomy;
            }
            catch (Exception ex) {
                new ErrorLog().Save(ex);
                errStr = ex.Message;
                return null;
            }

        
        }

        /// <summary>
        /// Produces a default mapping for one provider without touching disk: a single Domain row
        /// with Domain_Id 0, and one Element row per taxonomy element with isDefault 0. The result
        /// has the table shape that setDomainMapped accepts. Any failure, including a null result
        /// from getDomainMapper, ends in null.
        /// </summary>
        public DataSet getExcelDomainMapped(string provider,string formName)
        {
            try
            {
                DataSet dsDomainMapped = CreateDataSetForDomainMapped();
                DataSet dsDomainMapper = getDomainMapper(formName);

                DataRow drDomain = dsDomainMapped.Tables["Domain"].NewRow();
                drDomain["Provider"] = provider;
                drDomain["Domain_Id"] = 0;

                dsDomainMapped.Tables["Domain"].Rows.Add(drDomain);

                foreach (DataRow dr in dsDomainMapper.Tables["Element"].Rows)
                {
                    DataRow drEle = dsDomainMapped.Tables["Element"].NewRow();
                    drEle["TagName"] = dr["TagName"].ToString();
                    drEle["XBRLValue"] = dr["XBRLValue"].ToString();
                    // The XML value starts out equal to the tag name, so a TagName of t1 gives an
                    // XMLValue of t1.
                    drEle["XMLValue"] = dr["TagName"].ToString();
                    drEle["isDefault"] = 0;
                    drEle["Domain_Id"] = 0;

                    dsDomainMapped.Tables["Element"].Rows.Add(drEle);
                
                }

                return dsDomainMapped;
            }
            catch (Exception ex) {
                new ErrorLog().Save(ex);
                errStr = ex.Message;
                return null;
            }

        
        }
        
        /// <summary>
        /// Returns one provider's block from the mapped file as a Domain table holding its row and
        /// an Element table holding the rows with the same Domain_Id. Both tables are empty when
        /// the provider has no block. On error it logs, sets errStr and returns null.
        /// </summary>
        public DataSet getDomainMapped(string provAliasName, string vendorCode)
        {
            try
            {
                errStr = "";
               
                DataSet ds = new DataSet();


                // With no vendor code the alias itself is the Provider key, and mappedFilePath
                // keeps its current value.
                string provider = provAliasName;

                if ( vendorCode != "")
                {
                    // Taken from the form's file each time, so a second alias gets its own file.
                    mappedFilePath = formMappedFilePath.Replace("DomainMapped.xml",provAliasName+"_DomainMapped.xml");//when vendor provides multiple Alias
                    
                    // With a vendor code the rows are keyed by that code while the file is per
                    // alias: alias A1 with vendor V reads the V domain in A1_DomainMapped.xml.
                    provider = vendorCode;

                }

            
                // A missing file is first created as an empty DomainMapped document so that
                // ReadXml below has something to read.
                if (!File.Exists(mappedFilePath))
                {
                    System.Xml.XmlDocument xmlDocTemp = new System.Xml.XmlDocument();
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateNode(System.Xml.XmlNodeType.Element, "DomainMapped", null));
                    xmlDocTemp.Save(mappedFilePath);
                }
                
                ds.ReadXml(mappedFilePath);

                // An empty file yields no tables, so the empty DataSet from
                // CreateDataSetForDomainMapped is used instead, giving the filters below their
                // Domain and Element tables.
                if (!ds.Tables.Contains("Element"))
                    ds = CreateDataSetForDomainMapped();
  
                // Single quotes are doubled for the filter expression, so a provider A'B becomes
                // 'A''B'.
                ds.Tables["Domain"].DefaultView.RowFilter = "Provider='"+provider.Replace("'", "''")+"'";

                DataSet dsreal = new DataSet();
                if (ds.Tables["Domain"].DefaultView.Count == 0)
                {
                    // Clone copies the schema without rows, so an unknown provider still gets both
                    // tables, just empty.
                    dsreal = ds.Clone();
                
                }
                else
                {
                    // Only the first matching Domain row is used; its Domain_Id selects the
                    // Element rows.
                    int domain = Convert.ToInt32(ds.Tables["Domain"].DefaultView[0]["Domain_Id"]);
                    ds.Tables["Element"].DefaultView.RowFilter = "Domain_Id=" + domain;

                    // ToTable copies the filtered rows into new tables that keep the names Domain
                    // and Element, detached from the DataSet read from the file.
                    dsreal.Tables.Add(ds.Tables["Domain"].DefaultView.ToTable());
                    dsreal.Tables.Add(ds.Tables["Element"].DefaultView.ToTable());
                }

                foreach (DataRow dr in dsreal.Tables["Element"].Rows)
                {
                    // setDomainMapped stores these values escaped, so they are turned back into
                    // plain text here.
                    dr["XMLValue"] = Common.ReverseXmlSpecialChars(dr["XMLValue"].ToString());
                }
                
                return dsreal;
            }
            catch (Exception ex) {
                new ErrorLog().Save(ex);
                errStr = ex.Message;
                return null;
            }
        }

        

         /// <summary>
         /// Replaces one provider's block in the mapped file with the given Element rows. It finds
         /// or adds the provider's Domain row, drops its old Element rows, appends the new ones
         /// under the same Domain_Id and rewrites the file. Returns true on success; on error it
         /// logs, sets errStr and returns false.
         /// </summary>
         public bool setDomainMapped(string provAliasName, string vendorCode, DataSet domainMappedDS)
        {
            try
            {
                string provider = provAliasName;

                if (vendorCode != "")
                {
                    // Same path and key choice as getDomainMapped, so a save and a later read for
                    // the same alias and vendor meet in one file and one Domain row.
                    mappedFilePath = formMappedFilePath.Replace("DomainMapped.xml", provAliasName + "_DomainMapped.xml");//when vendor provides multiple Alias

                    provider = vendorCode;

                }

               if (!File.Exists(mappedFilePath))
                {
                    System.Xml.XmlDocument xmlDocTemp = new System.Xml.XmlDocument();
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateXmlDeclaration("1.0", "UTF-8", null));
                    xmlDocTemp.AppendChild(xmlDocTemp.CreateNode(System.Xml.XmlNodeType.Element, "DomainMapped", null));
                    xmlDocTemp.Save(mappedFilePath);
                }
               errStr = "";

                // The values are escaped in a copy, so the caller's DataSet is left as it was.
                domainMappedDS = domainMappedDS.Copy();
                foreach (DataRow dr in domainMappedDS.Tables["Element"].Rows)
                {
                    dr["XMLValue"] = Common.ReplaceXmlSpecialChars(dr["XMLValue"].ToString());
              
                }
                DataSet filterDS = new DataSet();
                filterDS.ReadXml(mappedFilePath);

                // An empty file has no tables, so the empty schema DataSet is used to receive the
                // rows.
                if (!filterDS.Tables.Contains("Element"))
                    filterDS = CreateDataSetForDomainMapped();     

           
                   
                    //get the existing domain id
                    int domainID = -1;
                    // Every Domain row is scanned without stopping, so if a provider appears more
                    // than once the last matching Domain_Id wins.
                    foreach (DataRow dr in filterDS.Tables["Domain"].Rows)
                    {
                        if (dr["Provider"].ToString() == provider)
                            domainID = Convert.ToInt32(dr["Domain_Id"]);
                    }

                        if (domainID == -1)//Create the domain id and append one domain
                        {
                            // A new id is the current Domain row count: with rows 0, 1 and 2
                            // present, a new provider gets 3.
                            domainID = filterDS.Tables["Domain"].Rows.Count;
                            DataRow drdomain = filterDS.Tables["Domain"].NewRow();
                            drdomain["Provider"] = provider;
                            drdomain["Domain_Id"] = domainID;
                            filterDS.Tables["Domain"].Rows.Add(drdomain);
                        
                        }
                        else//if exist remove rows falls into domain id
                        {

                            // Select returns an array, so rows can be removed from the table while
                            // looping over that array.
                            DataRow[] drs = filterDS.Tables["Element"].Select("Domain_Id=" + domainID);
                            foreach (DataRow dr in drs)
                            {
                                filterDS.Tables["Element"].Rows.Remove(dr);
                            }
                        
                                
                        }
                        //append new rows for that id        


                        foreach (DataRow dr in domainMappedDS.Tables["Element"].Rows)
                        {
                            DataRow dr1 = filterDS.Tables["Element"].NewRow();
                            dr1["TagName"] = dr["TagName"].ToString();
                            dr1["XBRLValue"] = dr["XBRLValue"].ToString();
                            dr1["XMLValue"] = dr["XMLValue"].ToString();
                            dr1["Domain_Id"] = domainID;
                            // isDefault is stored as 1 only when the incoming value reads exactly
                            // 1; anything else, including an empty value, becomes 0.
                            if (dr["isDefault"].ToString() == "1")
                                dr1["isDefault"] = "1";
                            else
                                dr1["isDefault"] = "0";
                            filterDS.Tables["Element"].Rows.Add(dr1);
                        }

                    

                   
                // WriteXml overwrites the whole file with every provider's rows, not only this
                // provider's.
                filterDS.WriteXml(mappedFilePath);
                return true;
            }
            catch (Exception ex) {
                errStr = ex.Message;
                new ErrorLog().Save(ex);
                return false;
            }

        
        }

         /// <summary>
         /// Removes each Domain element whose Provider is in the list, together with the Element
         /// children nested under it, from the file mappedFilePath points at right now. A missing
         /// file counts as success, with a note left in errStr.
         /// </summary>
         public bool DeleteDomainsForProvider(List<string> providerNames)
         {
             try
             {
                 if (!File.Exists(mappedFilePath))
                 {
                     errStr = "Filter.xml does not exist for this provider";
                     return true;
                 }

                XDocument xdoc = XDocument.Load(mappedFilePath);
                List<XElement> xeleDel = new List<XElement>();
                // Matches are collected first and removed afterwards, because removing nodes while
                // Descendants is being enumerated would disturb that enumeration.
                foreach (XElement xele in xdoc.Root.Descendants("Domain"))
                {
                    if (providerNames.Contains(xele.Attribute("Provider").Value))
                        xeleDel.Add(xele);
                }
               
                foreach (XElement xele in xeleDel)
                {
                    xele.Remove();
                }
                xdoc.Save(mappedFilePath);
             }
             catch (Exception ex) {
                 errStr = ex.Message;
                 new ErrorLog().Save(ex);
                 return false;
             }
             return true;
         }


         /// <summary>
         /// Infers an empty DataSet from a sample document. Domain gets a Provider column, and
         /// Element gets TagName, XBRLValue, XMLValue and isDefault. The two are linked by the
         /// Domain_Id column that inference adds for the nesting. Only the structure is read, so
         /// the sample values never become rows.
         /// </summary>
         private DataSet CreateDataSetForDomainMapped()
         {
            
             string xmlSchema = "<?xml version='1.0' encoding='UTF-8'?>" +
                 "<" + "Mapped" + ">" +
                     "<Domain Provider='p1'>" +
                         "<Element TagName='t1' XBRLValue='xval' " +
                         "XMLValue='xval' " +
                         "isDefault='0'/>" +
                    "</Domain>" +
                    
   

                 "</" + "Mapped" + ">";

             DataSet dsSchema = new DataSet();
             dsSchema.ReadXmlSchema(new StringReader(xmlSchema));
             return dsSchema;
         }

        

         /// <summary>
         /// Reports TagNames used by more than one Element row. Each such row adds a line naming
         /// its XBRLValue to errStr, so a tag used twice yields two lines. Returns false when any
         /// duplicate is found; otherwise errStr ends up empty.
         /// </summary>
         public bool CheckUniqueDomains(DataSet ds)
         {
             StringBuilder sbReuslt = new StringBuilder();
             bool isUniqueDomainsRows = true; 

             // Filtering a copy leaves the caller's own table view and its filter untouched.
             DataSet dsTemp = ds.Copy();
             foreach (DataRow dr in ds.Tables["Element"].Rows)
             {
                 dsTemp.Tables["Element"].DefaultView.RowFilter = "TagName='" + dr["TagName"].ToString().Replace("'", "''") + "'";
                 if (dsTemp.Tables["Element"].DefaultView.Count > 1)
                 {
                     sbReuslt.Append(" Duplicate Domain: ");
                     sbReuslt.Append(dr["XBRLValue"].ToString());
                     sbReuslt.Append("\n");
                     isUniqueDomainsRows = false;
                 }
             }

             errStr = sbReuslt.ToString();

             return isUniqueDomainsRows;
         }


         /// <summary>
         /// For each dimension to drop, looks up its domain in the taxonomy and gathers that
         /// domain's member TagNames. It removes them from the form's filter file when that file
         /// exists, then deletes matching Element entries under this provider's Domain in the
         /// mapped file. A failed filter update returns false before the mapped file is touched,
         /// and a missing mapped file returns true with a note in errStr.
         /// </summary>
         public bool RemoveDomainsForDimensionProvider(string provider,List<string> dimsToRemove,string formName)
         {

             try
             {
                 if (!File.Exists(mappedFilePath))
                 {
                     errStr = "DomainMapped.xml for this provider , form not found";
                     return true;
                 }

                 DataSet dsMapper = getDomainMapper(formName);

                 List<string> domaintagsToDelete = new List<string>();

                 foreach (string dim in dimsToRemove)
                 {


                     // Dimension names are quoted for the filter, with any single quote doubled.
                     dsMapper.Tables["Domain"].DefaultView.RowFilter = "Dim='" + dim.Replace("'", "''") + "'";

                     if (dsMapper.Tables["Domain"].DefaultView.Count > 0)
                     {
                         // Only the first Domain row for the dimension supplies the Domain_Id.
                         dsMapper.Tables["Element"].DefaultView.RowFilter = "Domain_Id='" + dsMapper.Tables["Domain"].DefaultView[0]["Domain_Id"] + "'";

                         if (dsMapper.Tables["Element"].DefaultView.Count > 0)
                         {
                             foreach (DataRowView dr in dsMapper.Tables["Element"].DefaultView)
                             {
                                 domaintagsToDelete.Add(dr["TagName"].ToString());
                             }
                         }


                     }

                 }

                 #region delete from filter
                 FolderPath fp = new FolderPath();
                 if (File.Exists(fp.getPath("Filter", formName)))
                 {
                     Filter fil = new Filter(formName);
                     if (!fil.DeleteDomainsFromFilter(provider, domaintagsToDelete, formName))
                     {
                         errStr = fil.errStr;

                         return false;
                     }
                 }
                 #endregion

                 #region delete from domainmapped
                 XDocument xdoc = XDocument.Load(mappedFilePath);

                 List<XElement> xeleDel = new List<XElement>();
                 XElement xdomain;
                 // Only the first Domain element for the provider is searched; the break stops at
                 // it.
                 foreach (XElement xele in xdoc.Root.Descendants("Domain"))
                 {
                     xdomain = xele;
                     if (xdomain.Attribute("Provider").Value == provider)
                     {

                         foreach (XElement xe in xdomain.Descendants("Element"))
                         {

                             if (domaintagsToDelete.Contains(xe.Attribute("TagName").Value))
                             {
                                 xeleDel.Add(xe);
                             }
                         }
                         break;
                     
                     }
                 }
                 // Removal comes after the scan for the same enumeration reason as in
                 // DeleteDomainsForProvider.
                 foreach (XElement xele in xeleDel)
                 {
                     xdomain = xele;
                     xdomain.Remove();

                 }
                 xdoc.Save(mappedFilePath);
                 #endregion

             }
             catch (Exception ex) {
                 errStr = ex.Message;
                 new ErrorLog().Save(ex);
                 return false;
               
             }

             return true;
         }
    }

   
}
