// Stand-in for Saxon's XQJ implementation (net.sf.saxon.xqj) that the validator (007) calls. It is no
// XQuery engine: a query of the form `let $x := P | P return $x`, where each P is a plain path, is
// evaluated as an XPath over System.Xml against the bound context item, with the static context's
// prefixes and its default element namespace; any other query gives an empty result.
// Closable is 007's own file (src/net/sf/saxon/xqj), built into this project.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using javax.xml.xquery;
using net.sf.saxon.om;

namespace net.sf.saxon.xqj
{
	/// <summary>Declared prefixes and the default element namespace that queries are compiled with.</summary>
	public class SaxonXQStaticContext : XQStaticContext
	{
		internal readonly Dictionary<string, string> namespaces = new Dictionary<string, string>
		{
			// the prefixes XQuery itself predeclares that 007's queries use
			{ "xs", "http://www.w3.org/2001/XMLSchema" },
			{ "xsi", "http://www.w3.org/2001/XMLSchema-instance" },
		};
		internal string defaultElementNamespace = "";

		public virtual void declareNamespace(string prefix, string uri)
		{
			if (prefix == null || uri == null) throw new XQException("A prefix and a URI are required");
			namespaces[prefix] = uri;
		}

		public virtual void setDefaultElementTypeNamespace(string uri)
		{
			if (uri == null) throw new XQException("A namespace URI is required");
			defaultElementNamespace = uri;
		}

		public virtual string getDefaultElementTypeNamespace()
		{
			return defaultElementNamespace;
		}

		internal SaxonXQStaticContext copy()
		{
			var copy = new SaxonXQStaticContext { defaultElementNamespace = defaultElementNamespace };
			foreach (var entry in namespaces) copy.namespaces[entry.Key] = entry.Value;
			return copy;
		}
	}

	/// <summary>A connection: getStaticContext gives a copy, so a change takes effect for the expressions created
	/// after it only once setStaticContext hands it back.</summary>
	public class SaxonXQConnection : Closable, XQConnection
	{
		private SaxonXQStaticContext staticContext = new SaxonXQStaticContext();

		public virtual XQStaticContext getStaticContext()
		{
			checkNotClosed();
			return staticContext.copy();
		}

		public virtual void setStaticContext(XQStaticContext properties)
		{
			checkNotClosed();
			staticContext = ((SaxonXQStaticContext)properties).copy();
		}

		/// <summary>The expression takes the static context as it is now.</summary>
		public virtual XQExpression createExpression()
		{
			checkNotClosed();
			var expression = new SaxonXQExpression(staticContext.copy());
			expression.setClosableContainer(this);
			return expression;
		}

		/// <summary>Parses the whole document the reader gives; a missing reader or malformed XML is an XQException.</summary>
		public virtual XQItem createItemFromDocument(global::java.io.Reader value, string baseURI, XQItemType type)
		{
			checkNotClosed();
			if (value == null) throw new XQException("No document to read");
			var text = new StringBuilder();
			int c;
			while ((c = value.read()) != -1) text.Append((char)c);
			try
			{
				return new SaxonXQItem(NodeInfo.parse(new StringReader(text.ToString()), baseURI ?? ""));
			}
			catch (XmlException ex)
			{
				throw new XQException(ex.Message);
			}
		}

		/// <summary>Streamed (StAX) input is not read by this stand-in.</summary>
		public virtual XQItem createItemFromDocument(global::javax.xml.stream.XMLStreamReader value, XQItemType type)
		{
			throw new XQException("Streamed input is not supported by the XQuery stand-in");
		}
	}

	public class SaxonXQExpression : Closable, XQExpression
	{
		private static readonly Regex LetReturn = new Regex(@"^\s*let\s+\$(?<v>[\w.-]+)\s*:=(?<e>.*)\breturn\s+\$\k<v>\s*$", RegexOptions.Singleline);
		private static readonly Regex NotAPath = new Regex(@"\b(let|for|return|if|some|every)\s*[\$(]|\bdeclare\b|\bimport\b", RegexOptions.Singleline);
		// a string literal, or an unprefixed element name where a path step begins
		private static readonly Regex StepName = new Regex(@"'[^']*'|""[^""]*""|(?<=(?:^|[/|(\[,]|::|\bor\s|\band\s)\s*)(?<n>[A-Za-z_][\w.-]*)(?![\w.-]|\s*[(:])", RegexOptions.Singleline);
		private const string DefaultPrefix = "default-element-namespace";

