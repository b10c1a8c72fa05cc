// Stand-in for the Java XML APIs that 007 calls — org.w3c.dom, javax.xml.parsers,
// javax.xml.transform (+ .dom, .stream), javax.xml.stream, javax.xml.namespace and the SAX
// exceptions — over System.Xml. The DOM keeps what 007 relies on from the Java parser:
// whitespace text nodes are kept and named "#text", attributes are listed in name order, a
// parse failure is a SAXParseException with its line number. The transformer copies a DOM
// to a file (the identity transform) or runs an XSLT stylesheet with XslCompiledTransform,
// which implements XSLT 1.0: a stylesheet needing XSLT 2.0 fails with
// TransformerConfigurationException / TransformerException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace org.w3c.dom
{
    public interface Node
    {
        string getNodeName();
        string getNodeValue();
        string getLocalName();
        string getTextContent();
        Node getParentNode();
        Node getFirstChild();
        NodeList getChildNodes();
        bool hasChildNodes();
        NamedNodeMap getAttributes();
        bool hasAttributes();
        Node appendChild(Node newChild);
        void normalize();
    }

    public interface Element : Node
    {
    }

    public interface Attr : Node
    {
    }

    public interface Document : Node
    {
        Element getDocumentElement();
        NodeList getElementsByTagName(string tagname);
        Element createElement(string tagName);
        Node createTextNode(string data);
    }

    public interface NodeList
    {
        Node item(int index);
        int getLength();
    }

    public interface NamedNodeMap
    {
        Node item(int index);
        int getLength();
    }

    [Serializable]
    public class DOMException : java.lang.RuntimeException
    {
        /// <summary>
        /// Unlike the Java DOMException, this has no code field, and the kind of error appears only
        /// at the start of the message.
        /// </summary>
        public DOMException(string message) : base(message) { }
    }

    /// <summary>A DOM node over a System.Xml node.</summary>
    internal class DomNode : Node
    {
        internal readonly XmlNode node;
        protected DomNode(XmlNode node) { this.node = node; }

        internal static DomNode wrap(XmlNode node)
        {
            if (node == null) return null;
            if (node is XmlDocument) return new DomDocument((XmlDocument)node);
            if (node is XmlElement) return new DomElement(node);
            if (node is XmlAttribute) return new DomAttr(node);
            return new DomNode(node);
        }

        public string getNodeName()
        {
            switch (node.NodeType)
            {
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    return "#text";
                default:
                    return node.Name;
            }
        }

        public string getNodeValue() { return node.NodeType == XmlNodeType.Element || node.NodeType == XmlNodeType.Document ? null : node.Value; }
        /// <summary>
        /// System.Xml gives names such as #text as the local name of text and other non-element
        /// nodes, but the Java DOM returns null for every node that is not an element or attribute.
        /// </summary>
        public string getLocalName() { return node.LocalName; }
        public string getTextContent() { return node.NodeType == XmlNodeType.Document ? null : node.InnerText; }
        public Node getParentNode() { return wrap(node is XmlAttribute ? null : node.ParentNode); }
        public Node getFirstChild() { return getChildNodes().item(0); }
        public NodeList getChildNodes() { return new DomNodeList(node.ChildNodes); }

        /// <summary>What the Java DOM shows: not the XML declaration, nor whitespace outside the root element.</summary>
        internal static bool visible(XmlNode n)
        {
            if (n.NodeType == XmlNodeType.XmlDeclaration) return false;
            return !(n.ParentNode is XmlDocument && (n.NodeType == XmlNodeType.Whitespace || n.NodeType == XmlNodeType.SignificantWhitespace));
        }
        public bool hasChildNodes() { return node.HasChildNodes; }
        public NamedNodeMap getAttributes() { return node.Attributes == null ? null : new DomNamedNodeMap(node.Attributes); }
        public bool hasAttributes() { return node.Attributes != null && node.Attributes.Count > 0; }

        public Node appendChild(Node newChild)
        {
            DomNode child = newChild as DomNode;
            if (child == null) throw new DOMException("WRONG_DOCUMENT_ERR: A node is used in a different document than the one that created it.");
            try { node.AppendChild(child.node); }
            catch (ArgumentException e) { throw new DOMException(e.Message); }
            catch (InvalidOperationException e) { throw new DOMException(e.Message); }
            return newChild;
        }

        public void normalize() { node.Normalize(); }

        /// <summary>
        /// wrap makes a new object on each call, so two lookups of one node give different objects
        /// that are equal only by this method. In the Java DOM the same node object comes back, so
        /// == also holds.
        /// </summary>
        public override bool Equals(object o) { return o is DomNode && ((DomNode)o).node == node; }
        public override int GetHashCode() { return node.GetHashCode(); }
    }

    internal sealed class DomElement : DomNode, Element
    {
        internal DomElement(XmlNode node) : base(node) { }
    }

    internal sealed class DomAttr : DomNode, Attr
    {
        internal DomAttr(XmlNode node) : base(node) { }
    }

    internal sealed class DomDocument : DomNode, Document
    {
        private XmlDocument document { get { return (XmlDocument)node; } }
        internal DomDocument(XmlDocument document) : base(document) { }
        public Element getDocumentElement() { return (Element)wrap(document.DocumentElement); }
        public NodeList getElementsByTagName(string tagname) { return new DomNodeList(document.GetElementsByTagName(tagname)); }

        public Element createElement(string tagName)
        {
            try { return (Element)wrap(document.CreateElement(tagName)); }
            catch (XmlException e) { throw new DOMException("INVALID_CHARACTER_ERR: " + e.Message); }
        }

        public Node createTextNode(string data) { return wrap(document.CreateTextNode(data)); }
    }

    internal sealed class DomNodeList : NodeList
    {
        /// <summary>
        /// The nodes are copied when the list is built, so children added or removed later are not
        /// seen, unlike the live NodeList of the Java DOM.
        /// </summary>
        private readonly List<XmlNode> nodes = new List<XmlNode>();

        internal DomNodeList(XmlNodeList list)
        {
            foreach (XmlNode n in list) if (DomNode.visible(n)) nodes.Add(n);
        }

        public Node item(int index) { return index < 0 || index >= nodes.Count ? null : DomNode.wrap(nodes[index]); }
        public int getLength() { return nodes.Count; }
    }

    /// <summary>Attributes in name order, as the Java parser lists them.</summary>
    internal sealed class DomNamedNodeMap : NamedNodeMap
    {
        private readonly List<XmlNode> attributes = new List<XmlNode>();

        internal DomNamedNodeMap(XmlAttributeCollection collection)
        {
            foreach (XmlNode a in collection) attributes.Add(a);
            attributes.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
        }

        public Node item(int index) { return index < 0 || index >= attributes.Count ? null : DomNode.wrap(attributes[index]); }
        public int getLength() { return attributes.Count; }
    }
}

