/*
 * Loads XBRL instance, schema and linkbase documents by passing each request to a model object for
 * that document kind, and reads reference XML files into collections stored in SharedDAO. Each
 * static reader finds its file under SharedDAO.getAPPPATH() and loads it as an XQItem. It then
 * clears the default element namespace on the shared XQuery connection, binds the document as the
 * context item, runs a path query and picks values from the matched elements by display name.
 * readSharedData calls the five readers in a fixed order, and readEDGARuri also stores a namespace
 * list in SharedDAO while returning its href list.
 */
namespace com.brarozo.xbrl.validator.datamodel {
    using System;
    using System.Runtime.CompilerServices;
    using com.brarozo.xbrl.validator.dao;
    using com.brarozo.xbrl.validator.datamodel;
    using com.brarozo.xbrl.validator.util;
    using com.brarozo.xbrl.xquery;
    using IKVM.Attributes;
    using java.io;
    using java.lang;
    using java.util;
    using javax.xml.parsers;
    using javax.xml.xquery;
    using net.sf.saxon.om;
    using net.sf.saxon.xqj;
    using org.apache.log4j;
    using org.xml.sax;
    
    
    /// <summary>
    /// Holds one model object for each document kind and builds instance, schema and linkbase
    /// documents through them, while its static readers fill SharedDAO with reference data.
    /// </summary>
    public class PrepareDataModel : java.lang.Object {
        
        /// <summary>
        /// Shared by every instance and by the static readers. It is assigned in the static
        /// constructor, so it is set before any reader or prepare method can use it.
        /// </summary>
        private static org.apache.log4j.Logger logger;
        
        private net.sf.saxon.xqj.SaxonXQExpression xqe;
        
        /// <summary>
        /// Used only by prepareLinkbaseModel. It is created in the constructor and is not
        /// reassigned in this class, so every linkbase load on one instance goes through the same
        /// LinkBaseModel.
        /// </summary>
        internal LinkBaseModel linkbaseDocument;
        
        /// <summary>
        /// Used by both prepareSchemaModel overloads. Any state SchemaModel keeps between loads is
        /// therefore shared by both overloads on this instance.
        /// </summary>
        internal SchemaModel schemaModel;
        
        /// <summary>
        /// Used by both prepareInstanceModel overloads, which differ only in whether the document
        /// is already loaded.
        /// </summary>
        internal InstanceModel instanceModel;
        
