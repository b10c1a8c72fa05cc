/*
 * Reads an XBRL taxonomy schema through a Saxon XQuery expression and fills a SchemaDocument with
 * what it finds: root attributes and prefix, complex types, imports, linkbase references, role and
 * arc-role types, top-level element declarations, includes and a set of yes/no checks.
 * loadDocument registers the file with the error model, binds the document item to the instance's
 * expression as its context item, then calls the read methods in a fixed order, and each of them
 * runs its own query against that expression. Several readers depend on results an earlier one
 * stored on the SchemaDocument, and a target-namespace table in LocalDAO carries data from
 * readRoot to checkImportFlag. Tuple content models and complex-type derivations are walked node
 * by node with Saxon axis iterators, and names are mostly matched by substring so that prefixed
 * and unprefixed spellings are both accepted.
 */
using net.sf.saxon.xqj;
using javax.xml.xquery;
using java.util;
using org.apache.log4j;
using net.sf.saxon.om;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.xquery;
using com.brarozo.xbrl.validator.util;
using org.apache.commons.lang;

namespace com.brarozo.xbrl.validator.datamodel
{
    /// <summary>
    /// An instance holds one expression at a time. Loading another document through the same
    /// instance replaces the binding that every read method queries, so the reads for one document
    /// must finish before the next load starts.
    /// </summary>
    public class SchemaModel
    {
        /// <summary>
        /// Shared by all instances and created once in the static constructor. The loadDocument
        /// path logs entry and exit at INFO and any failure at ERROR with the exception attached.
        /// </summary>
        private static Logger logger;
        /// <summary>
        /// Holds the map that ErrorModel.addErrorType returns for the "FRIS" type. Only the
        /// file-name overload of loadDocument assigns it, so it stays null when callers use the
        /// XQItem overload directly.
        /// </summary>
        private HashMap localErrorDetail;
        /// <summary>
        /// The single expression that isRoot, readRoot and the other readers run executeQuery on.
        /// Its answers only describe the document that loadDocument bound to it last.
        /// </summary>
        private SaxonXQExpression xqe;
        private const long serialVersionUID = 99999999999999L;

        static SchemaModel()
        {
            logger = Logger.getLogger(typeof(SchemaModel));
        }

        public SchemaModel()
        {
            // Stays null until loadDocument binds it to a document. Every read method below
            // queries this expression and needs that binding first.
            this.xqe = null;
        }

        /// <summary>
        /// This is the path-based entry point. The escaped name is used only as the error-model
        /// key. The raw fileName, backslashes included, goes to getXQItem and then to the other
        /// overload, which normalizes separators itself before taking the short file name.
        /// </summary>
        public virtual SchemaDocument loadDocument(string fileName, LocalDAO localDAO)
        {
            // The FRIS error type and this file's entry, keyed by the HTML-escaped file name, are
            // created before the document is read. The per-file map is handed to getXQItem.
            this.localErrorDetail = ErrorModel.addErrorType("FRIS", localDAO.getErrorDetail());
            TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(fileName), this.localErrorDetail);
            XQItem xqitem = XQueryFunctions.getXQItem(fileName, treeMap);
            return this.loadDocument(xqitem, fileName, localDAO);
        }

        /// <summary>
        /// The SchemaDocument is always returned, even after a failure. Any exception in the
        /// sequence is logged and the document item is closed, and every field set before the
        /// failing step stays on the returned object. Callers therefore get a partly filled
        /// document rather than an exception.
        /// </summary>
        public virtual SchemaDocument loadDocument(XQItem doc, string fileName, LocalDAO localDAO)
        {
            logger.log(Level.INFO, "Entering loadDocument method,which takes document as parameter, of SchemaModel");
            // Progress is also written to standard output, using the name as passed in, before
            // separators are normalized.
            System.Console.WriteLine("Loading......" + fileName);
            // This is created before the try block so the method can return it whatever happens
            // inside.
            SchemaDocument schemaDocument = new SchemaDocument();
            try
            {
                // This is set on the connection before createExpression, so the expression built
                // next resolves the unprefixed names in every query (/schema/element and so on) to
                // the XML Schema namespace.
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("http://www.w3.org/2001/XMLSchema");
                // Under XQJ a changed static context only affects expressions created after it is
                // set back on the connection. That is why this call must come before
                // createExpression below.
                XQueryConnection.getConnection().setStaticContext(staticContext);
                // Windows separators become '/' before the file name is taken from the path and
                // used as a key.
                fileName = fileName.Replace('\\', '/');
                // Each load creates a fresh expression from the shared connection and replaces any
                // earlier one held by this instance. It picks up the XML Schema default element
                // namespace that was just set.
                this.xqe = (SaxonXQExpression)XQueryConnection.getConnection().createExpression();
                // Binding the document as CONTEXT_ITEM makes every query path that starts with "/"
                // or "//" resolve against this document's root.
                this.xqe.bindItem(XQConstants.CONTEXT_ITEM, doc);
                // readRoot and checkImportFlag both take FileStructure.getFileName of this same
                // normalized path, so the "namespace~file" keys one writes and the other reads
                // agree.
                schemaDocument.setFileName(FileStructure.getFileName(fileName));
                // isRoot runs first. Besides returning the root flag, it may clear the
                // XSD-document flag on schemaDocument when the root element has another name.
                schemaDocument.setRoot(this.isRoot(schemaDocument));
                // Besides returning the attribute lists, readRoot sets the schema prefix on
                // schemaDocument and stores the targetNamespace entry in LocalDAO.
                schemaDocument.setRootObj(this.readRoot(fileName, localDAO, schemaDocument));
                // This must run after readRoot, because it looks up the targetNamespace entry that
                // readRoot stores for this file. Run earlier, it falls back to false unless an
                // href matches.
                schemaDocument.setFlag(this.checkImportFlag(FileStructure.getFileName(fileName), localDAO));
                // Each of the next checks runs a separate query against the same bound expression.
                // Their order matters only where noted, because none of the plain readers depends
                // on another's result.
                schemaDocument.setBaseAttribute(this.chkbaseAttribute());
                schemaDocument.setArrComplexType(this.readComplexTypeData());
                schemaDocument.setArrImport(this.readNameSpaceData());
                schemaDocument.setArrlinkBaseRef(this.readLinkBaseRef());
                // Role and arc-role types must be read after readRoot and before readElementData.
                // readRoleTypeData compares against the root attribute names, and readElementData
                // reads both lists to decide the invalid-schema flag.
                schemaDocument.setArrRoleType(this.readRoleTypeData(schemaDocument));
                schemaDocument.setArrArcRoleType(this.readArcRoleTypeData(schemaDocument));
                // readElementData can call readSequence for tuple declarations, and it also sets
                // the item/tuple and part flags on schemaDocument.
                schemaDocument.setArrXsdElement(this.readElementData(schemaDocument));
                schemaDocument.setEmbedded_list(this.getEmbededLink());
                schemaDocument.setRedefineFlag(this.isRedefine());
                // isInvalidElement returns true when any element declaration appears anywhere in
                // the document, nested ones included.
                schemaDocument.setIsInvalidElement(this.isInvalidElement());
                schemaDocument.setFormAttribute(this.chkformAttribute());
                schemaDocument.setIsinvalidSchemaElement(this.chkSchemaElement());
                // The includes are appended to the list already held by schemaDocument, and
                // nothing is returned. The size check below reads that same list.
                this.readIncludeElement(localDAO, schemaDocument);
                // The include flag is only ever set to true here. A document with no include
                // elements keeps whatever value SchemaDocument starts with.
                if (schemaDocument.getIncludeElementList().size() > 0)
                {
                    schemaDocument.setIncludeFlag(true);
                }
                // The expression is closed here, so the read methods below can't be called on it
                // after loadDocument returns.
                this.xqe.close();
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in loadDocument method of SchemaModel:", ex);
                // The document item is closed only on this failure path. On success the caller's
                // item is left open.
                doc.close();
            }
            logger.log(Level.INFO, "Exiting loadDocument method of SchemaModel");
            return schemaDocument;
        }

