/*
 * Runs XQuery checks over the XHTML document through the shared static expr, each query reading
 * the external $cdocs variable, which must already be bound. Every method walks its result
 * sequence through Saxon's XQJ items. It turns each matched node into a message of its display
 * name, "!!" and its line number, such as "p!!42", and records it under a rule code through
 * ErrorModel.addErrorCode. The IXBRL checks put getImport's text in front of the query. An
 * XQException ends a check, with its stack trace printed except in setixbrlfacts.
 */
using System.Text;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;


namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class XHTMLValidator : global::java.lang.Object
	{
		/// <summary>
		/// Flags every p, h, table or div element carrying an align attribute, as "xhtml_align".
		/// </summary>
		private void condition_align(global::java.util.TreeMap localErrorHash)
		{
			global::java.lang.ClassLoader classLoader = global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			global::java.net.URL uRL = classLoader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery");
			uRL.toString();
			try
			{
				// Only the names p, h, table and div are tested; "h" is matched literally, not as
				// h1 to h6.
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery("declare variable $cdocs external; \n let $p := $cdocs//*[name()='p' or name()='h' or name()='table' or name()='div'] \nreturn $p[attribute::*[name()='align']] ");
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("xhtml_align", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		private void condition_inline_tags(global::java.util.TreeMap localErrorHash)
		{
			// The XQuery18 module is imported by the URL the class loader gives for that resource,
			// so the resource must be found there.
			global::java.lang.ClassLoader classLoader = global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			global::java.net.URL uRL = classLoader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery");
			string xqueryUrl = uRL.toString();
			try
			{
				// Flags each h1 to h6, hr or p whose parent is one of the listed inline elements,
				// such as a p directly inside a span. An element has only one parent name, so it
				// is reported at most once, as "xhtml_inline_tags".
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder("import module namespace validator = \"MyXQueryLib\" at \"").Append(xqueryUrl).Append("\"; \n").Append("declare variable $cdocs external; \n ").Append("let $inline :=('a','abbr','acronym','b','basefont','bdo','big','br','cite','code','dfn','em','font','i','img','input','kbd','label','q','s','samp','select','small','span','strike','strong','sub','sup','textarea','tt','u','var') \n")
					.Append("let $tag := $cdocs//*[name()='h1' or name()='h2' or name()='h3' or name()='h4' or name()='h5' or name()='h6' or name()='hr' or name()='p']  \n")
					.Append("for $i in 1 to count($tag),$j in 1 to count($inline) \n")
					.Append("let $temp := $tag[$i][parent::*[name()=$inline[$j]]] \n")
					.Append("return $temp")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("xhtml_inline_tags", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		/// <summary>
		/// Collects ix:nonNumeric, ix:fraction and ix:nonFraction elements without a tupleRef
		/// attribute as IxbrlFact objects in document order. It stores the whole list on
		/// ixbrlFactDocument, then runs the duplicate check on each fact against the error map.
		/// </summary>
		private void setixbrlfacts(global::java.util.TreeMap localErrorHash, string filepath)
		{
			global::java.util.ArrayList ixbrlFacts = new global::java.util.ArrayList();
			// An XQException anywhere in this block is ignored, leaving ixbrlFactDocument
			// unchanged and running no duplicate check.
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append("declare variable $cdocs external; \n").Append("let $temp := $cdocs//*[name() = 'ix:nonNumeric' or name() = 'ix:fraction' or name() = 'ix:nonFraction'] \n").Append("return $temp[not(attribute::*[name()='tupleRef'])]")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					global::net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(global::net.sf.saxon.om.Axis.ATTRIBUTE);
					IxbrlFact ixbrlFact = new IxbrlFact();
					ixbrlFact.setLinenumber(nodeInfo.getLineNumber());
					while (axisIterator.moveNext())
					{
						global::net.sf.saxon.om.NodeInfo nodeInfo2 = (global::net.sf.saxon.om.NodeInfo)axisIterator.current();
						string localPart = nodeInfo2.getLocalPart();
						// Attributes are matched by local part with Contains, and the first test
						// in this order wins, so the order decides which setter takes a name
						// containing several of these words.
						if (localPart.Contains("contextRef"))
						{
							ixbrlFact.setContextRef(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("nil"))
						{
							ixbrlFact.setXsiNil(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("name"))
						{
							ixbrlFact.setLocalName(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("unitRef"))
						{
							ixbrlFact.setUnitRef(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("scale"))
						{
							ixbrlFact.setScale(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("sign"))
						{
							ixbrlFact.setSign(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("decimals"))
						{
							ixbrlFact.setDecimals(nodeInfo2.getStringValue());
						}
					}
					// The report value is the element's whole text content, descendants included.
					ixbrlFact.setReportValue(nodeInfo.getStringValue());
					ixbrlFacts.add(ixbrlFact);
				}
				ixbrlFactDocument.setArrIxbrlFact(ixbrlFacts);
				xQResultSequence.close();
				for (int i = 0; i < ixbrlFacts.size(); i++)
				{
					chkduplicate_item_IXBRL((IxbrlFact)ixbrlFacts.get(i), localErrorHash);
				}
			}
			catch (global::javax.xml.xquery.XQException)
			{
			}
		}

		public virtual void checkIXBRL_4_1_1(global::java.util.TreeMap localErrorHash)
		{
			try
			{
				// Reports an ix:exclude as "IXBRL_4.1.1" when no ancestor is ix:footnote or
				// ix:nonNumeric but at least one ancestor is a listed ix element, such as
				// ix:nonFraction or another ix:exclude. An ix:exclude with no ix ancestor, or one
				// anywhere under a footnote or nonNumeric, passes.
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append(this.getImport()).Append("declare variable $cdocs external; \n ").Append("let $ix_exclude := $cdocs//*[name()='ix:exclude'] \n")
					.Append("for $i in 1 to count($ix_exclude) \n")
					.Append("let $result := if($ix_exclude[$i]/ancestor::*/name()='ix:footnote' or $ix_exclude[$i]/ancestor::*/name() = 'ix:nonNumeric') \n")
					.Append("then() \n")
					.Append("else(if($ix_exclude[$i]/ancestor::*/name()='ix:denominator' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:exclude' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:fraction' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:header' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:hidden' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:nonFraction' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:numerator' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:references' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:resources' or \n")
					.Append("$ix_exclude[$i]/ancestor::*/name()='ix:tuple' \n")
					.Append(")then($ix_exclude[$i])else()) \n")
					.Append("return $result")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_4.1.1", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		public virtual void checkIXBRL_5_1_1(global::java.util.TreeMap localErrorHash)
		{
			try
			{
				// Reports each ix:footnote that lacks a footnoteID attribute, as "IXBRL_5.1.1".
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append(this.getImport()).Append("declare variable $cdocs external; \n ").Append("let $ix_footnote:=$cdocs//*[name() = 'ix:footnote'] \n")
					.Append("return $ix_footnote[not(attribute::*[name() = 'footnoteID'])] ")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_5.1.1", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		public virtual void checkIXBRL_5_1_2_1(global::java.util.TreeMap localErrorHash)
		{
			string footnoteId = null;
			try
			{
				// Reports every ix:footnote whose footnoteID value is carried by more than one
				// ix:footnote, so two footnotes sharing a footnoteID are both reported, each once.
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append(this.getImport()).Append("declare variable $cdocs external; \n").Append("let $ix_footnote := $cdocs//*[name() = 'ix:footnote'][attribute::*[name()='footnoteID']] \n")
					.Append("let $rest_of_ix_footnote := $cdocs//*[name() = 'ix:footnote'] \n")
					.Append("for $i in  $ix_footnote \n")
					.Append("let $same_tag := $rest_of_ix_footnote[attribute::*[name()='footnoteID']=$i/attribute::*[name()='footnoteID']] \n")
					.Append("return if(count($same_tag)>1) \n")
					.Append("then($i) \n")
					.Append("else()")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					global::net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(global::net.sf.saxon.om.Axis.ATTRIBUTE);
					// The last attribute whose display name contains "footnoteID" gives the id in
					// the message, as in "ix:footnote  footnote id : f1!!42". The query only
					// returns elements that have one, so the id is set before the message is
					// built.
					while (axisIterator.moveNext())
					{
						global::net.sf.saxon.om.NodeInfo nodeInfo2 = (global::net.sf.saxon.om.NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						if (displayName.Contains("footnoteID"))
						{
							footnoteId = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.addErrorCode("IXBRL_5.1.2.1", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("  footnote id : ").Append(footnoteId).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		public virtual void checkIXBRL_5_1_2_2(global::java.util.TreeMap localErrorHash)
		{
			string idValue = null;
			try
			{
				// Reports every ix:footnote whose id value is also used on any other element of
				// the document, not only on footnotes. The footnote itself makes one of the count,
				// so a second holder brings it above 1.
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append(this.getImport()).Append("declare variable $cdocs external; \n").Append("let $ix_footnote := $cdocs//*[name() = 'ix:footnote'][attribute::*[name()='id']] \n")
					.Append("let $rest_of_id := $cdocs//*[attribute::*[name() = 'id']] \n")
					.Append("for $i in  $ix_footnote \n")
					.Append("let $same_tag := $rest_of_id[attribute::*[name()='id']=$i/attribute::*[name()='id']] \n")
					.Append("return if(count($same_tag)>1) \n")
					.Append("then($i) \n")
					.Append("else()")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					global::net.sf.saxon.om.AxisIterator axisIterator = nodeInfo.iterateAxis(global::net.sf.saxon.om.Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						global::net.sf.saxon.om.NodeInfo nodeInfo2 = (global::net.sf.saxon.om.NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						// The value shown is that of the last attribute whose display name
						// contains "id", tested case-sensitively, so footnoteID does not match.
						if (displayName.Contains("id"))
						{
							idValue = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.addErrorCode("IXBRL_5.1.2.2", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append(" id : ").Append(idValue).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		public virtual void checkIXBRL_5_1_2_3(global::java.util.TreeMap localErrorHash)
		{
			try
			{
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append(this.getImport()).Append("declare variable $cdocs external; \n").Append("let $ix_footnote := $cdocs//*[name() = 'ix:footnote'] \n")
					.Append("return $ix_footnote[not(attribute::*[name()='xml:lang'])]")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_5.1.2.3", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		public virtual void checkIXBRL_6_1_1_1(global::java.util.TreeMap localErrorHash)
		{
			try
			{
				// Reports each ix:fraction missing any of name, unitRef or contextRef.
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append(this.getImport()).Append("declare variable $cdocs external; \n").Append("let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n")
					.Append("return $ix_fraction[not(attribute::*[name()='name'] and attribute::*[name()='unitRef'] and attribute::*[name()='contextRef'])] ")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_6.1.1.1", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}

		public virtual void checkIXBRL_6_1_1_2(global::java.util.TreeMap localErrorHash)
		{
			try
			{
				// Reports each ix:fraction that doesn't have exactly one ix:denominator and
				// exactly one ix:numerator among its descendants, unless its xsi:nil is "true".
				// Descendants of nested fractions count as well.
				global::javax.xml.xquery.XQResultSequence xQResultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder().Append(this.getImport()).Append("declare variable $cdocs external; \n").Append("let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n")
					.Append("let $temp:= $ix_fraction[not(count(descendant::*[name()='ix:denominator'])=1 and count(descendant::*[name()='ix:numerator'])=1)] \n")
					.Append("return $temp[not(attribute::*[name()='xsi:nil']='true')]")
					.ToString());
				while (xQResultSequence.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem saxonXQItem = (global::net.sf.saxon.xqj.SaxonXQItem)xQResultSequence.getItem();
					global::net.sf.saxon.om.NodeInfo nodeInfo = (global::net.sf.saxon.om.NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_6.1.1.2", localErrorHash, new StringBuilder().Append(nodeInfo.getDisplayName()).Append("!!").Append(nodeInfo.getLineNumber()).ToString());
				}
				xQResultSequence.close();
			}
			catch (global::javax.xml.xquery.XQException xQException)
			{
				global::java.lang.Throwable.instancehelper_printStackTrace(xQException);
			}
		}
	}
}