namespace org.xml.sax
{
    [Serializable]
    public class SAXException : java.lang.Exception
    {
        public SAXException(string message) : base(message) { }
    }

    [Serializable]
    public class SAXParseException : SAXException
    {
        private readonly int lineNumber, columnNumber;
        public SAXParseException(string message, int lineNumber, int columnNumber) : base(message) { this.lineNumber = lineNumber; this.columnNumber = columnNumber; }
        public int getLineNumber() { return lineNumber; }
        public int getColumnNumber() { return columnNumber; }
    }
}

namespace javax.xml.@namespace
{
    [Serializable]
    public class QName : java.lang.Object
    {
        private readonly string namespaceURI, localPart, prefix;
        public QName(string localPart) : this("", localPart, "") { }
        public QName(string namespaceURI, string localPart) : this(namespaceURI, localPart, "") { }

        public QName(string namespaceURI, string localPart, string prefix)
        {
            if (localPart == null || prefix == null) throw new java.lang.IllegalArgumentException("local part and prefix cannot be null");
            this.namespaceURI = namespaceURI ?? "";
            this.localPart = localPart;
            this.prefix = prefix;
        }

        public override bool equals(object o) { QName q = o as QName; return q != null && q.namespaceURI == namespaceURI && q.localPart == localPart; }
        public override int hashCode() { return java.lang.String.instancehelper_hashCode(namespaceURI) ^ java.lang.String.instancehelper_hashCode(localPart); }
        public override string toString() { return namespaceURI.Length == 0 ? localPart : "{" + namespaceURI + "}" + localPart; }
    }
}

