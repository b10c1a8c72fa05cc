/*
 * Static helpers around the Saxon XQJ connection from XQueryConnection.getConnection() that load
 * XML files as document items and bind them as the context item of an expression. They also run
 * fixed queries against those items. getSaxonXQExpression declares the XBRL prefixes and default
 * element namespace on that connection before it builds an expression, and the queries here that
 * use the xbrli prefix depend on those declarations. setSEqualContext takes such an expression,
 * finds pairs of xbrli:context elements that it judges equal, and stores them on an
 * InstanceDocument. Failures are caught and printed, so callers see null or no change instead of
 * an exception.
 */
using System;

using javax.xml.stream;

namespace com.brarozo.xbrl.xquery
{
	// Java type: com.brarozo.xbrl.xquery.XQueryFunctions
	public abstract class XQueryFunctions : global::java.lang.Object
	{
		/// <summary>
		/// Reads the file through XMLReader and parses it into a document item on the shared
		/// connection. It returns null when parsing or reading fails. On a parse failure it also
		/// records an "invalid_file" error, with the exception message, into localErrorHash.
		/// </summary>
		public static global::javax.xml.xquery.XQItem getXQItem(string fileName, global::java.util.TreeMap localErrorHash)
		{
			javax.xml.xquery.XQItem xQItem = null;
			try
			{
				java.io.InputStreamReader inputStreamReader = com.brarozo.xbrl.validator.util.XMLReader.getInputStreamReader(fileName);
				net.sf.saxon.xqj.SaxonXQConnection saxonXQConnection = (net.sf.saxon.xqj.SaxonXQConnection)XQueryConnection.getConnection();
				xQItem = saxonXQConnection.createItemFromDocument(inputStreamReader, null, null);
				inputStreamReader.close();
			}
			catch (javax.xml.xquery.XQException ex)
			{
				// A file name equal to the literal "NULL" gets no error entry, but the stack trace
				// is still printed.
				if (!fileName.Equals("NULL"))
				{
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("invalid_file", localErrorHash, ex.getMessage());
				}
				ex.printStackTrace();
			}
			catch (java.io.IOException ex2)
			{
				ex2.printStackTrace();
			}
			return xQItem;
		}
		/// <summary>
		/// Binds doc as the context item and evaluates root() to reach its root node. It then walks
		/// the axis that Saxon selects by code 3 from that node and returns the display name of the
		/// last node visited. Null is returned if the query yields nothing, the item is not a node,
		/// the axis is empty, or an XQException is raised.
		/// </summary>
		public static string getRoot(global::javax.xml.xquery.XQItem doc)
		{
			string result = null;
			try
			{
				net.sf.saxon.xqj.SaxonXQExpression saxonXQExpression = (net.sf.saxon.xqj.SaxonXQExpression)XQueryConnection.getConnection().createExpression();
				saxonXQExpression.bindItem(javax.xml.xquery.XQConstants.CONTEXT_ITEM, doc);
				javax.xml.xquery.XQResultSequence xQResultSequence = saxonXQExpression.executeQuery("let $x := root() return $x");
				if (xQResultSequence.next())
				{
					net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(3);
						while (axisIterator.moveNext())
						{
							net.sf.saxon.om.NodeInfo nodeInfo2 = (net.sf.saxon.om.NodeInfo)axisIterator.current();
							// Each pass overwrites result, so only the name of the final node on
							// the axis is kept.
							result = nodeInfo2.getDisplayName();
						}
					}
				}
				// The sequence and expression are closed only on the success path.
				xQResultSequence.close();
				saxonXQExpression.close();
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
			return result;
		}
		/// <summary>
		/// Same loading steps as the overload above, but with no error map: a failure is only
		/// printed and null is returned.
		/// </summary>
		public static global::javax.xml.xquery.XQItem getXQItem(string fileName)
		{
			javax.xml.xquery.XQItem xQItem = null;
			try
			{
				java.io.InputStreamReader inputStreamReader = com.brarozo.xbrl.validator.util.XMLReader.getInputStreamReader(fileName);
				net.sf.saxon.xqj.SaxonXQConnection saxonXQConnection = (net.sf.saxon.xqj.SaxonXQConnection)XQueryConnection.getConnection();
				xQItem = saxonXQConnection.createItemFromDocument(inputStreamReader, null, null);
				inputStreamReader.close();
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
			catch (java.io.IOException ex2)
			{
				ex2.printStackTrace();
			}
			return xQItem;
		}
		public XQueryFunctions()
		{}
		/// <summary>
		/// Declares each key of namespacePrefixList as a prefix bound to its value as the URI. Keys
		/// and values are cast to string, so both must be strings. Only XQException is caught here.
		/// </summary>
		public static void declareNamespace(global::net.sf.saxon.xqj.SaxonXQConnection con, global::java.util.Hashtable namespacePrefixList)
		{
			try
			{
				javax.xml.xquery.XQStaticContext staticContext = con.getStaticContext();
				java.util.Iterator iterator = namespacePrefixList.keySet().iterator();
				while (iterator.hasNext())
				{
					string prefix = (string)iterator.next();
					staticContext.declareNamespace(prefix, (string)namespacePrefixList.get(prefix));
				}
				// The edited static context is set back on the connection so that expressions
				// created from con afterwards can use these prefixes.
				con.setStaticContext(staticContext);
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
		}
		/// <summary>
		/// Single-prefix form of the method above; the declaration applies to expressions created
		/// from con after this call.
		/// </summary>
		public static void declareNamespace(global::net.sf.saxon.xqj.SaxonXQConnection con, string prefix, string uri)
		{
			try
			{
				javax.xml.xquery.XQStaticContext staticContext = con.getStaticContext();
				staticContext.declareNamespace(prefix, uri);
				con.setStaticContext(staticContext);
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
		}
		/// <summary>
		/// Does not declare anything on con. Instead it queries every xbrli:xbrl element for its
		/// distinct in-scope prefixes and prints, for each one, the string value of a
		/// &lt;name&gt;&lt;ns/&gt;&lt;uri/&gt;&lt;/name&gt; element. For the xbrli prefix this
		/// prints "xbrli" followed directly by its URI, because a node's string value concatenates
		/// its text children. The query uses the xbrli prefix, so con must already know it.
		/// </summary>
		public static void autoDeclareNamespace(global::net.sf.saxon.xqj.SaxonXQConnection con, global::javax.xml.stream.XMLStreamReader reader)
		{
			try
			{
				string xPathExpression = (new java.lang.StringBuilder()).append("let ").append(" $ele:= //xbrli:xbrl").append(" for $d in distinct-values(").append(" for $i in ($ele)").append(" return in-scope-prefixes($i)) return").append(" <name>").append(" <ns>{ $d }</ns>").append(" <uri>{ namespace-uri-for-prefix($d,$ele) }</uri>").append(" </name> ").toString();
				// The StAX reader is consumed to build the document that becomes the context item
				// of the query.
				javax.xml.xquery.XQItem contextItem = con.createItemFromDocument(reader, null);
				net.sf.saxon.xqj.SaxonXQExpression saxonXQExpression = (net.sf.saxon.xqj.SaxonXQExpression)con.createExpression();
				saxonXQExpression.bindItem(javax.xml.xquery.XQConstants.CONTEXT_ITEM, contextItem);
				javax.xml.xquery.XQResultSequence xQResultSequence = saxonXQExpression.executeQuery(xPathExpression);
				while (xQResultSequence.next())
				{
					net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is net.sf.saxon.om.NodeInfo)
					{
						net.sf.saxon.om.NodeInfo nodeInfo = (net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
						java.lang.System.@out.println(nodeInfo.getStringValue());
					}
				}
				xQResultSequence.close();
				saxonXQExpression.close();
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
		}
		/// <summary>
		/// Builds an expression whose context item is the given file, ready for the caller to run
		/// queries against. The caller owns the expression and is responsible for closing it.
		/// Returns null when loading fails.
		/// </summary>
		public static net.sf.saxon.xqj.SaxonXQExpression getSaxonXQExpression(string fileName)
		{
			net.sf.saxon.xqj.SaxonXQExpression result = null;
			try
			{
				// Backslashes become forward slashes before the file is opened; for example,
				// "C:\data\a.xml" becomes "C:/data/a.xml".
				fileName = fileName.Replace('\\', '/');
				java.io.InputStreamReader inputStreamReader = com.brarozo.xbrl.validator.util.XMLReader.getInputStreamReader(fileName);
				net.sf.saxon.xqj.SaxonXQConnection saxonXQConnection = (net.sf.saxon.xqj.SaxonXQConnection)XQueryConnection.getConnection();
				javax.xml.xquery.XQStaticContext staticContext = saxonXQConnection.getStaticContext();
				// These prefix declarations stay on the shared connection, so every later
				// expression created from it also sees them.
				staticContext.declareNamespace("xlink", "http://www.w3.org/1999/xlink");
				staticContext.declareNamespace("link", "http://www.xbrl.org/2003/linkbase");
				staticContext.declareNamespace("xbrli", "http://www.xbrl.org/2003/instance");
				staticContext.declareNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
				// With this default, unprefixed element names in queries, such as context, match
				// elements in the XBRL instance namespace.
				staticContext.setDefaultElementTypeNamespace("http://www.xbrl.org/2003/instance");
				// The context is set before createExpression, so the new expression is compiled
				// with these prefixes and this default namespace.
				saxonXQConnection.setStaticContext(staticContext);
				javax.xml.xquery.XQItem contextItem = saxonXQConnection.createItemFromDocument(inputStreamReader, null, null);
				result = (net.sf.saxon.xqj.SaxonXQExpression)saxonXQConnection.createExpression();
				result.bindItem(javax.xml.xquery.XQConstants.CONTEXT_ITEM, contextItem);
				// The document item is already built at this point, so closing the reader no
				// longer affects it.
				inputStreamReader.close();
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
			catch (java.io.IOException ex2)
			{
				ex2.printStackTrace();
			}
			return result;
		}
		/// <summary>
		/// Compares every pair of xbrli:context elements in the document bound to xqe, which
		/// therefore must declare the xbrli prefix, as getSaxonXQExpression does. It replaces the
		/// instance document's sequal list with one "id $ id" entry per pair that passes all
		/// checks.
		/// </summary>
		public static void setSEqualContext(global::com.brarozo.xbrl.validator.dao.InstanceDocument instanceDocument, global::net.sf.saxon.xqj.SaxonXQExpression xqe)
		{
			// The module file XQuery18.xquery is located through the class loader of the XQuery
			// class, and its URL is passed to the import below. The resource must be on the class
			// path; this lookup sits outside the try block.
			java.lang.ClassLoader classLoader = ikvm.runtime.Util.getClassFromTypeHandle(typeof(global::com.brarozo.xbrl.validator.connection.XQuery).TypeHandle).getClassLoader();
			string xQuery18xquery = classLoader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				// The imported module supplies validator:chkdate, chkcast and value-except. For
				// each pair with j greater than x, two contexts count as equal only if they pass
				// every check in turn. They must have the same number of children, matching child
				// names and grandchild counts, deep-equal segments, and periods whose instant
				// dates, or start and end dates, differ by zero days. They must also have matching
				// grandchild attributes and text, matching scenarioVal attribute names (ignoring
				// id) and values, and deep-equal explicitMember and typedMember scenarios wherever
				// those are present. With fewer than two contexts the result is empty.
				javax.xml.xquery.XQResultSequence xQResultSequence = xqe.executeQuery((new java.lang.StringBuilder()).append("import module namespace validator = \"MyXQueryLib\" at \"").append(xQuery18xquery).append("\"; \n").append("let $context := /xbrli:xbrl/xbrli:context \n").append("let $temp1 := if(count($context)>1) \n").append("then( \n").append("for $x in (1 to count($context)),$j in ($x to count($context)) \n").append("let $node := $context[$x] \n").append("let $restofthenodes := $context[$j] \n").append("where $j > $x \n").append("return \n").append("let $temp := if(count($context)>1) \n").append("then( \n").append("if(count($node/child::*) = count(($restofthenodes)/child::*)) \n").append("then(if($restofthenodes/child::*[name()=($node/child::*)/name()] and count($restofthenodes/child::*/child::*/name())=count(($node/child::*/child::*)/name())) \n").append("then(if($restofthenodes/child::*/child::*[name()=($node/child::*/child::*)/name()]  ) \n").append("then(if(deep-equal($restofthenodes/*/*[contains(name(),':segment')],$node/*/*[contains(name(),':segment')])) \n").append("then(  if((abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='xbrli:period']/*[name()='xbrli:instant'])))-xs:dateTime(validator:chkdate($node/child::*[name()='xbrli:period']/*[name()='xbrli:instant']))))=0)  or ((abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='xbrli:period']/*[name()='xbrli:startDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='xbrli:period']/*[name()='xbrli:startDate']))))=0  and abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='xbrli:period']/*[name()='xbrli:endDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='xbrli:period']/*[name()='xbrli:endDate']))))=0)) or   (abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='period']/*[name()='instant'])))-xs:dateTime(validator:chkdate($node/child::*[name()='period']/*[name()='instant']))))=0)  or ((abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='period']/*[name()='startDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='period']/*[name()='startDate']))))=0  and abs(days-from-duration(xs:dateTime(validator:chkdate(data($restofthenodes/child::*[name()='period']/*[name()='endDate'])))-xs:dateTime(validator:chkdate($node/child::*[name()='period']/*[name()='endDate']))))=0))) \n").append("then(   (:if(deep-equal($restofthenodes/child::*[contains(name(),'period')],$node/child::*[contains(name(),'period')]) ) then(  :)\n").append("if($restofthenodes/child::*/child::*[attribute::*=($node/child::*/child::*)/attribute::* and text()=($node/child::*/child::*)/text()]) \n").append("then (if($restofthenodes//child::*[contains(name(),'scenarioVal')]) \n").append("then(if($restofthenodes//child::*[contains(name(),'scenarioVal')]//attribute::*[name() = $node//child::*[contains(name(),'scenarioVal')]//attribute::*/name()  and not(name()='id') and(count($restofthenodes//child::*[contains(name(),'scenarioVal')]//attribute::* )=count($node//child::*[contains(name(),'scenarioVal')]//attribute::*/name()))]) \n").append("then( \n").append("let $attr1 := $node//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::* except $node//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::*[name()= 'id'] \n").append("let $attrr2 := $restofthenodes//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::* except $restofthenodes//*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/*[contains(name(),'scenarioVal')]/attribute::*[name()= 'id'] \n").append("return \n").append("if(validator:value-except($attr1/name(),$attrr2/name())) \n").append("then() \n").append("else( \n").append("if($restofthenodes//child::*[contains(name(),'scenarioVal')]//*[data(attribute::*) = data($node//child::*[contains(name(),'scenarioVal')]//attribute::*) and not(data(attribute::* = 'NaN'))]) \n").append("then (if($restofthenodes//*[contains(name(),'scenarioVal')]//*[name()=($node//child::*[contains(name(),'scenarioVal')]/*/*/*)/name() ]) \n").append("then(if($restofthenodes//*[contains(name(),'scenarioVal')]//*[position()=1][name()=$node//child::*[contains(name(),'scenarioVal')]/*/*/*[position()=1]/name()] and $restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[position()=2][name()=$node//child::*[contains(name(),'scenarioVal')]/*/*/*[position()=2]/name()] and $restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[position()=3][name()=$node//child::*[contains(name(),'scenarioVal')]/*/*/*[position()=3]/name()]) \n").append("then( \n").append("if($restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[(normalize-space(xs:string(validator:chkcast(text())))=$node//child::*[contains(name(),'scenarioVal')]/*/*/*/normalize-space(xs:string(validator:chkcast(text()))) )and count($restofthenodes//*[contains(name(),'scenarioVal')]/*/*/*[normalize-space(xs:string(validator:chkcast(text())))=$node//child::*[contains(name(),'scenarioVal')]/*/*/*/normalize-space(xs:string(validator:chkcast(text())))])=count($node//child::*[contains(name(),'scenarioVal')]/*/*/*/normalize-space(xs:string(validator:chkcast(text()))))]) \n").append("then(if($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')]) \n").append("then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')],$node/xbrli:scenario/*[contains(name(),'explicitMember')])) \n").append("then(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n").append("then(if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n").append("then(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append(" else() \n").append(") \n").append("else(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append(") \n").append("else() \n").append(") \n").append("else(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n").append("then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n").append("then(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append("else() \n").append(") \n").append("else(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append(")) \n").append("else() \n").append(") \n").append("else() \n").append(") \n").append("else() \n").append(") \n").append("else() \n").append(") \n").append(")else() \n").append(") \n").append("else(if($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')]) \n").append("then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'explicitMember')],$node/xbrli:scenario/*[contains(name(),'explicitMember')])) \n").append("then(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n").append("then(if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n").append("then(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append("else() \n").append(") \n").append("else(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append(") \n").append("else() \n").append(") \n").append("else(if($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')]) \n").append("then( if(deep-equal($restofthenodes/xbrli:scenario/*[contains(name(),'typedMember')],$node/xbrli:scenario/*[contains(name(),'typedMember')])) \n").append("then(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append("else() \n").append(") \n").append("else(data($node/@id),'$',data($restofthenodes/@id),'~') \n").append(")) \n").append(") \n").append("else() \n").append("  ) \n").append("else() \n").append(") \n").append("else() \n").append(") \n").append("else() ").append(")").append("else() \n").append(") \n").append("else() \n").append(") \n").append("else() \n").append("return $temp \n").append(") \n").append("else() \n").append("return $temp1").toString());
				// Atomic values are serialized with single spaces between them. For example, the
				// pairs c1/c2 and c1/c3 give "c1 $ c2 ~ c1 $ c3 ~", which is split on "~" and
				// trimmed into "c1 $ c2" and "c1 $ c3".
				string str = xQResultSequence.getSequenceAsString(null);
				java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(str, "~");
				java.util.ArrayList arrayList = new java.util.ArrayList();
				while (stringTokenizer.hasMoreTokens())
				{
					arrayList.add(stringTokenizer.nextToken().Trim());
				}
				// The list is replaced even when it is empty, which happens when no pair matched.
				instanceDocument.setSequal_list(arrayList);
				// Each stored entry is echoed to standard output.
				for (int i = 0; i < instanceDocument.getSequal_list().size(); i++)
				{
					java.lang.System.@out.println((new java.lang.StringBuilder()).append("sequal entry in instance : ").append((string)instanceDocument.getSequal_list().get(i)).toString());
				}
				// Only the result sequence is closed here; the expression xqe stays with the
				// caller.
				xQResultSequence.close();
			}
			catch (javax.xml.xquery.XQException ex)
			{
				ex.printStackTrace();
			}
		}
	}
}
