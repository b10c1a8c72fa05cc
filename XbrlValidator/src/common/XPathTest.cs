/*
 * Runs a small console check of the JAXP XPath API against one fixed XML file. main builds an
 * instance, whose constructor prepares an XPath object from the default factory, then calls test,
 * which prints the string result of one expression and the name and first-child value of each node
 * matched by a second. Any exception from the run is caught in main, which prints its stack trace.
 */
using ikvm.extensions;
using java.io;
using javax.xml.xpath;
using org.w3c.dom;
using org.xml.sax;

namespace com.brarozo.xbrl.validator.common
{
    public class XPathTest
    {
        private XPathFactory factory = null;
        private XPath xPath = null;
        private InputSource inputSource = null;
        private const string fileName = "D:\\tyc-20090327_Taxonomy\\abc.xml";

        public XPathTest()
        {
            factory = XPathFactory.newInstance();
            xPath = factory.newXPath();
        }

        private void test()
        {
            java.lang.System.@out.println("START > > > > > >");
            inputSource = new InputSource(new FileInputStream(new File(fileName)));
            java.lang.System.@out.println("Version: " + xPath.evaluate("domain", inputSource));
            // The first evaluate reads the stream to its end, so a fresh InputSource over a newly
            // opened stream is needed before the second expression can parse the file again.
            inputSource = new InputSource(new FileInputStream(new File(fileName)));
            string expression = "/context";
            NodeList nodes = (NodeList)xPath.evaluate(expression, inputSource, XPathConstants.NODESET);
            for (int i = 0; i < nodes.getLength(); i++)
            {
                Node node = nodes.item(i);
                java.lang.System.@out.println("Node Name: " + node.getNodeName());
                java.lang.System.@out.println("Node Value: " + node.getChildNodes().item(0).getNodeValue());
            }
            java.lang.System.@out.println("END < < < < < <");
        }

        public static void main(string[] argv)
        {
            XPathTest test = new XPathTest();
            try
            {
                test.test();
            }
            catch (System.Exception e)
            {
                e.printStackTrace();
            }
        }
    }
}
