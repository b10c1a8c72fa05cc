/*
 * Builds a LinkbaseDocument from an XBRL linkbase. It runs XQuery expressions against the parsed
 * document and copies the attributes of the root, role and arcrole references, extended links,
 * locators, arcs, resources and references into model objects. A loadDocument overload binds the
 * document as the context item of the shared xqe expression, then calls the read and check methods
 * in a fixed order; they all query through that field, so they work only after the binding and
 * before xqe is closed. Files named in href attributes that the LocalDAO lacks are loaded through
 * DiscoverFiles and appended to its lists. Every method that runs a query catches XQException and
 * returns what it gathered or a default.
 */
namespace com.brarozo.xbrl.validator.datamodel
{
    using com.brarozo.xbrl.validator.dao;
    using com.brarozo.xbrl.validator.datamodel;
    using com.brarozo.xbrl.validator.util;
    using com.brarozo.xbrl.xquery;
    using ikvm.extensions;
    using ikvm.@internal;
    using java.io;
    using java.lang;
    using java.util;
    using javax.xml.xquery;
    using net.sf.saxon.dom;
    using net.sf.saxon.om;
    using net.sf.saxon.xqj;
    using org.apache.commons.lang;
    using org.apache.log4j;

    /// <summary>
    /// Each instance keeps per-load state in xqe and localErrorDetail, which every loadDocument
    /// call overwrites, so results depend on the last document bound.
    /// </summary>
    public class LinkBaseModel : Object
    {
        private static Logger logger = Logger.getLogger(ClassLiteral<LinkBaseModel>.Value);
        private bool baseflag;
        /// <summary>
        /// Expression whose context item is the document being loaded. The loadDocument overloads
        /// set it and every query method reads it, so calling those methods on a fresh instance
        /// hits a null reference, which their XQException handlers do not catch.
        /// </summary>
        private SaxonXQExpression xqe;
        /// <summary>
        /// Error-detail map returned by ErrorModel.addErrorType for the FRIS error type;
        /// loadDocument attaches this file's error entry to it.
        /// </summary>
        private HashMap localErrorDetail;
        private const long serialVersionUID = 99999999999998L;
        private HashMap localErrorDetailUSGAAP;

        public LinkBaseModel()
        {
            baseflag = false;
            xqe = null;
        }

        /// <summary>
        /// Full load from a path. It registers error bookkeeping for the file, parses the file into
        /// an XQItem with that bookkeeping, and delegates to the three-argument overload with the
        /// same DAO.
        /// </summary>
        public virtual LinkbaseDocument loadDocument(string fileName, LocalDAO localDAO)
        {
            // The FRIS map is kept because the next line needs it to create this file's error
            // entry.
            localErrorDetail = ErrorModel.addErrorType("FRIS", localDAO.getErrorDetail());
            // The file name is HTML-escaped before it becomes the error key, so for example
            // a&b.xml is stored as a&amp;b.xml. The returned map is handed to the parser together
            // with the unescaped name.
            TreeMap errorFile = ErrorModel.addFile(StringEscapeUtils.escapeHtml(fileName), localErrorDetail);
            // The USGAAP error type is registered on the same error details, but the returned map
            // is not kept here.
            ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
            XQItem doc = XQueryFunctions.getXQItem(fileName, errorFile);
            return this.loadDocument(doc, fileName, localDAO);
        }

