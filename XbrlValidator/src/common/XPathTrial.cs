/*
 * Finds source line numbers of XML elements with Saxon. getLinenumber builds a line-numbered tree
 * through the XPathEvaluator API and prints the names and lines of matching nodes. trial uses the
 * s9api Processor: it declares namespaces from the root element's attributes, searches beneath a
 * grandparent/parent path for an element id, and returns that element's line, with -1 meaning no
 * result. getChild serves trial, and xqueryTrial only prepares an XQuery compiler and a document
 * builder.
 */
using ikvm.extensions;
using net.sf.saxon;
using net.sf.saxon.@event;
using net.sf.saxon.s9api;
using net.sf.saxon.xpath;
using NodeInfo = net.sf.saxon.om.NodeInfo;
using XMLReader = com.brarozo.xbrl.validator.util.XMLReader;

namespace com.brarozo.xbrl.validator.common
{
    public class XPathTrial
    {
        public static int getLinenumber()
        {
            try
            {
                Configuration config = new Configuration();
                // Line numbering has to be enabled on the configuration before Builder.build runs,
                // or the built nodes carry no line to report.
                config.setLineNumbering(true);

                XPathEvaluator xpe = new XPathEvaluator(config);
                NodeInfo doc = Builder.build(new javax.xml.transform.stream.StreamSource(new java.io.File("D:/XBRL/tgi-20090331/tgi-20090331.xml")),
                        (Stripper)null, config);
                xpe.setSource(doc);
                java.util.List results1 = xpe.evaluate("/xbrl");
                for (int i = 0; i < results1.size(); i++)
                {
                    NodeInfo node = (NodeInfo)results1.get(i);
                    xpe.setContextNode(node);
                    java.lang.System.@out.println("Element " + node.getDisplayName() + " at line " + node.getLineNumber());
                    // An expression that starts with a slash is evaluated from the document root,
                    // so the context node set just above does not narrow what it selects.
                    java.util.List results2 = xpe.evaluate("/context");
                    for (int j = 0; j < results2.size(); j++)
                    {
                        NodeInfo node2 = (NodeInfo)results2.get(j);
                        java.lang.System.@out.println("Element " + node2.getDisplayName() + " at line " + node2.getLineNumber());
                    }
                }
            }
            catch (System.Exception e1)
            {
                e1.printStackTrace();
            }
            // Output goes only to the console: the method returns -1 whether or not any node
            // matched.
            return -1;
        }

        /// <summary>
        /// Walks the attribute axis of node, filtered by axisName, and returns the first attribute
        /// whose string value equals id, or null if none does; trial passes the QName id, so the
        /// match is an attribute named id.
        /// </summary>
        private static XdmNode getChild(XdmNode node, QName axisName, string id)
        {
            XdmSequenceIterator ichild = node.axisIterator(Axis.CHILD, axisName);
            QName id_name = new QName("", "id");
            XdmSequenceIterator iid = node.axisIterator(Axis.ATTRIBUTE, axisName);

            while (iid.hasNext())
            {
                XdmNode x = (XdmNode)iid.next();
                if (x.getStringValue().Equals(id))
                {
                    return x;
                }
            }
            return null;
        }

        public static void main(string[] args)
        {
            getLinenumber();
        }

        /// <summary>
        /// Returns the line of the first selected element that has an id attribute equal to
        /// elementid, or -1 when none matches or any step throws.
        /// </summary>
        public static int trial(string filename, string elementid, string parent, string grandparent)
        {
            try
            {
                Processor processor = new Processor(false);
                XPathCompiler xpathCompiler = processor.newXPathCompiler();

                org.w3c.dom.Document document = XMLReader.getReader(filename);
                org.w3c.dom.Element element = document.getDocumentElement();
                if (element.hasAttributes())
                {
                    org.w3c.dom.NamedNodeMap s = element.getAttributes();
                    for (int i = 0; i < s.getLength(); i++)
                    {
                        string nameSpaceItemName = s.item(i).getNodeName();
                        string nameSpaceItemValue = s.item(i).getNodeValue();
                        // The prefix is the text after the first colon, so xmlns:xbrli declares
                        // prefix xbrli; a plain xmlns has no colon, IndexOf gives -1, and the
                        // whole name is kept.
                        xpathCompiler.declareNamespace(nameSpaceItemName.Substring(nameSpaceItemName.IndexOf(':') + 1), nameSpaceItemValue);
                    }
                }

                DocumentBuilder builder = processor.newDocumentBuilder();
                builder.setLineNumbering(true); //set linenumber
                // Line numbers are needed for getLineNumber later; stripping ALL drops
                // whitespace-only text nodes from the tree.
                builder.setWhitespaceStrippingPolicy(WhitespaceStrippingPolicy.ALL);

                XdmNode doc = builder.build(new java.io.File(filename));

                // For example, grandparent xbrli:xbrl and parent xbrli:context give
                // //xbrli:xbrl//xbrli:context, which matches a context at any depth below an xbrl
                // element; any prefixes used must have been declared from the root attributes.
                XPathSelector selector = xpathCompiler.compile("//" + grandparent + "//" + parent).load();
                selector.setContextItem(doc);

                QName id = new QName("", "id");
                java.util.Iterator items = selector.iterator();
                while (items.hasNext())
                {
                    XdmItem item = (XdmItem)items.next();
                    try
                    {
                        // When getChild finds nothing, it returns null and getLineNumber then
                        // throws; the empty catch moves on to the next selected item.
                        XdmNode childnode = getChild((XdmNode)item, id, elementid);
                        int linenumber = childnode.getLineNumber();
                        return linenumber;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Reached when no item had a matching id or when an earlier step threw.
            return -1;
        }

        public virtual void xqueryTrial()
        {
            Processor processor = new Processor(false);

            XQueryCompiler xqueryCompiler = processor.newXQueryCompiler();
            xqueryCompiler.declareNamespace("saxon", "http://saxon.sf.net/");
            xqueryCompiler.declareNamespace("xbrli", "http://www.xbrl.org/2003/instance");
            xqueryCompiler.declareNamespace("bvf", "http://www.filer.example/2008-12-31");
            xqueryCompiler.declareNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            xqueryCompiler.declareNamespace("xlink", "http://www.w3.org/1999/xlink");
            // Binding the empty prefix makes unprefixed element names in queries resolve to the
            // linkbase namespace.
            xqueryCompiler.declareNamespace("", "http://www.xbrl.org/2003/linkbase");

            DocumentBuilder builder = processor.newDocumentBuilder();
            builder.setLineNumbering(true); //set linenumber
            builder.setWhitespaceStrippingPolicy(WhitespaceStrippingPolicy.ALL);
            try
            {
                XdmNode doc = builder.build(new java.io.File("D:/bvf-20081231/bvf-20081231.xml"));
                XQueryExecutable xqe = xqueryCompiler.compile("for  ");
            }
            catch (SaxonApiException e)
            {
                // Failures in both building the document and compiling the query arrive here as
                // SaxonApiException and are only printed.
                e.printStackTrace();
            }
        }
    }
}
