/*
 * Runs XQuery searches through Saxon's XQJ connection over XBRL documents and reports the source
 * line numbers of matching nodes. getConnection and runQuery both read the target document's root
 * element first and declare each of its attributes as a namespace prefix, so prefixed paths such
 * as xbrli:context resolve inside the queries. Every query is built as an XQuery string that opens
 * the file through fn:doc, and results are read item by item: a node gives its line number through
 * Saxon's NodeInfo, and an atomic value is printed or ends the search.
 */
namespace com.brarozo.xbrl.xquery {
    using System;
    using net.sf.saxon.xqj;
    using java.util;
    using java.io;
    using javax.xml.xquery;
    using net.sf.saxon.om;
    using net.sf.saxon.value;
    using ikvm.runtime;
    
    
    /// <summary>
    /// Holds one static connection helper and two search routines; the instance fields are only set
    /// by the constructor.
    /// </summary>
    public class SaxonQuery : java.lang.Object {
        
        internal File inputFile;
        
        internal string file1;
        
        internal string fileName;
        
        /// <summary>
        /// Returns a connection whose static context declares one prefix per attribute on the root
        /// element of filename; on any exception the trace is printed and the connection is
        /// returned as far as it was built, or null if getting it failed.
        /// </summary>
        public static SaxonXQConnection getConnection(string filename) {
            SaxonXQConnection con = null;
            try {
                con = ((SaxonXQConnection)(XQueryConnection.getConnection()));
                org.w3c.dom.Element root = com.brarozo.xbrl.validator.util.XMLReader.getReader(filename).getDocumentElement();
                XQStaticContext staticContext = con.getStaticContext();
                if (root.hasAttributes()) {
                    org.w3c.dom.NamedNodeMap nm = root.getAttributes();
                    for (int i = 0; i < nm.getLength(); i++) {
                        string name = nm.item(i).getNodeName();
                        string val = nm.item(i).getNodeValue();
                        // 58 is the code of ':', so the prefix is the text after the first colon:
                        // "xmlns:xbrli" declares "xbrli", while a name with no colon (indexOf
                        // gives -1, plus 1 is 0) keeps its whole name.
                        staticContext.declareNamespace(java.lang.String.instancehelper_substring(name, (java.lang.String.instancehelper_indexOf(name, 58) + 1)), val);
                    }
                }
                // Unprefixed element names in later queries resolve against the default element
                // namespace left by these calls, which is what lets a path such as /schema/element
                // match schema declarations.
                staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/linkbase");
                staticContext.setDefaultElementTypeNamespace("http://www.w3.org/2001/XMLSchema");
                con.setStaticContext(staticContext);
            }
            catch (java.lang.Exception x) {
                x.printStackTrace();
            }
            return con;
        }
        
        /// <summary>
        /// file1 carries its own enclosing double quotes so it can be spliced straight into an
        /// fn:doc("...") call.
        /// </summary>
        public SaxonQuery() {
            inputFile = new File("C:\\Users\\A\\Documents\\Jordan\\sollevel-20081231_lab.xml");
            file1 = "\"C:/Users/A/Documents/Jordan/users/jordan1000/Other/2008/Quarterly/2nd Quarte" +
                "rly/sollevel-20081231/sollevel-20081231_lab.xml\"";
        }
        