		private readonly SaxonXQStaticContext staticContext;
		private NodeInfo contextItem;

		internal SaxonXQExpression(SaxonXQStaticContext staticContext)
		{
			this.staticContext = staticContext;
		}

		public virtual void bindItem(global::javax.xml.@namespace.QName varName, XQItem value)
		{
			checkNotClosed();
			if (value == null) throw new XQException("The item to bind is null");
			if (ReferenceEquals(varName, XQConstants.CONTEXT_ITEM) || varName.Equals(XQConstants.CONTEXT_ITEM))
				contextItem = ((SaxonXQItem)value).getSaxonItem() as NodeInfo;
		}

		public virtual XQResultSequence executeQuery(string query)
		{
			checkNotClosed();
			if (contextItem == null) throw new XQException("The context item is not bound");
			var items = new List<Item>();
			Match match = LetReturn.Match(query);
			string path = match.Success ? match.Groups["e"].Value.Replace("root()", "/") : null;
			if (path != null && !NotAPath.IsMatch(path))
			{
				try
				{
					evaluate(path, items);
				}
				catch (XPathException)
				{
					// not a path this stand-in can evaluate: an empty result
					items.Clear();
				}
			}
			var sequence = new SaxonXQSequence(items);
			sequence.setClosableContainer(this);
			return sequence;
		}

		private void evaluate(string path, List<Item> items)
		{
			var resolver = new XmlNamespaceManager(new NameTable());
			foreach (var entry in staticContext.namespaces) resolver.AddNamespace(entry.Key, entry.Value);
			if (staticContext.defaultElementNamespace != "")
			{
				resolver.AddNamespace(DefaultPrefix, staticContext.defaultElementNamespace);
				path = StepName.Replace(path, m => m.Groups["n"].Success ? DefaultPrefix + ":" + m.Value : m.Value);
			}
			object result = contextItem.getXmlNode().CreateNavigator().Evaluate(XPathExpression.Compile(path, resolver));
			if (result is XPathNodeIterator nodes)
			{
				while (nodes.MoveNext())
					if (nodes.Current is IHasXmlNode hasNode) items.Add(new NodeInfo(hasNode.GetNode()));
			}
			else
			{
				items.Add(new AtomicItem(result));
			}
		}
	}

	/// <summary>One item of a result.</summary>
	public class SaxonXQItem : Closable, XQItem
	{
		private readonly Item item;

		public SaxonXQItem(Item item)
		{
			this.item = item;
		}

		public virtual Item getSaxonItem()
		{
			return item;
		}

		/// <summary>The DOM view of a node item.</summary>
		public virtual global::org.w3c.dom.Node getNode()
		{
			checkNotClosed();
			if (!(item is NodeInfo node)) throw new XQException("The item is not a node");
			return global::net.sf.saxon.dom.NodeOverNodeInfo.wrap(node.getXmlNode());
		}
	}

	/// <summary>A forward-only result: next() moves to each item in document order.</summary>
	public class SaxonXQSequence : Closable, XQResultSequence
	{
		private readonly List<Item> items;
		private int position = -1;

		public SaxonXQSequence(List<Item> items)
		{
			this.items = items;
		}

		public virtual bool next()
		{
			checkNotClosed();
			if (position < items.Count) position++;
			return position < items.Count;
		}

		public virtual XQItem getItem()
		{
			checkNotClosed();
			if (position < 0 || position >= items.Count) throw new XQException("The sequence is not positioned on an item");
			return new SaxonXQItem(items[position]);
		}

		/// <summary>The string values of all the items, separated by single spaces.</summary>
		public virtual string getSequenceAsString(global::java.util.Properties props)
		{
			checkNotClosed();
			var values = new List<string>();
			foreach (Item i in items) values.Add(i.getStringValue());
			return string.Join(" ", values);
		}
	}
}
