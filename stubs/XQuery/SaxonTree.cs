// Stand-in for the Saxon tree model (net.sf.saxon.om, .pattern, .trans, net.sf.saxon.Axis) that the
// validator (007) reads query results through: a NodeInfo over a System.Xml node, with the line number
// of each element kept from the parse. Written from 007's callers; no Saxon code is used.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace net.sf.saxon.om
{
	/// <summary>A query result: a node (NodeInfo) or an atomic value.</summary>
	public interface Item
	{
		string getStringValue();
	}

	/// <summary>An atomic value returned by a query that yields no nodes (a boolean, number or string).</summary>
	public class AtomicItem : Item
	{
		private readonly string value;

		public AtomicItem(object value)
		{
			this.value = value is bool b ? (b ? "true" : "false") : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public string getStringValue()
		{
			return value;
		}
	}

	/// <summary>The axes 007 walks, under the numbers its callers pass to iterateAxis.</summary>
	public static class Axis
	{
		public const byte ATTRIBUTE = 2;
		public const byte CHILD = 3;
		public const byte DESCENDANT = 4;
		public const byte NAMESPACE = 8;
	}

	/// <summary>A document node, element, attribute, text, comment or namespace node.</summary>
	public class NodeInfo : Item
	{
		private readonly XmlNode node;
		// for a namespace node: its prefix, its URI and the element it is in scope on
		private readonly string nsPrefix;
		private readonly string nsUri;
		private readonly XmlElement nsOwner;

		public NodeInfo(XmlNode node)
		{
			this.node = node;
		}

		private NodeInfo(string prefix, string uri, XmlElement owner)
		{
			nsPrefix = prefix;
			nsUri = uri;
			nsOwner = owner;
		}

		/// <summary>The System.Xml node this stands for (null for a namespace node).</summary>
		public XmlNode getXmlNode()
		{
			return node;
		}

		private bool isNamespace => node == null;

		/// <summary>Lexical name (prefix:local) of an element or attribute, the prefix of a namespace node, else "".</summary>
		public virtual string getDisplayName()
		{
			if (isNamespace) return nsPrefix;
			switch (node.NodeType)
			{
				case XmlNodeType.Element:
				case XmlNodeType.Attribute:
				case XmlNodeType.ProcessingInstruction:
					return node.Name;
				default:
					return "";
			}
		}

		public virtual string getLocalPart()
		{
			return isNamespace ? nsPrefix : getDisplayName() == "" ? "" : node.LocalName;
		}

		public virtual string getPrefix()
		{
			return isNamespace ? "" : node.Prefix ?? "";
		}

		public virtual string getStringValue()
		{
			if (isNamespace) return nsUri;
			return node.NodeType == XmlNodeType.Attribute ? node.Value : node.InnerText;
		}

		/// <summary>The line of the element's start tag; other nodes give the line of their element, -1 if none.</summary>
		public virtual int getLineNumber()
		{
			XmlNode n = isNamespace ? nsOwner : node;
			if (n is XmlAttribute a) n = a.OwnerElement;
			while (n != null && !(n is LineElement)) n = n.ParentNode;
			return n is LineElement e ? e.LineNumber : -1;
		}

		public virtual bool hasChildNodes()
		{
			return !isNamespace && node.NodeType != XmlNodeType.Attribute && node.HasChildNodes;
		}

		public virtual AxisIterator iterateAxis(byte axis)
		{
			return iterateAxis(axis, null);
		}

		public virtual AxisIterator iterateAxis(byte axis, global::net.sf.saxon.pattern.NodeTest test)
		{
			var found = new List<NodeInfo>();
			if (!isNamespace)
			{
				switch (axis)
				{
					case Axis.ATTRIBUTE:
						if (node.Attributes != null)
							foreach (XmlAttribute a in node.Attributes)
								if (a.NamespaceURI != "http://www.w3.org/2000/xmlns/") found.Add(new NodeInfo(a));
						break;
					case Axis.CHILD:
						foreach (XmlNode c in node.ChildNodes)
							if (!(c is XmlDeclaration) && !(c is XmlDocumentType)) found.Add(new NodeInfo(c));
						break;
					case Axis.DESCENDANT:
						addDescendants(node, found);
						break;
					case Axis.NAMESPACE:
						addNamespaces(found);
						break;
				}
			}
			if (test != null) found.RemoveAll(n => !test.matches(n));
			return new AxisIterator(found);
		}

		private static void addDescendants(XmlNode n, List<NodeInfo> found)
		{
			foreach (XmlNode c in n.ChildNodes)
			{
				if (c is XmlDeclaration || c is XmlDocumentType) continue;
				found.Add(new NodeInfo(c));
				addDescendants(c, found);
			}
		}

		/// <summary>The namespaces in scope on an element: its own declarations and its ancestors', and xml.</summary>
		private void addNamespaces(List<NodeInfo> found)
		{
			XmlElement element = node as XmlElement;
			if (element == null) return;
			var seen = new HashSet<string>();
			for (XmlNode n = element; n is XmlElement e; n = n.ParentNode)
			{
				foreach (XmlAttribute a in e.Attributes)
				{
					if (a.NamespaceURI != "http://www.w3.org/2000/xmlns/") continue;
					string prefix = a.Prefix == "xmlns" ? a.LocalName : "";
					if (seen.Add(prefix) && a.Value != "") found.Add(new NodeInfo(prefix, a.Value, element));
				}
			}
			found.Add(new NodeInfo("xml", "http://www.w3.org/XML/1998/namespace", element));
		}

		public override bool Equals(object obj)
		{
			return obj is NodeInfo other && (isNamespace ? other.isNamespace && nsPrefix == other.nsPrefix && nsOwner == other.nsOwner : node == other.node);
		}

		public override int GetHashCode()
		{
			return isNamespace ? nsPrefix.GetHashCode() ^ nsOwner.GetHashCode() : node.GetHashCode();
		}

		public virtual int hashCode()
		{
			return GetHashCode();
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		public override string ToString()
		{
			return getDisplayName();
		}

		/// <summary>Parses a document keeping each element's line number. DTDs are ignored and nothing is fetched.</summary>
		public static NodeInfo parse(TextReader text, string baseUri)
		{
			var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
			using (XmlReader reader = XmlReader.Create(text, settings, baseUri))
			{
				var doc = new LineDocument(reader);
				doc.Load(reader);
				return new NodeInfo(doc);
			}
		}

		private class LineDocument : XmlDocument
		{
			private readonly IXmlLineInfo lineInfo;

			public LineDocument(XmlReader reader)
			{
				lineInfo = reader as IXmlLineInfo;
			}

			public override XmlElement CreateElement(string prefix, string localName, string namespaceURI)
			{
				return new LineElement(prefix, localName, namespaceURI, this, lineInfo?.LineNumber ?? -1);
			}
		}

		private class LineElement : XmlElement
		{
			public readonly int LineNumber;

			public LineElement(string prefix, string localName, string namespaceURI, XmlDocument doc, int line)
				: base(prefix, localName, namespaceURI, doc)
			{
				LineNumber = line;
			}
		}
	}

	/// <summary>Walks the nodes of one axis: moveNext/current, or next until null.</summary>
	public class AxisIterator
	{
		private readonly List<NodeInfo> nodes;
		private int position = -1;

		public AxisIterator(List<NodeInfo> nodes)
		{
			this.nodes = nodes;
		}

		public virtual bool moveNext()
		{
			if (position < nodes.Count) position++;
			return position < nodes.Count;
		}

		public virtual Item current()
		{
			return position >= 0 && position < nodes.Count ? nodes[position] : null;
		}

		public virtual Item next()
		{
			return moveNext() ? current() : null;
		}

		public virtual void close()
		{
			position = nodes.Count;
		}
	}
}

namespace net.sf.saxon
{
	public static class Axis
	{
		public const byte ATTRIBUTE = global::net.sf.saxon.om.Axis.ATTRIBUTE;
		public const byte CHILD = global::net.sf.saxon.om.Axis.CHILD;
	}
}

namespace net.sf.saxon.pattern
{
	public abstract class NodeTest
	{
		public abstract bool matches(global::net.sf.saxon.om.NodeInfo node);
	}

	public class NodeKindTest : NodeTest
	{
		public static readonly NodeKindTest ELEMENT = new NodeKindTest(System.Xml.XmlNodeType.Element);

		private readonly System.Xml.XmlNodeType kind;

		private NodeKindTest(System.Xml.XmlNodeType kind)
		{
			this.kind = kind;
		}

		public override bool matches(global::net.sf.saxon.om.NodeInfo node)
		{
			return node.getXmlNode() != null && node.getXmlNode().NodeType == kind;
		}
	}
}

namespace net.sf.saxon.trans
{
	[System.Serializable]
	public class XPathException : global::javax.xml.transform.TransformerException
	{
		public XPathException(string message) : base(message)
		{
		}
	}
}