        /// <summary>
        /// Runs every read and check against doc and gathers the results in a new LinkbaseDocument.
        /// Any exception outside the guarded readRoleRefData call stops the remaining steps and is
        /// printed, and the partly filled document is still returned. The result is null only when
        /// the failure happens before the document object is created.
        /// </summary>
        public virtual LinkbaseDocument loadDocument(XQItem doc, string fileName, LocalDAO localDAO)
        {
            logger.log(Level.INFO, "Entering loadDocument method,which takes String as parameter, of LinkBaseModel");
            LinkbaseDocument linkbaseDocument = null;
            try
            {
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                // Unprefixed element names in later queries, such as linkbase or calculationLink,
                // resolve against this namespace. The context is written back to the connection
                // before the expression is created so that the new expression uses it.
                staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/linkbase");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                // Backslashes become forward slashes, e.g. C:\data\a-lab.xml gives
                // C:/data/a-lab.xml, before the short name is taken and before chkCommnetPresense
                // reopens the file.
                fileName = fileName.Replace('\\', '/');
                xqe = (SaxonXQExpression) XQueryConnection.getConnection().createExpression();
                // Binding doc as the context item makes each absolute path in the later queries,
                // such as /link:linkbase, refer to this document.
                xqe.bindItem(XQConstants.CONTEXT_ITEM, doc);
                linkbaseDocument = new LinkbaseDocument();
                linkbaseDocument.setFileName(FileStructure.getFileName(fileName));
                // readRoot returns the namespace flag and also stores the root attribute record on
                // linkbaseDocument through its third argument.
                linkbaseDocument.setFlag(readRoot(fileName, localDAO, linkbaseDocument));
                linkbaseDocument.setIsbaseAttribute(chkbaseAttribute());
                linkbaseDocument.setId(readLinkbase());
                try
                {
                    // If readRoleRefData throws, this catch lets the remaining reads continue
                    // without role references.
                    linkbaseDocument.setArrRoleref(readRoleRefData(localDAO));
                }
                catch (global::System.Exception exception)
                {
                    exception.printStackTrace();
                }
                // Locators read here can load further schemas and linkbases into localDAO. Passing
                // linkbaseDocument lets the reader compare its short file name with the standard
                // label files.
                linkbaseDocument.setArrExtendedLink(readExtendedLinkData(localDAO, linkbaseDocument));
                linkbaseDocument.setArrArcRoleRef(readArcRoleRef(localDAO));
                linkbaseDocument.setSchemaLocation(readSchemaLocation());
                linkbaseDocument.setRequiredFlag(isRequired());
                linkbaseDocument.setInvalidElement(isInvalidElement());
                linkbaseDocument.setRoot(isRoot());
                // chkItemName creates the list and chkType appends to it, so the document ends
                // with one list holding misnamed elements first and unknown type values after
                // them.
                linkbaseDocument.setInavlidTypeElement(chkItemName());
                linkbaseDocument.getInavlidTypeElement().addAll(chkType());
                // This reads the raw text file rather than the parsed item, so it needs fileName
                // to still name a readable file.
                linkbaseDocument.setCommentPresent(chkCommnetPresense(fileName));
                // Closed only after the last read, since each read and check method queries
                // through xqe.
                xqe.close();
                doc.close();
            }
            catch (global::System.Exception exception)
            {
                exception.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting from loadDocument method of LinkBaseModel ");
            return linkbaseDocument;
        }

        /// <summary>
        /// Lighter load that fills only the file name, id and extended links. Root, role and
        /// arcrole references and the validity checks are not read, and no error entry is
        /// registered for the file.
        /// </summary>
        public virtual LinkbaseDocument loadDocument(XQItem doc, string fileName)
        {
            logger.log(Level.INFO, "Entering loadDocument method,which takes String as parameter, of LinkBaseModel");
            java.lang.System.@out.println(new StringBuilder("Loading......").append(fileName).toString());
            LinkbaseDocument linkbaseDocument = null;
            try
            {
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/linkbase");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                fileName = fileName.Replace('\\', '/');
                xqe = (SaxonXQExpression) XQueryConnection.getConnection().createExpression();
                xqe.bindItem(XQConstants.CONTEXT_ITEM, doc);
                linkbaseDocument = new LinkbaseDocument();
                // Because this DAO is created here, files found through locators are not shared
                // with any caller's DAO. It is cleared only when the reads succeed.
                LocalDAO localDAO = new LocalDAO();
                linkbaseDocument.setFileName(FileStructure.getFileName(fileName));
                linkbaseDocument.setId(readLinkbase());
                linkbaseDocument.setArrExtendedLink(readExtendedLinkData(localDAO, linkbaseDocument));
                xqe.close();
                doc.close();
                localDAO.clearDocs();
            }
            catch (global::System.Exception exception)
            {
                exception.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting from loadDocument method of LinkBaseModel ");
            return linkbaseDocument;
        }

        /// <summary>
        /// Parses the file without an error map and takes the lighter overload.
        /// </summary>
        public virtual LinkbaseDocument loadDocument(string fileName)
        {
            javax.xml.xquery.XQItem doc = XQueryFunctions.getXQItem(fileName);
            return this.loadDocument(doc, fileName);
        }

        /// <summary>
        /// Returns the string value of the root's id attribute, using only the first node in the
        /// result. An absent attribute or a failed query gives an empty string.
        /// </summary>
        public virtual string readLinkbase()
        {
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := /link:linkbase/@id return $x");
                while (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem) sequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo info = (NodeInfo) item.getSaxonItem();
                        return info.getStringValue();
                    }
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            return "";
        }

        /// <summary>
        /// Returns the root's xsi:schemaLocation value as one unsplit string, or an empty string
        /// when it is absent or the query fails.
        /// </summary>
        public virtual string readSchemaLocation()
        {
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := /link:linkbase/@xsi:schemaLocation return $x");
                while (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem) sequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo info = (NodeInfo) item.getSaxonItem();
                        return info.getStringValue();
                    }
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            return "";
        }

