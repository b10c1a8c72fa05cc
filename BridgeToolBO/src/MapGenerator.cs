/*
 * Reads the XBRL taxonomy files of a named form and builds a DataSet in one of two shapes: either
 * the form's fields with their labels, or its dimensions with their domain members. ReadTaxonomy
 * gets the schema, definition and label file names from FormDetails and the folder from
 * FolderPath. It loads the main schema with LINQ to XML and asks GetImportSchemeElement for the
 * path of one imported schema to read alongside it. Concepts are gathered into FieldBO and
 * DomainBO lists, then labels and dimension links are resolved by filtering the DefaultView of
 * DataSet tables inferred from the linkbase XML. Both methods pass any exception reaching their
 * outer handler to ErrorLog.Save and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;

namespace BridgeTool.BO
{
    /// <summary>
    /// Holds no instance state; each call rereads the taxonomy files from disk and builds its
    /// result from scratch.
    /// </summary>
    class MapGenerator
    {
        /// <summary>
        /// One schema concept for the field or dimension list. isPrimaryElement is kept as a
        /// string, "0" for abstract dimension items and "1" for non-abstract xbrli:item elements,
        /// and is copied as is into the output Element rows. Label is filled later from the label
        /// linkbase and stays null when no label chain is found.
        /// </summary>
        private class FieldBO
        {
            public string TagName
            {
                get
                {
                    return this._TagName;
                }
                set
                {
                    this._TagName = value;
                }
            }

            public string isPrimaryElement
            {
                get
                {
                    return this._isPrimaryElement;
                }
                set
                {
                    this._isPrimaryElement = value;
                }
            }

            public string Label
            {
                get
                {
                    return this._Label;
                }
                set
                {
                    this._Label = value;
                }
            }

            public string id
            {
                get
                {
                    return this._id;
                }
                set
                {
                    this._id = value;
                }
            }

            private string _TagName;
            private string _isPrimaryElement;
            private string _Label;
            private string _id;

        }

        /// <summary>
        /// One domain member, an abstract xbrli:item element. dimID receives the href of the
        /// dimension locator it was traced to (schema file name, '#', dimension id), and XBRLValue
        /// receives its label text. A member found under a second dimension becomes a separate
        /// DomainBO with the same id and TagName.
        /// </summary>
        private class DomainBO
        {
            public string TagName
            {
                get
                {
                    return this._TagName;
                }
                set
                {
                    this._TagName = value;
                }
            }

            public string XBRLValue
            {
                get
                {
                    return this._XBRLValue;
                }
                set
                {
                    this._XBRLValue = value;
                }
            }

            public string Dim
            {
                get
                {
                    return this._Dim;
                }
                set
                {
                    this._Dim = value;
                }
            }

            public string dimID
            {
                get
                {
                    return this._dimID;
                }
                set
                {
                    this._dimID = value;
                }
            }

            public string id
            {
                get
                {
                    return this._id;
                }
                set
                {
                    this._id = value;
                }
            }

            private string _TagName;
            private string _XBRLValue;
            private string _Dim;
            private string _dimID;
            private string _id;
        }

        /// <summary>
        /// Returns the absolute path of one imported schema, built from the directory of Filepath
        /// and the schemaLocation of a top-level import. The list has at most one entry and is
        /// empty when no location is found. It is null when loading or reading fails, for example
        /// when an import element has no namespace attribute, since Attribute(...).Value then
        /// throws.
        /// </summary>
        internal static List<string> GetImportSchemeElement(string Filepath)
        {
            try
            {
                string strpath = Path.GetDirectoryName(Filepath);
                string temp = "";
                string strnamespace = "";
                List<string> li = new List<string>();
                XDocument xdoc = XDocument.Load(Filepath);
                // Only direct children of the schema root are inspected, so imports nested deeper
                // are not seen.
                List<string> strls = xdoc.Root.Elements().Where(xele => xele.Name.LocalName == "import").Select(xele => xele.Attribute("namespace").Value).ToList();
                // The loop overwrites strnamespace on every import that is not skipped, so the
                // namespace kept is the last one outside the three standard XBRL namespaces. With
                // imports in the order instance, B, C, namespace C is chosen.
                foreach (string str in strls)
                {
                    if ((((str == "http://www.xbrl.org/2003/instance") || (str == "http://xbrl.org/2005/xbrldt")) || (str == "http://www.xbrl.org/2006/ref")))
                    {
                        continue;
                    }
                    
                    strnamespace = str;
                }
                
                // Looks up the schemaLocation for the chosen namespace; if several imports share
                // it, only the first location is used.
                strls = xdoc.Root.Elements().Where(xele => (xele.Name.LocalName == "import") && (xele.Attribute("namespace").Value == strnamespace)).Select(xele => xele.Attribute("schemaLocation").Value).ToList();
                if (strls.Count > 0)
                {
                    temp = strls[0].ToString();
                    // The location is joined to the directory with a backslash, so it is taken as
                    // relative to the importing schema's folder.
                    temp = strpath + "\\" + temp;
                }
                else
                {
                    temp = "";
                }
                
                if (temp != "")
                {
                    li.Add(temp);
                }
                
                return li;
            }
            catch (Exception ex)
            {
                new ErrorLog().Save(ex);
                // Null rather than an empty list signals failure; ReadTaxonomy treats both as
                // having no imports.
                return null;
            }
            
        }
		/// <summary>
		/// Builds the DataSet for formName. getFields takes precedence: when it is true only the
		/// Field/Element shape is built, and when only getDomains is true the Domain/Element shape
		/// is built. When both are false, an empty DataSet with no tables is returned. Returns null
		/// if any step throws outside the per-member label lookup of the domain branch.
		/// </summary>
		internal static DataSet ReadTaxonomy(bool getFields, bool getDomains, string formName)
        {
            DataSet dst = new DataSet();
            try
            {
                // The folder and file names are concatenated directly, so the folder string must
                // already end with a separator.
                FormDetails fd = new FormDetails();
                string XSDFileName = fd.GetSchemaFileName(formName);
                string defFileName = fd.GetDefLinkBaseName(formName);
				string labelFileName = fd.GetLabLinkBaseName(formName);
                
                FolderPath fp = new FolderPath();
                string path = fp.getPath("Taxonomy", formName);
                
                DataSet labeldst = new DataSet();
                
                // An empty label file name skips this read; the lookups below then depend on label
                // files merged in from imported schemas.
                if (labelFileName != "")
                {
                    // ReadXml infers tables from element names, so the linkbase's loc, labelArc
                    // and label elements become tables of those names, with their attributes as
                    // columns; every label lookup below relies on that.
                    labeldst.ReadXml(path + labelFileName);
                }
                
                List<FieldBO> lFields = new List<FieldBO>();
                XDocument doc = XDocument.Load(path + XSDFileName);
                List<FieldBO> lFieldsDims;
                // Dimensions are abstract elements in the xbrldt:dimensionItem substitution group.
                // They are collected before either branch because the domain branch maps each
                // traced dimension id back to its TagName through lFields.
                lFieldsDims = doc.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrldt:dimensionItem")) && ((xele.Attribute("abstract") != null) && (xele.Attribute("abstract").Value == "true"))))
                    .Select(xele => new FieldBO
                    {
                        TagName = xele.Attribute("name").Value
                        ,isPrimaryElement = "0"
                        ,id = xele.Attribute("id").Value
                    })
                    .ToList();
                lFields.AddRange(lFieldsDims);
                
                //read for other xsds
                List<string> xsds = new List<string>();
                // At most one imported schema path comes back; a null from a failed read is
                // treated the same as having no imports.
                xsds = GetImportSchemeElement(path + XSDFileName);
                if(xsds != null)
                {
                    if(xsds.Count > 0)
                    {
                        foreach(string xsd in xsds)
                        {
                            // Import paths are already absolute, unlike the main schema, which is
                            // loaded from path plus its file name.
                            XDocument doc2 = XDocument.Load(xsd);
                            List<FieldBO> lFieldsDims2;
                            lFieldsDims2 = doc2.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrldt:dimensionItem")) && ((xele.Attribute("abstract") != null) && (xele.Attribute("abstract").Value == "true"))))
                                .Select(xele => new FieldBO
                                {
                                    TagName = xele.Attribute("name").Value
                                    ,
                                    isPrimaryElement = "0"
                                    ,
                                    id = xele.Attribute("id").Value
                                })
                                .ToList();
                            lFields.AddRange(lFieldsDims2);
                        }
                    }
                }
                
                // Fields branch. Primary items are non-abstract xbrli:item elements, whether
                // abstract is "false" or absent. They are appended after all dimensions, so the
                // output lists the "0" rows first.
                if(getFields) //read fields only
                {
                    
                List<FieldBO> lFields2;
                lFields2 = doc.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrli:item"))&& ((xele.Attribute("abstract") != null) && (xele.Attribute("abstract").Value == "false"))))
                    .Select(xele => new FieldBO
                    {
                        TagName = xele.Attribute("name").Value
                        ,isPrimaryElement = "1"
                        ,id = xele.Attribute("id").Value
                    })
                    .ToList();
                lFields.AddRange(lFields2);
                
                List<FieldBO> lFields3;
                 // Elements with no abstract attribute form a second batch after those marked
                 // abstract="false"; an item with any other abstract value is not collected.
                 lFields3 = doc.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrli:item"))&& (xele.Attribute("abstract") == null)))
                    .Select(xele => new FieldBO
                    {
                        TagName = xele.Attribute("name").Value
                        ,isPrimaryElement = "1"
                        ,id = xele.Attribute("id").Value
                    })
                    .ToList();
                lFields.AddRange(lFields3);
                
                //now same for import schemas
                if(xsds != null)
                {
                    if(xsds.Count > 0)
                    {
                        foreach(string xsd in xsds)
                        {
                            // The imported schema is loaded again here, and for it the two batches
                            // come in the reverse order: items without an abstract attribute
                            // first, then those marked "false".
                            XDocument doc2 = XDocument.Load(xsd);
                            List<FieldBO> lFields2a;
                            lFields2a = doc2.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrli:item"))&& (xele.Attribute("abstract") == null)))
                                .Select(xele => new FieldBO
                                {
                                    TagName = xele.Attribute("name").Value
                                    ,
                                    isPrimaryElement = "1"
                                    ,
                                    id = xele.Attribute("id").Value
                                })
                                .ToList();
                            lFields.AddRange(lFields2a);
                            
                            List<FieldBO> lFields3a;
                             lFields3a = doc2.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrli:item"))&& ((xele.Attribute("abstract") != null) && (xele.Attribute("abstract").Value == "false"))))
                                .Select(xele => new FieldBO
                                {
                                    TagName = xele.Attribute("name").Value
                                    ,
                                    isPrimaryElement = "1"
                                    ,
                                    id = xele.Attribute("id").Value
                                })
                                .ToList();
                            lFields.AddRange(lFields3a);
                            
                            // An import's labels are looked for beside it as <schema
                            // name>-label.xml and merged into labeldst, so one set of loc,
                            // labelArc and label tables serves every lookup below.
                            string xsdPath = Path.GetDirectoryName(xsd);
                            string xsdName = Path.GetFileNameWithoutExtension(xsd);
                            DataSet labeldst2 = new DataSet();
                            if(File.Exists(xsdPath + "\\" + xsdName + "-label.xml"))
                            {
                                labeldst2.ReadXml(xsdPath + "\\" + xsdName + "-label.xml");
                                labeldst.Merge(labeldst2);
                            }
                        }
                    }
                }
                //get label
                foreach(FieldBO elef in lFields)
                {
                    // The file name in the href is the second backslash-separated part of
                    // XSDFileName, so that name must contain a backslash, or the index throws and
                    // the whole call returns null. For "Forms\abc.xsd" and id "x1" the filter is
                    // href='abc.xsd#x1'.
                    labeldst.Tables["loc"].DefaultView.RowFilter = "type='locator' and href='" + XSDFileName.Split('\\')[1] + "#" + elef.id + "'";
                    if(labeldst.Tables["loc"].DefaultView.Count > 0)
                    {
                        // DefaultView[0] reads the first row under the filter last assigned to
                        // that view, so each filter must be set immediately before the row it
                        // serves is read.
                        labeldst.Tables["labelArc"].DefaultView.RowFilter = "type='arc'and arcrole='http://www.xbrl.org/2003/arcrole/concept-label'  and from='" + labeldst.Tables["loc"].DefaultView[0]["label"] + "'";
                        if(labeldst.Tables["labelArc"].DefaultView.Count > 0)
                        {
                            labeldst.Tables["label"].DefaultView.RowFilter = "type='resource' and role='http://www.xbrl.org/2003/role/label' and label='" + labeldst.Tables["labelArc"].DefaultView[0]["to"] + "'";
                            if(labeldst.Tables["label"].DefaultView.Count > 0)
                            {
                                elef.Label = labeldst.Tables["label"].DefaultView[0]["label_text"].ToString();
                            }
                        }
                    }
                    else
                    {
                        // When the main schema has no locator for the element, each imported
                        // schema's file name is tried instead. The loop does not stop at a match,
                        // so a later import that also matches overwrites the label.
                        if(xsds != null)
                        {
                            if(xsds.Count > 0)
                            {
                                foreach(string xsd in xsds)
                                {
                                    string xsdName2 = Path.GetFileName(xsd);
                                    labeldst.Tables["loc"].DefaultView.RowFilter = "type='locator' and href='" + xsdName2 + "#" + elef.id + "'";
                                    if(labeldst.Tables["loc"].DefaultView.Count > 0)
                                    {
                                        labeldst.Tables["labelArc"].DefaultView.RowFilter = "type='arc'and arcrole='http://www.xbrl.org/2003/arcrole/concept-label'  and from='" + labeldst.Tables["loc"].DefaultView[0]["label"] + "'";
                                        if(labeldst.Tables["labelArc"].DefaultView.Count > 0)
                                        {
                                            labeldst.Tables["label"].DefaultView.RowFilter = "type='resource' and role='http://www.xbrl.org/2003/role/label' and label='" + labeldst.Tables["labelArc"].DefaultView[0]["to"] + "'";
                                            if(labeldst.Tables["label"].DefaultView.Count > 0)
                                            {
                                                elef.Label = labeldst.Tables["label"].DefaultView[0]["label_text"].ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                
                // ReadXmlSchema infers only the table layout from this sample document, not its
                // values. The layout is a Field table with FormName, an Element table with
                // TagName, isPrimaryElement and Label, and a Field_Id column on both that links
                // each Element to its Field through the nested relation.
                dst.ReadXmlSchema(new System.IO.StringReader("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Mapper><Field FormName=\"f1\"><Element TagName=\"t1\" isPrimaryElement=\"i1\" Label=\"l1\"/></Field></Mapper>"));
                
                // A single Field row with Field_Id 0 is added, and every Element row points to it
                // with the same id.
                DataRow dr = dst.Tables["Field"].NewRow();
                dr["FormName"] = formName;
                dr["Field_Id"] = 0;
                dst.Tables["Field"].Rows.Add(dr);
                foreach(FieldBO ele in lFields)
                {
                    DataRow fdr = dst.Tables["Element"].NewRow();
                    fdr["TagName"] = ele.TagName;
                    fdr["Label"] = ele.Label;
                    fdr["isPrimaryElement"] = ele.isPrimaryElement;
                    fdr["Field_Id"] = 0;
                    dst.Tables["Element"].Rows.Add(fdr);
                }
                }
                else if(getDomains) //read dom/mem both
                {
                    // Domain branch. allMembers holds every domain member once, and memberCopies
                    // holds extra entries for members reached from more than one dimension. dimIds
                    // holds the distinct dimension locator hrefs in the order they are first
                    // found; that order becomes the Domain_Id numbering in the output.
                    List<DomainBO> allMembers;
                    List<DomainBO> memberCopies;
                    allMembers = new List<DomainBO>();
                    memberCopies = new List<DomainBO>();
                    List<string> dimIds = new List<string>();
                    //get domain
                    List<DomainBO> schemaMembers;
                    schemaMembers = new List<DomainBO>();
                    // Domain members are the abstract elements of the xbrli:item group, the
                    // opposite abstract setting from the primary items of the fields branch.
                    schemaMembers = doc.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrli:item"))&& ((xele.Attribute("abstract") != null) && (xele.Attribute("abstract").Value == "true"))))
                                .Select(xele => new DomainBO
                                {
                                    TagName = xele.Attribute("name").Value
                                    ,
                                    id = xele.Attribute("id").Value
                                })
                                .ToList();
                    allMembers.AddRange(schemaMembers);
                    //now read other xsds:
                    DataSet readDomain2 = new DataSet();
                    if(xsds != null)
                    {
                        if(xsds.Count > 0)
                        {
                            foreach(string xsd in xsds)
                            {
                                XDocument doc2 = XDocument.Load(xsd);
                                List<DomainBO> otherSchemaMembers;
                                otherSchemaMembers = new List<DomainBO>();
                                otherSchemaMembers = doc2.Root.Elements().Where(xele => (((xele.Name.LocalName == "element") && ((string)xele.Attribute("substitutionGroup") == "xbrli:item"))&& ((xele.Attribute("abstract") != null) && (xele.Attribute("abstract").Value == "true"))))
                                    .Select(xele => new DomainBO
                                    {
                                        TagName = xele.Attribute("name").Value
                                        ,
                                        id = xele.Attribute("id").Value
                                    })
                                    .ToList();
                                allMembers.AddRange(otherSchemaMembers);
                            }
                        }
                    }
                    string filename2 = "";
                    // Without a definition file name no member gets a dimension and dimIds stays
                    // empty, so the result has the Domain/Element layout but no rows. Import label
                    // files are merged only inside this block.
                    if(defFileName != "")
                    {
                        //read the definition element
                        readDomain2.ReadXml(path + defFileName);
                        string xsdName3 = "";
                        if(xsds != null)
                        {
                            if(xsds.Count > 0)
                            {
                                foreach(string xsd in xsds)
                                {
                                    string xsdPath2 = Path.GetDirectoryName(xsd);
                                    xsdName3 = Path.GetFileNameWithoutExtension(xsd);
                                    DataSet readDomain3 = new DataSet();
                                    // An import's definition and label files are looked for beside
                                    // it as <schema name>-definition.xml and <schema
                                    // name>-label.xml and merged, so the lookups below search all
                                    // files at once.
                                    if(File.Exists(xsdPath2 + "\\" + xsdName3 + "-definition.xml"))
                                    {
                                        readDomain3.ReadXml(xsdPath2 + "\\" + xsdName3 + "-definition.xml");
                                        readDomain2.Merge(readDomain3);
                                    }
                                    DataSet labeldst2 = new DataSet();
                                    if(File.Exists(xsdPath2 + "\\" + xsdName3 + "-label.xml"))
                                    {
                                        labeldst2.ReadXml(xsdPath2 + "\\" + xsdName3 + "-label.xml");
                                        labeldst.Merge(labeldst2);
                                    }
                                }
                            }
                        }
                        // found records whether a locator for the member exists in the main schema
                        // or an import. When it does, the loc view is left filtered on that
                        // locator, and the arc filter below reads the locator's label from
                        // DefaultView[0].
                        bool found = false;
                        foreach(DomainBO DomEle in allMembers)
                        {
                            found = false;
                            readDomain2.Tables["loc"].DefaultView.RowFilter = "type='locator' and href='" + XSDFileName.Split('\\')[1] + "#" + DomEle.id + "'";
                            if(readDomain2.Tables["loc"].DefaultView.Count == 0)
                            {
                                if(xsds != null)
                                {
                                    if(xsds.Count > 0)
                                    {
                                        // Imports are tried in order and the first one with a
                                        // locator wins, unlike the field label lookup, where later
                                        // matches overwrite.
                                        foreach(string xsd in xsds)
                                        {
                                            filename2 = Path.GetFileName(xsd);
                                            readDomain2.Tables["loc"].DefaultView.RowFilter = "type='locator' and href='" + filename2 + "#" + DomEle.id + "'";
                                            if(readDomain2.Tables["loc"].DefaultView.Count == 0)
                                            {
                                                found = false;
                                            }
                                            else
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        found = false;
                                    }
                                }
                                else
                                {
                                    found = false;
                                }
                            }
                            else
                            found = true;
                            if(found)
                            {
                                // Finds every domain-member arc that ends at the member. Their
                                // from values are the member's parents, gathered without
                                // duplicates so that each parent is traced once.
                                readDomain2.Tables["definitionArc"].DefaultView.RowFilter = "type='arc' and arcrole='http://xbrl.org/int/dim/arcrole/domain-member' and to='" + readDomain2.Tables["loc"].DefaultView[0]["label"] + "'";
                                List<string> lst = new List<string>();
                                
                                foreach(DataRowView drv in readDomain2.Tables["definitionArc"].DefaultView)
                                {
                                    if(!lst.Contains(drv["from"].ToString()))
                                    {
                                        lst.Add(drv["from"].ToString());
                                    }
                                }
                                // Each parent is walked up toward a dimension. If a
                                // dimension-domain arc already ends at the parent, the parent is
                                // the domain itself; otherwise the loop follows the first
                                // domain-member arc into the current node, for up to five levels.
                                // Example: with arcs Dim to D0 (dimension-domain), D0 to P and P
                                // to M (domain-member), tracing M starts at P, finds no dimension
                                // arc, steps to D0, and finds one after a single step.
                                foreach(string parentLabel in lst)
                                {
                                    readDomain2.Tables["definitionArc"].DefaultView.RowFilter = "type='arc' and arcrole='http://xbrl.org/int/dim/arcrole/dimension-domain' and to='" + parentLabel + "'";
                                    int i = 0;
                                    string current = parentLabel;
                                    while((readDomain2.Tables["definitionArc"].DefaultView.Count == 0) && (i < 5))
                                    {
                                        readDomain2.Tables["definitionArc"].DefaultView.RowFilter = "type='arc' and arcrole='http://xbrl.org/int/dim/arcrole/domain-member' and to='" + current + "'";
                                        if(readDomain2.Tables["definitionArc"].DefaultView.Count == 0)
                                        {
                                            // When no arc leads further up, the loop stops with
                                            // the view holding zero rows, so the check below adds
                                            // nothing for this parent. The same happens when five
                                            // steps pass without reaching a dimension.
                                            break;
                                        }
                                        
                                        current = readDomain2.Tables["definitionArc"].DefaultView[0]["from"].ToString();
                                        readDomain2.Tables["definitionArc"].DefaultView.RowFilter = "type='arc' and arcrole='http://xbrl.org/int/dim/arcrole/dimension-domain' and to='" + current + "'";
                                        i = i + 1;
                                    }
                                    
                                    if(readDomain2.Tables["definitionArc"].DefaultView.Count > 0)
                                    {
                                        // The dimension-domain arc's from is the dimension's
                                        // locator label, and that locator's href identifies the
                                        // dimension from here on. If no locator carries that
                                        // label, reading row 0 throws and the whole call returns
                                        // null.
                                        readDomain2.Tables["loc"].DefaultView.RowFilter = "type='locator' and label='" + readDomain2.Tables["definitionArc"].DefaultView[0]["from"] + "'";
                                        if(!dimIds.Contains(readDomain2.Tables["loc"].DefaultView[0]["href"].ToString()))
                                        {
                                            dimIds.Add(readDomain2.Tables["loc"].DefaultView[0]["href"].ToString());
                                        }
                                        
                                        // A member is first assigned to the dimension that is
                                        // found first. Each further, different dimension adds a
                                        // copy of the member to memberCopies, so one member can appear under
                                        // several dimensions.
                                        if((DomEle.dimID == null))
                                        {
                                            DomEle.dimID = readDomain2.Tables["loc"].DefaultView[0]["href"].ToString();
                                        }
                                        else
                                        {
                                            if((DomEle.dimID != readDomain2.Tables["loc"].DefaultView[0]["href"].ToString()))
                                            {
                                                memberCopies.Add(new DomainBO { dimID = readDomain2.Tables["loc"].DefaultView[0]["href"].ToString(), id = DomEle.id, TagName = DomEle.TagName, XBRLValue = DomEle.XBRLValue });
                                            }
                                        }
                                        
                                    }
                                    
                                }
                                
                            }
                            
                        }
                        
                    }
                    
                    // Copies are appended only after tracing is done, so they are not traced
                    // again, but they still get their own label lookup below.
                    allMembers.AddRange(memberCopies);
                    // Member labels use the same three-step chain as field labels and are stored
                    // in XBRLValue. Any step that matches nothing makes DefaultView[0] throw. The
                    // inner catch swallows that, the member keeps a null XBRLValue because none is
                    // set earlier, and the loop moves on to the next member.
                    foreach(DomainBO dom in allMembers)
                    {
                        bool found = false;
                        try
                        {
                            found = false;
                            labeldst.Tables["loc"].DefaultView.RowFilter = "type='locator' and href='" + XSDFileName.Split('\\')[1] + "#" + dom.id + "'";
                            if(labeldst.Tables["loc"].DefaultView.Count == 0)
                            {
                                if(xsds != null)
                                {
                                    if(xsds.Count > 0)
                                    {
                                        foreach(string xsd in xsds)
                                        {
                                            filename2 = Path.GetFileName(xsd);
                                            labeldst.Tables["loc"].DefaultView.RowFilter = "type='locator' and href='" + filename2 + "#" + dom.id + "'";
                                            if(labeldst.Tables["loc"].DefaultView.Count == 0)
                                            {
                                                found = false;
                                            }
                                            else
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    found = false;
                                }
                                else
                                found = false;
                            }
                            else
                            found = true;
                            labeldst.Tables["labelArc"].DefaultView.RowFilter = "type='arc'and arcrole='http://www.xbrl.org/2003/arcrole/concept-label'  and from='" + labeldst.Tables["loc"].DefaultView[0]["label"] + "'";
                            labeldst.Tables["label"].DefaultView.RowFilter = "type='resource' and role='http://www.xbrl.org/2003/role/label' and label='" + labeldst.Tables["labelArc"].DefaultView[0]["to"] + "'";
                            dom.XBRLValue = labeldst.Tables["label"].DefaultView[0]["label_text"].ToString();
                        }
                        catch
                        {
                            found = false;
                        }
                    }
                    // The result is rebuilt with the Domain layout: a Domain table with Dim, an
                    // Element table with TagName and XBRLValue, and a Domain_Id column linking the
                    // two.
                    dst = new DataSet();
                    dst.ReadXmlSchema(new System.IO.StringReader("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Mapper><Domain Dim=\"p1\"><Element TagName=\"t1\" XBRLValue=\"xval\"/></Domain></Mapper>"));
                    // Domain_Id is the dimension's index in dimIds. A dimension whose id, the part
                    // after '#', matches no collected dimension item gets no row, so ids can have
                    // gaps. With dimIds ["a.xsd#d1", "a.xsd#d2"] and no d1 in lFields, only a
                    // Domain row with Domain_Id 1 is written.
                    for(int i = 0; i <= dimIds.Count - 1; i = i + 1)
                    {
                        DataRow dr = dst.Tables["Domain"].NewRow();
                        FieldBO dimensionField = lFields.Find(p => p.id == dimIds[i].Split('#')[1]);
                        if(dimensionField == null)
                        {
                            continue;
                        }
                        
                        dr["Dim"] = dimensionField.TagName;
                        dr["Domain_Id"] = i;
                        dst.Tables["Domain"].Rows.Add(dr);
                        List<DomainBO> doms;
                        doms = new List<DomainBO>();
                        // Members are grouped by exact href match. Members never traced to a
                        // dimension keep a null dimID and are left out of the output.
                        doms = allMembers.FindAll(p => p.dimID == dimIds[i]);
                        foreach(DomainBO dbo in doms)
                        {
                            DataRow drow = dst.Tables["Element"].NewRow();
                            drow["TagName"] = dbo.TagName;
                            drow["XBRLValue"] = dbo.XBRLValue;
                            drow["Domain_Id"] = i;
                            dst.Tables["Element"].Rows.Add(drow);
                        }
                        
                    }
                    
                }
                
            }
            catch(Exception ex)
            {
                // Missing files, missing attributes, absent tables and empty views outside the
                // member label loop all end here, and the caller receives null instead of a
                // partial DataSet.
                new ErrorLog().Save(ex);
                GC.Collect();
                return null;
            }
            
            GC.Collect();
            return dst;
        }
    }
}