namespace javax.xml.parsers
{
    [Serializable]
    public class ParserConfigurationException : java.lang.Exception
    {
        public ParserConfigurationException(string message) : base(message) { }
    }

    public class DocumentBuilderFactory
    {
        private bool externalGeneralEntities = true, externalParameterEntities = true;

        public static DocumentBuilderFactory newInstance() { return new DocumentBuilderFactory(); }

        public void setFeature(string name, bool value)
        {
            switch (name)
            {
                case "http://xml.org/sax/features/external-general-entities": externalGeneralEntities = value; break;
                case "http://xml.org/sax/features/external-parameter-entities": externalParameterEntities = value; break;
                // These three features are accepted and have no effect. With disallow-doctype-decl
                // set to true, the JDK parser rejects any DOCTYPE, while this builder still parses
                // it.
                case "http://apache.org/xml/features/disallow-doctype-decl":
                case "http://apache.org/xml/features/nonvalidating/load-external-dtd":
                case "http://javax.xml.XMLConstants/feature/secure-processing":
                    break;
                default: throw new ParserConfigurationException("Feature '" + name + "' is not recognized.");
            }
        }

        /// <summary>
        /// One flag covers both features, so external entities stay resolved until both are turned
        /// off, while the JDK parser handles general and parameter entities separately.
        /// </summary>
        public DocumentBuilder newDocumentBuilder() { return new DocumentBuilder(externalGeneralEntities || externalParameterEntities); }
    }

    public class DocumentBuilder
    {
        private readonly bool externalEntities;
        internal DocumentBuilder(bool externalEntities) { this.externalEntities = externalEntities; }

        public org.w3c.dom.Document newDocument() { return (org.w3c.dom.Document)org.w3c.dom.DomNode.wrap(new XmlDocument()); }

        public org.w3c.dom.Document parse(java.io.File f) { return parse(f.getPath()); }

        public org.w3c.dom.Document parse(string uri)
        {
            XmlDocument document = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Parse,
                XmlResolver = externalEntities ? new XmlUrlResolver() : null,
            };
            try
            {
                using (XmlReader reader = XmlReader.Create(uri, settings))
                {
                    document.Load(reader);
                }
            }
            catch (XmlException e)
            {
                java.lang.System.err.println("[Fatal Error] " + Path.GetFileName(uri) + ":" + e.LineNumber + ":" + e.LinePosition + ": " + e.Message);
                throw new org.xml.sax.SAXParseException(e.Message, e.LineNumber, e.LinePosition);
            }
            catch (FileNotFoundException) { throw new java.io.FileNotFoundException(uri + " (The system cannot find the file specified)"); }
            catch (DirectoryNotFoundException) { throw new java.io.FileNotFoundException(uri + " (The system cannot find the path specified)"); }
            catch (IOException e) { throw new java.io.IOException(e.Message, e); }
            return (org.w3c.dom.Document)org.w3c.dom.DomNode.wrap(document);
        }
    }
}

namespace javax.xml.stream
{
    [Serializable]
    public class XMLStreamException : java.lang.Exception
    {
        public XMLStreamException(string message) : base(message) { }
    }

    [Serializable]
    public class FactoryConfigurationError : java.lang.Error
    {
        public FactoryConfigurationError(string message) : base(message) { }
    }

    /// <summary>A pull reader over the stream (System.Xml.XmlReader).</summary>
    public class XMLStreamReader
    {
        /// <summary>
        /// None of the XMLStreamReader methods, such as next or getLocalName, are present; the
        /// object only holds the System.Xml reader.
        /// </summary>
        internal readonly XmlReader reader;
        internal XMLStreamReader(XmlReader reader) { this.reader = reader; }
    }

    public class XMLInputFactory
    {
        private bool supportExternalEntities = true;

        public static XMLInputFactory newInstance() { return new XMLInputFactory(); }

        public void setProperty(string name, object value)
        {
            // Only this property is known. The JDK factory also accepts the other standard
            // properties, such as javax.xml.stream.isNamespaceAware, where this stub throws
            // IllegalArgumentException.
            if (name == "javax.xml.stream.isSupportingExternalEntities") supportExternalEntities = value is java.lang.Boolean && ((java.lang.Boolean)value).booleanValue();
            else throw new java.lang.IllegalArgumentException("Property " + name + " is not supported");
        }