        /// <summary>
        /// Records every attribute of the root element in a RootXsd stored on linkbaseDocument,
        /// then derives the returned flag from the DAO's target-namespace table. The flag starts
        /// true and stays true when no root is found or no table key matches.
        /// </summary>
        public virtual bool readRoot(string fileName, LocalDAO localDAO, LinkbaseDocument linkbaseDocument)
        {
            bool flag = true;
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := /link:linkbase | /linkbase return $x");
                // Only the first result is examined; in an XQuery union a node matched by both
                // paths appears once.
                if (sequence.next())
                {
                    RootXsd rootXsd = new RootXsd();
                    SaxonXQItem item = (SaxonXQItem) sequence.getItem();
                    NodeInfo rootNode = (NodeInfo) item.getSaxonItem();
                    org.w3c.dom.NamedNodeMap attributes = item.getNode().getAttributes();
                    // Names and values are added at the same index, so position i in both lists
                    // describes one attribute.
                    for (int i = 0; i < attributes.getLength(); i++)
                    {
                        rootXsd.getArrAttributeName().add(attributes.item(i).getNodeName());
                        rootXsd.getArrAttributeValue().add(attributes.item(i).getNodeValue());
                    }
                    rootXsd.setLinenumber(rootNode.getLineNumber());
                    linkbaseDocument.setRootObj(rootXsd);
                    java.util.Iterator iterator = localDAO.getTargetNamespaceHashtable().keySet().iterator();
                    while (iterator.hasNext())
                    {
                        string key = (string) iterator.next();
                        // The part of the key before '~' is used as the location; for example, key
                        // "a.xsd~x" gives "a.xsd". A key without '~' makes Substring throw an
                        // exception that is not an XQException, so it reaches the caller's outer
                        // catch.
                        string location = key.Substring(0, key.IndexOf('~'));
                        for (int j = 0; j < attributes.getLength(); j++)
                        {
                            string attributeValue = attributes.item(j).getNodeValue();
                            // A key matches when its location contains any root attribute value,
                            // and an empty value matches every location, or contains the fixed
                            // host text. Each match overwrites flag, so the last matching key the
                            // iterator visits decides the result.
                            if (location.Contains(attributeValue) || location.Contains("xbrl.us"))
                            {
                                flag = ((Boolean) localDAO.getTargetNamespaceHashtable().get(key)).booleanValue();
                            }
                        }
                    }
                    if (!flag)
                    {
                        return flag;
                    }
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            return flag;
        }

        /// <summary>
        /// True when any element anywhere in the document carries an xml:base attribute. Only the
        /// first result is fetched, since one hit is enough, and a failed query yields false.
        /// </summary>
        public virtual bool chkbaseAttribute()
        {
            logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
            bool baseAttributePresent = false;
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := //*/@xml:base return $x");
                if (sequence.next())
                {
                    baseAttributePresent = true;
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
            return baseAttributePresent;
        }

        /// <summary>
        /// True if the document contains at least one calculation, presentation, definition or
        /// label extended link, at any depth, with the link prefix or unprefixed in the default
        /// element namespace. Otherwise, or when the query fails, it returns false.
        /// </summary>
        public virtual bool isRequired()
        {
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := //link:calculationLink | //link:presentationLink | //link:definitionLink | //link:labelLink | //calculationLink | //presentationLink | //definitionLink| //labelLink  return $x");
                if (sequence.next())
                {
                    return true;
                }
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            return false;
        }

        /// <summary>
        /// True if any element named element appears under the xs or xsd prefix, or unprefixed in
        /// the default element namespace, anywhere in the linkbase. Otherwise, or when the query
        /// fails, it returns false.
        /// </summary>
        public virtual bool isInvalidElement()
        {
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := //xs:element | //xsd:element | //element return $x");
                if (sequence.next())
                {
                    return true;
                }
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            return false;
        }

        /// <summary>
        /// Compares the lexical name of the document element, prefix included. link:linkbase or
        /// linkbase gives true; a linkbase root written with any other prefix, or any other root,
        /// gives false.
        /// </summary>
        public virtual bool isRoot()
        {
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := /* return $x");
                if (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem) sequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo info = (NodeInfo) item.getSaxonItem();
                        if (info.getDisplayName().Equals("link:linkbase") || info.getDisplayName().Equals("linkbase"))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            return false;
        }

        /// <summary>
        /// Turns each roleRef child of the root into a RoleRef, in document order, and loads the
        /// file its href names into localDAO when the DAO lacks it. Only XQException is caught
        /// here. Other failures, including ones raised while loading a referenced file, propagate
        /// to the caller.
        /// </summary>
        public virtual ArrayList readRoleRefData(LocalDAO localDAO)
        {
            logger.log(Level.INFO, "Entering readRoleRefData method,which takes NodeList as parameter, of LinkBaseModel");
            // schemaDoc is only a lookup probe: its file name is reset for each href and compared
            // with the DAO's loaded schemas.
            SchemaDocument schemaDoc = new SchemaDocument();
            LinkbaseDocument linkDoc = new LinkbaseDocument();
            ArrayList roleRefs = new ArrayList();
            try
            {
                // The four alternatives cover roleRef with and without the link prefix, under a
                // root written either way.
                XQResultSequence sequence = xqe.executeQuery("let $x := /link:linkbase/link:roleRef | /linkbase/link:roleRef | /link:linkbase/roleRef | /linkbase/roleRef   return $x");
                while (sequence.next())
                {
                    RoleRef item = new RoleRef();
                    SaxonXQItem sequenceItem = (SaxonXQItem) sequence.getItem();
                    // A non-node item still adds an empty RoleRef below, so the list length equals
                    // the number of query results.
                    if (sequenceItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo saxonItem = (NodeInfo) sequenceItem.getSaxonItem();
                        AxisIterator iterator = saxonItem.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            NodeInfo info2 = (NodeInfo) iterator.current();
                            // Attribute names are tested in this order, and the first two tests
                            // use Contains. Any attribute whose name includes type or href is
                            // therefore captured before the exact role test.
                            if (info2.getDisplayName().Contains("type"))
                            {
                                item.setType(info2.getStringValue());
                            }
                            else if (info2.getDisplayName().Contains("href"))
                            {
                                string strA;
                                // An empty href is stored as the text NULL. The split below then
                                // treats that placeholder as the file name, which ends in neither
                                // .xsd nor .xml, so nothing is loaded.
                                if (info2.getStringValue().Equals(""))
                                {
                                    item.setHref("NULL");
                                }
                                else
                                {
                                    item.setHref(info2.getStringValue());
                                }
                                // Takes the document part of the href. Example:
                                // "../base/role.xsd#r1" gives "role.xsd". An href without '#',
                                // including the "NULL" placeholder, is used whole.
                                string fileName = item.getHref().IndexOf('#') >= 0 ? item.getHref().Substring(0, item.getHref().IndexOf('#')) : item.getHref();
                                if (fileName.Contains("/"))
                                {
                                    strA = fileName.Substring(fileName.LastIndexOf('/') + 1);
                                }
                                else
                                {
                                    strA = fileName;
                                }
                                schemaDoc.setFileName(strA);
                                // Loading happens only when no equal schema document is already in
                                // the DAO. A .xsd name goes to the schema list, a .xml name to the
                                // linkbase list, and any other ending is ignored.
                                if (!localDAO.getArrSchemaDocument().contains(schemaDoc) && !localDAO.getArrLinkbaseDocument().contains(linkDoc))
                                {
                                    try
                                    {
                                        if (strA.EndsWith(".xsd"))
                                        {
                                            localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(strA, localDAO.getFILEPATH(), localDAO));
                                        }
                                        else if (strA.EndsWith(".xml"))
                                        {
                                            localDAO.getArrLinkbaseDocument().add(DiscoverFiles.readLinkbaseFile(strA, localDAO.getFILEPATH(), localDAO));
                                        }
                                    }
                                    catch (XQException exception)
                                    {
                                        // A loading failure of this type is printed and the
                                        // RoleRef keeps its href, so the remaining attributes and
                                        // role references are still read.
                                        exception.printStackTrace();
                                    }
                                }
                            }
                            else if (info2.getDisplayName().Equals("role") || info2.getDisplayName().Equals("xlink:role"))
                            {
                                // Empty role and roleURI values are stored as the text NULL, the
                                // same placeholder used for href.
                                if (info2.getStringValue().Equals(""))
                                {
                                    item.setRole("NULL");
                                }
                                else
                                {
                                    item.setRole(info2.getStringValue());
                                }
                            }
                            else if (info2.getDisplayName().Contains("roleURI"))
                            {
                                if (info2.getStringValue().Equals(""))
                                {
                                    item.setRoleURI("NULL");
                                }
                                else
                                {
                                    item.setRoleURI(info2.getStringValue());
                                }
                            }
                            // Written with the same value on every attribute pass, so it stays
                            // unset when the element has no attributes.
                            item.setLinenumber(saxonItem.getLineNumber());
                        }
                        iterator.close();
                    }
                    roleRefs.add(item);
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting from readRoleRefData method of LinkBaseModel ");
            return roleRefs;
        }

        /// <summary>
        /// Builds one ExtendedLink for each child of the root whose xlink:type or type attribute is
        /// extended. It reads the link's type and role, then sorts its children by element name
        /// into locators, arcs, resources and references. Unless the document is one of the listed
        /// standard label files, each arc is then joined to its locators. Only XQException is
        /// caught; other errors propagate.
        /// </summary>
        public virtual ArrayList readExtendedLinkData(LocalDAO localDAO, LinkbaseDocument linkbaseDocument)
        {
            logger.log(Level.INFO, "Entering readExtendedLinkData method,which takes NodeList as parameter, of LinkBaseModel");
            ArrayList extendedLinks = new ArrayList();
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := /link:linkbase/*[@xlink:type = 'extended' or @type = 'extended'] return $x");
                while (sequence.next())
                {
                    ExtendedLink item = new ExtendedLink();
                    SaxonXQItem sequenceItem = (SaxonXQItem) sequence.getItem();
                    if (sequenceItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo saxonItem = (NodeInfo) sequenceItem.getSaxonItem();
                        AxisIterator iterator = saxonItem.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            NodeInfo info2 = (NodeInfo) iterator.current();
                            // As elsewhere, any attribute whose name contains type fills the type
                            // field before the role test is tried.
                            if (info2.getDisplayName().Contains("type"))
                            {
                                item.setType(info2.getStringValue());
                            }
                            else if (info2.getDisplayName().Equals("role") || info2.getDisplayName().Equals("xlink:role"))
                            {
                                item.setRole(info2.getStringValue());
                            }
                        }
                        iterator.close();
                        // The local name set here is what getLocatorForArcs later tests to
                        // recognise label links.
                        item.setLinenumber(saxonItem.getLineNumber());
                        item.setLocalName(saxonItem.getDisplayName());
                        // The same variable is reused for the child axis after the attribute
                        // iterator has been closed.
                        iterator = saxonItem.iterateAxis(Axis.CHILD);
                        while (iterator.moveNext())
                        {
                            NodeInfo current = (NodeInfo) iterator.current();
                            if (current.getDisplayName().Equals("loc") || current.getDisplayName().Equals("link:loc"))
                            {
                                try
                                {
                                    // Any exception from readLocator, including a failure while
                                    // loading the referenced file, is swallowed and that locator
                                    // is left out of the list.
                                    item.getArrLocators().add(readLocator(current, localDAO));
                                }
                                catch (global::System.Exception)
                                {
                                }
                            }
                            else if (current.getDisplayName().Equals("calculationArc") || current.getDisplayName().Equals("link:calculationArc") || current.getDisplayName().Equals("definitionArc") || current.getDisplayName().Equals("link:definitionArc") || current.getDisplayName().Equals("presentationArc") || current.getDisplayName().Equals("link:presentationArc") || current.getDisplayName().Equals("labelArc") || current.getDisplayName().Equals("link:labelArc") || current.getDisplayName().Equals("referenceArc") || current.getDisplayName().Equals("link:referenceArc") || current.getDisplayName().Equals("gen:arc"))
                            {
                                string displayName = current.getDisplayName();
                                // Arcs keep only their raw from and to labels here. They are
                                // joined to locators after all children have been read, so a loc
                                // that follows the arc naming it is still found.
                                item.getArrArcs().add(readArcs(current, localDAO, displayName, item));
                            }
                            else if (current.getDisplayName().Equals("label") || current.getDisplayName().Equals("link:label") || current.getDisplayName().Equals("reference") || current.getDisplayName().Equals("link:reference") || current.getDisplayName().Equals("reference:reference") || current.getDisplayName().Equals("label:label"))
                            {
                                // Label and reference elements with these names become Resources.
                                // A label:label element is recorded only as a resource, not as a
                                // reference.
                                item.getArrResources().add(readResources(current));
                            }
                            // This is a separate if rather than an else. A reference element is
                            // therefore recorded again as a Reference and as its raw node, in
                            // addition to the Resources entry above.
                            if (current.getDisplayName().Equals("reference") || current.getDisplayName().Equals("link:reference") || current.getDisplayName().Equals("reference:reference"))
                            {
                                item.getArrReference().add(readReference(current));
                                item.getReferenceItem().add(current);
                            }
                        }
                    }
                    // The list is rebuilt for every extended link. Links in a document whose short
                    // file name appears in it skip the arc-to-locator join.
                    ArrayList standardLabelFiles = new ArrayList();
                    standardLabelFiles.add("us-gaap-lab-2011-01-31.xml");
                    standardLabelFiles.add("dei-lab-2011-01-31.xml");
                    standardLabelFiles.add("country-lab-2011-01-31.xml");
                    standardLabelFiles.add("currency-lab-2011-01-31.xml");
                    standardLabelFiles.add("stpr-lab-2011-01-31.xml");
                    standardLabelFiles.add("invest-lab-2011-01-31.xml");
                    standardLabelFiles.add("exch-lab-2011-01-31.xml");
                    standardLabelFiles.add("naics-lab-2011-01-31.xml");
                    standardLabelFiles.add("sic-lab-2011-01-31.xml");
                    standardLabelFiles.add("country-lab-2012-01-31.xml");
                    standardLabelFiles.add("currency-lab-2012-01-31.xml");
                    standardLabelFiles.add("dei-lab-2012-01-31.xml");
                    standardLabelFiles.add("exch-lab-2012-01-31.xml");
                    standardLabelFiles.add("rr-lab-2012-01-31.xml");
                    standardLabelFiles.add("us-gaap-lab-2012-01-31.xml");
                    // getFileName returns the short name that loadDocument set before calling this
                    // method, so the comparison uses the bare file name.
                    if (!standardLabelFiles.contains(linkbaseDocument.getFileName()))
                    {
                        this.getLocatorForArcs(item);
                    }
                    extendedLinks.add(item);
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting from readExtendedLinkData method of LinkBaseModel ");
            return extendedLinks;
        }

        /// <summary>
        /// Resolves each arc's from label, and its to label when the link's local name does not
        /// contain labelLink, to a locator in the same link with an equal label. When nothing
        /// matches, that side of the arc is set to null.
        /// </summary>
        private void getLocatorForArcs(ExtendedLink extendedLink)
        {
            Locator locator;
            ArrayList arrArcs = extendedLink.getArrArcs();
            ArrayList arrLocators = new ArrayList();
            // Only the locator list is copied. The arcs are the link's own objects, so they are
            // updated in place.
            arrLocators.addAll(extendedLink.getArrLocators());
            int arcIndex = 0;
            while (arcIndex < ((List) arrArcs).size())
            {
                // Example: an arc with from="a1" receives the locator whose label is a1.
                locator = this.getlocatoetemp(((Arcs) ((List) arrArcs).get(arcIndex)).getFrom(), arrLocators);
                ((Arcs) ((List) arrArcs).get(arcIndex)).setFromLocator(locator);
                string localName = extendedLink.getLocalName();
                if (!localName.Contains("labelLink"))
                {
                    locator = this.getlocatoetemp(((Arcs) ((List) arrArcs).get(arcIndex)).getTo(), arrLocators);
                    ((Arcs) ((List) arrArcs).get(arcIndex)).setToLocator(locator);
                }
                arcIndex++;
            }
        }

        /// <summary>
        /// Linear search that returns the first locator whose label exactly equals the given text,
        /// or null when none does. When two locators share a label, only the earlier one is ever
        /// returned.
        /// </summary>
        private Locator getlocatoetemp(string href, ArrayList arrLocator)
        {
            for (int i = 0; i < arrLocator.size(); i++)
            {
                if (((Locator) arrLocator.get(i)).getLabel().Equals(href))
                {
                    return (Locator) arrLocator.get(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Follows the same steps as readRoleRefData for arcroleRef children of the root. It builds
        /// one ArcRoleRef per result and loads referenced files into localDAO when they are
        /// missing. Unlike role references, empty attribute values are kept as empty strings rather
        /// than NULL.
        /// </summary>
        public virtual ArrayList readArcRoleRef(LocalDAO localDAO)
        {
            logger.log(Level.INFO, "Entering readArcRoleRef method of InstanceModel");
            SchemaDocument schemaDoc = new SchemaDocument();
            LinkbaseDocument linkDoc = new LinkbaseDocument();
            ArrayList arcRoleRefs = new ArrayList();
            try
            {
                XQResultSequence sequence = xqe.executeQuery("let $x := /link:linkbase/link:arcroleRef | /linkbase/link:arcroleRef | /link:linkbase/arcroleRef | /linkbase/arcroleRef   return $x");
                while (sequence.next())
                {
                    ArcRoleRef item = new ArcRoleRef();
                    SaxonXQItem sequenceItem = (SaxonXQItem) sequence.getItem();
                    if (sequenceItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo saxonItem = (NodeInfo) sequenceItem.getSaxonItem();
                        AxisIterator iterator = saxonItem.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            NodeInfo info2 = (NodeInfo) iterator.current();
                            if (info2.getDisplayName().Contains("type"))
                            {
                                item.setType(info2.getStringValue());
                            }
                            else if (info2.getDisplayName().Contains("href"))
                            {
                                string strA;
                                // An empty href stays empty, so the split below gives an empty
                                // name and no file is loaded.
                                item.setHref(info2.getStringValue());
                                // Same split as for role references. Example: "b.xsd#ar1" gives
                                // "b.xsd". An href without '#' is used whole.
                                string fileName = item.getHref().IndexOf('#') >= 0 ? item.getHref().Substring(0, item.getHref().IndexOf('#')) : item.getHref();
                                if (fileName.Contains("/"))
                                {
                                    strA = fileName.Substring(fileName.LastIndexOf('/') + 1);
                                }
                                else
                                {
                                    strA = fileName;
                                }
                                schemaDoc.setFileName(strA);
                                // As with role references, a file is loaded only when the DAO
                                // holds no equal schema document, and only for a .xsd or .xml
                                // ending.
                                if (!localDAO.getArrSchemaDocument().contains(schemaDoc) && !localDAO.getArrLinkbaseDocument().contains(linkDoc))
                                {
                                    try
                                    {
                                        if (strA.EndsWith(".xsd"))
                                        {
                                            localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(strA, localDAO.getFILEPATH(), localDAO));
                                        }
                                        else if (strA.EndsWith(".xml"))
                                        {
                                            localDAO.getArrLinkbaseDocument().add(DiscoverFiles.readLinkbaseFile(strA, localDAO.getFILEPATH(), localDAO));
                                        }
                                    }
                                    catch (XQException exception)
                                    {
                                        exception.printStackTrace();
                                    }
                                }
                            }
                            else if (info2.getDisplayName().Equals("role") || info2.getDisplayName().Equals("xlink:role"))
                            {
                                item.setRole(info2.getStringValue());
                            }
                            else if (info2.getDisplayName().Contains("arcroleURI"))
                            {
                                // arcroleURI is tested after the exact role names. Its name
                                // contains neither type nor href, so the earlier Contains tests do
                                // not capture it.
                                item.setArcroleURI(info2.getStringValue());
                            }
                            item.setLinenumber(saxonItem.getLineNumber());
                        }
                        iterator.close();
                    }
                    arcRoleRefs.add(item);
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readArcRoleRef method of InstanceModel");
            return arcRoleRefs;
        }

        /// <summary>
        /// Returns one text entry for each element whose xlink:type or type value is simple,
        /// resource, extended, locator or arc but whose name is not allowed for that value.
        /// Elements with another type value, or none, are not reported here. A failed query returns
        /// the entries gathered so far.
        /// </summary>
        public virtual List chkItemName()
        {
            ArrayList misnamedElements = new ArrayList();
            try
            {
                // Names are compared with name(), the lexical QName, so prefixes count: an element
                // of type locator passes as link:loc or loc, while my:loc is reported. The = tests
                // are general comparisons and hold if either type attribute has the value.
                XQResultSequence sequence = this.xqe.executeQuery("let $x := /link:linkbase | /linkbase \nlet $linkbase_doc := $x//* \nfor $i in $linkbase_doc \nreturn if(not(empty($i/(@xlink:type | @type)))) \nthen( \nif($i/(@xlink:type | @type) = 'simple')then(if($i/name() = 'schemaRef' or $i/name()='link:linkbaseRef' or $i/name()='linkbaseRef' or $i/name()='link:roleRef' or $i/name()='roleRef' or $i/name()='link:arcroleRef' or $i/name()='arcroleRef')then()else($i)) \nelse if ($i/(@xlink:type | @type) = 'resource')then(if($i/name() = 'link:label' or $i/name() = 'label' or $i/name()='reference' or $i/name()='link:reference')then()else($i)) \nelse if ($i/(@xlink:type | @type) = 'extended')then(if($i/name()='presentationLink' or $i/name()='calculationLink' or $i/name()='definitionLink' or $i/name()='labelLink' or $i/name()='referenceLink' or $i/name()='link:presentationLink' or $i/name()='link:calculationLink' or $i/name()='link:definitionLink' or $i/name()='link:labelLink' or $i/name()='link:referenceLink')then()else($i)) \nelse if ($i/(@xlink:type | @type) = 'locator')then(if($i/name()='link:loc' or $i/name()='loc')then()else($i)) \nelse if ($i/(@xlink:type | @type)='arc')then(if($i/name()='presentationArc' or $i/name()='calculationArc' or $i/name()='definitionArc' or $i/name()='referenceArc' or $i/name()='labelArc' or $i/name()='link:presentationArc' or $i/name()='link:calculationArc' or $i/name()='link:definitionArc' or $i/name()='link:referenceArc' or $i/name()='link:labelArc')then()else($i)) \nelse() \n) \nelse() ");
                while (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem) sequence.getItem();
                    ElementOverNodeInfo node = (ElementOverNodeInfo) item.getNode();
                    // Entries look like "name : link:foo type : locator". The type comes from
                    // xlink:type only, so an element with just an unprefixed type attribute shows
                    // an empty type, since DOM getAttribute returns an empty string for an absent
                    // attribute.
                    misnamedElements.add(new StringBuilder().append("name : ").append(node.getNodeName()).append(" type : ").append(node.getAttribute("xlink:type")).toString());
                }
            }
            catch (XQException)
            {
            }
            return misnamedElements;
        }

        /// <summary>
        /// Returns one entry, in the same text form as chkItemName, for each element with an
        /// xlink:type or type attribute whose value is none of simple, extended, arc, resource or
        /// locator. For example, an element with xlink:type="title" is reported. A failed query
        /// returns the entries gathered so far.
        /// </summary>
        public virtual List chkType()
        {
            ArrayList invalidTypeElements = new ArrayList();
            try
            {
                // Union binds tighter than =, so each test reads (@xlink:type | @type) = 'value'.
                // An element is kept only when none of the five values appears on either
                // attribute.
                XQResultSequence sequence = this.xqe.executeQuery("let $x := /link:linkbase | /linkbase \nlet $linkbase_doc := $x//* \nlet $linkbase_with_type_attr := $linkbase_doc[not(empty(@xlink:type | @type))] \nreturn $linkbase_with_type_attr[not(@xlink:type | @type = 'simple' or @xlink:type | @type = 'extended' or @xlink:type | @type = 'arc' or @xlink:type | @type = 'resource' or @xlink:type | @type = 'locator')]");
                while (sequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem) sequence.getItem();
                    ElementOverNodeInfo node = (ElementOverNodeInfo) item.getNode();
                    invalidTypeElements.add(new StringBuilder().append("name : ").append(node.getNodeName()).append(" type : ").append(node.getAttribute("xlink:type")).toString());
                }
            }
            catch (XQException)
            {
            }
            return invalidTypeElements;
        }

        private int chkCommnetPresense(string xmlFile)
        {
            // The file is opened outside the try, so a missing file throws straight to the caller.
            // In loadDocument that lands in the outer catch after the earlier results have been
            // stored.
            BufferedReader _in = new BufferedReader(new FileReader(xmlFile));
            try
            {
                int lineNumber = 0;
                string line;
                while ((line = _in.readLine()) != null)
                {
                    lineNumber++;
                    // Only a line that begins with exactly this text ends the scan. An indented
                    // root or an unprefixed <linkbase does not, and the whole file is then read.
                    if (line.StartsWith("<link:linkbase"))
                    {
                        return 0;
                    }
                    // Leading whitespace also defeats this test, since StartsWith checks the first
                    // characters of the raw line.
                    if (line.StartsWith("<!"))
                    {
                        if (line.Contains("Generated by Fujitsu XWand"))
                        {
                            return lineNumber;
                        }
                    }
                }
                return 0;
            }
            finally
            {
                // The reader is closed on every exit path, including the early returns inside the
                // loop.
                _in.close();
            }
        }

        /// <summary>
        /// Builds a Locator from a loc element's attributes. From the href it takes the short file
        /// name and loads that file into localDAO if neither DAO list holds an equal document. If
        /// the loaded schema contains the element named by the fragment, that element becomes the
        /// locator's concept. Handled failures leave the concept unset.
        /// </summary>
        public virtual Locator readLocator(NodeInfo itemAttr, LocalDAO localDAO)
        {
            Locator locator = new Locator();
            // element, schemaDocument and linkbaseDocument are lookup probes. Only their name, id
            // or file name is set before they are compared with the DAO's contents.
            XsdElement element = new XsdElement();
            SchemaDocument schemaDocument = new SchemaDocument();
            LinkbaseDocument linkbaseDocument = new LinkbaseDocument();
            locator.setLocalName(itemAttr.getDisplayName());
            AxisIterator iterator = itemAttr.iterateAxis(Axis.ATTRIBUTE);
            while (iterator.moveNext())
            {
                NodeInfo info = (NodeInfo) iterator.current();
                if (info.getDisplayName().Contains("type"))
                {
                    locator.setType(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("title") || info.getDisplayName().Equals("xlink:title"))
                {
                    locator.setTitle(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("href") || info.getDisplayName().Equals("xlink:href"))
                {
                    locator.setHref(info.getStringValue());
                    string documentPath;
                    try
                    {
                        // For an href without '#', IndexOf returns -1 and Substring throws, so the
                        // catch uses the whole href. Example: ../a/b.xsd#c_X gives ../a/b.xsd here
                        // and b.xsd below.
                        documentPath = locator.getHref().Substring(0, locator.getHref().IndexOf('#'));
                    }
                    catch (global::System.Exception)
                    {
                        documentPath = locator.getHref();
                    }
                    string fileName;
                    if (documentPath.Contains("/"))
                    {
                        fileName = documentPath.Substring(documentPath.LastIndexOf('/') + 1);
                    }
                    else
                    {
                        fileName = documentPath;
                    }
                    schemaDocument.setFileName(fileName);
                    linkbaseDocument.setFileName(fileName);
                    // Both probes carry the same file name, so the file is loaded only when it is
                    // neither a known schema nor a known linkbase.
                    if (!localDAO.getArrSchemaDocument().contains(schemaDocument) && !localDAO.getArrLinkbaseDocument().contains(linkbaseDocument))
                    {
                        try
                        {
                            if (fileName.EndsWith(".xsd"))
                            {
                                localDAO.getArrSchemaDocument().add(DiscoverFiles.readSchemaFile(fileName, localDAO.getFILEPATH(), localDAO));
                                // The text after '#' becomes both the probe's name and its id.
                                // Without a '#', IndexOf gives -1, plus one is 0, so the whole
                                // href is used.
                                element.setName(locator.getHref().Substring(locator.getHref().IndexOf('#') + 1));
                                element.setId(locator.getHref().Substring(locator.getHref().IndexOf('#') + 1));
                                try
                                {
                                    // indexOf finds the schema just added or an earlier equal one.
                                    // If none is found it returns -1, get throws, and the catch
                                    // leaves the concept unset.
                                    SchemaDocument loadedSchema = (SchemaDocument) localDAO.getArrSchemaDocument().get(localDAO.getArrSchemaDocument().indexOf(schemaDocument));
                                    if (loadedSchema.getArrXsdElement().contains(element))
                                    {
                                        locator.setConcept((XsdElement) loadedSchema.getArrXsdElement().get(loadedSchema.getArrXsdElement().indexOf(element)));
                                    }
                                }
                                catch (global::System.Exception)
                                {
                                }
                            }
                            else if (fileName.EndsWith(".xml"))
                            {
                                // A linkbase target is loaded, but no concept lookup is done for
                                // it.
                                localDAO.getArrLinkbaseDocument().add(DiscoverFiles.readLinkbaseFile(fileName, localDAO.getFILEPATH(), localDAO));
                            }
                        }
                        catch (XQException)
                        {
                        }
                    }
                    else
                    {
                        // The file is already known, so only the concept lookup runs. When the
                        // known file is a linkbase, the schema lookup finds nothing and the
                        // exception is swallowed.
                        element.setName(locator.getHref().Substring(locator.getHref().IndexOf('#') + 1));
                        element.setId(locator.getHref().Substring(locator.getHref().IndexOf('#') + 1));
                        try
                        {
                            SchemaDocument loadedSchema = (SchemaDocument) localDAO.getArrSchemaDocument().get(localDAO.getArrSchemaDocument().indexOf(schemaDocument));
                            if (loadedSchema.getArrXsdElement().contains(element))
                            {
                                locator.setConcept((XsdElement) loadedSchema.getArrXsdElement().get(loadedSchema.getArrXsdElement().indexOf(element)));
                            }
                        }
                        catch (global::System.Exception)
                        {
                        }
                    }
                }
                else if (info.getDisplayName().Equals("label") || info.getDisplayName().Equals("xlink:label"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        // An empty label becomes NULL, which is the text getLocatorForArcs
                        // compares with arc from and to values.
                        locator.setLabel("NULL");
                    }
                    else
                    {
                        locator.setLabel(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("role") || info.getDisplayName().Equals("xlink:role"))
                {
                    locator.setRole(info.getStringValue());
                }
            }
            iterator.close();
            locator.setLinenumber(itemAttr.getLineNumber());
            return locator;
        }

        /// <summary>
        /// Copies each recognised arc attribute into an Arcs object; absent attributes are not set.
        /// Empty values of closed, arcrole, use, weight, preferredLabel, cycleAllowed,
        /// contextElement, usable and targetRole are stored as NULL. Type, from, to, priority and
        /// order keep their exact value.
        /// </summary>
        public virtual Arcs readArcs(NodeInfo itemAttr, LocalDAO localDAO, string arctype, ExtendedLink extendedLink)
        {
            Arcs arcs = new Arcs();
            AxisIterator iterator = itemAttr.iterateAxis(Axis.ATTRIBUTE);
            while (iterator.moveNext())
            {
                NodeInfo info = (NodeInfo) iterator.current();
                // The first matching branch wins, and this test uses Contains, so any attribute
                // name that includes type sets the type whatever its prefix.
                if (info.getDisplayName().Contains("type"))
                {
                    arcs.setType(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("from") || info.getDisplayName().Equals("xlink:from"))
                {
                    arcs.setFrom(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("to") || info.getDisplayName().Equals("xlink:to"))
                {
                    arcs.setTo(info.getStringValue());
                }
                else if (info.getDisplayName().EndsWith(":closed") || info.getDisplayName().Equals("xbrldt:closed") || info.getDisplayName().Equals("closed") || info.getDisplayName().Equals("xlink:closed"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setClosed("NULL");
                    }
                    else
                    {
                        arcs.setClosed(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("arcrole") || info.getDisplayName().Equals("xlink:arcrole"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setArcRole("NULL");
                    }
                    else
                    {
                        arcs.setArcRole(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("use") || info.getDisplayName().Equals("xlink:use"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setUse("NULL");
                    }
                    else
                    {
                        arcs.setUse(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("priority") || info.getDisplayName().Equals("xlink:priority"))
                {
                    arcs.setPriority(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("weight") || info.getDisplayName().Equals("xlink:weight"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setWeight("NULL");
                    }
                    else
                    {
                        arcs.setWeight(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("order") || info.getDisplayName().Equals("xlink:order"))
                {
                    arcs.setOrder(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("preferredLabel") || info.getDisplayName().Equals("xlink:preferredLabel"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setPreferedLabel("NULL");
                    }
                    else
                    {
                        arcs.setPreferedLabel(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("cycleAllowed") || info.getDisplayName().Equals("xlink:cycleAllowed"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setCyclesAllowed("NULL");
                    }
                    else
                    {
                        arcs.setCyclesAllowed(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("contextElement") || info.getDisplayName().Equals("xbrldt:contextElement") || info.getDisplayName().Contains("contextElement"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setContextElement("NULL");
                    }
                    else
                    {
                        arcs.setContextElement(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("usable") || info.getDisplayName().Equals("xbrldt:usable"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setUsable("NULL");
                    }
                    else
                    {
                        arcs.setUsable(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("targetRole") || info.getDisplayName().EndsWith(":targetRole"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        arcs.setTargetRole("NULL");
                    }
                    else
                    {
                        arcs.setTargetRole(info.getStringValue());
                    }
                }
            }
            iterator.close();
            arcs.setLinenumber(itemAttr.getLineNumber());
            arcs.setLocalName(itemAttr.getDisplayName());
            return arcs;
        }

        /// <summary>
        /// Builds a Resources object from a label or reference element. Type, id, label, lang,
        /// title and role come from attributes. The element's full string value becomes the text
        /// content; for a reference this runs the text of all its child parts together.
        /// </summary>
        public virtual Resources readResources(NodeInfo itemAttr)
        {
            Resources resources = new Resources();
            AxisIterator iterator = itemAttr.iterateAxis(Axis.ATTRIBUTE);
            while (iterator.moveNext())
            {
                NodeInfo info = (NodeInfo) iterator.current();
                if (info.getDisplayName().Contains("type"))
                {
                    resources.setType(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("id") || info.getDisplayName().Equals("xlink:id"))
                {
                    // Empty id and lang values become NULL; label, title and role keep empty
                    // values as they are.
                    if (info.getStringValue().Equals(""))
                    {
                        resources.setId("NULL");
                    }
                    else
                    {
                        resources.setId(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("label") || info.getDisplayName().Equals("xlink:label"))
                {
                    resources.setLabel(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("lang") || info.getDisplayName().Equals("xml:lang"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        resources.setLang("NULL");
                    }
                    else
                    {
                        resources.setLang(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("title") || info.getDisplayName().Equals("xlink:title"))
                {
                    resources.setTitle(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("role") || info.getDisplayName().Equals("xlink:role"))
                {
                    resources.setRole(info.getStringValue());
                }
            }
            iterator.close();
            resources.setTextcontent(itemAttr.getStringValue());
            resources.setLocalName(itemAttr.getDisplayName());
            resources.setLinenumber(itemAttr.getLineNumber());
            return resources;
        }

        /// <summary>
        /// Builds a Reference from a reference element. It keeps the node itself, copies the same
        /// attributes as readResources apart from title, then reads child parts named with the ref
        /// prefix into matching fields.
        /// </summary>
        public virtual Reference readReference(NodeInfo itemAttr)
        {
            Reference reference = new Reference();
            reference.setNodeInfo(itemAttr);
            AxisIterator iterator = itemAttr.iterateAxis(Axis.ATTRIBUTE);
            while (iterator.moveNext())
            {
                NodeInfo info = (NodeInfo) iterator.current();
                if (info.getDisplayName().Contains("type"))
                {
                    reference.setType(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("id") || info.getDisplayName().Equals("xlink:id"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        reference.setId("NULL");
                    }
                    else
                    {
                        reference.setId(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("label") || info.getDisplayName().Equals("xlink:label"))
                {
                    reference.setLabel(info.getStringValue());
                }
                else if (info.getDisplayName().Equals("lang") || info.getDisplayName().Equals("xml:lang"))
                {
                    if (info.getStringValue().Equals(""))
                    {
                        reference.setLang("NULL");
                    }
                    else
                    {
                        reference.setLang(info.getStringValue());
                    }
                }
                else if (info.getDisplayName().Equals("role") || info.getDisplayName().Equals("xlink:role"))
                {
                    reference.setRole(info.getStringValue());
                }
            }
            iterator.close();
            reference.setLocalName(itemAttr.getDisplayName());
            reference.setLinenumber(itemAttr.getLineNumber());
            // Child names must match exactly with the ref prefix, so parts under any other prefix
            // are skipped. The tests are independent ifs, and a repeated part overwrites its
            // field, so the last occurrence is kept.
            iterator = itemAttr.iterateAxis(Axis.CHILD);
            while (iterator.moveNext())
            {
                NodeInfo info2 = (NodeInfo) iterator.current();
                if (info2.getDisplayName().Equals("ref:Publisher"))
                {
                    reference.setRefPublisher(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Name"))
                {
                    reference.setRefName(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Number"))
                {
                    reference.setRefNumber(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:IssueDate"))
                {
                    reference.setRefIssueDate(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Chapter"))
                {
                    reference.setRefChapter(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Article"))
                {
                    reference.setRefArticle(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Note"))
                {
                    reference.setRefNote(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Section"))
                {
                    reference.setRefSection(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Subsection"))
                {
                    reference.setRefSubsection(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Paragraph"))
                {
                    reference.setRefParagraph(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Subparagraph"))
                {
                    reference.setRefSubparagraph(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Clause"))
                {
                    reference.setRefClause(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Subclause"))
                {
                    reference.setRefSubclause(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Appendix"))
                {
                    reference.setRefAppendix(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Page"))
                {
                    reference.setRefPage(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Exhibit"))
                {
                    reference.setRefExhibit(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Footnote"))
                {
                    reference.setRefFootnote(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:Sentence"))
                {
                    reference.setRefSentence(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:URI"))
                {
                    reference.setRefURI(info2.getStringValue());
                }
                if (info2.getDisplayName().Equals("ref:URIDate"))
                {
                    reference.setRefURIDate(info2.getStringValue());
                }
            }
            return reference;
        }
    }
}