        [LineNumberTable(new byte[] {
            159, 187, 239, 58})]
        static PrepareDataModel() {
            // log4j names this logger after the PrepareDataModel class, so its messages can be
            // filtered under that class name.
            logger = org.apache.log4j.Logger.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(PrepareDataModel).TypeHandle));
        }
        
        /// <summary>
        /// Each instance gets its own three models, and every prepare call on that instance reuses
        /// them. Two instances share no model state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 190, 232, 60, 231, 69, 112, 112, 112})]
        public PrepareDataModel() {
            PrepareDataModel to;
            this.xqe = default(net.sf.saxon.xqj.SaxonXQExpression);
            to = this;
            // All three models are created here, before any prepare call, so the prepare methods
            // call them without checking for null.
            this.linkbaseDocument = new LinkBaseModel();
            to.schemaModel = new SchemaModel();
            to.instanceModel = new InstanceModel();
        }
        
        /// <summary>
        /// Reads every reference file once and stores the results in SharedDAO. Each reader handles
        /// its own XQException and returns whatever it had collected, so a bad file leaves a
        /// partial or empty entry instead of stopping the others. Other exceptions are not caught
        /// here and stop the remaining reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            25, 106, 106, 106, 106, 106})]
        public static void readSharedData() {
            // Every reader finds its file through SharedDAO.getAPPPATH(), so the application path
            // must already be set in SharedDAO when this runs.
            SharedDAO.setLangDetail(PrepareDataModel.readlangfile());
            SharedDAO.setItemType(PrepareDataModel.readItemType());
            SharedDAO.setArrCurrencyCode(PrepareDataModel.readCurrencyCode());
            // Each TaxonomiesDetail in this list holds the namespace, prefix and location read
            // from one Element of StandardTaxonomies.xml.
            SharedDAO.setTaxonomiesDetail(PrepareDataModel.readTaxonomiesDetail());
            // Besides returning the href list, readEDGARuri stores the namespace list in
            // SharedDAO. Both lists are therefore written by this one call.
            SharedDAO.setHrefList(PrepareDataModel.readEDGARuri());
        }
        
        /// <summary>
        /// Builds an instance document from an already loaded XQItem. file is passed through to the
        /// model as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(71)]
        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException", 
            "org.xml.sax.SAXException", 
            "java.io.IOException"})]
        public virtual InstanceDocument prepareInstanceModel(XQItem doc, string file) {
            // The exceptions named in the Throws attribute come from the model's load and are
            // passed on to the caller unchanged.
            return instanceModel.loadDocument(doc, file);
        }
        
        /// <summary>
        /// Builds a schema document from an already loaded XQItem and passes localDAO on to the
        /// schema model. Unlike the instance overloads, this one also declares XQException, so
        /// callers must handle XQuery failures as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException", 
            "org.xml.sax.SAXException", 
            "java.io.IOException", 
            "javax.xml.xquery.XQException"})]
        [LineNumberTable(63)]
        public virtual SchemaDocument prepareSchemaModel(XQItem doc, string file, LocalDAO localDAO) {
            return schemaModel.loadDocument(doc, file, localDAO);
        }
        
        /// <summary>
        /// This overload gives the schema model only a file name, so the model loads the document
        /// itself. The same exceptions as the XQItem overload are declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException", 
            "org.xml.sax.SAXException", 
            "java.io.IOException", 
            "javax.xml.xquery.XQException"})]
        [LineNumberTable(59)]
        public virtual SchemaDocument prepareSchemaModel(string file, LocalDAO localDAO) {
            return schemaModel.loadDocument(file, localDAO);
        }
        
        /// <summary>
        /// Builds a linkbase document from a file name, passing localDAO on to the linkbase model.
        /// Parser, SAX and IO failures propagate to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(55)]
        [Throws(new string[] {
            "javax.xml.parsers.ParserConfigurationException", 
            "org.xml.sax.SAXException", 
            "java.io.IOException"})]
        public virtual LinkbaseDocument prepareLinkbaseModel(string file, LocalDAO localDAO) {
            return linkbaseDocument.loadDocument(file, localDAO);
        }
        
        /// <summary>
        /// Builds a map from trimmed langCode text to trimmed langdetails text, with one put per
        /// langValue element in langValueList.xml. For example, an entry whose langCode is " en "
        /// and whose langdetails is "English" is stored as key "en" with value "English".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        [LineNumberTable(new byte[] {
            108, 116, 112, 102, 107, 139, 103, 148, 112, 108, 
            109, 133, 110, 113, 110, 106, 99, 99, 101, 110, 
            118, 142, 118, 238, 58, 233, 74, 235, 46, 236, 
            85, 103, 127, 12, 130, 135, 116})]
        public static HashMap readlangfile() {
            logger.log(org.apache.log4j.Level.INFO, "Entering readlangfile method of the return type LangDetail,which takes String as parameter, " +
                    "of LangDetail");
            string filePath;
            HashMap langDetail;
            string currentLangcode;
            string currentLangdetail;
            // The file name is resolved against the application path held in SharedDAO, which must
            // be set before this call.
            filePath = FileStructure.getFilePath("langValueList.xml", SharedDAO.getAPPPATH());
            langDetail = new HashMap();
            filePath.Replace('\\', '/');
            // The resolved path goes to standard output as well as to the log4j logger.
            java.lang.System.@out.println(filePath);
            try {
                // Any XQException raised from here on jumps to the catch below, and the map holds
                // only the entries put before the failure.
                XQItem itemDocument = XQueryFunctions.getXQItem(filePath);
                // The default element namespace is set to empty so that the unprefixed names in
                // the query match elements that have no namespace. The setting is made on the
                // shared connection's static context before the expression is created, so the new
                // expression picks it up. It also stays in effect for later expressions made from
                // that connection.
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression xqe = ((SaxonXQExpression)XQueryConnection.getConnection().createExpression());
                // Binding the loaded document as the context item makes the leading slash in the
                // query refer to that document's root.
                xqe.bindItem(XQConstants.CONTEXT_ITEM, itemDocument);
                // The query returns every langValue element found directly under a langValueList
                // root element, in document order.
                XQResultSequence result = xqe.executeQuery(((string)"let $x := /langValueList/langValue return $x"));
                while (result.next()) {
                    SaxonXQItem item = ((SaxonXQItem)result.getItem());
                    // Items that are not nodes are skipped, so only matched elements add map
                    // entries.
                    if (item.getSaxonItem() is NodeInfo) {
                        NodeInfo node = ((NodeInfo)item.getSaxonItem());
                        AxisIterator children = node.iterateAxis(((byte)3));
                        // These are reset for each langValue so that values from the previous
                        // entry are not carried over.
                        currentLangcode = null;
                        currentLangdetail = null;
                        while (children.moveNext()) {
                            // getDisplayName returns the name as written, including any prefix, so
                            // an element written as p:langCode would not match the unprefixed name
                            // below.
                            NodeInfo currentNode = ((NodeInfo)children.current());
                            // If an entry has several langCode children, the last one wins. The
                            // same applies to langdetails.
                            if (currentNode.getDisplayName().Equals("langCode")) {
                                currentLangcode = Convert.ToString(((string)currentNode.getStringValue()).Trim());
                            }
                            if (currentNode.getDisplayName().Equals("langdetails")) {
                                currentLangdetail = Convert.ToString(((string)currentNode.getStringValue()).Trim());
                            }
                        }
                        // A missing langCode puts a null key, and a missing langdetails puts a
                        // null value, since HashMap accepts both. A repeated code replaces the
                        // earlier entry, so the last one in the file is kept.
                        langDetail.put(currentLangcode, currentLangdetail);
                    }
                }
                // The result sequence is closed before the expression that produced it.
                result.close();
                xqe.close();
            }
            catch (XQException e) {
                // After printing the trace, the method still logs its exit and returns the map,
                // which may be partial or empty.
                e.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting from readlangfile method of LangDetail ");
            return langDetail;
        }
        
        /// <summary>
        /// Collects the trimmed text of every itemtype element under the type root of type.xml into
        /// a HashSet. Duplicates collapse, so " a " and "a" in the file yield a single entry "a".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()Ljava/util/Set<Ljava/lang/String;>;")]
        [LineNumberTable(new byte[] {
            160, 88, 116, 112, 107, 107, 139, 103, 148, 112, 
            108, 109, 133, 110, 113, 110, 243, 59, 233, 72, 
            103, 127, 12, 130, 135, 116})]
        public static Set readItemType() {
            PrepareDataModel.logger.log(org.apache.log4j.Level.INFO, "Entering readlangfile method with ItemType as return type,which takes String as parameter" +
                    ", of ItemType");
            string filePath;
            HashSet hashSetItemTypes;
            filePath = FileStructure.getFilePath("type.xml", SharedDAO.getAPPPATH());
            hashSetItemTypes = new HashSet();
            filePath.Replace('\\', '/');
            java.lang.System.@out.println(filePath);
            try {
                XQItem itemDocument = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression xqe = ((SaxonXQExpression)XQueryConnection.getConnection().createExpression());
                xqe.bindItem(XQConstants.CONTEXT_ITEM, itemDocument);
                // Each itemtype element's whole string value is used, which includes the text of
                // any nested elements.
                XQResultSequence result = xqe.executeQuery(((string)"let $x := /type/itemtype return $x"));
                while (result.next()) {
                    SaxonXQItem item = ((SaxonXQItem)result.getItem());
                    if (item.getSaxonItem() is NodeInfo) {
                        NodeInfo node = ((NodeInfo)item.getSaxonItem());
                        // Trimming happens before the add, so values that differ only in
                        // surrounding whitespace count as one member of the set.
                        hashSetItemTypes.add(Convert.ToString(((string)node.getStringValue()).Trim()));
                    }
                }
                result.close();
                xqe.close();
            }
            catch (XQException e) {
                // On failure the set returned holds only the types added before the exception.
                e.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting readlangfile method of ItemType");
            return hashSetItemTypes;
        }
        
        /// <summary>
        /// Reads currencyCodes.xml into a list that keeps file order and keeps duplicates. Two code
        /// elements with the same text appear twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        [LineNumberTable(new byte[] {
            33, 116, 112, 102, 107, 139, 103, 148, 112, 108, 
            109, 133, 110, 113, 110, 243, 59, 233, 72, 103, 
            127, 12, 130, 135, 116})]
        public static List readCurrencyCode() {
            PrepareDataModel.logger.log(org.apache.log4j.Level.INFO, "Entering readCurrencyCode method  of Validator.");
            string filePath;
            ArrayList arrCurrencyCode;
            filePath = FileStructure.getFilePath("currencyCodes.xml", SharedDAO.getAPPPATH());
            arrCurrencyCode = new ArrayList();
            filePath.Replace('\\', '/');
            java.lang.System.@out.println(filePath);
            try {
                XQItem itemDocument = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression xqe = ((SaxonXQExpression)XQueryConnection.getConnection().createExpression());
                xqe.bindItem(XQConstants.CONTEXT_ITEM, itemDocument);
                // Matches every code element directly under a currency root element. The static
                // context was cleared just above, so unprefixed names match elements that have no
                // namespace.
                XQResultSequence result = xqe.executeQuery(((string)"let $x := /currency/code return $x"));
                while (result.next()) {
                    SaxonXQItem item = ((SaxonXQItem)result.getItem());
                    if (item.getSaxonItem() is NodeInfo) {
                        NodeInfo node = ((NodeInfo)item.getSaxonItem());
                        // Only surrounding whitespace is removed, so " USD " is stored as "USD",
                        // while case is left as written.
                        arrCurrencyCode.add(((string)node.getStringValue()).Trim());
                    }
                }
                result.close();
                xqe.close();
            }
            catch (XQException e) {
                // The list returned after an error holds only the codes read before it.
                e.printStackTrace();
            }
            PrepareDataModel.logger.log(org.apache.log4j.Level.INFO, "Exiting readCurrencyCode method, of Validator");
            return arrCurrencyCode;
        }
        
        /// <summary>
        /// Reads StandardTaxonomies.xml into a list of TaxonomiesDetail objects, one for each
        /// Element under the Taxonomies root, in file order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/TaxonomiesDetail;>;")]
        [LineNumberTable(new byte[] {
            64, 116, 112, 102, 139, 103, 116, 96, 112, 108, 
            109, 133, 110, 113, 110, 106, 103, 101, 110, 118, 
            147, 118, 147, 118, 243, 55, 236, 76, 233, 45, 
            236, 86, 103, 127, 12, 130, 135, 116})]
        public static List readTaxonomiesDetail() {
            PrepareDataModel.logger.log(org.apache.log4j.Level.INFO, "Entering readCurrencyCode method  of Validator.");
            string filePath;
            ArrayList arrTDetail;
            filePath = FileStructure.getFilePath("StandardTaxonomies.xml", SharedDAO.getAPPPATH());
            arrTDetail = new ArrayList();
            filePath.Replace('\\', '/');
            // Unlike the other readers, this one does not print the resolved path to standard
            // output.
            try {
                XQItem itemDocument = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression xqe = ((SaxonXQExpression)XQueryConnection.getConnection().createExpression());
                xqe.bindItem(XQConstants.CONTEXT_ITEM, itemDocument);
                // Every Element under a Taxonomies root is returned, and each is turned into one
                // detail object.
                XQResultSequence result = xqe.executeQuery(((string)"let $x := /Taxonomies/Element return $x"));
                while (result.next()) {
                    SaxonXQItem item = ((SaxonXQItem)result.getItem());
                    if (item.getSaxonItem() is NodeInfo) {
                        NodeInfo node = ((NodeInfo)item.getSaxonItem());
                        AxisIterator children = node.iterateAxis(((byte)3));
                        // An Element that has none of the expected children still adds a detail
                        // whose fields were never set.
                        TaxonomiesDetail currentDetail = new TaxonomiesDetail();
                        while (children.moveNext()) {
                            // Each match calls a setter, so if an Element repeats a child such as
                            // prefix, the last value overwrites the earlier ones.
                            NodeInfo currentNode = ((NodeInfo)children.current());
                            // Child names are matched exactly and are case sensitive:
                            // Namespacename, prefix and Location. Any other child is ignored.
                            if (currentNode.getDisplayName().Equals("Namespacename")) {
                                currentDetail.setNameSpace(((string)currentNode.getStringValue()).Trim());
                            }
                            if (currentNode.getDisplayName().Equals("prefix")) {
                                currentDetail.setPrefix(((string)currentNode.getStringValue()).Trim());
                            }
                            if (currentNode.getDisplayName().Equals("Location")) {
                                currentDetail.setLocation(((string)currentNode.getStringValue()).Trim());
                            }
                        }
                        // The detail is added after all of its children have been read, so its
                        // fields are complete when it enters the list.
                        arrTDetail.add(currentDetail);
                    }
                }
                result.close();
                xqe.close();
            }
            catch (XQException e) {
                e.printStackTrace();
            }
            PrepareDataModel.logger.log(org.apache.log4j.Level.INFO, "Exiting readCurrencyCode method, of Validator");
            return arrTDetail;
        }
        
        /// <summary>
        /// Reads edgartaxonomies.xml with two queries. Hrefs and namespaces from Loc entries are
        /// added first, then those from Taxonomies Element entries. Each value goes into its own
        /// list independently, so an entry that lacks one of the two children shifts later
        /// positions. The href at a given index therefore need not belong to the same entry as the
        /// namespace at that index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            160, 118, 116, 112, 102, 102, 107, 139, 103, 148, 
            113, 109, 110, 133, 110, 113, 110, 106, 101, 110, 
            118, 147, 118, 243, 58, 233, 58, 236, 83, 135, 
            110, 133, 110, 113, 110, 106, 101, 110, 118, 147, 
            118, 243, 58, 233, 58, 236, 83, 103, 127, 13, 
            130, 135, 116, 102})]
        [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        public static List readEDGARuri() {
            PrepareDataModel.logger.log(org.apache.log4j.Level.INFO, "Entering readlangfile method with ItemType as return type,which takes String as parameter" +
                    ", of ItemType");
            string filePath;
            ArrayList arrHref;
            ArrayList arrnmspace;
            filePath = FileStructure.getFilePath("edgartaxonomies.xml", SharedDAO.getAPPPATH());
            arrHref = new ArrayList();
            arrnmspace = new ArrayList();
            filePath.Replace('\\', '/');
            java.lang.System.@out.println(filePath);
            try {
                XQItem itemDocument = XQueryFunctions.getXQItem(filePath);
                XQStaticContext staticContext = XQueryConnection.getConnection().getStaticContext();
                staticContext.setDefaultElementTypeNamespace("");
                XQueryConnection.getConnection().setStaticContext(staticContext);
                SaxonXQExpression xqe = ((SaxonXQExpression)XQueryConnection.getConnection().createExpression());
                xqe.bindItem(XQConstants.CONTEXT_ITEM, itemDocument);
                // The first pass matches every Loc element directly under the Erxl root.
                XQResultSequence result = xqe.executeQuery(((string)"let $x := /Erxl/Loc return $x"));
                while (result.next()) {
                    SaxonXQItem item = ((SaxonXQItem)result.getItem());
                    if (item.getSaxonItem() is NodeInfo) {
                        NodeInfo node = ((NodeInfo)item.getSaxonItem());
                        AxisIterator children = node.iterateAxis(((byte)3));
                        while (children.moveNext()) {
                            NodeInfo currentNode = ((NodeInfo)children.current());
                            // Loc entries use a child named Namespace, whereas Taxonomies entries
                            // use Namespacename.
                            if (currentNode.getDisplayName().Equals("Href")) {
                                // A Loc with several Href children adds each of them, in document
                                // order.
                                arrHref.add(((string)currentNode.getStringValue()).Trim());
                            }
                            if (currentNode.getDisplayName().Equals("Namespace")) {
                                arrnmspace.add(((string)currentNode.getStringValue()).Trim());
                            }
                        }
                    }
                }
                // The first result is closed before the same expression runs the second query. xqe
                // is reused, so it is closed only after both queries have run.
                result.close();
                // The context item bound earlier is still in effect, so this second query runs
                // against the same document.
                result = xqe.executeQuery(((string)"let $x := /Erxl/Taxonomies/Element return $x"));
                while (result.next()) {
                    SaxonXQItem item = ((SaxonXQItem)result.getItem());
                    if (item.getSaxonItem() is NodeInfo) {
                        NodeInfo node = ((NodeInfo)item.getSaxonItem());
                        AxisIterator children = node.iterateAxis(((byte)3));
                        while (children.moveNext()) {
                            NodeInfo currentNode = ((NodeInfo)children.current());
                            // Hrefs from this pass are appended after all the Loc hrefs, so Loc
                            // entries always come first in the returned list.
                            if (currentNode.getDisplayName().Equals("Href")) {
                                arrHref.add(((string)currentNode.getStringValue()).Trim());
                            }
                            // These namespaces follow the Loc namespaces in arrnmspace, in the
                            // same order of passes as the hrefs.
                            if (currentNode.getDisplayName().Equals("Namespacename")) {
                                arrnmspace.add(((string)currentNode.getStringValue()).Trim());
                            }
                        }
                    }
                }
                result.close();
                // The expression is closed only after both queries have run, because the second
                // query uses it.
                xqe.close();
            }
            catch (XQException e) {
                e.printStackTrace();
            }
            PrepareDataModel.logger.log(org.apache.log4j.Level.INFO, "Exiting readlangfile method of ItemType");
            // This runs even after an XQException, so SharedDAO receives whatever namespaces were
            // read up to that point.
            SharedDAO.setNameSpaceList(arrnmspace);
            // Only the href list is returned. The namespace list reaches callers through
            // SharedDAO.
            return arrHref;
        }

        /// <summary>
        /// This overload passes only the file name, so the instance model loads the document
        /// itself. Unlike the schema overloads, it declares no XQException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] { "javax.xml.parsers.ParserConfigurationException", "org.xml.sax.SAXException", "java.io.IOException" })]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)67)]
        public virtual com.brarozo.xbrl.validator.dao.InstanceDocument prepareInstanceModel(string @file) {
            return instanceModel.loadDocument(@file);
        }
    }
}
