// Stand-in for Saxon's DOM view of its nodes (net.sf.saxon.dom) that the validator (007) reads through
// SaxonXQItem.getNode(): org.w3c.dom nodes over the System.Xml nodes of a parsed document, read-only.
// 007's own src/net/sf/saxon/dom/ElementOverNodeInfo.cs needs Saxon's engine and stays out of the build.
using System.Collections.Generic;
using System.Xml;
using org.w3c.dom;

namespace net.sf.saxon.dom
{
	public class NodeOverNodeInfo : Node
	{
		protected readonly XmlNode node;

		protected NodeOverNodeInfo(XmlNode node)
		{
			this.node = node;
		}

		public static NodeOverNodeInfo wrap(XmlNode node)
		{
			if (node == null) return null;
			return node is XmlElement ? new ElementOverNodeInfo(node) : new NodeOverNodeInfo(node);
		}

		public virtual string getNodeName()
		{
			return node.Name;
		}

		public virtual string getNodeValue()
		{
			return node is XmlElement || node is XmlDocument ? null : node.Value;
		}

		public virtual string getLocalName()
		{
			return node.LocalName;
		}

		public virtual string getTextContent()
		{
			return node is XmlDocument ? null : node.InnerText;
		}

		public virtual Node getParentNode()
		{
			return wrap(node is XmlAttribute ? null : node.ParentNode);
		}

		public virtual Node getFirstChild()
		{
			return wrap(node.FirstChild);
		}

		public virtual NodeList getChildNodes()
		{
			var children = new List<XmlNode>();
			foreach (XmlNode child in node.ChildNodes) children.Add(child);
			return new Nodes(children);
		}

		public virtual bool hasChildNodes()
		{
			return node.HasChildNodes;
		}

		/// <summary>The attributes in document order, namespace declarations included.</summary>
		public virtual NamedNodeMap getAttributes()
		{
			if (node.Attributes == null) return null;
			var attributes = new List<XmlNode>();
			foreach (XmlNode a in node.Attributes) attributes.Add(a);
			return new Nodes(attributes);
		}

		public virtual bool hasAttributes()
		{
			return node.Attributes != null && node.Attributes.Count > 0;
		}

		public virtual Node appendChild(Node newChild)
		{
			throw new DOMException("NO_MODIFICATION_ALLOWED_ERR: the tree of a query result is read-only");
		}

		public virtual void normalize()
		{
		}

		public override bool Equals(object obj)
		{
			return obj is NodeOverNodeInfo other && other.node == node;
		}

		public override int GetHashCode()
		{
			return node.GetHashCode();
		}

		private sealed class Nodes : NodeList, NamedNodeMap
		{
			private readonly List<XmlNode> nodes;

			internal Nodes(List<XmlNode> nodes)
			{
				this.nodes = nodes;
			}

			public Node item(int index)
			{
				return index < 0 || index >= nodes.Count ? null : wrap(nodes[index]);
			}

			public int getLength()
			{
				return nodes.Count;
			}
		}
	}

	public class ElementOverNodeInfo : NodeOverNodeInfo, Element
	{
		internal ElementOverNodeInfo(XmlNode node) : base(node)
		{
		}

		/// <summary>The value of the attribute with this lexical name, "" when there is none.</summary>
		public virtual string getAttribute(string name)
		{
			return ((XmlElement)node).GetAttribute(name);
		}
	}
}