        /// <summary>
        /// Only the display names xsd:schema, xs:schema and schema count as a schema root. The
        /// XSD-document flag is cleared only when a root element exists and has another name.
        /// </summary>
        public virtual bool isRoot(SchemaDocument schemaDocument)
        {
            try
            {
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := /* return $x");
                if (resultSequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    // Only a node can be the root. A non-node item returns false without touching
                    // the XSD-document flag.
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        // The display name is the lexical QName as written in the file, so the
                        // test depends on the prefix. With a root written as "x:schema", even in
                        // the XML Schema namespace, the method clears the XSD-document flag and
                        // returns false.
                        if (string.Equals(node.getDisplayName(), "xsd:schema") || string.Equals(node.getDisplayName(), "xs:schema") || string.Equals(node.getDisplayName(), "schema"))
                        {
                            return true;
                        }
                        schemaDocument.setXSDDocument(false);
                    }
                }
            }
            catch (XQException ex)
            {
                // On a query error the trace is printed and false is returned without clearing the
                // XSD-document flag.
                ex.printStackTrace();
            }
            return false;
        }

        /// <summary>
        /// Attribute names and values go into two parallel lists, so index i of one matches index i
        /// of the other.
        /// </summary>
        public virtual RootXsd readRoot(string fileName, LocalDAO localDAO, SchemaDocument schemaDocument)
        {
            RootXsd rootXsd = new RootXsd();
            try
            {
                // The three spellings are joined in a union, but only the first node in the result
                // is read, since a document has one root.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := /xsd:schema | /xs:schema | /schema return $x");
                HashMap hashMap = new HashMap();
                if (resultSequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    // The root is read through its DOM view. The prefix search below only works if
                    // namespace declarations such as xmlns:p appear in this map alongside ordinary
                    // attributes.
                    org.w3c.dom.NamedNodeMap nodeAttributes = item.getNode().getAttributes();
                    // Attributes are visited in the map's order. The prefix rule described below
                    // depends on which of two attributes with the same value comes first.
                    for (int i = 0; i < nodeAttributes.getLength(); i++)
                    {
                        string nodeName = nodeAttributes.item(i).getNodeName();
                        string nodeValue = nodeAttributes.item(i).getNodeValue();
                        // The name and value lists must stay the same length. readRoleTypeData
                        // walks the name list by index.
                        rootXsd.getArrAttributeName().add(nodeName);
                        rootXsd.getArrAttributeValue().add(nodeValue);
                        // This tracks attribute values already seen on the root so the schema
                        // prefix can be found from two attributes sharing a value. If
                        // targetNamespace="u" comes first and xmlns:p="u" follows, the prefix is
                        // "xmlns:p". If xmlns:p="u" comes first, the stored name "xmlns:p" is
                        // used. Each later duplicate overwrites the prefix.
                        if (hashMap.containsKey(nodeValue))
                        {
                            if (string.Equals((string)hashMap.get(nodeValue), "targetNamespace"))
                            {
                                schemaDocument.setPrefix(nodeName);
                            }
                            else
                            {
                                schemaDocument.setPrefix((string)hashMap.get(nodeValue));
                            }
                        }
                        else
                        {
                            // The first attribute with a given value keeps its name here, and
                            // later duplicates never replace it. So for three attributes sharing
                            // one value, the first name stays the reference for the second and the
                            // third.
                            hashMap.put(nodeValue, nodeName);
                        }
                        if (string.Equals(nodeAttributes.item(i).getNodeName(), "targetNamespace"))
                        {
                            // The key has the form "value~file". A targetNamespace "ns1" in a file
                            // named a.xsd is stored as "ns1~a.xsd", mapped to whether
                            // checkTargetNamespace knows "ns1". checkImportFlag reads these
                            // entries back.
                            localDAO.getTargetNamespaceHashtable().put(nodeValue + "~" + FileStructure.getFileName(fileName), java.lang.Boolean.valueOf(this.checkTargetNamespace(nodeAttributes.item(i).getNodeValue())));
                        }
                    }
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                // On a query error the lists hold whatever attributes were collected before the
                // failure.
                ex.printStackTrace();
            }
            return rootXsd;
        }

        /// <summary>
        /// The file counts as imported when some shared href ends with its name. Suffix matching
        /// means an href ending in "ab.xsd" also counts for "b.xsd". Otherwise the result is the
        /// known-namespace flag stored for this file, and false if there is none.
        /// </summary>
        public virtual bool checkImportFlag(string fileName, LocalDAO localDAO)
        {
            // The iterator is created up front, but it is only consulted when no shared href ends
            // with the file name.
            Iterator iterator = localDAO.getTargetNamespaceHashtable().keySet().iterator();
            int result = 0;
            // The href list comes from SharedDAO, so it reflects hrefs gathered outside this
            // document. The first suffix match returns true at once.
            for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
            {
                if (((string)SharedDAO.getHrefList().get(i)).EndsWith(fileName))
                {
                    return true;
                }
            }
            while (iterator.hasNext())
            {
                string text = (string)iterator.next();
                // Every key for this file is visited, and the last one iterated wins. HashMap
                // iteration order is unspecified, so with several targetNamespace entries for one
                // file the result is not fixed.
                if (text.Substring(text.IndexOf("~") + 1).Equals(fileName))
                {
                    result = ((java.lang.Boolean)localDAO.getTargetNamespaceHashtable().get(text)).booleanValue() ? 1 : 0;
                }
            }
            // The result is kept as an int and turned into a bool here. It stays 0, and the method
            // returns false, when no key matches this file.
            return result != 0;
        }

        /// <summary>
        /// The method also returns false when the query fails, the same as when no xml:base
        /// attribute exists.
        /// </summary>
        public virtual bool chkbaseAttribute()
        {
            logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
            int found = 0;
            try
            {
                // True as soon as one xml:base attribute exists anywhere. Only the first result is
                // checked.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := //*/@xml:base return $x");
                if (resultSequence.next())
                {
                    found = 1;
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
            return found != 0;
        }

        /// <summary>
        /// Top-level complexType definitions are collected, plus anonymous ones inside top-level
        /// elements in the xsd: and unprefixed forms. The union removes nodes matched twice and
        /// returns them in document order.
        /// </summary>
        public virtual ArrayList readComplexTypeData()
        {
            logger.log(Level.INFO, "Entering readComplexTypeData method of SchemaModel");
            ArrayList arrayList = new ArrayList();
            try
            {
                // The xs: prefix is collected only for top-level complexType definitions.
                // Anonymous types nested inside elements are read only in the xsd: and unprefixed
                // forms.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := /xsd:schema/xsd:complexType |/xsd:schema/xsd:element/xsd:complexType  | /schema/element/complexType  | /xsd:schema/complexType  | /schema/complexType  | /xs:schema/xs:complexType  return $x");
                while (resultSequence.next())
                {
                    ComplexType complexType = new ComplexType();
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    // A non-node item leaves the ComplexType empty, but it is still added below.
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            // Any attribute name containing "name" sets the type name. mixed
                            // counts only when its value is exactly "true".
                            if (attribute.getDisplayName().Contains("name"))
                            {
                                // Matching is by substring, so any attribute whose name contains
                                // "name" sets the type name, and the last such attribute visited
                                // wins.
                                complexType.setComplexTypeName(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("mixed") && string.Equals(attribute.getStringValue(), "true"))
                            {
                                complexType.setMixedAttrFlag(true);
                            }
                        }
                        attributes.close();
                        // readTypeReference takes ownership of this child iterator and closes it
                        // when it is done.
                        this.readTypeReference(complexType, node.iterateAxis(Axis.CHILD));
                        // The line number is taken once per type, after the attributes are read.
                        complexType.setLinenumber(node.getLineNumber());
                    }
                    // An entry is added even when the item is not a node, so the list keeps one
                    // entry per match.
                    arrayList.add(complexType);
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readComplexTypeData method of SchemaModel");
            return arrayList;
        }

        /// <summary>
        /// Collects one Import per import element directly under the root, in the prefix
        /// combinations listed in the query.
        /// </summary>
        public virtual ArrayList readNameSpaceData()
        {
            logger.log(Level.INFO, "Entering readNameSpaceData method of SchemaModel");
            ArrayList arrayList = new ArrayList();
            try
            {
                // Each import keeps its schemaLocation and namespace. Either may stay unset when
                // the attribute is absent.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := /xsd:schema/xsd:import | /xs:schema/xs:import | /schema/import | /schema/xs:import | /xsd:schema/import return $x");
                while (resultSequence.next())
                {
                    Import importElement = new Import();
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            // Substring matching accepts prefixed attribute names. If several
                            // attributes match the same test, the last one visited wins.
                            if (attribute.getDisplayName().Contains("schemaLocation"))
                            {
                                importElement.setSchemaLocation(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("namespace"))
                            {
                                importElement.setNamespace(attribute.getStringValue());
                            }
                        }
                        attributes.close();
                        // Unlike in readLinkBaseRef, the line number is set once after the
                        // attribute loop, so an import with no attributes still gets one.
                        importElement.setLinenumber(node.getLineNumber());
                    }
                    // A non-node item still adds an empty Import, so the list has one entry per
                    // query match.
                    arrayList.add(importElement);
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readNameSpaceData method of SchemaModel");
            return arrayList;
        }

        public virtual ArrayList readLinkBaseRef()
        {
            logger.log(Level.INFO, "Entering readLinkBaseRef method of InstanceModel");
            ArrayList arrayList = new ArrayList();
            try
            {
                // The unprefixed steps resolve through the XML Schema default element namespace
                // set in loadDocument. So /xsd:schema/annotation/appinfo/linkbaseRef only matches
                // a linkbaseRef element in that namespace, while the link: steps take prefixed
                // linkbaseRef elements.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := /xsd:schema/xsd:annotation/xsd:appinfo/link:linkbaseRef | /xsd:schema/annotation/appinfo/linkbaseRef | /schema/annotation/appinfo/linkbaseRef  | /xs:schema/xs:annotation/xs:appinfo/link:linkbaseRef  return $x");
                while (resultSequence.next())
                {
                    LinkBaseRef linkBaseRef = new LinkBaseRef();
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            // Contains("type") catches xlink:type. The role branch uses exact
                            // names, so the role is stored only from "role" or "xlink:role".
                            if (attribute.getDisplayName().Contains("type"))
                            {
                                linkBaseRef.setType(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("href"))
                            {
                                // Any attribute name containing "href" lands here, such as
                                // xlink:href. The type test before it is checked first.
                                linkBaseRef.setHref(attribute.getStringValue());
                            }
                            else if (string.Equals(attribute.getDisplayName(), "role") || string.Equals(attribute.getDisplayName(), "xlink:role"))
                            {
                                linkBaseRef.setRole(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("arcrole"))
                            {
                                // xlink:arcrole reaches this branch because the role test before
                                // it compares names exactly. A substring test for "role" there
                                // would catch arcrole first.
                                linkBaseRef.setArcRole(attribute.getStringValue());
                            }
                            // The line number is set inside the attribute loop, so a linkbaseRef
                            // with no attributes keeps no line number.
                            linkBaseRef.setLinenumber(node.getLineNumber());
                        }
                        attributes.close();
                    }
                    // An entry is added for every match, including one with no attributes, which
                    // then has every field unset.
                    arrayList.add(linkBaseRef);
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readLinkBaseRef method of InstanceModel");
            return arrayList;
        }

        /// <summary>
        /// Besides collecting role types, this records for each usedOn the namespaces whose
        /// prefixes do not appear among the root attribute names, and it raises the role-type flag.
        /// It needs readRoot to have run first, because it reads schemaDocument's root object.
        /// </summary>
        public virtual ArrayList readRoleTypeData(SchemaDocument schemaDocument)
        {
            logger.log(Level.INFO, "Entering readRoleTypeData method of SchemaModel");
            ArrayList arrayList = new ArrayList();
            try
            {
                // The forms checked mix prefixes: link:roleType under xsd: and xs: roots, and both
                // link:roleType and an unprefixed roleType under an unprefixed root.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x :=/xsd:schema/xsd:annotation/xsd:appinfo/link:roleType | /schema/annotation/appinfo/roleType | /xs:schema/xs:annotation/xs:appinfo/link:roleType | /schema/annotation/appinfo/link:roleType return $x");
                while (resultSequence.next())
                {
                    RoleType roleType = new RoleType();
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            // "roleURI" does not contain "id", so it reaches the second test. Any
                            // attribute name that does contain "id" is taken as the id.
                            if (attribute.getDisplayName().Contains("id"))
                            {
                                roleType.setId(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("roleURI"))
                            {
                                roleType.setRoleURI(attribute.getStringValue());
                            }
                            // As with linkbaseRef, the line number is set inside the attribute
                            // loop, so a roleType with no attributes keeps no line number.
                            roleType.setLinenumber(node.getLineNumber());
                        }
                        attributes.close();
                        AxisIterator children = node.iterateAxis(Axis.CHILD);
                        while (children.moveNext())
                        {
                            NodeInfo child = (NodeInfo)children.current();
                            // Only the exact names are read, so a definition under any other
                            // prefix is ignored. Each match overwrites the definition stored
                            // before it.
                            if (string.Equals(child.getDisplayName(), "definition") || string.Equals(child.getDisplayName(), "link:definition"))
                            {
                                roleType.setDefinition(child.getStringValue());
                            }
                            if (child.getDisplayName().Contains("usedOn") || child.getDisplayName().Contains("link:usedOn"))
                            {
                                // The text of each usedOn is appended in document order, and
                                // duplicates are kept.
                                roleType.getUsedOn().add(child.getStringValue());
                                // The namespace axis yields every in-scope namespace of usedOn,
                                // including those inherited from ancestors, not only ones declared
                                // on usedOn itself.
                                AxisIterator namespaces = child.iterateAxis(Axis.NAMESPACE);
                                while (namespaces.moveNext())
                                {
                                    java.lang.Boolean declaredOnRoot = java.lang.Boolean.valueOf(false);
                                    NodeInfo namespaceNode = (NodeInfo)namespaces.current();
                                    // A namespace node's display name is its prefix. The default
                                    // namespace has an empty prefix and is skipped here.
                                    if (namespaceNode.getDisplayName() != null && namespaceNode.getDisplayName() != "")
                                    {
                                        string prefix = namespaceNode.getDisplayName();
                                        string namespaceUri = namespaceNode.getStringValue();
                                        try
                                        {
                                            // If the root object is missing, the exception is
                                            // swallowed by the catch below and this namespace is
                                            // not recorded.
                                            for (int i = 0; i < schemaDocument.getRootObj().getArrAttributeName().size(); i++)
                                            {
                                                // The match is by substring, so a root attribute
                                                // "xmlns:abc" counts as declaring prefix "ab". Only
                                                // namespaces whose prefix appears in no root
                                                // attribute name are recorded.
                                                if (((string)schemaDocument.getRootObj().getArrAttributeName().get(i)).Contains(prefix))
                                                {
                                                    declaredOnRoot = java.lang.Boolean.valueOf(true);
                                                }
                                            }
                                            // The substring test also hides the built-in xml
                                            // namespace. Its prefix "xml" is contained in every
                                            // "xmlns:..." attribute name, so it is never recorded
                                            // when the root declares any prefixed namespace.
                                            if (!declaredOnRoot.booleanValue())
                                            {
                                                // The same URI can be added many times, once for
                                                // each usedOn whose in-scope namespaces include it.
                                                roleType.getUsedOnNamespaceList().add(namespaceUri);
                                            }
                                        }
                                        catch (System.Exception)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        children.close();
                    }
                    arrayList.add(roleType);
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            // The role-type flag follows the count collected, including a partial list if the
            // query failed partway.
            if (arrayList.size() > 0)
            {
                // The flag is only set to true here and is never cleared.
                schemaDocument.setRoleType(true);
            }
            return arrayList;
        }

        /// <summary>
        /// Collects arcroleType definitions like readRoleTypeData does, but it records no usedOn
        /// namespaces, and it raises the arc-role-type flag when any are found.
        /// </summary>
        public virtual ArrayList readArcRoleTypeData(SchemaDocument schemaDocument)
        {
            logger.log(Level.INFO, "Entering readArcRoleTypeData method of SchemaModel");
            ArrayList arrayList = new ArrayList();
            try
            {
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := /xsd:schema/xsd:annotation/xsd:appinfo/link:arcroleType | /xs:schema/xs:annotation/xs:appinfo/link:arcroleType | /schema/annotation/appinfo/arcroleType | /schema/annotation/appinfo/link:arcroleType return $x");
                while (resultSequence.next())
                {
                    ArcRoleType arcRoleType = new ArcRoleType();
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator axisIterator = node.iterateAxis(Axis.ATTRIBUTE);
                        while (axisIterator.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)axisIterator.current();
                            // Any attribute name containing "id" is taken as the id, because this
                            // test runs first.
                            if (attribute.getDisplayName().Contains("id"))
                            {
                                arcRoleType.setId(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("roleURI"))
                            {
                                // The usual arcroleURI attribute lands here because "arcroleURI"
                                // contains "roleURI".
                                arcRoleType.setArcRoleURI(attribute.getStringValue());
                            }
                        }
                        axisIterator.close();
                        // The same iterator variable is reused for the child axis after the
                        // attribute iterator is closed.
                        axisIterator = node.iterateAxis(Axis.CHILD);
                        while (axisIterator.moveNext())
                        {
                            NodeInfo child = (NodeInfo)axisIterator.current();
                            if (string.Equals(child.getDisplayName(), "definition") || string.Equals(child.getDisplayName(), "link:definition"))
                            {
                                // Unlike a role type, an arc-role type keeps every definition
                                // child in a list rather than only the last one.
                                arcRoleType.getDefinition().add(child.getStringValue());
                            }
                            if (child.getDisplayName().Contains("usedOn") || child.getDisplayName().Contains("link:usedOn"))
                            {
                                // Only the text of each usedOn is kept. Unlike for role types, its
                                // in-scope namespaces are not examined.
                                arcRoleType.getUsedOn().add(child.getStringValue());
                            }
                            // Because this is set inside the child loop, an arcroleType with no
                            // children keeps no line number.
                            arcRoleType.setLinenumber(node.getLineNumber());
                        }
                        axisIterator.close();
                    }
                    arrayList.add(arcRoleType);
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readArcRoleTypeData method of SchemaModel");
            // The flag is set when at least one arc-role type was found.
            if (arrayList.size() > 0)
            {
                schemaDocument.setArcRoleType(true);
            }
            return arrayList;
        }

        /// <summary>
        /// Reads top-level element declarations into XsdElement objects and raises the tuple, item,
        /// part and invalid-schema flags on schemaDocument as it goes. It must run after the role
        /// and arc-role lists are stored.
        /// </summary>
        public virtual ArrayList readElementData(SchemaDocument schemaDocument)
        {
            logger.log(Level.INFO, "Entering readElementData method of SchemaModel");
            ArrayList arrayList = new ArrayList();
            try
            {
                // Only direct children of the root are read. Element declarations nested inside
                // types are not part of this list.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := /xsd:schema/xsd:element | /xsd:schema/xs:element | /schema/element | /xs:schema/xs:element return $x");
                while (resultSequence.next())
                {
                    XsdElement xsdElement = new XsdElement();
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator axisIterator = node.iterateAxis(Axis.ATTRIBUTE);
                        while (axisIterator.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)axisIterator.current();
                            // The id test comes first and uses Contains, so any attribute whose
                            // display name contains "id" is taken as the id. Branch order
                            // therefore matters when adding new attribute names.
                            if (attribute.getDisplayName().Contains("id"))
                            {
                                xsdElement.setId(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("name"))
                            {
                                // Matching is by substring, so a plain name attribute and any
                                // prefixed name attribute both land here, unless the name also
                                // contains "id".
                                xsdElement.setName(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().EndsWith("type"))
                            {
                                // Leading or trailing blanks are recorded before the value is
                                // trimmed. For " xbrli:monetaryItemType", the space flag is set
                                // and the type is stored without the blank.
                                if (attribute.getStringValue().StartsWith(" ") || attribute.getStringValue().EndsWith(" "))
                                {
                                    xsdElement.setSpace(true);
                                }
                                // EndsWith is case-sensitive. xbrli:periodType ends in "Type", so
                                // it is not taken as the type and reaches the periodType branch
                                // further down.
                                xsdElement.setType(attribute.getStringValue().Trim());
                            }
                            else if (attribute.getDisplayName().Contains("substitutionGroup"))
                            {
                                // The raw substitutionGroup value is stored, and then its suffix
                                // decides which document flag to raise.
                                xsdElement.setSubstitutionGroup(attribute.getStringValue());
                                // Both tuple and item substitution groups set the item/tuple flag.
                                // Only a tuple has its content model read, with the matched
                                // element item passed so readSequence can walk its children.
                                if (attribute.getStringValue().EndsWith(":tuple"))
                                {
                                    schemaDocument.setItemTuple(true);
                                    xsdElement.setSequenceRefList(this.readSequence(xsdElement, item));
                                }
                                else if (attribute.getStringValue().EndsWith(":item"))
                                {
                                    schemaDocument.setItemTuple(true);
                                }
                                else if (attribute.getStringValue().EndsWith(":part"))
                                {
                                    // Only the part flag is raised here, and the element's content
                                    // model is not read.
                                    schemaDocument.setPart(true);
                                }
                            }
                            else if (attribute.getDisplayName().Contains("abstract"))
                            {
                                // The values of abstract, nillable, periodType, balance and form
                                // are stored as the raw attribute strings, without any conversion.
                                xsdElement.setAbstrct(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("nillable"))
                            {
                                xsdElement.setNillable(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("periodType"))
                            {
                                xsdElement.setPeriodType(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("balance"))
                            {
                                xsdElement.setBalance(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("form"))
                            {
                                xsdElement.setForm(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().EndsWith("typedDomainRef"))
                            {
                                // An empty typedDomainRef is passed through this check before the
                                // value is stored.
                                if (string.Equals(attribute.getStringValue(), ""))
                                {
                                    xsdElement.setTypedDomainRef("NULL");
                                }
                                xsdElement.setTypedDomainRef(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("us-gaap-att:deprecatedDate"))
                            {
                                // The test matches this exact prefixed name anywhere inside the
                                // display name, so other prefixes for the same attribute are not
                                // read.
                                xsdElement.setDepricated(attribute.getStringValue());
                            }
                            // Set inside the attribute loop, so an element declaration with no
                            // attributes keeps no line number.
                            xsdElement.setLinenumber(node.getLineNumber());
                        }
                        axisIterator.close();
                        // The children are only examined for an anonymous simpleType holding a
                        // restriction.
                        if (node.hasChildNodes())
                        {
                            axisIterator = node.iterateAxis(Axis.CHILD);
                            while (axisIterator.moveNext())
                            {
                                NodeInfo child = (NodeInfo)axisIterator.current();
                                if (child.getDisplayName().Contains("simpleType"))
                                {
                                    AxisIterator simpleTypeChildren = child.iterateAxis(Axis.CHILD);
                                    while (simpleTypeChildren.moveNext())
                                    {
                                        NodeInfo simpleTypeChild = (NodeInfo)simpleTypeChildren.current();
                                        // Only restriction children of the simpleType are read. A
                                        // list or union inside it is ignored.
                                        if (simpleTypeChild.getDisplayName().Contains("restriction"))
                                        {
                                            AxisIterator restrictionAttributes = simpleTypeChild.iterateAxis(Axis.ATTRIBUTE);
                                            while (restrictionAttributes.moveNext())
                                            {
                                                NodeInfo restrictionAttribute = (NodeInfo)restrictionAttributes.current();
                                                // This runs after the attribute loop, so a base on
                                                // an anonymous simpleType restriction replaces any
                                                // type attribute read above.
                                                if (string.Equals(restrictionAttribute.getDisplayName(), "base"))
                                                {
                                                    xsdElement.setType(restrictionAttribute.getStringValue());
                                                }
                                            }
                                        }
                                    }
                                    simpleTypeChildren.close();
                                }
                            }
                            axisIterator.close();
                        }
                    }
                    // An element whose substitutionGroup value is the empty string marks the
                    // document as having a part, the same as ":part" does.
                    if (string.Equals(xsdElement.getSubstitutionGroup(), ""))
                    {
                        schemaDocument.setPart(true);
                    }
                    // An entry is added for every match, including non-node items, which stay
                    // empty.
                    arrayList.add(xsdElement);
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readElementData method of SchemaModel");
            // This relies on the role and arc-role lists already being on schemaDocument. A schema
            // that defines role or arc-role types but no top-level elements gets the
            // invalid-schema flag.
            if (schemaDocument.getArrArcRoleType().size() > 0 || schemaDocument.getArrRoleType().size() > 0)
            {
                if (arrayList.size() == 0)
                {
                    // The invalid-schema flag is only ever set to true here.
                    schemaDocument.setInavlidSchemaFlag(true);
                }
            }
            return arrayList;
        }

        /// <summary>
        /// Only the display names are kept. For example, two locators written as link:loc give two
        /// "link:loc" entries.
        /// </summary>
        public virtual ArrayList getEmbededLink()
        {
            ArrayList arrayList = new ArrayList();
            try
            {
                // The display names of all elements anywhere whose xlink:type is resource,
                // extended, arc or locator are collected, one entry per match, duplicates kept.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := //*[@xlink:type = 'resource' or @xlink:type = 'extended' or @xlink:type = 'arc' or @xlink:type = 'locator'] return $x");
                while (resultSequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        arrayList.add(node.getDisplayName());
                    }
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            return arrayList;
        }

        /// <summary>
        /// The unprefixed //redefine resolves through the XML Schema default element namespace set
        /// in loadDocument. The method returns false when the query fails.
        /// </summary>
        public virtual bool isRedefine()
        {
            try
            {
                // True when a redefine appears anywhere in the document, in any of the three name
                // forms.
                if (this.xqe.executeQuery("let $x := //redefine | //xs:redefine | //xsd:redefine return $x").next())
                {
                    return true;
                }
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            return false;
        }

        /// <summary>
        /// The method returns true when any element declaration exists anywhere in the document,
        /// top-level or nested. It returns false when none exists or the query fails.
        /// </summary>
        public virtual bool isInvalidElement()
        {
            try
            {
                if (this.xqe.executeQuery("let $x := //element | //xs:element | //xsd:element return $x").next())
                {
                    return true;
                }
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            return false;
        }

        /// <summary>
        /// An unprefixed attribute name in a path is not affected by the default element namespace,
        /// so only form attributes in no namespace are found.
        /// </summary>
        public virtual bool chkformAttribute()
        {
            logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
            int found = 0;
            try
            {
                // True as soon as any element anywhere carries a form attribute.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := //*/@form return $x");
                if (resultSequence.next())
                {
                    found = 1;
                }
                resultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
            return found != 0;
        }

        /// <summary>
        /// The method returns true only from inside the if. When no schema element is nested, or
        /// the query fails, found stays 0 and it returns false.
        /// </summary>
        public virtual bool chkSchemaElement()
        {
            logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
            int found = 0;
            try
            {
                // The root schema's parent is the document node, not an element, so parent::* is
                // empty for it. 'error' is produced only when a schema element sits inside another
                // element.
                if (this.xqe.executeQuery("let $sch := //*[name() = 'schema' or name() = 'xs:schema'  or name() = 'xsd:schema'] return if($sch/parent::*/name())then('error')else()").next())
                {
                    return true;
                }
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
            return found != 0;
        }

        /// <summary>
        /// This appends to the list already held by schemaDocument, so calling it twice for one
        /// document adds each include twice.
        /// </summary>
        public virtual void readIncludeElement(LocalDAO localDAO, SchemaDocument schemaDocument)
        {
            try
            {
                // One Include is recorded per include element anywhere. Its schemaLocation may
                // stay unset. The caller sets the include flag from this list's size.
                XQResultSequence resultSequence = this.xqe.executeQuery("let $x := //include | //xs:include | //xsd:include return $x");
                while (resultSequence.next())
                {
                    SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        // Unlike the other readers, an Include is created only for node items, so
                        // a non-node match adds nothing.
                        Include include = new Include();
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            if (attribute.getDisplayName().Contains("schemaLocation"))
                            {
                                include.setSchemaLocation(attribute.getStringValue());
                            }
                        }
                        schemaDocument.getIncludeElementList().add(include);
                    }
                }
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// True when the namespace is in the shared namespace list or is the namespace of any
        /// shared taxonomy entry.
        /// </summary>
        public virtual bool checkTargetNamespace(string targetNamespace)
        {
            // The namespace of each taxonomy entry is added to the list that getNameSpaceList
            // returns, and then membership is tested.
            List list = SharedDAO.getNameSpaceList();
            for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
            {
                list.add(((TaxonomiesDetail)SharedDAO.getTaxonomiesDetail().get(i)).getNameSpace());
            }
            // List.contains compares with equals, so the match is exact and case-sensitive. "NS1"
            // does not match "ns1".
            return list.contains(targetNamespace);
        }

        /// <summary>
        /// Reads the content model of a tuple's anonymous complexType. It returns the ref-bearing
        /// child elements and sets the tuple's extension, all, namespace, prohibited and attr-id
        /// flags along the way.
        /// </summary>
        public virtual List readSequence(XsdElement tupleElement, SaxonXQItem nodeLine)
        {
            // The method is called from readElementData with the matched tuple element. Its flags
            // are written straight onto tupleElement, and only the ref list is returned.
            ArrayList sequenceList = new ArrayList();
            // The cast assumes the item is a node. readElementData only passes the item from
            // inside its NodeInfo branch.
            NodeInfo elementNode = (NodeInfo)nodeLine.getSaxonItem();
            AxisIterator elementChildren = elementNode.iterateAxis(Axis.CHILD);
            // This variable is shared by all branches and replaced with a new XsdElement for each
            // candidate child.
            XsdElement xsdElement = null;
            // This records whether any attribute or anyAttribute declaration was seen at any of
            // the levels walked. It decides the final attr-id default at the end.
            bool attributeFound = false;
            while (elementChildren.moveNext())
            {
                NodeInfo typeNode = (NodeInfo)elementChildren.current();
                // Only complexType children of the tuple element are examined. Children without a
                // display name are skipped.
                if (typeNode.getDisplayName() == null || !typeNode.getDisplayName().EndsWith("complexType"))
                {
                    continue;
                }
                AxisIterator typeChildren = typeNode.iterateAxis(Axis.CHILD);
                while (typeChildren.moveNext())
                {
                    NodeInfo typeChild = (NodeInfo)typeChildren.current();
                    if (typeChild.getDisplayName() == null)
                    {
                        continue;
                    }
                    // Under complexContent, a restriction or extension is walked for its base,
                    // particles and attributes, and a direct sequence or attribute child is also
                    // accepted.
                    if (typeChild.getDisplayName().EndsWith("complexContent"))
                    {
                        AxisIterator contentChildren = typeChild.iterateAxis(Axis.CHILD);
                        while (contentChildren.moveNext())
                        {
                            NodeInfo contentChild = (NodeInfo)contentChildren.current();
                            // The extension flag is set only for extension. Restriction and
                            // extension share the rest of the handling.
                            if (contentChild.getDisplayName().Contains("restriction") || contentChild.getDisplayName().Contains("extension"))
                            {
                                if (contentChild.getDisplayName().Contains("extension"))
                                {
                                    tupleElement.setExtensionFlag(true);
                                }
                                AxisIterator derivationAttributes = contentChild.iterateAxis(Axis.ATTRIBUTE);
                                while (derivationAttributes.moveNext())
                                {
                                    NodeInfo attribute = (NodeInfo)derivationAttributes.current();
                                    // Only the first attribute whose name contains "base" is taken
                                    // as the tuple's type. That replaces the type read from the
                                    // element's own attributes.
                                    if (attribute.getDisplayName().Contains("base"))
                                    {
                                        tupleElement.setType(attribute.getStringValue());
                                        // The break stops at the first base-like attribute, so
                                        // later attributes of the restriction or extension are not
                                        // examined.
                                        break;
                                    }
                                }
                                AxisIterator derivationChildren = contentChild.iterateAxis(Axis.CHILD);
                                while (derivationChildren.moveNext())
                                {
                                    NodeInfo particle = (NodeInfo)derivationChildren.current();
                                    if (particle.getDisplayName().Contains("sequence"))
                                    {
                                        AxisIterator sequenceChildren = particle.iterateAxis(Axis.CHILD);
                                        while (sequenceChildren.moveNext())
                                        {
                                            NodeInfo sequenceChild = (NodeInfo)sequenceChildren.current();
                                            if (sequenceChild.getDisplayName().Contains("element"))
                                            {
                                                AxisIterator childAttributes = sequenceChild.iterateAxis(Axis.ATTRIBUTE);
                                                xsdElement = new XsdElement();
                                                while (childAttributes.moveNext())
                                                {
                                                    NodeInfo attribute = (NodeInfo)childAttributes.current();
                                                    // For <xs:element ref="p:A" minOccurs="0"/>,
                                                    // minOccurs becomes "0" and ref becomes "p:A", and
                                                    // the element is added. A local name="B" declaration
                                                    // sets no ref and is dropped.
                                                    if (attribute.getDisplayName().Contains("maxOccurs"))
                                                    {
                                                        xsdElement.setMaxOccurs(attribute.getStringValue());
                                                    }
                                                    else if (attribute.getDisplayName().Contains("minOccurs"))
                                                    {
                                                        xsdElement.setMinOccurs(attribute.getStringValue());
                                                    }
                                                    else if (attribute.getDisplayName().Contains("ref"))
                                                    {
                                                        xsdElement.setRef(attribute.getStringValue());
                                                    }
                                                }
                                                // Elements without a ref, such as local element
                                                // declarations, are not added to the sequence list.
                                                if (xsdElement.getRef() != null && !string.Equals(xsdElement.getRef(), ""))
                                                {
                                                    sequenceList.add(xsdElement);
                                                }
                                            }
                                        }
                                        sequenceChildren.close();
                                    }
                                    else if (string.Equals(particle.getDisplayName(), "all", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        // An xs:all model is flagged on the tuple, and its element
                                        // refs are collected the same way as a sequence.
                                        tupleElement.setAllFlag(true);
                                        // Matching "all" ignores case but needs the exact name, so
                                        // a prefixed xs:all is not caught by this test.
                                        AxisIterator allChildren = particle.iterateAxis(Axis.CHILD);
                                        while (allChildren.moveNext())
                                        {
                                            NodeInfo allChild = (NodeInfo)allChildren.current();
                                            if (allChild.getDisplayName().Contains("element"))
                                            {
                                                AxisIterator childAttributes = allChild.iterateAxis(Axis.ATTRIBUTE);
                                                xsdElement = new XsdElement();
                                                while (childAttributes.moveNext())
                                                {
                                                    NodeInfo attribute = (NodeInfo)childAttributes.current();
                                                    if (attribute.getDisplayName().Contains("maxOccurs"))
                                                    {
                                                        xsdElement.setMaxOccurs(attribute.getStringValue());
                                                    }
                                                    else if (attribute.getDisplayName().Contains("minOccurs"))
                                                    {
                                                        xsdElement.setMinOccurs(attribute.getStringValue());
                                                    }
                                                    else if (attribute.getDisplayName().Contains("ref"))
                                                    {
                                                        xsdElement.setRef(attribute.getStringValue());
                                                    }
                                                }
                                                if (xsdElement.getRef() != null && !string.Equals(xsdElement.getRef(), ""))
                                                {
                                                    sequenceList.add(xsdElement);
                                                }
                                            }
                                        }
                                        allChildren.close();
                                    }
                                    else if (particle.getDisplayName().Contains("attribute") || particle.getDisplayName().Contains("anyAttribute"))
                                    {
                                        // Setting this here keeps the end-of-method default from
                                        // forcing the attr-id flag on.
                                        attributeFound = true;
                                        AxisIterator particleAttributes = particle.iterateAxis(Axis.ATTRIBUTE);
                                        while (particleAttributes.moveNext())
                                        {
                                            NodeInfo attribute = (NodeInfo)particleAttributes.current();
                                            string attributeName = attribute.getDisplayName();
                                            string attributeValue = attribute.getStringValue();
                                            if ((string.Equals(attributeName, "ref") && attributeValue.Contains("xbrli")) || attributeValue.Contains("xlink"))
                                            {
                                                // The reference flag is set in two ways: a ref
                                                // attribute whose value contains "xbrli", or any
                                                // attribute whose value contains "xlink", whatever
                                                // its name.
                                                tupleElement.setRefAttrIdFlag(true);
                                            }
                                            else if (string.Equals(attributeName, "namespace"))
                                            {
                                                // The namespace value of an anyAttribute is stored.
                                                // If several declarations carry one, the last one
                                                // visited wins.
                                                tupleElement.setAttrNamespace(attributeValue);
                                            }
                                            else if (string.Equals(attributeName, "name") && string.Equals(attributeValue, "id"))
                                            {
                                                // A name of "id" is skipped and leaves the attr-id
                                                // flag as it was. The type attribute of the same
                                                // declaration then decides it.
                                                continue;
                                            }
                                            else if (string.Equals(attributeName, "type") && (string.Equals(attributeValue, "ID") || string.Equals(attributeValue, "xsd:ID") || string.Equals(attributeValue, "xs:ID")))
                                            {
                                                // A type of ID clears the attr-id flag here. A later
                                                // attribute of the same declaration can set it
                                                // again.
                                                tupleElement.setAttrIdFlag(false);
                                            }
                                            else if (string.Equals(attributeName, "use"))
                                            {
                                                if (string.Equals(attributeValue, "prohibited"))
                                                {
                                                    // A prohibited use marks the tuple both as having a
                                                    // prohibited attribute and with the attr-id flag.
                                                    tupleElement.setProhibitedattributeFlag(true);
                                                    tupleElement.setAttrIdFlag(true);
                                                }
                                            }
                                            else
                                            {
                                                // The attr-id flag is rewritten for every attribute
                                                // of the declaration, so the last attribute visited
                                                // decides. For <attribute name="x" type="xs:ID"/>,
                                                // name sets it true and type then sets it false. For
                                                // name="id", the name is skipped and only the type
                                                // decides.
                                                tupleElement.setAttrIdFlag(true);
                                            }
                                        }
                                    }
                                }
                                derivationChildren.close();
                            }
                            else if (contentChild.getDisplayName() != null && contentChild.getDisplayName().Contains("sequence"))
                            {
                                // Every child of this sequence becomes a candidate, not only
                                // element children. A candidate is kept only when it carries a
                                // non-empty ref.
                                AxisIterator sequenceChildren = contentChild.iterateAxis(Axis.CHILD);
                                while (sequenceChildren.moveNext())
                                {
                                    // A new candidate is made for every child, including text or
                                    // comment nodes. These carry no ref and are dropped by the
                                    // check below.
                                    xsdElement = new XsdElement();
                                    NodeInfo sequenceChild = (NodeInfo)sequenceChildren.current();
                                    AxisIterator childAttributes = sequenceChild.iterateAxis(Axis.ATTRIBUTE);
                                    while (childAttributes.moveNext())
                                    {
                                        NodeInfo attribute = (NodeInfo)childAttributes.current();
                                        if (attribute.getDisplayName().Contains("maxOccurs"))
                                        {
                                            xsdElement.setMaxOccurs(attribute.getStringValue());
                                        }
                                        else if (attribute.getDisplayName().Contains("minOccurs"))
                                        {
                                            xsdElement.setMinOccurs(attribute.getStringValue());
                                        }
                                        else if (attribute.getDisplayName().Contains("ref"))
                                        {
                                            xsdElement.setRef(attribute.getStringValue());
                                        }
                                    }
                                    if (xsdElement.getRef() != null && !string.Equals(xsdElement.getRef(), ""))
                                    {
                                        sequenceList.add(xsdElement);
                                    }
                                }
                            }
                            else if (contentChild.getDisplayName().Contains("attribute") || contentChild.getDisplayName().Contains("anyAttribute"))
                            {
                                // Attribute declarations directly under complexContent count as
                                // found, just like ones inside a restriction or extension.
                                attributeFound = true;
                                AxisIterator contentAttributes = contentChild.iterateAxis(Axis.ATTRIBUTE);
                                while (contentAttributes.moveNext())
                                {
                                    NodeInfo attribute = (NodeInfo)contentAttributes.current();
                                    string attributeName = attribute.getDisplayName();
                                    string attributeValue = attribute.getStringValue();
                                    if ((string.Equals(attributeName, "ref") && attributeValue.Contains("xbrli")) || attributeValue.Contains("xlink"))
                                    {
                                        tupleElement.setRefAttrIdFlag(true);
                                    }
                                    else if (string.Equals(attributeName, "namespace"))
                                    {
                                        tupleElement.setAttrNamespace(attributeValue);
                                    }
                                    else if (string.Equals(attributeName, "name") && string.Equals(attributeValue, "id"))
                                    {
                                        continue;
                                    }
                                    else if (string.Equals(attributeName, "type") && (string.Equals(attributeValue, "ID") || string.Equals(attributeValue, "xsd:ID") || string.Equals(attributeValue, "xs:ID")))
                                    {
                                        // At this level a type of ID is skipped and leaves the
                                        // attr-id flag as the earlier attributes set it. Under a
                                        // restriction or extension, and directly under
                                        // complexType, the same type clears the flag instead.
                                        continue;
                                    }
                                    else if (string.Equals(attributeName, "use"))
                                    {
                                        if (string.Equals(attributeValue, "prohibited"))
                                        {
                                            tupleElement.setProhibitedattributeFlag(true);
                                            tupleElement.setAttrIdFlag(true);
                                        }
                                    }
                                    else
                                    {
                                        // Any other attribute of the declaration, such as
                                        // use="optional" being absent but a default present, sets
                                        // the attr-id flag.
                                        tupleElement.setAttrIdFlag(true);
                                    }
                                }
                            }
                        }
                    }
                    else if (typeChild.getDisplayName().Contains("sequence"))
                    {
                        // A sequence directly under complexType is handled like the complexContent
                        // sequence. Every child is a candidate, and only ref-bearing ones are
                        // kept.
                        AxisIterator sequenceChildren = typeChild.iterateAxis(Axis.CHILD);
                        while (sequenceChildren.moveNext())
                        {
                            xsdElement = new XsdElement();
                            NodeInfo sequenceChild = (NodeInfo)sequenceChildren.current();
                            AxisIterator childAttributes = sequenceChild.iterateAxis(Axis.ATTRIBUTE);
                            while (childAttributes.moveNext())
                            {
                                NodeInfo attribute = (NodeInfo)childAttributes.current();
                                if (attribute.getDisplayName().Contains("maxOccurs"))
                                {
                                    xsdElement.setMaxOccurs(attribute.getStringValue());
                                }
                                else if (attribute.getDisplayName().Contains("minOccurs"))
                                {
                                    xsdElement.setMinOccurs(attribute.getStringValue());
                                }
                                else if (attribute.getDisplayName().Contains("ref"))
                                {
                                    xsdElement.setRef(attribute.getStringValue());
                                }
                            }
                            if (xsdElement.getRef() != null && !string.Equals(xsdElement.getRef(), ""))
                            {
                                sequenceList.add(xsdElement);
                            }
                        }
                    }
                    else if (typeChild.getDisplayName().Contains("attribute") || typeChild.getDisplayName().Contains("anyAttribute"))
                    {
                        // Attribute declarations directly under complexType follow the same rules
                        // as inside a restriction or extension, including a type of ID clearing
                        // the flag.
                        attributeFound = true;
                        AxisIterator typeChildAttributes = typeChild.iterateAxis(Axis.ATTRIBUTE);
                        while (typeChildAttributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)typeChildAttributes.current();
                            string attributeName = attribute.getDisplayName();
                            string attributeValue = attribute.getStringValue();
                            if ((string.Equals(attributeName, "ref") && attributeValue.Contains("xbrli")) || attributeValue.Contains("xlink"))
                            {
                                tupleElement.setRefAttrIdFlag(true);
                            }
                            else if (string.Equals(attributeName, "namespace"))
                            {
                                tupleElement.setAttrNamespace(attributeValue);
                            }
                            else if (string.Equals(attributeName, "name") && string.Equals(attributeValue, "id"))
                            {
                                continue;
                            }
                            else if (string.Equals(attributeName, "type") && (string.Equals(attributeValue, "ID") || string.Equals(attributeValue, "xsd:ID") || string.Equals(attributeValue, "xs:ID")))
                            {
                                // Clearing here can be undone by a later attribute of the same
                                // declaration that falls to the final else.
                                tupleElement.setAttrIdFlag(false);
                            }
                            else if (string.Equals(attributeName, "use"))
                            {
                                if (string.Equals(attributeValue, "prohibited"))
                                {
                                    tupleElement.setProhibitedattributeFlag(true);
                                    tupleElement.setAttrIdFlag(true);
                                }
                            }
                            else
                            {
                                tupleElement.setAttrIdFlag(true);
                            }
                        }
                    }
                    else
                    {
                        // Any other complexType child, such as a group or choice, is searched one
                        // level down for sequence and attribute children only.
                        AxisIterator groupChildren = typeChild.iterateAxis(Axis.CHILD);
                        while (groupChildren.moveNext())
                        {
                            NodeInfo groupChild = (NodeInfo)groupChildren.current();
                            // Only sequences and attribute declarations inside the group or choice
                            // are read. Deeper nesting, or a choice inside this child, is not
                            // followed.
                            if (groupChild != null && groupChild.getDisplayName().Contains("sequence"))
                            {
                                AxisIterator sequenceChildren = groupChild.iterateAxis(Axis.CHILD);
                                while (sequenceChildren.moveNext())
                                {
                                    xsdElement = new XsdElement();
                                    NodeInfo sequenceChild = (NodeInfo)sequenceChildren.current();
                                    AxisIterator childAttributes = sequenceChild.iterateAxis(Axis.ATTRIBUTE);
                                    while (childAttributes.moveNext())
                                    {
                                        NodeInfo attribute = (NodeInfo)childAttributes.current();
                                        if (attribute.getDisplayName().Contains("maxOccurs"))
                                        {
                                            xsdElement.setMaxOccurs(attribute.getStringValue());
                                        }
                                        else if (attribute.getDisplayName().Contains("minOccurs"))
                                        {
                                            xsdElement.setMinOccurs(attribute.getStringValue());
                                        }
                                        else if (attribute.getDisplayName().Contains("ref"))
                                        {
                                            xsdElement.setRef(attribute.getStringValue());
                                        }
                                    }
                                    if (xsdElement.getRef() != null && !string.Equals(xsdElement.getRef(), ""))
                                    {
                                        sequenceList.add(xsdElement);
                                    }
                                }
                            }
                            else if (groupChild.getDisplayName().Contains("attribute") || groupChild.getDisplayName().Contains("anyAttribute"))
                            {
                                // Attribute declarations found one level down also count, so they
                                // stop the end-of-method default.
                                attributeFound = true;
                                AxisIterator groupChildAttributes = groupChild.iterateAxis(Axis.ATTRIBUTE);
                                while (groupChildAttributes.moveNext())
                                {
                                    NodeInfo attribute = (NodeInfo)groupChildAttributes.current();
                                    string attributeName = attribute.getDisplayName();
                                    string attributeValue = attribute.getStringValue();
                                    if ((string.Equals(attributeName, "ref") && attributeValue.Contains("xbrli")) || attributeValue.Contains("xlink"))
                                    {
                                        tupleElement.setRefAttrIdFlag(true);
                                    }
                                    else if (string.Equals(attributeName, "namespace"))
                                    {
                                        tupleElement.setAttrNamespace(attributeValue);
                                    }
                                    else if (string.Equals(attributeName, "name") && string.Equals(attributeValue, "id"))
                                    {
                                        continue;
                                    }
                                    else if (string.Equals(attributeName, "type") && (string.Equals(attributeValue, "ID") || string.Equals(attributeValue, "xsd:ID") || string.Equals(attributeValue, "xs:ID")))
                                    {
                                        tupleElement.setAttrIdFlag(false);
                                    }
                                    else if (string.Equals(attributeName, "use"))
                                    {
                                        if (string.Equals(attributeValue, "prohibited"))
                                        {
                                            tupleElement.setProhibitedattributeFlag(true);
                                            tupleElement.setAttrIdFlag(true);
                                        }
                                    }
                                    else
                                    {
                                        // Any other attribute of the declaration sets the attr-id
                                        // flag, the same as at the other levels.
                                        tupleElement.setAttrIdFlag(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Only a tuple with no attribute or anyAttribute declarations at any of the levels
            // checked ends up here. Such a tuple always leaves with the attr-id flag set.
            if (!attributeFound)
            {
                tupleElement.setAttrIdFlag(true);
            }
            // The list holds only ref-bearing candidates in document order, across all branches. A
            // sequence holding ref="a:X" and a local name="Y" element returns just X.
            return sequenceList;
        }

        /// <summary>
        /// Called from readTypeReference with a restriction or extension node. Only that node's
        /// direct children are read.
        /// </summary>
        public virtual void readEnumaratedValue(ComplexType complexType, NodeInfo itemChild)
        {
            AxisIterator axisIterator = itemChild.iterateAxis(Axis.CHILD);
            while (axisIterator.moveNext())
            {
                NodeInfo child = (NodeInfo)axisIterator.current();
                // The display name must equal "enumeration" exactly. Prefixed names are not
                // collected.
                if (string.Equals(child.getDisplayName(), "enumeration"))
                {
                    complexType.getValuesSet().add(child.getStringValue());
                }
            }
        }

        /// <summary>
        /// Reads restriction or extension content under simpleContent or complexContent:
        /// enumeration values, base, extension flag, sequence elements and attribute flags go onto
        /// the complex type.
        /// </summary>
        public virtual void readTypeReference(ComplexType complexType, AxisIterator iterator)
        {
            // The iterator is the child axis of a complexType from readComplexTypeData, so only
            // the type's direct children are checked.
            while (iterator.moveNext())
            {
                NodeInfo content = (NodeInfo)iterator.current();
                // Only simpleContent and complexContent children carry derivation data here. Other
                // children are ignored.
                if (!content.getDisplayName().Contains("simpleContent") && !content.getDisplayName().Contains("complexContent"))
                {
                    continue;
                }
                AxisIterator contentChildren = content.iterateAxis(Axis.CHILD);
                while (contentChildren.moveNext())
                {
                    NodeInfo derivation = (NodeInfo)contentChildren.current();
                    if (!derivation.getDisplayName().Contains("restriction") && !derivation.getDisplayName().Contains("extension"))
                    {
                        continue;
                    }
                    // Enumeration children are read from both restriction and extension nodes,
                    // before the base and particles.
                    this.readEnumaratedValue(complexType, derivation);
                    // Every element child of the sequence is added, including ones without a ref,
                    // so these lists can hold entries with no ref. This differs from readSequence,
                    // which drops them.
                    if (derivation.getDisplayName().Contains("extension"))
                    {
                        // Only extension raises this flag. A restriction is handled the same way
                        // otherwise.
                        complexType.setExtensionFlag(true);
                    }
                    AxisIterator derivationAttributes = derivation.iterateAxis(Axis.ATTRIBUTE);
                    while (derivationAttributes.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)derivationAttributes.current();
                        // If several attribute names contain "base", the last one visited is
                        // stored.
                        if (attribute.getDisplayName().Contains("base"))
                        {
                            complexType.setBase(attribute.getStringValue());
                        }
                    }
                    derivationAttributes.close();
                    AxisIterator derivationChildren = derivation.iterateAxis(Axis.CHILD);
                    while (derivationChildren.moveNext())
                    {
                        NodeInfo particle = (NodeInfo)derivationChildren.current();
                        // Only a sequence particle is read here. Unlike in readSequence, an all
                        // particle is not collected.
                        if (particle.getDisplayName().Contains("sequence"))
                        {
                            AxisIterator sequenceChildren = particle.iterateAxis(Axis.CHILD);
                            while (sequenceChildren.moveNext())
                            {
                                NodeInfo sequenceChild = (NodeInfo)sequenceChildren.current();
                                if (sequenceChild.getDisplayName().Contains("element"))
                                {
                                    AxisIterator childAttributes = sequenceChild.iterateAxis(Axis.ATTRIBUTE);
                                    XsdElement xsdElement = new XsdElement();
                                    while (childAttributes.moveNext())
                                    {
                                        NodeInfo attribute = (NodeInfo)childAttributes.current();
                                        if (attribute.getDisplayName().Contains("maxOccurs"))
                                        {
                                            xsdElement.setMaxOccurs(attribute.getStringValue());
                                        }
                                        else if (attribute.getDisplayName().Contains("minOccurs"))
                                        {
                                            xsdElement.setMinOccurs(attribute.getStringValue());
                                        }
                                        else if (attribute.getDisplayName().Contains("ref"))
                                        {
                                            xsdElement.setRef(attribute.getStringValue());
                                        }
                                    }
                                    // Each element child gets its own XsdElement, with minOccurs,
                                    // maxOccurs and ref left unset when absent.
                                    complexType.getXsdElementlist().add(xsdElement);
                                }
                            }
                            sequenceChildren.close();
                        }
                        else if (particle.getDisplayName().Contains("attribute") || particle.getDisplayName().Contains("anyAttribute"))
                        {
                            AxisIterator particleAttributes = particle.iterateAxis(Axis.ATTRIBUTE);
                            while (particleAttributes.moveNext())
                            {
                                NodeInfo attribute = (NodeInfo)particleAttributes.current();
                                string attributeName = attribute.getDisplayName();
                                string attributeValue = attribute.getStringValue();
                                // The same grouping applies as in readSequence: any attribute
                                // value containing "xlink" sets the reference flag, whatever the
                                // attribute name.
                                if ((string.Equals(attributeName, "ref") && attributeValue.Contains("xbrli")) || attributeValue.Contains("xlink"))
                                {
                                    complexType.complexAttrRefFlag(true);
                                }
                                else if (string.Equals(attributeName, "namespace"))
                                {
                                    // The namespace of an anyAttribute is stored as the ref name,
                                    // and the last one visited wins.
                                    complexType.setComplexAttrRefName(attributeValue);
                                }
                                else if (string.Equals(attributeName, "name") && string.Equals(attributeValue, "id"))
                                {
                                    continue;
                                }
                                else if (string.Equals(attributeName, "type") && (string.Equals(attributeValue, "ID") || string.Equals(attributeValue, "xsd:ID") || string.Equals(attributeValue, "xs:ID")))
                                {
                                    // Here a type of ID is skipped, leaving the attribute flag as
                                    // the declaration's other attributes set it.
                                    continue;
                                }
                                else if (string.Equals(attributeName, "use"))
                                {
                                    if (string.Equals(attributeValue, "prohibited"))
                                    {
                                        // A prohibited use sets both the prohibited flag and the
                                        // attribute flag on the complex type.
                                        complexType.setProhibitedattributeFlag(true);
                                        complexType.setAttributeFlag(true);
                                    }
                                }
                                else
                                {
                                    // Any other attribute of the declaration raises the attribute
                                    // flag. Nothing in this method sets it back to false.
                                    complexType.setAttributeFlag(true);
                                }
                            }
                        }
                    }
                }
                // The inner iterator over the content children is closed before moving on to the
                // next child of the complexType.
                contentChildren.close();
            }
            // The iterator passed in is closed here, so the caller must not read from it
            // afterwards.
            iterator.close();
        }

        /// <summary>
        /// Appends ref-bearing elements from sequence or all children of the node to the caller's
        /// list, and sets the tuple's flags from its attribute declarations. Here a type of ID
        /// leaves the attr-id flag unchanged.
        /// </summary>
        public virtual void setSequenceElement(NodeInfo subChildElement, List elements, XsdElement tupleElement)
        {
            // Unlike readSequence, this keeps no record of whether attribute declarations were
            // found. A node with none leaves the attr-id flag untouched.
            AxisIterator children = subChildElement.iterateAxis(Axis.CHILD);
            while (children.moveNext())
            {
                NodeInfo child = (NodeInfo)children.current();
                if (child.getDisplayName().Contains("sequence"))
                {
                    AxisIterator sequenceChildren = child.iterateAxis(Axis.CHILD);
                    while (sequenceChildren.moveNext())
                    {
                        NodeInfo sequenceChild = (NodeInfo)sequenceChildren.current();
                        if (sequenceChild.getDisplayName().Contains("element"))
                        {
                            AxisIterator childAttributes = sequenceChild.iterateAxis(Axis.ATTRIBUTE);
                            XsdElement xsdElement = new XsdElement();
                            while (childAttributes.moveNext())
                            {
                                NodeInfo attribute = (NodeInfo)childAttributes.current();
                                if (attribute.getDisplayName().Contains("maxOccurs"))
                                {
                                    xsdElement.setMaxOccurs(attribute.getStringValue());
                                }
                                else if (attribute.getDisplayName().Contains("minOccurs"))
                                {
                                    xsdElement.setMinOccurs(attribute.getStringValue());
                                }
                                else if (attribute.getDisplayName().Contains("ref"))
                                {
                                    xsdElement.setRef(attribute.getStringValue());
                                }
                            }
                            // Only elements with a non-empty ref are appended to the caller's
                            // list.
                            if (xsdElement.getRef() != null && !string.Equals(xsdElement.getRef(), ""))
                            {
                                elements.add(xsdElement);
                            }
                        }
                    }
                    sequenceChildren.close();
                }
                else if (string.Equals(child.getDisplayName(), "all", System.StringComparison.OrdinalIgnoreCase))
                {
                    // The all flag is raised even when the all particle holds no ref-bearing
                    // elements.
                    tupleElement.setAllFlag(true);
                    AxisIterator allChildren = child.iterateAxis(Axis.CHILD);
                    while (allChildren.moveNext())
                    {
                        NodeInfo allChild = (NodeInfo)allChildren.current();
                        if (allChild.getDisplayName().Contains("element"))
                        {
                            AxisIterator childAttributes = allChild.iterateAxis(Axis.ATTRIBUTE);
                            XsdElement xsdElement = new XsdElement();
                            while (childAttributes.moveNext())
                            {
                                NodeInfo attribute = (NodeInfo)childAttributes.current();
                                if (attribute.getDisplayName().Contains("maxOccurs"))
                                {
                                    xsdElement.setMaxOccurs(attribute.getStringValue());
                                }
                                else if (attribute.getDisplayName().Contains("minOccurs"))
                                {
                                    xsdElement.setMinOccurs(attribute.getStringValue());
                                }
                                else if (attribute.getDisplayName().Contains("ref"))
                                {
                                    xsdElement.setRef(attribute.getStringValue());
                                }
                            }
                            if (xsdElement.getRef() != null && !string.Equals(xsdElement.getRef(), ""))
                            {
                                elements.add(xsdElement);
                            }
                        }
                    }
                    allChildren.close();
                }
                else if (child.getDisplayName().Contains("attribute") || child.getDisplayName().Contains("anyAttribute"))
                {
                    AxisIterator childAttributes = child.iterateAxis(Axis.ATTRIBUTE);
                    while (childAttributes.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)childAttributes.current();
                        string attributeName = attribute.getDisplayName();
                        string attributeValue = attribute.getStringValue();
                        if ((string.Equals(attributeName, "ref") && attributeValue.Contains("xbrli")) || attributeValue.Contains("xlink"))
                        {
                            tupleElement.setRefAttrIdFlag(true);
                        }
                        else if (string.Equals(attributeName, "namespace"))
                        {
                            tupleElement.setAttrNamespace(attributeValue);
                        }
                        else if (string.Equals(attributeName, "name") && string.Equals(attributeValue, "id"))
                        {
                            continue;
                        }
                        else if (string.Equals(attributeName, "type") && (string.Equals(attributeValue, "ID") || string.Equals(attributeValue, "xsd:ID") || string.Equals(attributeValue, "xs:ID")))
                        {
                            // As at the complexContent level of readSequence, a type of ID is
                            // skipped rather than clearing the attr-id flag.
                            continue;
                        }
                        else if (string.Equals(attributeName, "use"))
                        {
                            if (string.Equals(attributeValue, "prohibited"))
                            {
                                tupleElement.setProhibitedattributeFlag(true);
                                tupleElement.setAttrIdFlag(true);
                            }
                        }
                        else
                        {
                            // Any other attribute of the declaration sets the attr-id flag. Within
                            // one declaration, the flag ends up true once any attribute reaches
                            // this branch or a prohibited use is seen.
                            tupleElement.setAttrIdFlag(true);
                        }
                    }
                }
            }
            // Only the child iterator is closed here. The nested iterators for each attribute are
            // not closed.
            children.close();
        }
    }
}
