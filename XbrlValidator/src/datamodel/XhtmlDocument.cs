/*
 * Checks one XHTML file against a fixed set of markup rules and records every failing element
 * under a rule code in a map the caller supplies. startXHTMLValidation creates a fresh instance
 * per file and hands it to loadCombinedFile. That method parses the file once into an XQuery item,
 * binds it to $cdocs on a shared expression held in a field, and then runs the checks in a fixed
 * order. One check scans the raw file text for stray whitespace between tags. The others run
 * XQuery expressions against the bound document and report each match as
 * "elementName!!lineNumber". Each query check catches its own XQException, so one failing query
 * skips only that rule.
 */
namespace com.brarozo.xbrl.validator.datamodel
{
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.runtime;

/// <summary>
/// Holds one validation run. con and expr are set by loadCombinedFile and read by every query
/// method, so those methods work only after it has run.
/// </summary>
public class XhtmlDocument : global::java.lang.Object
    {
        /// <summary>
        /// Connection used to create expr. It is assigned per run from
        /// XQueryConnection.getConnection().
        /// </summary>
        private global::net.sf.saxon.xqj.SaxonXQConnection con;
        /// <summary>
        /// Expression shared by all query checks. $cdocs is bound on it once, and every
        /// executeQuery call declares that variable as external so it can read the bound document.
        /// </summary>
        private global::net.sf.saxon.xqj.SaxonXQExpression expr;
        [global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
        
        private global::java.util.HashMap localErrorDetails;
        private global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument;

        /// <summary>
        /// Leaves con and expr null. Calling a query check before loadCombinedFile makes
        /// expr.executeQuery dereference null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        public XhtmlDocument()
        {
            con = null;
            expr = null;
            localErrorDetails = new global::java.util.HashMap();
        }

        /// <summary>
        /// Parses the file, binds it, and runs the checks in sequence, writing findings into
        /// localErrorHash. The signature types that map as String to HashSet&lt;String&gt;. The
        /// checks are independent queries, but all of them need expr and its $cdocs binding, so the
        /// four setup steps must come first.
        /// </summary>
        [Signature("(Ljava/lang/String;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void loadCombinedFile(string file, global::java.util.TreeMap localErrorHash)
        {
            // Stays null if getXQItem fails, because getXQItem swallows its exceptions and returns
            // null. That null is then bound as $cdocs.
            global::javax.xml.xquery.XQItem xQItem = null;
            try
            {
                // Stored in the field so createExpression below and later code use the same
                // connection object.
                con = (global::net.sf.saxon.xqj.SaxonXQConnection)global::com.brarozo.xbrl.xquery.XQueryConnection.getConnection();
                // Builds the document item through its own getConnection call inside getXQItem,
                // separate from the assignment above.
                xQItem = getXQItem(file);
                expr = (global::net.sf.saxon.xqj.SaxonXQExpression)con.createExpression();
                // The QName has no namespace, so the queries refer to it as a plain $cdocs.
                // Renaming it here requires changing every "declare variable $cdocs external"
                // string.
                expr.bindItem(new global::javax.xml.@namespace.QName("cdocs"), xQItem);
                // condition_7 reads the file from disk again rather than using the bound document.
                // It can throw IOException. Any exception from any step lands in the catch below,
                // which skips every check after that step and passes the exception to the caller.
                condition_7(localErrorHash, file);
                // condition_1 and all checks after it query the bound document. Each of them
                // prints and drops its own XQException, so a broken query does not stop the
                // remaining checks.
                condition_1(localErrorHash);
                xhtmlTry(localErrorHash);
                condition_2(localErrorHash);
                condition_3(localErrorHash);
                condition_4(localErrorHash);
                condition_5(localErrorHash);
                condition_6(localErrorHash);
                condition_8(localErrorHash);
                condition_9(localErrorHash);
                condition_10(localErrorHash);
                condition_11(localErrorHash);
                condition_13(localErrorHash);
                condition_14(localErrorHash);
                condition_19(localErrorHash);
                condition_20(localErrorHash);
                condition_25_1(localErrorHash);
                condition_25_2(localErrorHash);
            }
            catch (global::System.Exception ex)
            {
                // Prints the trace and rethrows the same exception unchanged. The caller therefore
                // sees the failure, and any errors recorded before it stay in localErrorHash.
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
                throw;
            }
        }

        /// <summary>
        /// Prints heap usage in whole megabytes to standard output and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private static void getMemory()
        {
            long freeMemory = global::java.lang.Runtime.getRuntime().freeMemory();
            long totalMemory = global::java.lang.Runtime.getRuntime().totalMemory();
            long maxMemory = global::java.lang.Runtime.getRuntime().maxMemory();
            // Used memory is the part of the currently allocated heap that is not free. For
            // example, a total of 256 MB with 56 MB free gives 200 MB.
            long usedMemory = totalMemory - freeMemory;
            // Dividing by 1048576 (1024 × 1024) truncates to whole MB. A used figure of
            // 209,715,199 bytes therefore prints as 199.
            global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append(usedMemory / 1048576L).append(" of ").append(maxMemory / 1048576L).append(" MB used").toString());
		}

        /// <summary>
        /// Opens the file and turns it into a document item. On any exception it prints the trace
        /// and returns null instead of throwing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static global::javax.xml.xquery.XQItem getXQItem(string filepath)
        {
            global::javax.xml.xquery.XQItem result = null;
            try
            {
                // Reader comes from the project's XMLReader helper. Its encoding handling is
                // decided there.
                global::java.io.InputStreamReader inputStreamReader = global::com.brarozo.xbrl.validator.util.XMLReader.getInputStreamReader(filepath);
                global::net.sf.saxon.xqj.SaxonXQConnection saxonXQConnection = (global::net.sf.saxon.xqj.SaxonXQConnection)global::com.brarozo.xbrl.xquery.XQueryConnection.getConnection();
                // Passes null base URI and null type, so the item is built as an untyped document
                // node.
                result = saxonXQConnection.createItemFromDocument(inputStreamReader, null, null);
                inputStreamReader.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            catch (global::java.io.IOException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            catch (global::System.Exception ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            // Null here means parsing or reading failed, and the caller cannot tell which.
            return result;
        }

        /// <summary>
        /// Scans the raw file text after the first "&lt;div&gt;" for text between a '&gt;' and the
        /// next '&lt;' that contains a space but no word character. It records at most one xhtml_7
        /// error per document.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;Ljava/lang/String;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        public virtual void condition_7(global::java.util.TreeMap localErrorHash, string filepath)
        {
            // Reads with FileReader, which uses the platform default charset rather than the
            // helper used by getXQItem.
            global::java.io.BufferedReader bufferedReader = new global::java.io.BufferedReader(new global::java.io.FileReader(filepath));
            global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
            string line;
            // readLine strips line terminators and the lines are appended without a separator.
            // Text split across lines is joined directly, so ">a\n<" is seen as ">a<".
            while ((line = bufferedReader.readLine()) != null)
            {
                stringBuffer.append(line);
            }
            bufferedReader.close();
            int position = 0;
            int divIndex = 0;
            int pass = 0;
            // Each pass restarts the search at the previous match, so all three passes return the
            // same index. position ends as the index of the first "<div>", or -1 when there is none.
            // A start of -1 behaves like 0 in the searches below, because indexOf treats a
            // negative start as 0.
            while (pass <= 2)
            {
                divIndex = stringBuffer.indexOf("<div>", divIndex);
                if (pass == 2)
                {
                    position = divIndex;
                }
				pass++;
			}
            // Receives the start position found above and the whole buffer.
            condition_12(localErrorHash, position, stringBuffer);
            // The loop always advances. position becomes the index of a '<' found after the
            // current '>', and the next indexOf(">") starts at that '<' and moves to its closing
            // '>'. The position therefore strictly increases until no further tag pair exists.
            while (position < stringBuffer.length())
            {
                // Finds the next tag end from the current position. When position is -1 (no
                // "<div>"), indexOf starts from the beginning of the buffer.
                int tagEndIndex = stringBuffer.indexOf(">", position);
                int tagStartIndex = stringBuffer.indexOf("<", tagEndIndex);
                // Stops when there is no further '>' or no '<' after it. Trailing text after the
                // last tag is never examined.
                if (tagEndIndex < 0 || tagStartIndex < 0)
                {
                    break;
                }
                position = tagStartIndex;
                // Only gaps of at least two characters are checked. In "x> <", '>' at 1 and '<' at
                // 3 give 3 - 2 = 1, so the gap is skipped. In "x>  <", '<' at 4 gives 4 - 2 = 2,
                // so it is examined.
                if (tagStartIndex - (tagEndIndex + 1) > 1)
                {
                    string textBetweenTags = stringBuffer.substring(tagEndIndex + 1, tagStartIndex);
                    string text3 = textBetweenTags;
                    global::java.lang.CharSequence charSequence = global::java.lang.CharSequence.Cast(" ");
                    // Flags the gap when it contains a space and checkbetweentags finds no word
                    // character. "  " (two spaces) is flagged. "a b" is not, because 'a' matches
                    // \w. "\t\t" is not, because it has no plain space.
                    if (global::java.lang.String.instancehelper_contains(text3, charSequence) && !checkbetweentags(textBetweenTags))
                    {
                        // Passes null detail, so unlike the query checks this error carries no
                        // element name or line. The break keeps it to a single report.
                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_7", localErrorHash, null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Flags every table element whose first child element is named p. name() is compared with
        /// exact case and includes any prefix, so "TABLE" or "h:table" are not matched.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_1(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // child::*[1] selects the first element child and ignores text nodes. A table
                // whose first element is a p is matched even when text comes before it.
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; let $p := $cdocs//*[name()='table']/child::*[1][name() = 'p'] return $p");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    // Detail is the node's display name, "!!", and its line number, for example
                    // "p!!42". The line number depends on the connection keeping line information.
                    // All query checks use this format.
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_1", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                // Closing releases the result sequence before the next check runs on the same
                // expression.
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                // Only XQException is caught here. A runtime exception from the loop propagates to
                // loadCombinedFile and aborts the remaining checks.
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void xhtmlTry(global::java.util.TreeMap localErrorHash)
        {
            string moduleLocation = global::ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader().getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                string query = new global::java.lang.StringBuilder().append("import module namespace validator = \"MyXQueryLib\" at \"").append(moduleLocation).append("\"; \n").append("declare variable $cdocs external; \n").append("let $img := $cdocs//*[lower-case(name())='body'] \n")
                    .append("let $attr := $img[validator:contains-word(attribute::*/lower-case(name()),'link') or \n")
                    .append("validator:contains-word(attribute::*/lower-case(name()),'vlink') or \n")
                    .append("validator:contains-word(attribute::*/lower-case(name()),'scroll') or \n")
                    .append("validator:contains-word(attribute::*/lower-case(name()),'lang') \n")
                    .append("] \n")
                    .append("return $attr").toString();

                xQResultSequence = expr.executeQuery(query);
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags tr elements that have no element children and no text node children. A tr with any
        /// td, or with any text node child, is not reported.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_2(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // Both tests must hold: count(child::*)=0 rejects rows with cells, and not(text())
                // rejects rows with direct text.
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; let $tr := $cdocs//*[name()='tr'] let $error_ele := $tr[(count(child::*)=0 and not(text()))] return $error_ele");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_2", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags every p element carrying at least one attribute of any name, including
        /// namespace-prefixed ones.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_3(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; let $p := $cdocs//*[name()='p']  let $attr := $p[count(attribute::*)!= 0] return $attr");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_3", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags img elements that have no attribute named alt, as judged by contains-word from the
        /// imported module.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_4(global::java.util.TreeMap localErrorHash)
        {
            // Resolves the module file through the class loader of the XQuery class. If the
            // resource is missing, getResource yields null and toString throws outside the try
            // block, so the exception reaches loadCombinedFile and the later checks do not run.
            string moduleLocation = global::ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader().getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // The import binds prefix validator to namespace "MyXQueryLib" at that URL, so the
                // module must declare exactly that namespace. Here attribute names are not
                // lower-cased, so "ALT" differs from "alt" in what is passed to contains-word.
                xQResultSequence = expr.executeQuery(new global::java.lang.StringBuilder().append("import module namespace validator = \"MyXQueryLib\" at \"").append(moduleLocation).append("\"; \n").append("declare variable $cdocs external; \n ")
                    .append("let $img := $cdocs//*[name()='img'] \n")
                    .append("let $attr := $img[not(validator:contains-word(attribute::*/name(),'alt'))]  \n")
                    .append("return $attr").toString());
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_4", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags img elements carrying a border, hspace or align attribute, compared after
        /// lower-casing the attribute names.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_5(global::java.util.TreeMap localErrorHash)
        {
            string moduleLocation = global::ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader().getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // Each img is returned once even when it has several of the listed attributes,
                // because the filter selects elements, not attributes.
                xQResultSequence = expr.executeQuery(new global::java.lang.StringBuilder().append("import module namespace validator = \"MyXQueryLib\" at \"").append(moduleLocation).append("\"; \n").append("declare variable $cdocs external; \n ")
                    .append("let $img := $cdocs//*[name()='img'] \n")
                    .append("let $attr := $img[validator:contains-word(attribute::*/lower-case(name()),'border') or \n")
                    .append("validator:contains-word(attribute::*/lower-case(name()),'hspace') or \n")
                    .append("validator:contains-word(attribute::*/lower-case(name()),'align')] \n")
                    .append("return $attr").toString());
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_5", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags every u element in the document. Only the exact lower-case name is matched.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_6(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $u := $cdocs//*[name() = 'u'] \nreturn $u");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_6", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags ul elements that have a br anywhere beneath them, at any depth. Both names are
        /// compared in lower case.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_8(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // A ul containing several br elements is returned once, since the predicate
                // selects the ul itself.
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $ul := $cdocs//*[lower-case(name())='ul'] \nlet $error_tag := $ul[descendant::*/lower-case(name())='br'] \nreturn $error_tag");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_8", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags hr elements inside selected div elements where the hr's parent is not a div.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_9(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $div := $cdocs//*[name()='div'][2] \nlet $hr := $div//*[name()='hr'] \nreturn $hr[parent::*[not(name()='div')]] ");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_9", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags body elements having any attribute whose lower-cased name contains-word matches
        /// link, vlink, scroll or lang. Each body is returned once.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_10(global::java.util.TreeMap localErrorHash)
        {
            string moduleLocation = global::ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader().getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // The same lookup as in xhtmlTry, reported here under xhtml_10.
                xQResultSequence = expr.executeQuery(new global::java.lang.StringBuilder().append("import module namespace validator = \"MyXQueryLib\" at \"").append(moduleLocation).append("\"; \n").append("declare variable $cdocs external; \n ")
                    .append("let $img := $cdocs//*[lower-case(name())='body'] \n")
                    .append("let $attr := $img[validator:contains-word(attribute::*/lower-case(name()),'link') or \n")
                    .append("validator:contains-word(attribute::*/lower-case(name()),'vlink') or \n")
                    .append("validator:contains-word(attribute::*/lower-case(name()),'scroll') or \n")
                    .append(" validator:contains-word(attribute::*/lower-case(name()),'lang')] \n")
                    .append("return $attr").toString());
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_10", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags a elements whose target attribute value equals the string 'blank' exactly as
        /// written.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_11(global::java.util.TreeMap localErrorHash)
        {
            string moduleLocation = global::ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader().getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // The first filter keeps anchors that have a target attribute. The for clause then
                // returns only those whose target value compares equal to 'blank' and returns
                // nothing for the rest.
                xQResultSequence = expr.executeQuery(new global::java.lang.StringBuilder().append("import module namespace validator = \"MyXQueryLib\" at \"").append(moduleLocation).append("\"; \n").append("declare variable $cdocs external; \n ")
                    .append("let $a := $cdocs//*[lower-case(name())='a'] \n")
                    .append("let $targe_attr := $a[validator:contains-word(attribute::*/name(),'target')] \n ")
                    .append("for $i in $targe_attr \n")
                    .append("return if($i/attribute::*[name() = 'target'] = 'blank')then($i)else()").toString());
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_11", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags td elements carrying a height or width attribute. Element names are lower-cased,
        /// but the attribute names are compared in their exact case.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_13(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // The = here is a general comparison, true when any attribute name of the cell
                // equals the string. The for over positions 1 to count($td) visits each cell once,
                // so a cell with both attributes is reported once.
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $td := $cdocs//*[lower-case(name())='td'] \nfor $i in 1 to count($td) \n let $temp := if($td[$i]/attribute::*/name()='height' or $td[$i]/attribute::*/name()='width') \nthen $td[$i] else()  return $temp ");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_13", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags strong elements that are direct children of a span. A strong nested deeper inside
        /// the span is not matched.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_14(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // Returns the strong elements, not the spans, so the detail line points at the
                // strong tag.
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $span := $cdocs//*[name()='span'] \nlet $error_ele := $span/child::*[name()='strong'] \n return $error_ele ");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_14", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags every colgroup element, whatever its case, since the name is lower-cased before
        /// comparison.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_19(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $temp := $cdocs//*[lower-case(name()) = 'colgroup'] \nreturn $temp ");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_19", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags every blockquote element, matched case-insensitively by lower-casing the name.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_20(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $temp := $cdocs//*[lower-case(name()) = 'blockquote'] \nreturn $temp ");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_20", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags ol elements carrying at least one attribute. It shares the code xhtml_25 with
        /// condition_25_2.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_25_1(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $temp := $cdocs//*[lower-case(name()) = 'ol'] \nlet $attr := $temp[count(attribute::*)!= 0] \nreturn $attr ");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    // Uses the same code as the ul check, so findings from both are recorded under
                    // xhtml_25 and are told apart only by the element name in the detail.
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_25", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        /// <summary>
        /// Flags ul elements carrying at least one attribute, matched case-insensitively, and
        /// reports them under xhtml_25.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_25_2(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; \n let $temp := $cdocs//*[lower-case(name()) = 'ul'] \nlet $attr := $temp[count(attribute::*)!= 0] \nreturn $attr ");
                while (xQResultSequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_25", localErrorHash, new global::java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }

        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;ILjava/lang/StringBuffer;)V")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        internal void condition_12(global::java.util.TreeMap localErrorHash, int index, global::java.lang.StringBuffer str)
        {
            while (index < str.length())
            {
                int rowIndex = str.indexOf("<tr>", index);
                if (rowIndex < 0)
                {
                    break;
                }
                str.indexOf("<td>", rowIndex);
                index = rowIndex + 1;
            }
        }

        /// <summary>
        /// Returns true when the string contains at least one word character (a letter, a digit or
        /// an underscore, as \w defines them). An empty string returns false.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool checkbetweentags(string temp)
        {
            // The capture group has no effect on find(); one matching character anywhere is
            // enough. The pattern is compiled again on every call.
            string regex = "(\\w)";
            return global::java.util.regex.Pattern.compile(regex).matcher(global::java.lang.CharSequence.Cast(temp)).find() ? true : false;
        }

        /// <summary>
        /// Entry point for one file. It builds a new instance, so con and expr are not shared
        /// between files, and it runs all checks into the caller's localErrorHash. The localDAO
        /// parameter is accepted but not read here.
        /// </summary>
        [Signature("(Ljava/lang/String;Lcom/brarozo/xbrl/validator/dao/LocalDAO;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void startXHTMLValidation(string file, global::com.brarozo.xbrl.validator.dao.LocalDAO localDAO, global::java.util.TreeMap localErrorHash)
        {
            string filePath = file;
            // Failures in loadCombinedFile that escape its catch are rethrown from here, and then
            // the memory report and gc call below do not run.
            global::com.brarozo.xbrl.validator.datamodel.XhtmlDocument xhtmlDocument = new global::com.brarozo.xbrl.validator.datamodel.XhtmlDocument();
            xhtmlDocument.loadCombinedFile(filePath, localErrorHash);
            // Prints heap usage after validation. System.gc only requests a collection; the JVM
            // may ignore it.
            getMemory();
            global::java.lang.System.gc();
        }
        /// <summary>
        /// Concatenates all text nodes of the document into one string and checks it against a
        /// fixed set of characters. It records a single xhtml_21 error on the first one found.
        /// </summary>
        [Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void condition_21(global::java.util.TreeMap localErrorHash)
        {
            global::javax.xml.xquery.XQResultSequence xQResultSequence = null;
            try
            {
                // //text() selects every text node, including whitespace-only ones. Attribute
                // values are not text nodes and are not examined.
                xQResultSequence = expr.executeQuery("declare variable $cdocs external; let $temp :=$cdocs//text() \nreturn $temp");
                // getSequenceAsString with null properties joins the items into one string, so a
                // character is found regardless of which element holds it.
                string sequenceAsString = xQResultSequence.getSequenceAsString(null);
                char[] prohibitedChars = new char[]
                {
            '€','‡','Ž','•','š','‚','ˆ','‘','–','›','ƒ','‰','’','—','œ','„','Š',
            '“','˜','ž','”','™','Ÿ'
                };
                // Checks the characters in array order. The break stops at the first match, so a
                // document containing several of them still gets one error.
                foreach (char c in prohibitedChars)
                {
                    string prohibitedChar = global::java.lang.Character.toString(c);
                    string documentText = sequenceAsString;
                    object obj = prohibitedChar;
                    global::java.lang.CharSequence charSequence = global::java.lang.CharSequence.Cast(obj);
                    if (global::java.lang.String.instancehelper_contains(documentText, charSequence))
                    {
                        global::java.lang.System.@out.println("prohibited char present");
                        // Unlike the per-element checks, the detail is a fixed message with no
                        // element name or line number.
                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_21", localErrorHash, "21.No special character should be present in document.");
                        break;
                    }
                }
                xQResultSequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
    }

}
