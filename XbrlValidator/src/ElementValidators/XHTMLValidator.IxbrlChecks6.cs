/*
 * Runs a series of XQuery checks over the inline XBRL document bound to the external variable
 * $cdocs and records each offending element in the caller's TreeMap under an IXBRL_6.x rule code.
 * Every check follows one pattern: prepend getImport() to a query, execute it on the shared static
 * expr, walk the returned nodes, and call ErrorModel.addErrorCode with a "name[ details]!!line"
 * string. Elements are matched by lexical name(), so an element is found only if it uses the exact
 * prefix written in the query, such as ix: or xbrli:. The checks share no state apart from expr
 * and the map passed in, so they can be called in any order.
 */
using java.lang;
using java.util;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using javax.xml.xquery;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class XHTMLValidator : java.lang.Object
	{
		/// <summary>
		/// Flags every ix:-prefixed descendant of an ix:fraction other than ix:numerator and
		/// ix:denominator; a nested ix:fraction is also a descendant starting with "ix:", so it is
		/// reported as well.
		/// </summary>
		public virtual void checkIXBRL_6_1_1_3(TreeMap localErrorHash)
		{
			try
			{
				// $cdocs is declared external, so it must already be bound on the shared expr
				// before any of these checks run, or the query cannot be evaluated.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $allowed_list := ('ix:numerator','ix:denominator') \n").append("let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n").append("return $ix_fraction/descendant::*[starts-with(name(),'ix:') and not(validator:exactSearchFromList(name(),$allowed_list))]").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_6.1.1.3", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				// On an XQException the trace is printed and the method returns normally, so the
				// map keeps only the entries added before the failure.
				ex.printStackTrace();
			}
		}

		public virtual void checkIXBRL_6_1_1_4(TreeMap localErrorHash)
		{
			try
			{
				// Selects ix:fraction elements that carry any attribute whose name contains
				// "xbrli:", such as xbrli:foo="1".
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n").append("let $temp:=$ix_fraction[attribute::*[contains(name(),'xbrli:')]] \n").append("return $temp").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// The namespace walk only prints matching prefixes to standard output; the
					// error below is added for every returned element whatever this loop finds.
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.NAMESPACE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						string xbrliPrefix = "xbrli:";
						if (displayName.Contains(xbrliPrefix))
						{
							string prefix = nodeInfo2.getPrefix();
							java.lang.System.@out.println(new StringBuilder("Prefix :").append(prefix).ToString());
						}
					}
					ErrorModel.addErrorCode("IXBRL_6.1.1.4", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void checkIXBRL_6_1_1_5(TreeMap localErrorHash)
		{
			// Declared outside the loop, but each returned element has a sign attribute, so the
			// value is set again before every report.
			string signValue = null;
			try
			{
				// Selects any element whose sign attribute is present and not exactly "-";
				// sign="+" is reported, while sign="-" and a missing sign are not.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $temp := $cdocs//*[attribute::*[name()='sign'] != '-'] \n").append("return $temp").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						string attributeName = "sign";
						// This is a substring test, so any attribute name containing "sign"
						// matches, and the last such attribute in axis order supplies the reported
						// value.
						if (displayName.Contains(attributeName))
						{
							signValue = nodeInfo2.getStringValue();
						}
					}
					// The resulting text reads, for example, "ix:nonFraction  Sign : +!!12".
					ErrorModel.addErrorCode("IXBRL_6.1.1.5", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("  Sign : ").append(signValue).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void checkIXBRL_6_1_2_1(TreeMap localErrorHash)
		{
			string tupleRefValue = null;
			try
			{
				// General comparison "=" is existential, so a fraction passes when its tupleRef
				// equals the tupleID of at least one ix:tuple; with no ix:tuple in the document,
				// every fraction with a tupleRef is reported.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $tuple := $cdocs//*[name() = 'ix:tuple'] \n").append("let $Fraction_ele := $cdocs//*[name()='ix:fraction'] \n").append("let $tupleRef :=$Fraction_ele[attribute::*[name() = 'tupleRef']] \n").append("return $tupleRef[not(attribute::*[name()='tupleRef'] = $tuple/attribute::*[name()='tupleID'])]").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						string attributeName = "tupleRef";
						if (displayName.Contains(attributeName))
						{
							tupleRefValue = nodeInfo2.getStringValue();
						}
					}
					// The tupleRef value taken from the attribute walk is placed in the message,
					// e.g. "ix:fraction  tupleRef : t9!!40".
					ErrorModel.addErrorCode("IXBRL_6.1.2.1", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("  tupleRef : ").append(tupleRefValue).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void checkIXBRL_6_1_2_2(TreeMap localErrorHash)
		{
			string contextRefValue = null;
			try
			{
				// Same existential test as the tupleRef check: a contextRef is accepted if it
				// matches the id of any xbrli:context element, and fractions without a contextRef
				// attribute are never selected.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $context := $cdocs//*[name() = 'xbrli:context'] \n").append("let $Fraction_ele := $cdocs//*[name()='ix:fraction'] \n").append("let $contextRef :=$Fraction_ele[attribute::*[name() = 'contextRef']] \n").append("return $contextRef[not(attribute::*[name()='contextRef'] = $context/attribute::*[name()='id'])]").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						string attributeName = "contextRef";
						if (displayName.Contains(attributeName))
						{
							contextRefValue = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.addErrorCode("IXBRL_6.1.2.2", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("  ContextRef = ").append(contextRefValue).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void checkIXBRL_6_1_2_3(TreeMap localErrorHash)
		{
			string unitRefValue = null;
			try
			{
				// A fraction's unitRef must equal the id of some xbrli:unit; for example,
				// unitRef="GBP" with units u1 and u2 only gives one report.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $unit := $cdocs//*[name() = 'xbrli:unit'] \n").append("let $Fraction_ele := $cdocs//*[name()='ix:fraction'] \n").append("let $unitRef :=$Fraction_ele[attribute::*[name() = 'unitRef']] \n").append("return $unitRef[not(attribute::*[name()='unitRef'] = $unit/attribute::*[name()='id'])] ").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						string attributeName = "unitRef";
						if (displayName.Contains(attributeName))
						{
							unitRefValue = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.addErrorCode("IXBRL_6.1.2.3", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("  unitRef : ").append(unitRefValue).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Reports ix:denominator elements whose format attribute value is not accepted by
		/// validator:exactSearchFromList against the 24-entry list below.
		/// </summary>
		public virtual void checkIXBRL_6_1_2_4(TreeMap localErrorHash)
		{
			string formatValue = null;
			try
			{
				// The list holds prefixed strings and the lookup compares the attribute's text, so
				// the prefix written in the document is part of the value being tested.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $denominator := $cdocs//*[name()='ix:denominator'] \n").append("let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n").append("let $tag_with_attr := $denominator[validator:exactSearchFromList('format',attribute::*/name())] \n").append("return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))] ").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						string displayName = nodeInfo2.getDisplayName();
						string attributeName = "format";
						if (displayName.Contains(attributeName))
						{
							formatValue = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.addErrorCode("IXBRL_6.1.2.4", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("  format : ").append(formatValue).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void checkIXBRL_6_1_2_5(TreeMap localErrorHash)
		{
			try
			{
				// Only denominators without a format attribute are checked, and any whose text
				// begins with "-" is reported.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $denominator := $cdocs//*[name() = 'ix:denominator'] \n").append("let $not_format:=$denominator[not(attribute::*[name() = 'format'])] \n").append("return $not_format[starts-with(text(),'-')] ").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_6.1.2.5", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("  value : ").append(nodeInfo.getStringValue()).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Same format test as the denominator check but for ix:numerator; the message holds only
		/// the name and line, not the format value.
		/// </summary>
		public virtual void checkIXBRL_6_1_2_7(TreeMap localErrorHash)
		{
			try
			{
				// The first filter already keeps only numerators that have a format attribute, so
				// the second step mostly repeats that condition before the list lookup.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $numerator := $cdocs//*[name() = 'ix:numerator'][attribute::*[name() = 'format']] \n").append("let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n").append("let $tag_with_attr := $numerator[validator:exactSearchFromList('format',attribute::*/name())] \n").append("return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))] ").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.addErrorCode("IXBRL_6.1.2.7", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Mirrors the unformatted-denominator check for ix:numerator, reporting a leading "-" in
		/// the text of numerators that have no format attribute.
		/// </summary>
		public virtual void checkIXBRL_6_1_2_8(TreeMap localErrorHash)
		{
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(new StringBuilder(String.valueOf(getImport())).append("declare variable $cdocs external; \n").append("let $numerator := $cdocs//*[name() = 'ix:numerator'] \n").append("let $not_format:= $numerator[not(attribute::*[name() = 'format'])] \n").append("return $not_format[(starts-with(text(),'-'))]").ToString());
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// Unlike the denominator version, the numerator's value is left out, so a
					// report looks like "ix:numerator!!18".
					ErrorModel.addErrorCode("IXBRL_6.1.2.8", localErrorHash, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append("!!").append(nodeInfo.getLineNumber()).ToString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}
	}
}
