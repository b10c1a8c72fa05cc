/*
 * Checks XHTML and inline XBRL files. Each file is parsed into a document item and bound to the
 * external variable $cdocs of a shared XQuery expression. A fixed run of check methods then adds
 * error codes to a TreeMap through ErrorModel.addErrorCode. The static entry points create a fresh
 * validator for each file, run either the XHTML layout pass or the inline XBRL pass, then print
 * heap use and ask for garbage collection. The expression is static, so every instance shares it,
 * and each validate method replaces the binding left by the one before. Helpers look up fact types
 * and tuple sequences in schema element declarations, compare the order of tuple members, and find
 * facts whose values conflict.
 */
using IKVM.Attributes;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class XHTMLValidator : java.lang.Object
    {
        /// <summary>
        /// Shared by all instances. Each validate method recreates it from the current connection
        /// and binds the parsed file to $cdocs before any condition or check runs, and the query
        /// methods below all execute against it, so it must be bound before they are called.
        /// </summary>
        private static net.sf.saxon.xqj.SaxonXQExpression expr;
        [Signature("Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static global::java.util.Map formatMap;
        /// <summary>
        /// The fact document scanned by chkduplicate_item_IXBRL. Each validator starts with an
        /// empty one.
        /// </summary>
        internal global::com.brarozo.xbrl.validator.dao.IxbrlDocument ixbrlDocument;
        internal global::com.brarozo.xbrl.validator.dao.IxbrlDocument ixbrlFactDocument;
        internal global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument;
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
        private global::java.util.HashMap unitNameSpace;
        [Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/ContextDao;>;")]
        private global::java.util.List contextDao;
        [Signature("Ljava/util/HashSet<Ljava/lang/String;>;")]
        private global::java.util.HashSet nameSpace_List;
        /// <summary>
        /// Stays null until validateXHTML or validateIXBRL fetches a connection. The expression is
        /// created from it.
        /// </summary>
        private net.sf.saxon.xqj.SaxonXQConnection con;
        [Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
        private global::java.util.HashMap localErrorDetails;

        /// <summary>
        /// Every per-file collection and document starts empty here, so a new instance carries
        /// nothing over from an earlier file. The static entry points rely on this by building a
        /// new validator for each call.
        /// </summary>
        public XHTMLValidator()
        {
            this.ixbrlDocument = new global::com.brarozo.xbrl.validator.dao.IxbrlDocument();
            this.ixbrlFactDocument = new global::com.brarozo.xbrl.validator.dao.IxbrlDocument();
            this.instanceDocument = new global::com.brarozo.xbrl.validator.dao.InstanceDocument();
            this.unitNameSpace = new global::java.util.HashMap();
            this.contextDao = new global::java.util.ArrayList();
            this.nameSpace_List = new global::java.util.HashSet();
            this.con = null;
            this.localErrorDetails = new global::java.util.HashMap();
        }

        /// <summary>
        /// Prints the path, binds the parsed file to the shared expression, then runs the XHTML
        /// conditions in a fixed order, each adding its findings to localErrorHash. Any Java
        /// exception raised during setup or by a condition stops the remaining conditions.
        /// </summary>
        private void validateXHTML(
          string filepath,
          global::java.util.TreeMap localErrorHash)
        {
            global::java.io.PrintStream os = global::java.lang.System.@out;
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
            os.println((object)stringBuilder.append("From xhtml method : ").append(filepath).toString());
            global::javax.xml.xquery.XQItem xqItem;
            try
            {
                // The document item is parsed over a connection that getXQItem fetches separately.
                // This connection is used only to create the expression that will query it.
                this.con = (net.sf.saxon.xqj.SaxonXQConnection)com.brarozo.xbrl.xquery.XQueryConnection.getConnection();
                xqItem = XHTMLValidator.getXQItem(filepath);
                XHTMLValidator.expr = (net.sf.saxon.xqj.SaxonXQExpression)this.con.createExpression();
                // The name must match "declare variable $cdocs external" at the head of every
                // query, or the queries find no bound document.
                global::javax.xml.@namespace.QName qname = new global::javax.xml.@namespace.QName("cdocs");
                expr.bindItem(qname, xqItem);
                // condition_7 runs first and reads the raw file from disk by path rather than
                // through the bound expression, so it does not depend on the binding made just
                // above.
                this.condition_7(localErrorHash, filepath);
                this.condition_1(localErrorHash);
                this.condition_1_2(localErrorHash);
                this.condition_2(localErrorHash);
                this.condition_3(localErrorHash);
                this.condition_4(localErrorHash);
                this.condition_5(localErrorHash);
                this.condition_6(localErrorHash);
                this.condition_8(localErrorHash);
                this.condition_9(localErrorHash);
                this.condition_10(localErrorHash);
                this.condition_11(localErrorHash);
                this.condition_13(localErrorHash);
                this.condition_14(localErrorHash);
                this.condition_19(localErrorHash);
                this.condition_25_1(localErrorHash);
                this.condition_25_2(localErrorHash);
                this.condition_align(localErrorHash);
                this.condition_inline_tags(localErrorHash);
            }
            catch (global::System.Exception ex)
            {
                // A Java exception is printed and passed on to the caller wrapped in a
                // RuntimeException. Anything else is rethrown to the caller.
                if (ex is global::java.lang.Exception)
                {
                    global::java.lang.Exception exception = (global::java.lang.Exception)ex;
                    global::java.lang.Throwable.instancehelper_printStackTrace(exception);
                    throw new global::java.lang.RuntimeException(exception);
                }
                throw;
            }
        }

        /// <summary>
        /// Prints heap use in whole mebibytes, with used memory taken as total minus free. The
        /// division by 1048576 is integer division and truncates. Example: total 536870912, free
        /// 209715200 and max 1073741824 print "312 of 1024 MB used".
        /// </summary>
        private static void getMemory()
        {
            long freeMemory = global::java.lang.Runtime.getRuntime().freeMemory();
            long totalMemory = global::java.lang.Runtime.getRuntime().totalMemory();
            long maxMemory = global::java.lang.Runtime.getRuntime().maxMemory();
            long usedMemory = totalMemory - freeMemory;
            global::java.io.PrintStream os = global::java.lang.System.@out;
            java.lang.StringBuilder stringBuilder1 = new java.lang.StringBuilder();
            string usedPart = stringBuilder1.append(global::java.lang.String.valueOf(usedMemory / 1048576L)).append(" of ").toString();
            java.lang.StringBuilder stringBuilder2 = new java.lang.StringBuilder();
            string maxPart = stringBuilder2.append(global::java.lang.String.valueOf(maxMemory / 1048576L)).append(" MB used").toString();
            string memoryReport = usedPart + maxPart;
            os.println((object)memoryReport);
        }

        /// <summary>
        /// Loads the facts with setixbrlfacts, whose errors go to localErrorHash_IXBRL, then runs
        /// every check against localErrorHash. Parsing happens outside the try, so a
        /// RuntimeException from getXQItem reaches the caller and no check runs.
        /// </summary>
        private void validateIXBRL(
          string filepath,
          global::java.util.TreeMap localErrorHash,
          global::java.util.TreeMap localErrorHash_IXBRL,
          global::java.util.List listofErrorDetail)
        {
            this.con = (net.sf.saxon.xqj.SaxonXQConnection)com.brarozo.xbrl.xquery.XQueryConnection.getConnection();
            global::javax.xml.xquery.XQItem xqItem = XHTMLValidator.getXQItem(filepath);
            try
            {
                XHTMLValidator.expr = (net.sf.saxon.xqj.SaxonXQExpression)this.con.createExpression();
                global::javax.xml.@namespace.QName qname = new global::javax.xml.@namespace.QName("cdocs");
                expr.bindItem(qname, xqItem);
                this.setixbrlfacts(localErrorHash_IXBRL, filepath);
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            // The checks run in this fixed order after the setup above, all writing to the same
            // map.
            this.checkIXBRL_4_1_1(localErrorHash);
            this.checkIXBRL_5_1_1(localErrorHash);
            this.checkIXBRL_5_1_2_1(localErrorHash);
            this.checkIXBRL_5_1_2_2(localErrorHash);
            this.checkIXBRL_5_1_2_3(localErrorHash);
            this.checkIXBRL_6_1_1_1(localErrorHash);
            this.checkIXBRL_6_1_1_2(localErrorHash);
            this.checkIXBRL_6_1_1_3(localErrorHash);
            this.checkIXBRL_6_1_1_4(localErrorHash);
            this.checkIXBRL_6_1_1_5(localErrorHash);
            this.checkIXBRL_6_1_2_1(localErrorHash);
            this.checkIXBRL_6_1_2_2(localErrorHash);
            this.checkIXBRL_6_1_2_3(localErrorHash);
            this.checkIXBRL_6_1_2_4(localErrorHash);
            this.checkIXBRL_6_1_2_5(localErrorHash);
            this.checkIXBRL_6_1_2_7(localErrorHash);
            this.checkIXBRL_6_1_2_8(localErrorHash);
            this.checkIXBRL_6_1_2_10(localErrorHash);
            this.checkIXBRL_6_1_2_11(localErrorHash);
            this.checkIXBRL_7_1_1_1(localErrorHash);
            this.checkIXBRL_7_1_1_2(localErrorHash);
            this.checkIXBRL_7_1_1_3(localErrorHash);
            this.checkIXBRL_7_1_3(localErrorHash);
            this.checkIXBRL_8_1_1(localErrorHash);
            this.checkIXBRL_9_1_1_1(localErrorHash);
            this.checkIXBRL_9_1_1_2(localErrorHash);
            this.checkIXBRL_9_1_1_3(localErrorHash);
            this.checkIXBRL_9_1_1_4(localErrorHash);
            this.checkIXBRL_9_1_2_1(localErrorHash);
            this.checkIXBRL_9_1_2_2(localErrorHash);
            this.checkIXBRL_9_1_2_3(localErrorHash);
            this.checkIXBRL_9_1_2_4(localErrorHash);
            this.checkIXBRL_9_1_2_5(localErrorHash);
            this.checkIXBRL_9_1_2_7(localErrorHash);
            this.checkIXBRL_9_1_2_8(localErrorHash);
            this.checkIXBRL_10_1_1_1(localErrorHash);
            this.checkIXBRL_10_1_1_2(localErrorHash);
            this.checkIXBRL_10_1_2_1(localErrorHash);
            this.checkIXBRL_10_1_2_2(localErrorHash);
            this.checkIXBRL_10_1_2_3(localErrorHash);
            this.checkIXBRL_10_1_2_5(localErrorHash);
            this.checkIXBRL_10_1_2_6(localErrorHash);
            this.checkIXBRL_11_1_1_1(localErrorHash);
            this.checkIXBRL_11_1_1_2(localErrorHash);
            this.checkIXBRL_11_1_2_1(localErrorHash);
            this.checkIXBRL_11_1_2_2(localErrorHash);
            this.checkIXBRL_11_1_2_3(localErrorHash);
            this.checkIXBRL_11_1_2_4(localErrorHash);
            this.checkIXBRL_12_1_1_1(localErrorHash);
            this.checkIXBRL_12_1_2_1(localErrorHash);
            this.checkIXBRL_12_1_2_2(localErrorHash);
            this.checkIXBRL_12_1_2_3(localErrorHash);
            this.checkIXBRL_13_1_1_1(localErrorHash);
            this.checkIXBRL_13_1_1_2(localErrorHash);
            this.checkIXBRL_13_1_1_3(localErrorHash);
            this.checkIXBRL_13_1_2_1(localErrorHash);
            this.checkIXBRL_13_1_2_3(localErrorHash);
            this.checkIXBRL_13_1_2_4(localErrorHash);
            this.checkIXBRL_13_1_2_5(localErrorHash);
            this.checkIXBRL_13_1_2_6(localErrorHash);
            this.checkIXBRL_13_1_2_7(localErrorHash);
            this.checkIXBRL_13_1_2_8(localErrorHash);
            this.checkIXBRL_13_1_2_9(localErrorHash);
            this.checkIXBRL_Lowercase_Mandate(localErrorHash);
            this.checkDefaultNamespaceAndPrefix(localErrorHash);
            this.checkValueWithFormatAttr(localErrorHash);
            this.checkFactID(localErrorHash);
            this.checkXsiNilForParticularElement(localErrorHash);
            // When called from startIXBRLValidation, this list holds the element declarations of
            // every loaded schema. It is what the date-format and tuple-order checks resolve names
            // against.
            this.checkFormatAttrForDateType(localErrorHash, listofErrorDetail);
            this.checkTupleOrder(localErrorHash, listofErrorDetail);
        }

        /// <summary>
        /// Same as the four-argument overload, except that the fact-loading errors and the check
        /// errors share the single map localErrorHash.
        /// </summary>
        private void validateIXBRL(
          string filepath,
          global::java.util.TreeMap localErrorHash,
          global::java.util.List listofErrorDetail)
        {
            this.con = (net.sf.saxon.xqj.SaxonXQConnection)com.brarozo.xbrl.xquery.XQueryConnection.getConnection();
            global::javax.xml.xquery.XQItem xqItem = XHTMLValidator.getXQItem(filepath);
            try
            {
                XHTMLValidator.expr = (net.sf.saxon.xqj.SaxonXQExpression)this.con.createExpression();
                global::javax.xml.@namespace.QName qname = new global::javax.xml.@namespace.QName("cdocs");
                expr.bindItem(qname, xqItem);
                // Here the fact errors go into the same map as the check errors, unlike the other
                // overload.
                this.setixbrlfacts(localErrorHash, filepath);
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            this.checkIXBRL_4_1_1(localErrorHash);
            this.checkIXBRL_5_1_1(localErrorHash);
            this.checkIXBRL_5_1_2_1(localErrorHash);
            this.checkIXBRL_5_1_2_2(localErrorHash);
            this.checkIXBRL_5_1_2_3(localErrorHash);
            this.checkIXBRL_6_1_1_1(localErrorHash);
            this.checkIXBRL_6_1_1_2(localErrorHash);
            this.checkIXBRL_6_1_1_3(localErrorHash);
            this.checkIXBRL_6_1_1_4(localErrorHash);
            this.checkIXBRL_6_1_1_5(localErrorHash);
            this.checkIXBRL_6_1_2_1(localErrorHash);
            this.checkIXBRL_6_1_2_2(localErrorHash);
            this.checkIXBRL_6_1_2_3(localErrorHash);
            this.checkIXBRL_6_1_2_4(localErrorHash);
            this.checkIXBRL_6_1_2_5(localErrorHash);
            this.checkIXBRL_6_1_2_7(localErrorHash);
            this.checkIXBRL_6_1_2_8(localErrorHash);
            this.checkIXBRL_6_1_2_10(localErrorHash);
            this.checkIXBRL_6_1_2_11(localErrorHash);
            this.checkIXBRL_7_1_1_1(localErrorHash);
            this.checkIXBRL_7_1_1_2(localErrorHash);
            this.checkIXBRL_7_1_1_3(localErrorHash);
            this.checkIXBRL_7_1_3(localErrorHash);
            this.checkIXBRL_8_1_1(localErrorHash);
            this.checkIXBRL_9_1_1_1(localErrorHash);
            this.checkIXBRL_9_1_1_2(localErrorHash);
            this.checkIXBRL_9_1_1_3(localErrorHash);
            this.checkIXBRL_9_1_1_4(localErrorHash);
            this.checkIXBRL_9_1_2_1(localErrorHash);
            this.checkIXBRL_9_1_2_2(localErrorHash);
            this.checkIXBRL_9_1_2_3(localErrorHash);
            this.checkIXBRL_9_1_2_4(localErrorHash);
            this.checkIXBRL_9_1_2_5(localErrorHash);
            this.checkIXBRL_9_1_2_7(localErrorHash);
            this.checkIXBRL_9_1_2_8(localErrorHash);
            this.checkIXBRL_10_1_1_1(localErrorHash);
            this.checkIXBRL_10_1_1_2(localErrorHash);
            this.checkIXBRL_10_1_2_1(localErrorHash);
            this.checkIXBRL_10_1_2_2(localErrorHash);
            this.checkIXBRL_10_1_2_3(localErrorHash);
            this.checkIXBRL_10_1_2_5(localErrorHash);
            this.checkIXBRL_10_1_2_6(localErrorHash);
            this.checkIXBRL_11_1_1_1(localErrorHash);
            this.checkIXBRL_11_1_1_2(localErrorHash);
            this.checkIXBRL_11_1_2_1(localErrorHash);
            this.checkIXBRL_11_1_2_2(localErrorHash);
            this.checkIXBRL_11_1_2_3(localErrorHash);
            this.checkIXBRL_11_1_2_4(localErrorHash);
            this.checkIXBRL_12_1_1_1(localErrorHash);
            this.checkIXBRL_12_1_2_1(localErrorHash);
            this.checkIXBRL_12_1_2_2(localErrorHash);
            this.checkIXBRL_12_1_2_3(localErrorHash);
            this.checkIXBRL_13_1_1_1(localErrorHash);
            this.checkIXBRL_13_1_1_2(localErrorHash);
            this.checkIXBRL_13_1_1_3(localErrorHash);
            this.checkIXBRL_13_1_2_1(localErrorHash);
            this.checkIXBRL_13_1_2_3(localErrorHash);
            this.checkIXBRL_13_1_2_4(localErrorHash);
            this.checkIXBRL_13_1_2_5(localErrorHash);
            this.checkIXBRL_13_1_2_6(localErrorHash);
            this.checkIXBRL_13_1_2_7(localErrorHash);
            this.checkIXBRL_13_1_2_8(localErrorHash);
            this.checkIXBRL_13_1_2_9(localErrorHash);
            this.checkIXBRL_Lowercase_Mandate(localErrorHash);
            this.checkDefaultNamespaceAndPrefix(localErrorHash);
            this.checkValueWithFormatAttr(localErrorHash);
            this.checkFactID(localErrorHash);
            this.checkXsiNilForParticularElement(localErrorHash);
            this.checkFormatAttrForDateType(localErrorHash, listofErrorDetail);
            this.checkTupleOrder(localErrorHash, listofErrorDetail);
        }

        /// <summary>
        /// Parses the file into a document item over a connection it fetches itself. When reading
        /// or parsing throws a Java exception, the stack trace is printed and the exception is
        /// passed on wrapped in a RuntimeException.
        /// </summary>
        private static global::javax.xml.xquery.XQItem getXQItem(
          string filepath)
        {
            global::javax.xml.xquery.XQItem xqItem = null;
            try
            {
                // The file is read through the project reader, and the document is built from that
                // character stream with no base URI and no type given.
                global::java.io.InputStreamReader inputReader = com.brarozo.xbrl.validator.util.XMLReader.getInputStreamReader(filepath);
                net.sf.saxon.xqj.SaxonXQConnection connection = (net.sf.saxon.xqj.SaxonXQConnection)com.brarozo.xbrl.xquery.XQueryConnection.getConnection();
                xqItem = connection.createItemFromDocument(inputReader, null, null);
                inputReader.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
                throw new global::java.lang.RuntimeException(ex);
            }
            catch (global::java.io.IOException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
                throw new global::java.lang.RuntimeException(ex);
            }
            catch (global::System.Exception ex)
            {
                // Reached only for exceptions the two handlers above do not catch. A Java
                // exception is wrapped like the others; any other exception is rethrown unchanged.
                if (ex is global::java.lang.Exception)
                {
                    global::java.lang.Exception exception = (global::java.lang.Exception)ex;
                    global::java.lang.Throwable.instancehelper_printStackTrace(exception);
                    throw new global::java.lang.RuntimeException(exception);
                }
                else
                    throw;
            }
            return xqItem;
        }

        /// <summary>
        /// Prefixes every line with a marker holding its 1-based number and joins the lines without
        /// line breaks. It then passes the position of the first "&lt;/ix:header&gt;" and the
        /// joined text to XhtmlDocument.condition_12. Example: the lines "a" and "b" give
        /// "~!1^!a~!2^!b".
        /// </summary>
        public virtual void condition_7(
          global::java.util.TreeMap localErrorHash,
          string filepath)
        {
            global::java.io.BufferedReader bufferedReader = new global::java.io.BufferedReader(new global::java.io.FileReader(filepath));
            global::java.lang.StringBuffer markedContent = new global::java.lang.StringBuffer();
            int lineNumber = 0;
            string line;
            // lineNumber counts lines read, so each marker matches the line numbering of the file as read
            // by BufferedReader.
            while ((line = bufferedReader.readLine()) != null)
            {
                ++lineNumber;
                java.lang.StringBuilder stringBuilder1 = new java.lang.StringBuilder();
                string lineMarker = stringBuilder1.append("~!").append(global::java.lang.Integer.toString(lineNumber)).append("^!").toString();
                markedContent.append(lineMarker);
                markedContent.append(line);
            }
            int startIndex = 0;
            // indexOf returns -1 when the file holds no "</ix:header>"; that value is passed on to
            // condition_12 as is.
            int fromIndex = markedContent.indexOf("</ix:header>", startIndex);
            new com.brarozo.xbrl.validator.datamodel.XhtmlDocument().condition_12(localErrorHash, fromIndex, markedContent);
        }

        /// <summary>
        /// Reports as "xhtml_1" each p element that is the first element child of a table. The
        /// entry is the node's display name, "!!" and its line number.
        /// </summary>
        public virtual void condition_1(
          global::java.util.TreeMap localErrorHash)
        {
            try
            {
                // name() compares the lexical name, so a prefixed element such as "h:table" or
                // "h:p" does not match.
                global::javax.xml.xquery.XQResultSequence resultSequence = XHTMLValidator.expr.executeQuery("declare variable $cdocs external; let $p := $cdocs//*[name()='table']/child::*[1][name() = 'p'] return $p");
                while (resultSequence.next())
                {
                    global::javax.xml.xquery.XQItem xqItem = resultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo saxonItem = (global::net.sf.saxon.om.NodeInfo)((global::net.sf.saxon.xqj.SaxonXQItem)xqItem).getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_1", localErrorHash, new java.lang.StringBuilder(global::java.lang.String.valueOf(saxonItem.getDisplayName())).append("!!").append(saxonItem.getLineNumber()).toString());
                }
                resultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Reports as "xhtml_1_2" each table whose parent element is not a div. A table whose
        /// parent is the document node has no parent element, so the predicate is empty and it is
        /// not reported.
        /// </summary>
        private void condition_1_2(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                global::javax.xml.xquery.XQResultSequence resultSequence = XHTMLValidator.expr.executeQuery("declare variable $cdocs external; \nlet $table :=  $cdocs//*[name()='table'] \nlet $temp := $table[(parent::*[not(name()='div')])] \nreturn $temp");
                while (resultSequence.next())
                {
                    global::javax.xml.xquery.XQItem xqItem = resultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo saxonItem = (global::net.sf.saxon.om.NodeInfo)((global::net.sf.saxon.xqj.SaxonXQItem)xqItem).getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_1_2", localErrorHash, new java.lang.StringBuilder(global::java.lang.String.valueOf(saxonItem.getDisplayName())).append("!!").append(saxonItem.getLineNumber()).toString());
                }
                resultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Reports as "xhtml_2" each tr with no element children and no text node children. A tr
        /// holding only comments is reported.
        /// </summary>
        public virtual void condition_2(
          global::java.util.TreeMap localErrorHash)
        {
            try
            {
                global::javax.xml.xquery.XQResultSequence resultSequence = XHTMLValidator.expr.executeQuery("declare variable $cdocs external; let $tr := $cdocs//*[name()='tr'] let $error_ele := $tr[(count(child::*)=0 and not(text()))] return $error_ele");
                while (resultSequence.next())
                {
                    global::javax.xml.xquery.XQItem xqItem = resultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo saxonItem = (global::net.sf.saxon.om.NodeInfo)((global::net.sf.saxon.xqj.SaxonXQItem)xqItem).getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_2", localErrorHash, new java.lang.StringBuilder(global::java.lang.String.valueOf(saxonItem.getDisplayName())).append("!!").append(saxonItem.getLineNumber()).toString());
                }
                resultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Reports as "xhtml_3" each p carrying any attribute at all. Namespace declarations are
        /// not attributes in the XQuery data model, so they are not counted.
        /// </summary>
        public virtual void condition_3(
          global::java.util.TreeMap localErrorHash)
        {
            try
            {
                global::javax.xml.xquery.XQResultSequence resultSequence = XHTMLValidator.expr.executeQuery("declare variable $cdocs external; let $p := $cdocs//*[name()='p']  let $attr := $p[count(attribute::*)!= 0] return $attr");
                while (resultSequence.next())
                {
                    global::javax.xml.xquery.XQItem xqItem = resultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo saxonItem = (global::net.sf.saxon.om.NodeInfo)((global::net.sf.saxon.xqj.SaxonXQItem)xqItem).getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_3", localErrorHash, new java.lang.StringBuilder(global::java.lang.String.valueOf(saxonItem.getDisplayName())).append("!!").append(saxonItem.getLineNumber()).toString());
                }
                resultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// The import prologue of the validator: XQuery module that every check query starts with.
        /// </summary>
        public virtual string getImport()
        {
            return global::com.brarozo.xbrl.validator.connection.XQuery.getImport();
        }

        /// <summary>
        /// Runs the XHTML layout conditions on one file, with a new validator so that nothing carries
        /// over from an earlier file.
        /// </summary>
        public static void startXHTMLValidation(string file, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO, global::java.util.TreeMap localErrorHash)
        {
            new XHTMLValidator().validateXHTML(file, localErrorHash);
            // Memory is printed after validation, and System.gc only requests a collection; the
            // JVM may ignore it.
            getMemory();
            global::java.lang.System.gc();
        }

        /// <summary>
        /// Runs the inline XBRL checks on one file: check errors go to localErrorHash, fact errors to
        /// localErrorHashFRIS, and the element declarations of the loaded schemas give the item types
        /// and tuple sequences.
        /// </summary>
        public static void startIXBRLValidation(string file, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO, global::java.util.TreeMap localErrorHash, global::java.util.TreeMap localErrorHashFRIS)
        {
            // Gathers the element declarations of every schema document, in schema order. Lookups
            // made through getItemType and getTupleSequence therefore take the first schema that
            // declares a name.
            global::java.util.List items = new global::java.util.ArrayList();
            for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
            {
                items.addAll(((global::com.brarozo.xbrl.validator.dao.SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrXsdElement());
            }
            // localErrorHashFRIS receives the fact-loading errors, and the collected declarations
            // go in as listofErrorDetail.
            new XHTMLValidator().validateIXBRL(file, localErrorHash, localErrorHashFRIS, items);
            getMemory();
            global::java.lang.System.gc();
        }

        /// <summary>
        /// The type of the declaration that a fact name such as "prefix:Name" refers to, or null.
        /// </summary>
        private string getItemType(string name, global::java.util.List items)
        {
            // Drops the prefix, so "ifrs:Revenue" becomes "Revenue". A name without a colon gives
            // IndexOf -1 and is kept whole. Only local names are compared, so the first
            // declaration with that local name wins whatever its namespace.
            string localName = name.Substring(name.IndexOf(':') + 1);
            for (int i = 0; i < items.size(); i++)
            {
                if (localName.Equals(((global::com.brarozo.xbrl.validator.dao.XsdElement)items.get(i)).getName()))
                {
                    return ((global::com.brarozo.xbrl.validator.dao.XsdElement)items.get(i)).getType();
                }
            }
            return null;
        }

        /// <summary>
        /// The element references of the tuple named tupleName, in the order its sequence declares them.
        /// </summary>
        private global::java.util.List getTupleSequence(string tupleName, global::java.util.List items)
        {
            global::java.util.List sequence = new global::java.util.ArrayList();
            // A null tuple name becomes the empty string, which matches only a declaration whose
            // name is the empty string.
            string localName = tupleName == null ? "" : tupleName.Substring(tupleName.IndexOf(':') + 1);
            for (int i = 0; i < items.size(); i++)
            {
                global::com.brarozo.xbrl.validator.dao.XsdElement tuple = (global::com.brarozo.xbrl.validator.dao.XsdElement)items.get(i);
                // Every declaration with a matching local name adds its references. Two
                // declarations with the same name therefore produce one concatenated sequence.
                if (localName.Equals(tuple.getName()))
                {
                    for (int j = 0; j < tuple.getSequenceRefList().size(); j++)
                    {
                        string reference = ((global::com.brarozo.xbrl.validator.dao.XsdElement)tuple.getSequenceRefList().get(j)).getRef();
                        // References lose their prefix, so "ns:Amount" is stored as "Amount",
                        // matching the prefix-stripped member names in chkTupleOrder.
                        sequence.add(reference.Substring(reference.IndexOf(':') + 1));
                    }
                }
            }
            return sequence;
        }

        /// <summary>
        /// Records IXBRL_TupleOrder when the order attributes of the tuple's members put them out of the
        /// sequence the tuple declares.
        /// </summary>
        private void chkTupleOrder(global::java.util.List sequence, global::java.util.HashMap memberOrder, global::java.util.TreeMap localErrorHash, string tupleId)
        {
            // A null sequence means nothing to compare against, so no error is recorded.
            if (sequence == null)
            {
                return;
            }
            int lastPosition = -1;
            // Members are sorted by their numeric order value. Two members with the same value
            // share a key, and the later one read overwrites the earlier one.
            global::System.Collections.Generic.SortedDictionary<double, string> byOrder = new global::System.Collections.Generic.SortedDictionary<double, string>();
            global::java.util.Iterator names = memberOrder.keySet().iterator();
            while (names.hasNext())
            {
                string name = (string)names.next();
                double order;
                // Values are parsed with the invariant culture and the float style, so "1.5" and
                // "2e1" parse whatever the machine locale. Entries with a null name or an
                // unparsable value are skipped.
                if (name != null && double.TryParse((string)memberOrder.get(name), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out order))
                {
                    byOrder[order] = name.Substring(name.IndexOf(':') + 1);
                }
            }
            foreach (global::System.Collections.Generic.KeyValuePair<double, string> member in byOrder)
            {
                // A member missing from the declared sequence gets -1. It is neither reported nor
                // able to raise lastPosition, because of the Max below.
                int position = sequence.indexOf(member.Value);
                // Example: for the sequence [A, B, C] with orders C=1 and A=2, C sets lastPosition
                // to 2, then A at position 0 falls below it and is reported.
                if (position != -1 && position < lastPosition)
                {
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_TupleOrder", localErrorHash, "Tuple : " + tupleId + "  Item Name : " + member.Value + "!!");
                }
                lastPosition = global::System.Math.Max(lastPosition, position);
            }
        }

        /// <summary>
        /// True when the name holds an upper-case letter.
        /// </summary>
        private bool isUpper(string name)
        {
            // char.IsUpper follows Unicode categories, so "ix:nonFraction" returns true because of
            // the "F".
            foreach (char c in name)
            {
                if (char.IsUpper(c))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when value does not match the whole of the pattern given for format; an empty pattern
        /// (an unknown format) never matches.
        /// </summary>
        private bool validateValueWithPattern(string format, string pattern, string value)
        {
            // A null pattern also counts as a mismatch. The pattern is wrapped in a non-capturing
            // group between anchors so that alternations must cover the whole value: "a|b" becomes
            // "^(?:a|b)$", and "ab" is reported. With a non-empty pattern, a null value makes
            // Regex.IsMatch throw ArgumentNullException.
            return pattern == null || pattern.Equals("") || !global::System.Text.RegularExpressions.Regex.IsMatch(value, "^(?:" + pattern + ")$");
        }

        /// <summary>
        /// Records IXBRL_DuplicateFact when another fact with the same name, context and unit reports a
        /// different value.
        /// </summary>
        private void chkduplicate_item_IXBRL(global::com.brarozo.xbrl.validator.dao.IxbrlFact fact, global::java.util.TreeMap localErrorHash)
        {
            // The fact itself is skipped by reference comparison. object.Equals treats two nulls
            // as equal, so two facts that both lack a unit still match on unit.
            global::java.util.List facts = this.ixbrlFactDocument.getArrIxbrlFact();
            for (int i = 0; i < facts.size(); i++)
            {
                global::com.brarozo.xbrl.validator.dao.IxbrlFact other = (global::com.brarozo.xbrl.validator.dao.IxbrlFact)facts.get(i);
                if (other != fact && object.Equals(fact.getLocalName(), other.getLocalName()) && object.Equals(fact.getContextRef(), other.getContextRef()) && object.Equals(fact.getUnitRef(), other.getUnitRef()) && !object.Equals(fact.getReportValue(), other.getReportValue()))
                {
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_DuplicateFact", localErrorHash, fact.getLocalName() + "  Context : " + fact.getContextRef() + "!!" + fact.getLinenumber());
                    // Stops at the first conflict, so a single call adds at most one entry. The
                    // entry is the local name, the context and "!!" followed by the fact's line
                    // number.
                    return;
                }
            }
        }
    }
}