        /// <summary>
        /// Returns the line number of the first parent/child node in filename whose attr attribute
        /// equals value, or -1 when there is none, when the first item is atomic, or when any step
        /// throws.
        /// </summary>
        public static int getLinenumber(string filename, string parent, string child, string attr, string value) {
            try {
                SaxonXQConnection con = SaxonQuery.getConnection(filename);
                // For filename "a.xml", parent "xbrli:xbrl" and child "xbrli:context" this gives:
                // for $x in fn:doc("a.xml")/xbrli:xbrl/xbrli:context  return $x.
                string queryString = new java.lang.StringBuilder().append("for $x in fn:doc(\"").append(filename).append("\"").append(")").append("/").append(parent).append("/").append(child).append(" ").append(" return $x").toString();
                // query.xq is read from the working directory; if it is missing or fails to
                // compile, the exception is caught below and the method returns -1.
                FileInputStream exprIn = new java.io.FileInputStream("query.xq");
                SaxonXQPreparedExpression query1 = ((SaxonXQPreparedExpression)(con.prepareExpression(((InputStream)(exprIn)))));
                SaxonXQPreparedExpression query = ((SaxonXQPreparedExpression)(con.prepareExpression(queryString)));
                XQResultSequence rsq = query.executeQuery();
                ArrayList al = new ArrayList();
                while (rsq.next()) {
                    SaxonXQItem it = ((SaxonXQItem)(rsq.getItem()));
                    com.brarozo.xbrl.validator.dao.Context cont = new com.brarozo.xbrl.validator.dao.Context();
                    // If a node lacks attr, getNamedItem returns null and the call on it throws;
                    // the general catch then ends the search with -1.
                    if (((it.getSaxonItem() is NodeInfo) && java.lang.String.instancehelper_equals(it.getNode().getAttributes().getNamedItem(attr).getNodeValue(), value))) {
                        NodeInfo n = ((NodeInfo)(it.getSaxonItem()));
                        cont.setLinenumber(n.getLineNumber());
                        // The id attribute is read the same way, so a matching node without an id
                        // also ends in the catch and -1.
                        cont.setId(it.getNode().getAttributes().getNamedItem("id").getNodeValue());
                        java.lang.System.@out.println(new java.lang.StringBuilder("Node line number").append(n.getLineNumber()).append("===").append(it.getNode().getAttributes().getNamedItem("id").getNodeValue()).toString());
                        return n.getLineNumber();
                    }
                    if ((it.getSaxonItem() is AtomicValue)) {
                        java.lang.System.@out.println(new java.lang.StringBuilder("is atomic value_&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&").append(it.getAtomicValue()).toString());
                        return -1;
                    }
                }
                con.close();
            }
            catch (XQException x) {
                x.printStackTrace();
                java.lang.System.@out.println(x.getStackTrace());
            }
            catch (java.lang.Exception x) {
                x.printStackTrace();
            }
            // Reached when no item matched or an exception was caught.
            return -1;
        }
        
