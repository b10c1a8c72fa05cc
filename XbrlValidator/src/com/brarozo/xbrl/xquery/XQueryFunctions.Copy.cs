/*
 * Static helpers that work through the shared XQuery connection from
 * XQueryConnection.getConnection. They load an XML file, read through XMLReader's stream, into an
 * XQuery item, run small queries against a bound context item, and add namespace prefixes to a
 * connection's static context. getSaxonXQExpression combines these steps: it declares prefixes and
 * a default element namespace, loads the file, and returns an expression whose context item is
 * that document, so callers only run queries on it. The helpers handle XQuery and I/O failures by
 * printing the stack trace and returning null or nothing, rather than throwing.
 */
using System;
using System.Collections;
using net.sf.saxon.xqj;
using com.brarozo.xbrl.validator.util;
using java.io;
using javax.xml.stream;
using javax.xml.xquery;
using net.sf.saxon.om;
namespace com.brarozo.xbrl.xquery
{
	public abstract class XQueryFunctions : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			91,
			98,
			96,
			128,
			103,
			107,
			106,
			159,
			32,
			130,
			140,
			130,
			135
		})]
		public static XQItem getXQItem(string fileName)
		{
			// Stays null if reading or parsing fails, so callers get null instead of an exception.
			XQItem result = null;
			try
			{
				// The stream is closed only after createItemFromDocument has read the document
				// from it.
				java.io.InputStream inputSource = XMLReader.getInputStreamReader(fileName);
				SaxonXQConnection connection = (SaxonXQConnection)XQueryConnection.getConnection();
				result = connection.createItemFromDocument(inputSource, null, null);
				inputSource.close();
			}
			catch (XQException ex)
			{
				XQException xqexception = ex;
				java.lang.Throwable.instancehelper_printStackTrace(xqexception);
			}
			catch (java.io.IOException ex2)
			{
				java.io.IOException ioexception = ex2;
				java.lang.Throwable.instancehelper_printStackTrace(ioexception);
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			64,
			98,
			128,
			112,
			108,
			108,
			107,
			108,
			112,
			109,
			106,
			101,
			110,
			8,
			233,
			70,
			102,
			159,
			12,
			130,
			135
		})]
		public static string getRoot(XQItem doc)
		{
			// Null is returned when the query yields nothing, when its first item is not a node,
			// or when the iterator yields no nodes.
			string result = null;
			try
			{
				SaxonXQExpression ex = (SaxonXQExpression)XQueryConnection.getConnection().createExpression();
				ex.bindItem(XQConstants.CONTEXT_ITEM, doc);
				// Binding doc as the context item makes root() resolve within that document, and
				// only the first item of the result is examined.
				XQResultSequence resultSequence = ex.executeQuery("let $x := root() return $x");
				if (resultSequence.next())
				{
					SaxonXQItem item = (SaxonXQItem)resultSequence.getItem();
					if (item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo)item.getSaxonItem();
						// The loop overwrites result at every step, so the display name of the
						// last node yielded wins; for example, nodes a then b give b.
						AxisIterator iterator = node.iterateAxis(3);
						while (iterator.moveNext())
						{
							NodeInfo current = (NodeInfo)iterator.current();
							result = current.getDisplayName();
						}
					}
				}
				resultSequence.close();
				ex.close();
			}
			catch (XQException ex2)
			{
				XQException exception = ex2;
				java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(23)]
		public XQueryFunctions()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Lnet/sf/saxon/xqj/SaxonXQConnection;Ljava/util/Hashtable<Ljava/lang/String;Ljav" +
			"a/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			169,
			108,
			101,
			113,
			29,
			255,
			12,
			69,
			129,
			134
		})]
		public static void declareNamespace(SaxonXQConnection con, java.util.Hashtable namespacePrefixList)
		{
			try
			{
				// Keys are prefixes and values are their namespace URIs, and all of them are
				// declared on the same static context object.
				XQStaticContext staticContext = con.getStaticContext();
				java.util.Iterator iterator = namespacePrefixList.keySet().iterator();
				while (iterator.hasNext())
				{
					string text = java.lang.String.instancehelper_toString((string)iterator.next());
					staticContext.declareNamespace(text, java.lang.String.instancehelper_toString((string)namespacePrefixList.get(text)));
				}
				// Writing the context back is what makes the new prefixes visible to expressions
				// created later from con.
				con.setStaticContext(staticContext);
			}
			catch (XQException ex)
			{
				XQException exception = ex;
				java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			183,
			159,
			17,
			129,
			134
		})]
		public static void declareNamespace(SaxonXQConnection con, string prefix, string uri)
		{
			try
			{
				// This uses the same get, declare and set sequence as the Hashtable overload, but
				// for a single prefix.
				XQStaticContext staticContext = con.getStaticContext();
				staticContext.declareNamespace(prefix, uri);
				con.setStaticContext(staticContext);
			}
			catch (XQException ex)
			{
				XQException exception = ex;
				java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			1,
			230,
			69,
			105,
			108,
			140,
			136,
			101,
			141,
			113,
			110,
			241,
			59,
			232,
			73,
			102,
			159,
			12,
			130,
			135
		})]
		public static void autoDeclareNamespace(SaxonXQConnection con, XMLStreamReader reader)
		{
			try
			{
				// For the xbrli:xbrl elements, this collects each distinct in-scope prefix and
				// builds a name element holding the prefix and its URI; the xbrli prefix must
				// already be declared on con, or the query will not compile.
				string text = "let  $ele:= //xbrli:xbrl for $d in distinct-values( for $i in ($ele) return in-scope-prefixes($" +
					"i)) return <name> <ns>{ $d }</ns> <uri>{ namespace-uri-for-prefix($d,$ele) }</uri" +
					"> </name> ";
				// The reader is consumed into a document item, which then becomes the query's
				// context item.
				XQItem item = con.createItemFromDocument(reader, null);
				SaxonXQExpression ex = (SaxonXQExpression)con.createExpression();
				ex.bindItem(XQConstants.CONTEXT_ITEM, item);
				XQResultSequence resultSequence = ex.executeQuery(text);
				while (resultSequence.next())
				{
					SaxonXQItem item2 = (SaxonXQItem)resultSequence.getItem();
					if (item2.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo)item2.getSaxonItem();
						// Each pair is only printed, as the node's string value, which runs the ns
						// text and uri text together.
						java.lang.System.@out.println(node.getStringValue());
					}
				}
				resultSequence.close();
				ex.close();
			}
			catch (XQException ex2)
			{
				XQException exception = ex2;
				java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			31,
			98,
			96,
			160,
			108,
			103,
			107,
			117,
			117,
			117,
			149,
			144,
			106,
			108,
			108,
			159,
			34,
			130,
			140,
			130,
			167
		})]
		public static SaxonXQExpression getSaxonXQExpression(string fileName)
		{
			// Null when loading fails; otherwise an unexecuted expression whose context item is
			// the loaded document.
			SaxonXQExpression result = null;
			try
			{
				// A path such as C:\data\x.xml becomes C:/data/x.xml before it reaches XMLReader.
				fileName = java.lang.String.instancehelper_replace(fileName, '\\', '/');
				java.io.InputStream inputStream = XMLReader.getInputStreamReader(fileName);
				SaxonXQConnection connection = (SaxonXQConnection)XQueryConnection.getConnection();
				// These declarations change the shared connection's static context once it is set
				// back, so every later expression from it sees these prefixes and default element
				// namespace.
				XQStaticContext staticContext = connection.getStaticContext();
				staticContext.declareNamespace("xlink", "http://www.w3.org/1999/xlink");
				staticContext.declareNamespace("link", "http://www.xbrl.org/2003/linkbase");
				staticContext.declareNamespace("xbrli", "http://www.xbrl.org/2003/instance");
				staticContext.declareNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
				// Unprefixed element names in later queries resolve to the same namespace as the
				// xbrli prefix.
				staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/instance");
				connection.setStaticContext(staticContext);
				// The context is set before the expression is created, so the expression inherits
				// these declarations.
				XQItem item = connection.createItemFromDocument(inputStream, null, null);
				result = (SaxonXQExpression)connection.createExpression();
				result.bindItem(XQConstants.CONTEXT_ITEM, item);
				inputStream.close();
			}
			catch (XQException ex)
			{
				XQException exception = ex;
				java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
			catch (java.io.IOException ex2)
			{
				java.io.IOException ioexception = ex2;
				java.lang.Throwable.instancehelper_printStackTrace(ioexception);
			}
			return result;
		}
		public static void main(string[] args)
		{
		}
	}
}
