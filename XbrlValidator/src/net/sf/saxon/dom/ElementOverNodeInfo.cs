/*
 * Presents a Saxon NodeInfo, held in the inherited node field, as a W3C DOM Element. Lookups by
 * plain name walk axis 2 of that node and compare each item's display name, prefix included, with
 * the requested string, stopping at the first match. Namespace-aware lookups instead go through
 * Navigator.getAttributeValue or the name pool's fingerprint. Every setter and remover hands off
 * to the inherited disallowUpdate, and attribute nodes are returned through the inherited wrap.
 */
using System;
namespace net.sf.saxon.dom
{
	[global::IKVM.Attributes.Implements(new string[] { "org.w3c.dom.Element" })]
	public class ElementOverNodeInfo : NodeOverNodeInfo, global::org.w3c.dom.Element, global::org.w3c.dom.Node
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			21, 141, 108, 102, 134, 113, 103, 108,
			130
		})]
		public virtual string getAttribute(string name)
		{
			// A new iterator walks the axis on every call, so the cost grows with the number of
			// items on it.
			global::net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis(2);
			while (true)
			{
				net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)axisIterator.next();
				if (nodeInfo == null)
				{
					// A missing name gives an empty string rather than null, which is what the
					// validators' empty-id tests depend on.
					return "";
				}
				// The comparison is exact and case-sensitive on the display name, so asking for
				// "type" does not match an item shown as "xlink:type".
				if (global::java.lang.String.instancehelper_equals(nodeInfo.getDisplayName(), name))
				{
					// The first match wins, and a null string value is also turned into an empty
					// string.
					return nodeInfo.getStringValue() ?? "";
				}
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(20)]
		public ElementOverNodeInfo()
		{
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(27)]
		public virtual string getTagName()
		{
			// The display name keeps any prefix, for example "link:loc" rather than "loc".
			return node.getDisplayName();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(39)]
		public virtual global::org.w3c.dom.NodeList getElementsByTagName(string name)
		{
			// The search is delegated with this element's node as the starting node.
			return DocumentOverNodeInfo.getElementsByTagName(node, name);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(59)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		public virtual global::org.w3c.dom.NodeList getElementsByTagNameNS(string namespaceURI, string localName)
		{
			return DocumentOverNodeInfo.getElementsByTagNameNS(node, namespaceURI, localName);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			48, 141, 108, 102, 130, 113, 135
		})]
		public virtual global::org.w3c.dom.Attr getAttributeNode(string name)
		{
			// Uses the same scan as getAttribute, but gives null instead of an empty string when
			// nothing matches, and otherwise the matching item wrapped as a DOM Attr.
			global::net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis(2);
			while (true)
			{
				net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)axisIterator.next();
				if (nodeInfo == null)
				{
					return null;
				}
				if (global::java.lang.String.instancehelper_equals(nodeInfo.getDisplayName(), name))
				{
					return (global::org.w3c.dom.Attr)(object)wrap(nodeInfo);
				}
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			67, 101
		})]
		public virtual global::org.w3c.dom.Attr setAttributeNode(global::org.w3c.dom.Attr newAttr)
		{
			// The return below is reached only if disallowUpdate returns normally, and callers
			// then get null. The other Attr-returning mutators follow the same pattern.
			disallowUpdate();
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			78, 101
		})]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		public virtual void removeAttribute(string oldAttr)
		{
			// Like every mutator in this class, this method only delegates to disallowUpdate.
			disallowUpdate();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			88, 101
		})]
		public virtual global::org.w3c.dom.Attr removeAttributeNode(global::org.w3c.dom.Attr oldAttr)
		{
			disallowUpdate();
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			104, 126, 108
		})]
		public virtual string getAttributeNS(string namespaceURI, string localName)
		{
			// A null namespace becomes the empty string, meaning no namespace, and a missing
			// attribute gives an empty string, as in getAttribute. For example,
			// getAttributeNS(null, "id") looks up id with no namespace.
			string attributeValue = net.sf.saxon.om.Navigator.getAttributeValue(node, namespaceURI ?? "", localName);
			if (attributeValue == null)
			{
				return "";
			}
			return attributeValue;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			120, 101
		})]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		public virtual void setAttribute(string name, string value)
		{
			disallowUpdate();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 74, 101
		})]
		public virtual void setAttributeNS(string namespaceURI, string qualifiedName, string value)
		{
			disallowUpdate();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 87, 101
		})]
		public virtual void removeAttributeNS(string namespaceURI, string localName)
		{
			disallowUpdate();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 102, 108, 121, 105, 105, 110
		})]
		public virtual global::org.w3c.dom.Attr getAttributeNodeNS(string namespaceURI, string localName)
		{
			net.sf.saxon.om.NamePool namePool = node.getNamePool();
			// A fingerprint of -1 ends the lookup at once with null, before any iteration.
			int fingerprint = namePool.getFingerprint(namespaceURI ?? "", localName);
			if (fingerprint == -1)
			{
				return null;
			}
			// The name test limits axis 2 to items carrying this fingerprint, so only the first
			// item the filtered iterator yields is wrapped and returned.
			net.sf.saxon.pattern.NameTest test = new net.sf.saxon.pattern.NameTest(2, fingerprint, namePool);
			global::net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis(2, test);
			return (global::org.w3c.dom.Attr)(object)wrap((net.sf.saxon.om.NodeInfo)axisIterator.next());
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 124, 101
		})]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		public virtual global::org.w3c.dom.Attr setAttributeNodeNS(global::org.w3c.dom.Attr newAttr)
		{
			disallowUpdate();
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 141, 141, 108, 102, 130, 113, 130
		})]
		public virtual bool hasAttribute(string name)
		{
			// Uses the same display-name matching as getAttribute but reports presence only, so an
			// attribute whose value is empty still gives true.
			global::net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis(2);
			while (true)
			{
				net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)axisIterator.next();
				if (nodeInfo == null)
				{
					return false;
				}
				if (global::java.lang.String.instancehelper_equals(nodeInfo.getDisplayName(), name))
				{
					return true;
				}
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(281)]
		public virtual bool hasAttributeNS(string namespaceURI, string localName)
		{
			// Presence is judged by Navigator returning a non-null value, with a null namespace
			// treated as no namespace, as in getAttributeNS.
			return net.sf.saxon.om.Navigator.getAttributeValue(node, namespaceURI ?? "", localName) != null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 178, 101
		})]
		public virtual void setIdAttribute(string name, bool isId)
		{
			disallowUpdate();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 190, 101
		})]
		public virtual void setIdAttributeNS(string namespaceURI, string localName, bool isId)
		{
			disallowUpdate();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.w3c.dom.DOMException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 201, 101
		})]
		public virtual void setIdAttributeNode(global::org.w3c.dom.Attr idAttr, bool isId)
		{
			disallowUpdate();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 211, 108, 103, 130, 108
		})]
		public virtual global::org.w3c.dom.TypeInfo getSchemaTypeInfo()
		{
			// A -1 annotation gives null. Any other value is resolved through the node's
			// Configuration and wrapped in a TypeInfoImpl.
			int typeAnnotation = node.getTypeAnnotation();
			if (typeAnnotation == -1)
			{
				return null;
			}
			global::net.sf.saxon.Configuration configuration = node.getConfiguration();
			return new TypeInfoImpl(configuration, configuration.getSchemaType(typeAnnotation));
		}
	}
}
