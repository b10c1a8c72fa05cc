/*
 * Loads XBRL schema, linkbase and instance documents by handing them to three model objects held
 * by each instance, and fills static lookup data in SharedDAO from XML files under the application
 * path. readSharedData is the entry point for that shared data: it calls each static reader in
 * turn and stores each result. readEDGARuri also appends to the taxonomy list stored just before
 * it and publishes a namespace list of its own. Each file reader resolves its file name with
 * FileStructure.getFilePath, binds the parsed document as the context item of an XQuery
 * expression, walks the result nodes and trims their text. An XQException inside a reader is
 * printed, and the reader still returns whatever it had collected up to that point.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;
using com.brarozo.xbrl.validator.util;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.xquery;

namespace com.brarozo.xbrl.validator.datamodel
{
    /// <summary>
    /// Instances carry the document models, while the static members work only on files and
    /// SharedDAO, so readSharedData can be called without creating an instance.
    /// </summary>
    public class PrepareDataModel : java.lang.Object
    {
        [LineNumberTable(new byte[] {
            159, 191, 232, 60, 231, 69, 112, 112, 112
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public PrepareDataModel()
        {
            // Each instance builds its own LinkBaseModel, SchemaModel and InstanceModel, and every
            // prepare method below only forwards to one of them, so an object is usable right
            // after construction.
            this.xqe = null;
            this.linkbaseDocument = new LinkBaseModel();
            this.schemaModel = new SchemaModel();
            this.instanceModel = new InstanceModel();
        }

        [LineNumberTable(new byte[] {
            159, 188, 239, 58
        })]
        static PrepareDataModel()
        {
            // Runs once, when the type is first used, so every static reader below can log through
            // this logger.
            PrepareDataModel.logger = Logger.getLogger(ClassLiteral<PrepareDataModel>.Value);
        }

        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException",
            "org.xml.sax.SAXException",
            "java.io.IOException",
            "javax.xml.xquery.XQException"
        }), LineNumberTable(63), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SchemaDocument prepareSchemaModel(string file, LocalDAO localDAO)
        {
            // Passes the path and DAO straight to SchemaModel.loadDocument; none of the four
            // declared exceptions, XQException included, is caught here, so the caller must handle
            // them.
            return this.schemaModel.loadDocument(file, localDAO);
        }

        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException",
            "org.xml.sax.SAXException",
            "java.io.IOException",
            "javax.xml.xquery.XQException"
        }), LineNumberTable(68), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SchemaDocument prepareSchemaModel(XQItem doc, string file, LocalDAO localDAO)
        {
            // Overload for a document the caller already holds as an XQItem; the file path is
            // still passed along with it.
            return this.schemaModel.loadDocument(doc, file, localDAO);
        }

        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException",
            "org.xml.sax.SAXException",
            "java.io.IOException"
        }), LineNumberTable(59), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual LinkbaseDocument prepareLinkbaseModel(string file)
        {
            // Linkbase overload without a LocalDAO; it forwards only the path.
            return this.linkbaseDocument.loadDocument(file);
        }

        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException",
            "org.xml.sax.SAXException",
            "java.io.IOException"
        }), LineNumberTable(56), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual LinkbaseDocument prepareLinkbaseModel(string file, LocalDAO localDAO)
        {
            // Same forwarding as the overload above, but also hands over the LocalDAO.
            return this.linkbaseDocument.loadDocument(file, localDAO);
        }

        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException",
            "org.xml.sax.SAXException",
            "java.io.IOException"
        }), LineNumberTable(72), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual InstanceDocument prepareInstanceModel(string file, LocalDAO localDAO)
        {
            // Instance loading declares only the three parser and IO exceptions, not XQException
            // as the schema methods do.
            return this.instanceModel.loadDocument(file, localDAO);
        }

        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException",
            "org.xml.sax.SAXException",
            "java.io.IOException"
        }), LineNumberTable(76), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual InstanceDocument prepareInstanceModel(XQItem doc, string file, LocalDAO localDAO)
        {
            // Like the schema overload, this takes an already parsed XQItem together with its file
            // path.
            return this.instanceModel.loadDocument(doc, file, localDAO);
        }

        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException",
            "org.xml.sax.SAXException",
            "java.io.IOException"
        }), LineNumberTable(new byte[] {
            30, 106, 106, 106, 106, 106, 234, 81
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public static void readSharedData()
        {
            // Each reader builds a fresh collection and the matching SharedDAO setter stores it,
            // so calling this again replaces the shared data with a newly read copy.
            SharedDAO.setLangDetail(PrepareDataModel.readlangfile());
            SharedDAO.setItemType(PrepareDataModel.readItemType());
            SharedDAO.setArrCurrencyCode(PrepareDataModel.readCurrencyCode());
            // This must stay ahead of the next line: readEDGARuri appends its entries to the list
            // returned by SharedDAO.getTaxonomiesDetail, so they land in the list stored here.
            // Swapping the two lines would add them to whatever list SharedDAO held before, and
            // this call would then replace that list.
            SharedDAO.setTaxonomiesDetail(PrepareDataModel.readTaxonomiesDetail());
            SharedDAO.setHrefList(PrepareDataModel.readEDGARuri());
            SharedDAO.setArcroleList(PrepareDataModel.readArcrole());
        }

        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;"), LineNumberTable(new byte[] {
            160, 98, 116, 112, 102, 107, 139, 103, 148, 112,
            108, 109, 133, 110, 113, 110, 106, 99, 99, 101,
            110, 118, 142, 118, 238, 58, 233, 74, 235, 46,
            236, 85, 103, 127, 12, 130, 135, 116
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public static HashMap readlangfile()
        {
            PrepareDataModel.logger.log(Level.INFO, "Entering readlangfile method of the return type LangDetail,which takes String as parameter, of LangDetail");
            // The path depends on SharedDAO.getAPPPATH(), so whatever application path SharedDAO
            // holds at call time decides which langValueList.xml is read.
            string filePath = FileStructure.getFilePath("langValueList.xml", SharedDAO.getAPPPATH());
            HashMap hashMap = new HashMap();
            filePath.Replace('\\', '/');
            // Prints the resolved path to standard output on every call, separately from the log4j
            // logger.
            java.lang.System.@out.println(filePath);
            try
            {
                // The document is parsed inside the try block, so an XQException from loading the
                // file is handled by the catch below.
                XQItem doc = XQueryFunctions.getXQItem(filePath);
                // The static context is fetched, changed and then set back on the connection,
                // because a change made only to the fetched object is not applied until
                // setStaticContext is called.
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(XQueryConnection.getConnection().createExpression());
                // Binding the document as the context item is what lets the absolute path in the
                // query below start at this document's root.
                saxonXQExpression.bindItem(XQConstants.CONTEXT_ITEM, doc);
                XQResultSequence xQResultSequence = saxonXQExpression.executeQuery("let $x := /langValueList/langValue return $x");
                // Each result is one langValue element; results that are not nodes fail the check
                // inside and are skipped.
                while (xQResultSequence.next())
                {
                    SaxonXQItem saxonXQItem = (SaxonXQItem)(xQResultSequence.getItem());
                    if (saxonXQItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo nodeInfo = (NodeInfo)(saxonXQItem.getSaxonItem());
                        // Walks the nodes that iterateAxis(3) yields for this element and picks
                        // out children by display name.
                        AxisIterator axisIterator = nodeInfo.iterateAxis(3);
                        // Both values are reset for each langValue, so a value from the previous
                        // element never carries over.
                        string langCode = null;
                        string langDetails = null;
                        while (axisIterator.moveNext())
                        {
                            NodeInfo childNode = (NodeInfo)(axisIterator.current());
                            // Names are matched exactly and case-sensitively against the display
                            // name, which includes any prefix; for example, a prefixed or
                            // capitalised langCode element would not match.
                            if (childNode.getDisplayName().Equals("langCode"))
                            {
                                langCode = childNode.getStringValue().Trim();
                            }
                            // Both tests run for every child, so if a name appears twice in one
                            // element, the later value wins.
                            if (childNode.getDisplayName().Equals("langdetails"))
                            {
                                langDetails = childNode.getStringValue().Trim();
                            }
                        }
                        // java.util.HashMap replaces the value of a repeated key, so a duplicate
                        // langCode keeps the last langdetails. A missing child leaves a null key
                        // or value, which HashMap accepts. For example, langCode " en " and
                        // langdetails "English" give the entry "en" mapped to "English".
                        hashMap.put(langCode, langDetails);
                    }
                }
                xQResultSequence.close();
                saxonXQExpression.close();
            }
            catch (XQException exception)
            {
                // The exception is only printed, and the map is still returned with the entries
                // read before the failure.
                exception.printStackTrace();
            }
            PrepareDataModel.logger.log(Level.INFO, "Exiting from readlangfile method of LangDetail ");
            return hashMap;
        }

        [Signature("()Ljava/util/Set<Ljava/lang/String;>;"), LineNumberTable(new byte[] {
            160, 142, 116, 112, 107, 107, 139, 103, 148, 112,
            108, 109, 133, 110, 113, 110, 243, 59, 233, 72,
            103, 127, 12, 130, 135, 116
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public static Set readItemType()
        {
            PrepareDataModel.logger.log(Level.INFO, "Entering readlangfile method with ItemType as return type,which takes String as parameter, of ItemType");
            // Reads type.xml from the same application path as the other readers.
            string filePath = FileStructure.getFilePath("type.xml", SharedDAO.getAPPPATH());
            // A HashSet drops repeated item types and keeps no file order.
            HashSet itemTypes = new HashSet();
            filePath.Replace('\\', '/');
            java.lang.System.@out.println(filePath);
            try
            {
                XQItem doc = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(XQueryConnection.getConnection().createExpression());
                saxonXQExpression.bindItem(XQConstants.CONTEXT_ITEM, doc);
                // Each itemtype element under the type root becomes one result item.
                XQResultSequence xQResultSequence = saxonXQExpression.executeQuery("let $x := /type/itemtype return $x");
                while (xQResultSequence.next())
                {
                    SaxonXQItem saxonXQItem = (SaxonXQItem)(xQResultSequence.getItem());
                    if (saxonXQItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo nodeInfo = (NodeInfo)(saxonXQItem.getSaxonItem());
                        // getStringValue returns the text of the element and all its descendants,
                        // trimmed of surrounding whitespace.
                        itemTypes.add(nodeInfo.getStringValue().Trim());
                    }
                }
                xQResultSequence.close();
                saxonXQExpression.close();
            }
            catch (XQException exception)
            {
                // On failure the set keeps the types added so far and is returned as is.
                exception.printStackTrace();
            }
            PrepareDataModel.logger.log(Level.INFO, "Exiting readlangfile method of ItemType");
            return itemTypes;
        }

        [Signature("()Ljava/util/List<Ljava/lang/String;>;"), LineNumberTable(new byte[] {
            85, 116, 112, 102, 107, 139, 103, 148, 112, 108,
            109, 133, 110, 113, 110, 243, 59, 233, 72, 103,
            127, 12, 130, 135, 116
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public static List readCurrencyCode()
        {
            PrepareDataModel.logger.log(Level.INFO, "Entering readCurrencyCode method  of Validator.");
            string filePath = FileStructure.getFilePath("currencyCodes.xml", SharedDAO.getAPPPATH());
            // An ArrayList keeps the codes in file order and keeps duplicates, unlike the HashSet
            // used for item types.
            ArrayList currencyCodes = new ArrayList();
            filePath.Replace('\\', '/');
            java.lang.System.@out.println(filePath);
            try
            {
                XQItem doc = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(XQueryConnection.getConnection().createExpression());
                saxonXQExpression.bindItem(XQConstants.CONTEXT_ITEM, doc);
                // Each code element under the currency root is one result item.
                XQResultSequence xQResultSequence = saxonXQExpression.executeQuery("let $x := /currency/code return $x");
                while (xQResultSequence.next())
                {
                    SaxonXQItem saxonXQItem = (SaxonXQItem)(xQResultSequence.getItem());
                    if (saxonXQItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo nodeInfo = (NodeInfo)(saxonXQItem.getSaxonItem());
                        // Each code is stored trimmed; an element with only whitespace yields an
                        // empty entry.
                        currencyCodes.add(nodeInfo.getStringValue().Trim());
                    }
                }
                xQResultSequence.close();
                saxonXQExpression.close();
            }
            catch (XQException exception)
            {
                // As in the other readers, the partial list is still returned after the trace is
                // printed.
                exception.printStackTrace();
            }
            PrepareDataModel.logger.log(Level.INFO, "Exiting readCurrencyCode method, of Validator");
            return currencyCodes;
        }

        [Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/TaxonomiesDetail;>;"), LineNumberTable(new byte[] {
            117, 116, 112, 102, 107, 139, 103, 116, 96, 112,
            108, 109, 133, 110, 113, 110, 106, 103, 101, 110,
            118, 147, 118, 147, 118, 243, 55, 236, 76, 233,
            45, 236, 86, 103, 127, 12, 130, 135, 116
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public static List readTaxonomiesDetail()
        {
            PrepareDataModel.logger.log(Level.INFO, "Entering readCurrencyCode method  of Validator.");
            // StandardTaxonomies.xml supplies the list that readSharedData stores before
            // readEDGARuri appends to it.
            string filePath = FileStructure.getFilePath("StandardTaxonomies.xml", SharedDAO.getAPPPATH());
            ArrayList taxonomiesDetails = new ArrayList();
            filePath.Replace('\\', '/');
            java.lang.System.@out.println(filePath);
            try
            {
                XQItem doc = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(XQueryConnection.getConnection().createExpression());
                saxonXQExpression.bindItem(XQConstants.CONTEXT_ITEM, doc);
                // Each Element under the Taxonomies root describes one taxonomy.
                XQResultSequence xQResultSequence = saxonXQExpression.executeQuery("let $x := /Taxonomies/Element return $x");
                while (xQResultSequence.next())
                {
                    SaxonXQItem saxonXQItem = (SaxonXQItem)(xQResultSequence.getItem());
                    if (saxonXQItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo nodeInfo = (NodeInfo)(saxonXQItem.getSaxonItem());
                        AxisIterator axisIterator = nodeInfo.iterateAxis(3);
                        // A new TaxonomiesDetail is created for each Element; any of the three
                        // children that is missing leaves that field unset.
                        TaxonomiesDetail taxonomiesDetail = new TaxonomiesDetail();
                        while (axisIterator.moveNext())
                        {
                            NodeInfo childNode = (NodeInfo)(axisIterator.current());
                            // The child names here are Namespacename, prefix and Location, matched
                            // exactly; readEDGARuri's first query uses different names.
                            if (childNode.getDisplayName().Equals("Namespacename"))
                            {
                                taxonomiesDetail.setNameSpace(childNode.getStringValue().Trim());
                            }
                            if (childNode.getDisplayName().Equals("prefix"))
                            {
                                taxonomiesDetail.setPrefix(childNode.getStringValue().Trim());
                            }
                            if (childNode.getDisplayName().Equals("Location"))
                            {
                                taxonomiesDetail.setLocation(childNode.getStringValue().Trim());
                            }
                        }
                        // The detail is added even when no child matched, so the list holds one
                        // entry per Element node.
                        taxonomiesDetails.add(taxonomiesDetail);
                    }
                }
                xQResultSequence.close();
                saxonXQExpression.close();
            }
            catch (XQException exception)
            {
                // The list read so far is returned, and readSharedData stores it as usual.
                exception.printStackTrace();
            }
            PrepareDataModel.logger.log(Level.INFO, "Exiting readCurrencyCode method, of Validator");
            return taxonomiesDetails;
        }

        [Signature("()Ljava/util/List<Ljava/lang/String;>;"), LineNumberTable(new byte[] {
            160, 172, 116, 112, 102, 102, 107, 107, 128, 103,
            148, 113, 109, 110, 133, 103, 110, 113, 110, 106,
            101, 110, 118, 115, 147, 118, 115, 243, 56, 236,
            76, 237, 45, 236, 86, 135, 110, 133, 103, 110,
            113, 110, 106, 101, 110, 118, 115, 147, 118, 115,
            243, 56, 236, 76, 237, 45, 236, 86, 103, 127,
            13, 130, 135, 116, 102
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public static List readEDGARuri()
        {
            PrepareDataModel.logger.log(Level.INFO, "Entering readlangfile method with ItemType as return type,which takes String as parameter, of ItemType");
            string filePath = FileStructure.getFilePath("edgartaxonomies.xml", SharedDAO.getAPPPATH());
            // hrefs becomes the method's result and nameSpaces goes to SharedDAO.setNameSpaceList.
            // The two lists line up by position only while every entry has both an Href and a
            // namespace child.
            ArrayList hrefs = new ArrayList();
            ArrayList nameSpaces = new ArrayList();
            filePath.Replace('\\', '/');
            java.lang.System.@out.println(filePath);
            try
            {
                XQItem doc = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(XQueryConnection.getConnection().createExpression());
                saxonXQExpression.bindItem(XQConstants.CONTEXT_ITEM, doc);
                // First pass: Loc elements directly under the Erxl root, whose namespace child is
                // named Namespace.
                XQResultSequence xQResultSequence = saxonXQExpression.executeQuery("let $x := /Erxl/Loc return $x");
                while (xQResultSequence.next())
                {
                    // A detail is created for every result item, but it is only added to the
                    // shared list when the item is a node.
                    TaxonomiesDetail taxonomiesDetail = new TaxonomiesDetail();
                    SaxonXQItem saxonXQItem = (SaxonXQItem)(xQResultSequence.getItem());
                    if (saxonXQItem.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo nodeInfo = (NodeInfo)(saxonXQItem.getSaxonItem());
                        AxisIterator axisIterator = nodeInfo.iterateAxis(3);
                        while (axisIterator.moveNext())
                        {
                            NodeInfo childNode = (NodeInfo)(axisIterator.current());
                            // The Href value goes both into the returned list and into the
                            // detail's location.
                            if (childNode.getDisplayName().Equals("Href"))
                            {
                                hrefs.add(childNode.getStringValue().Trim());
                                taxonomiesDetail.setLocation(childNode.getStringValue().Trim());
                            }
                            if (childNode.getDisplayName().Equals("Namespace"))
                            {
                                // The namespace is recorded twice: in the list later published
                                // through SharedDAO.setNameSpaceList and in the detail.
                                nameSpaces.add(childNode.getStringValue().Trim());
                                taxonomiesDetail.setNameSpace(childNode.getStringValue().Trim());
                            }
                        }
                        // Appends directly to the list SharedDAO currently holds, which is why
                        // readSharedData stores the standard taxonomies first. For example, a Loc
                        // with Href "a.xsd" and Namespace "ns1" adds "a.xsd" to hrefs, "ns1" to
                        // nameSpaces and one detail carrying both.
                        SharedDAO.getTaxonomiesDetail().add(taxonomiesDetail);
                    }
                }
                xQResultSequence.close();
                // The same expression runs a second query after the first sequence is closed. This
                // pass reads Element entries under Erxl/Taxonomies, whose namespace child is named
                // Namespacename.
                xQResultSequence = saxonXQExpression.executeQuery("let $x := /Erxl/Taxonomies/Element return $x");
                while (xQResultSequence.next())
                {
                    TaxonomiesDetail taxonomiesDetail2 = new TaxonomiesDetail();
                    SaxonXQItem saxonXQItem2 = (SaxonXQItem)(xQResultSequence.getItem());
                    if (saxonXQItem2.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)(saxonXQItem2.getSaxonItem());
                        AxisIterator axisIterator2 = nodeInfo2.iterateAxis(3);
                        while (axisIterator2.moveNext())
                        {
                            NodeInfo childNode2 = (NodeInfo)(axisIterator2.current());
                            if (childNode2.getDisplayName().Equals("Href"))
                            {
                                hrefs.add(childNode2.getStringValue().Trim());
                                taxonomiesDetail2.setLocation(childNode2.getStringValue().Trim());
                            }
                            if (childNode2.getDisplayName().Equals("Namespacename"))
                            {
                                nameSpaces.add(childNode2.getStringValue().Trim());
                                taxonomiesDetail2.setNameSpace(childNode2.getStringValue().Trim());
                            }
                        }
                        // These details are also appended to the shared taxonomy list after the
                        // Loc entries, so its order is standard taxonomies first, then Loc, then
                        // Element entries.
                        SharedDAO.getTaxonomiesDetail().add(taxonomiesDetail2);
                    }
                }
                xQResultSequence.close();
                saxonXQExpression.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
            PrepareDataModel.logger.log(Level.INFO, "Exiting readlangfile method of ItemType");
            // This runs after the try block, so the namespaces collected before a caught
            // XQException are still published.
            SharedDAO.setNameSpaceList(nameSpaces);
            // readSharedData stores this list through SharedDAO.setHrefList; Loc hrefs come before
            // Element hrefs.
            return hrefs;
        }

        [Signature("()Ljava/util/List<Ljava/lang/String;>;"), LineNumberTable(new byte[] {
            55, 102, 108, 108, 108, 108, 108, 108, 108, 108,
            108, 108, 108, 108, 108, 108, 108, 108, 108, 108,
            108, 108, 108, 108, 108, 108, 140
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public static List readArcrole()
        {
            // Unlike the other readers, this reads no file. It returns a fixed list of 25 arcrole
            // URIs in this order: 5 under the edinet-fsa gaap prefix, 6 from the xbrl.org 2009
            // set, 8 from the 2003 set and 6 dimension arcroles. A new list is built on every
            // call, so changes the caller makes do not affect later calls.
            ArrayList arcroles = new ArrayList();
            arcroles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-Net");
            arcroles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-Allowance");
            arcroles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-AccumulatedDepreciation");
            arcroles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-AccumulatedImpairmentLoss");
            arcroles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-AccumulatedDepreciationAndImpairmentLoss");
            arcroles.add("http://www.xbrl.org/2009/arcrole/fact-explanatoryFact");
            arcroles.add("http://www.xbrl.org/2009/arcrole/dep-concept-deprecatedConcept");
            arcroles.add("http://www.xbrl.org/2009/arcrole/dep-aggregateConcept-deprecatedPartConcept");
            arcroles.add("http://www.xbrl.org/2009/arcrole/dep-dimensionallyQualifiedConcept-deprecatedConcept");
            arcroles.add("http://www.xbrl.org/2009/arcrole/dep-mutuallyExclusiveConcept-deprecatedConcept");
            arcroles.add("http://www.xbrl.org/2009/arcrole/dep-partConcept-deprecatedAggregateConcept");
            arcroles.add("http://www.xbrl.org/2003/arcrole/summation-item");
            arcroles.add("http://www.xbrl.org/2003/arcrole/parent-child");
            arcroles.add("http://www.xbrl.org/2003/arcrole/concept-label");
            arcroles.add("http://www.xbrl.org/2003/arcrole/general-special");
            arcroles.add("http://www.xbrl.org/2003/arcrole/essence-alias");
            arcroles.add("http://www.xbrl.org/2003/arcrole/similar-tuples");
            arcroles.add("http://www.xbrl.org/2003/arcrole/requires-element");
            arcroles.add("http://www.xbrl.org/2003/arcrole/concept-reference");
            arcroles.add("http://xbrl.org/int/dim/arcrole/hypercube-dimension");
            arcroles.add("http://xbrl.org/int/dim/arcrole/dimension-default");
            arcroles.add("http://xbrl.org/int/dim/arcrole/dimension-domain");
            arcroles.add("http://xbrl.org/int/dim/arcrole/all");
            arcroles.add("http://xbrl.org/int/dim/arcrole/notAll");
            arcroles.add("http://xbrl.org/int/dim/arcrole/domain-member");
            return arcroles;
        }

        /// <summary>
        /// One logger for the whole class, shared by every static reader.
        /// </summary>
        private static Logger logger;

        private SaxonXQExpression xqe;

        /// <summary>
        /// Receives every prepareLinkbaseModel call from this instance; internal, so other code in
        /// the assembly can reach it directly.
        /// </summary>
        internal LinkBaseModel linkbaseDocument;

        /// <summary>
        /// Target of both prepareSchemaModel overloads.
        /// </summary>
        internal SchemaModel schemaModel;

        /// <summary>
        /// Target of both prepareInstanceModel overloads.
        /// </summary>
        internal InstanceModel instanceModel;

        [System.Runtime.CompilerServices.SpecialName]
        public static void vm()
        {
        }
    }
}