        public XMLStreamReader createXMLStreamReader(java.io.InputStream stream)
        {
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Parse,
                XmlResolver = supportExternalEntities ? new XmlUrlResolver() : null,
            };
            return new XMLStreamReader(XmlReader.Create(stream.asStream(), settings));
        }
    }
}

namespace javax.xml.transform
{
    public interface Source
    {
    }

    public interface Result
    {
    }

    [Serializable]
    public class TransformerException : java.lang.Exception
    {
        public TransformerException(string message) : base(message) { }
        public TransformerException(string message, Exception cause) : base(message, cause) { }
        public Exception getException() { return getCause(); }
    }

    [Serializable]
    public class TransformerConfigurationException : TransformerException
    {
        public TransformerConfigurationException(string message, Exception cause) : base(message, cause) { }
    }

    public class TransformerFactory
    {
        public static TransformerFactory newInstance() { return new TransformerFactory(); }

        /// <summary>The identity transform.</summary>
        public Transformer newTransformer() { return new Transformer(null); }

        public Transformer newTransformer(Source xslt)
        {
            XslCompiledTransform xsl = new XslCompiledTransform();
            try
            {
                // Only a StreamSource works as a stylesheet here. A DOMSource, which the JDK
                // factory accepts, fails the cast and is reported as
                // TransformerConfigurationException.
                using (XmlReader reader = ((stream.StreamSource)xslt).open())
                {
                    xsl.Load(reader, XsltSettings.Default, new XmlUrlResolver());
                }
            }
            catch (Exception e)
            {
                throw new TransformerConfigurationException(e.Message, ikvm.runtime.Util.mapException(e));
            }
            return new Transformer(xsl);
        }
    }

    public class Transformer
    {
        private readonly XslCompiledTransform xsl;
        internal Transformer(XslCompiledTransform xsl) { this.xsl = xsl; }

        public void transform(Source source, Result result)
        {
            stream.StreamResult output = (stream.StreamResult)result;
            try
            {
                using (Stream target = output.open())
                {
                    // The identity path takes only a DOMSource and the stylesheet path only a
                    // StreamSource. Any other pairing fails a cast and becomes
                    // TransformerException, while the JDK Transformer accepts both kinds on either
                    // path.
                    if (xsl == null)
                    {
                        XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
                        using (XmlWriter writer = XmlWriter.Create(target, settings))
                        {
                            ((dom.DOMSource)source).node.WriteTo(writer);
                        }
                    }
                    else
                    {
                        using (XmlReader reader = ((stream.StreamSource)source).open())
                        {
                            xsl.Transform(reader, null, target);
                        }
                    }
                }
            }
            catch (Exception e) when (!(e is java.lang.Error))
            {
                Exception mapped = ikvm.runtime.Util.mapException(e);
                throw new TransformerException(mapped.Message, mapped);
            }
        }
    }
}

namespace javax.xml.transform.dom
{
    public class DOMSource : Source
    {
        internal readonly XmlNode node;
        public DOMSource(org.w3c.dom.Node n) { node = ((org.w3c.dom.DomNode)n).node; }
    }
}

namespace javax.xml.transform.stream
{
    public class StreamSource : Source
    {
        private readonly java.io.File file;
        public StreamSource(java.io.File f) { file = f; }

        internal XmlReader open()
        {
            return XmlReader.Create(new Uri(file.getAbsolutePath()).AbsoluteUri, new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse });
        }
    }

    public class StreamResult : Result
    {
        private readonly java.io.File file;
        private readonly java.io.OutputStream output;
        public StreamResult(java.io.File f) { file = f; }
        public StreamResult(java.io.OutputStream outputStream) { output = outputStream; }

        internal Stream open()
        {
            return file != null ? new FileStream(file.getPath(), FileMode.Create, FileAccess.Write) : (Stream)new OutputStreamAdapter(output);
        }

        private sealed class OutputStreamAdapter : Stream
        {
            private readonly java.io.OutputStream output;
            public OutputStreamAdapter(java.io.OutputStream output) { this.output = output; }
            public override void Write(byte[] buffer, int offset, int count) { output.write(buffer, offset, count); }
            public override void Flush() { output.flush(); }
            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }
    }
}