        /// <summary>
        /// Prints line numbers of context dimension members that are compared against dimension
        /// defaults, then of facts whose schema declaration is a domain item; results go only to
        /// standard output.
        /// </summary>
        public virtual void runQuery(string filename) {
            try {
                SaxonXQConnection con = ((SaxonXQConnection)(XQueryConnection.getConnection()));
                org.w3c.dom.Element root = com.brarozo.xbrl.validator.util.XMLReader.getReader(filename).getDocumentElement();
                XQStaticContext staticContext = con.getStaticContext();
                if (root.hasAttributes()) {
                    org.w3c.dom.NamedNodeMap nm = root.getAttributes();
                    for (int i = 0; i < nm.getLength(); i++) {
                        string name = nm.item(i).getNodeName();
                        string val = nm.item(i).getNodeValue();
                        staticContext.declareNamespace(java.lang.String.instancehelper_substring(name, (java.lang.String.instancehelper_indexOf(name, 58) + 1)), val);
                    }
                }
                staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/linkbase");
                staticContext.setDefaultElementTypeNamespace("http://www.w3.org/2001/XMLSchema");
                // The functx prefix is declared on top of the prefixes taken from the root
                // element.
                staticContext.declareNamespace("functx", "http://www.functx.com");
                con.setStaticContext(staticContext);
                // Both the definition linkbase and the schema are fixed paths, used whatever
                // filename is passed.
                string linkbase = "D:/sollevel-20081231/sollevel-20081231_def.xml";
                string xsdbase = "D:/sollevel-20081231/sollevel-20081231.xsd";
                // Selects each explicitMember whose dimension, with ':' turned into '_', ends the
                // href of a loc whose label is the from of a dimension-default arc;
                // "us-gaap:FooAxis" must match an href ending "#us-gaap_FooAxis". One $x is
                // returned per matching loc and arc pair, so a member can appear more than once.
                string queryString = new java.lang.StringBuilder().append("for $x in fn:doc(\"").append(filename).append("\"").append(")").append("/xbrli:xbrl/xbrli:context/xbrli:entity/xbrli:segment" +
                        "/xbrldi:explicitMember ").append(" for $d in fn:doc(").append("\"").append(linkbase).append("\"").append(")").append("/link:linkbase/link:definitionLink/link:loc").append(" for $c in fn:doc(").append("\"").append(linkbase).append("\"").append(")").append("/link:linkbase/link:definitionLink/link:definitionArc[@xlink:ar" +
                        "crole=\'http://xbrl.org/int/dim/arcrole/dimension-default\']").append(" where ($d/@xlink:label = $c/@xlink:from and fn:ends-with($d/@xlink:href,concat(\"#\",fn" +
                        ":replace($x/@dimension,\':\',\'_\'))))").append(" return $x").toString();
                // Selects every explicitMember with no filter, giving the outer list compared
                // against the defaulted members above.
                string queryString1 = new java.lang.StringBuilder().append("for $x in fn:doc(\"").append(filename).append("\"").append(")").append("/xbrli:xbrl/xbrli:context/xbrli:entity/xbrli:segment" +
                        "/xbrldi:explicitMember ").append(" return $x").toString();
                // mm returns the xbrl root so its children can be walked; xsd returns the schema's
                // element declarations.
                string mm = new java.lang.StringBuilder().append("for $x in fn:doc(\"").append(filename).append("\"").append(")").append("/xbrli:xbrl ").append(" return $x").toString();
                string xsd = new java.lang.StringBuilder().append("for $x in fn:doc(\"").append(xsdbase).append("\"").append(")").append("/schema/element ").append(" return $x").toString();
                FileInputStream exprIn = new java.io.FileInputStream("query.xq");
                SaxonXQPreparedExpression query1 = ((SaxonXQPreparedExpression)(con.prepareExpression(((InputStream)(exprIn)))));
                SaxonXQPreparedExpression query = ((SaxonXQPreparedExpression)(con.prepareExpression(queryString)));
                SaxonXQPreparedExpression query2 = ((SaxonXQPreparedExpression)(con.prepareExpression(queryString1)));
                XQResultSequence rsq = query.executeQuery();
                XQResultSequence rsq1 = query2.executeQuery();
                // For each member, val is set to 1 once any item read from rsq has a trimmed
                // dimension different from that member's.
                while (rsq1.next()) {
                    SaxonXQItem it1 = ((SaxonXQItem)(rsq1.getItem()));
                    int val = 0;
                    while (rsq.next()) {
                        SaxonXQItem it2 = ((SaxonXQItem)(rsq.getItem()));
                        if (!java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(it1.getNode().getAttributes().getNamedItem("dimension").getNodeValue()), java.lang.String.instancehelper_trim(it2.getNode().getAttributes().getNamedItem("dimension").getNodeValue()))) {
                            val = 1;
                        }
                    }
                    // Flagged members that are nodes print their line number and dimension; atomic
                    // items print their value instead.
                    if (val != 0) {
                        if ((it1.getSaxonItem() is NodeInfo)) {
                            NodeInfo n = ((NodeInfo)(it1.getSaxonItem()));
                            java.lang.System.@out.println(new java.lang.StringBuilder("Node line number").append(n.getLineNumber()).append("===").append(it1.getNode().getAttributes().getNamedItem("dimension").getNodeValue()).toString());
                        }
                        else {
                            if ((it1.getSaxonItem() is AtomicValue)) {
                                java.lang.System.@out.println(new java.lang.StringBuilder("is atomic value_&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&").append(it1.getAtomicValue()).toString());
                            }
                        }
                    }
                }
                // The second phase reuses query and query2 for the root-element and
                // schema-declaration queries.
                query = ((SaxonXQPreparedExpression)(con.prepareExpression(mm)));
                query2 = ((SaxonXQPreparedExpression)(con.prepareExpression(xsd)));
                rsq = query.executeQuery();
                while (rsq.next()) {
                    SaxonXQItem it1 = ((SaxonXQItem)(rsq.getItem()));
                    org.w3c.dom.NodeList nl = it1.getNode().getChildNodes();
                    for (int j = 0; j < nl.getLength(); j++) {
                        if (nl.item(j).hasAttributes()) {
                            // The test is a substring match, so any child whose name contains
                            // schemaRef, context, unit or xbrl is skipped, e.g. xbrli:unit, along
                            // with children that have no attributes.
                            if (!(java.lang.String.instancehelper_contains(nl.item(j).getNodeName(), java.lang.CharSequence.Cast("schemaRef")) || (java.lang.String.instancehelper_contains(nl.item(j).getNodeName(), java.lang.CharSequence.Cast("context")) || (java.lang.String.instancehelper_contains(nl.item(j).getNodeName(), java.lang.CharSequence.Cast("unit")) || (java.lang.String.instancehelper_contains(nl.item(j).getNodeName(), java.lang.CharSequence.Cast("xbrl")) || java.lang.String.instancehelper_equals(nl.item(j).getNodeName(), "#text")))))) {
                                string wholeid = nl.item(j).getNodeName();
                                // A fact name such as "us-gaap:Foo" becomes "us-gaap_Foo", the
                                // form compared with the id of schema element declarations.
                                wholeid = java.lang.String.instancehelper_replace(wholeid, ':', '_');
                                // The schema query is run again for each fact because a result
                                // sequence is read forward once and cannot be rewound.
                                rsq1 = query2.executeQuery();
                                while (rsq1.next()) {
                                    SaxonXQItem it2 = ((SaxonXQItem)(rsq1.getItem()));
                                    // A schema element missing id or substitutionGroup makes
                                    // getNamedItem return null and throw, which ends the whole
                                    // method in the catch below.
                                    if (java.lang.String.instancehelper_equals(wholeid, it2.getNode().getAttributes().getNamedItem("id").getNodeValue()) && java.lang.String.instancehelper_contains(it2.getNode().getAttributes().getNamedItem("substitutionGroup").getNodeValue(), java.lang.CharSequence.Cast("domainItemType"))) {
                                        // The fact name is inserted in double quotes, so the last
                                        // path step is a string literal; items that come back as
                                        // atomic values take the AtomicValue branch below.
                                        string queryString2 = new java.lang.StringBuilder().append("for $x in fn:doc(\"").append(filename).append("\"").append(")").append("/xbrli:xbrl/ ").append("\"").append(nl.item(j).getNodeName()).append("\"").append(" return $x").toString();
                                        SaxonXQPreparedExpression query3 = ((SaxonXQPreparedExpression)(con.prepareExpression(queryString2)));
                                        XQResultSequence rsq2 = query3.executeQuery();
                                        while (rsq2.next()) {
                                            SaxonXQItem it3 = ((SaxonXQItem)(rsq2.getItem()));
                                            if ((it3.getSaxonItem() is NodeInfo)) {
                                                NodeInfo n = ((NodeInfo)(it3.getSaxonItem()));
                                                java.lang.System.@out.println(new java.lang.StringBuilder("Node line number").append(n.getLineNumber()).append("===").append(it3.getNode().getAttributes().getNamedItem("id").getNodeValue()).toString());
                                            }
                                            else {
                                                if ((it3.getSaxonItem() is AtomicValue)) {
                                                    // For atomic items the line number comes from the
                                                    // location of the item's stream reader rather than
                                                    // from a node.
                                                    java.lang.System.@out.println(new java.lang.StringBuilder("Node line number").append(it3.getItemAsStream().getLocation().getLineNumber()).append("===").append(it3.getAtomicValue()).toString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                con.close();
            }
            catch (XQException x) {
                x.printStackTrace();
                java.lang.System.@out.println(x.getStackTrace());
            }
            catch (java.lang.Exception x) {
                x.printStackTrace();
            }
        }
        
        public static void main(string[] args) {
        }
    }
}
