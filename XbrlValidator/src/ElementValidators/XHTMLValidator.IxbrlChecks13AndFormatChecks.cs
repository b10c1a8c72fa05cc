/*
 * Runs inline XBRL and XHTML conformance checks as XQuery expressions through the shared static
 * expr over the external $cdocs documents. Each check walks the returned nodes' attributes or
 * children through Saxon NodeInfo axes. It adds one ErrorModel code per finding to the caller's
 * TreeMap, with a detail string of display name and extra fields, then "!!" and the node's line
 * number. The public checks prefix their query with getImport() and the two private ones do not.
 * An XQException is printed and ends only that check, and entries added before the failure stay in
 * the map.
 */
using java.lang;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class XHTMLValidator : java.lang.Object
	{
		/// <summary>
		/// Reports nested tuples: the query returns every ix:tuple element that has another
		/// ix:tuple among its descendants, so only the outer tuple of each nesting is reported.
		/// Matching uses name(), so only elements written with the literal prefix "ix" count.
		/// </summary>
		public virtual void checkIXBRL_13_1_2_8(TreeMap localErrorHash)
		{
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(this.getImport() + "declare variable $cdocs external; \nlet $numeric_tag := $cdocs//*[name()='ix:tuple'] \nreturn $numeric_tag[descendant::*[name()='ix:tuple']]");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.8", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				// Entries already added by the loop remain in localErrorHash when the sequence
				// fails part way.
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Reports elements whose tupleRef attribute equals no tupleID of any ix:tuple in $cdocs;
		/// the comparison is a general comparison, so a match against any tuple clears the element.
		/// </summary>
		public virtual void checkIXBRL_13_1_2_9(TreeMap localErrorHash)
		{
			string tupleRefValue = null;
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(this.getImport() + "declare variable $cdocs external; \nlet $tuple :=$cdocs//*[name()='ix:tuple'] \nlet $element := $cdocs//*[attribute::*[name() = 'tupleRef'] and not(attribute::*[name() = 'tupleRef'] = $tuple/attribute::*[name()='tupleID'])] \nreturn $element");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// Contains rather than equality is used, so any attribute whose name
						// includes "tupleRef" sets the value, and the last such attribute in axis
						// order is the one reported.
						if (nodeInfo2.getDisplayName().Contains("tupleRef"))
						{
							tupleRefValue = nodeInfo2.getStringValue();
						}
					}
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.9", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append("  tupleRef : ").append(tupleRefValue).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Checks the descendants of the second div in document order of all div elements and skips
		/// every element whose name contains "ix:". A remaining element is returned when its own
		/// name or any attribute name contains an ASCII capital letter.
		/// </summary>
		public virtual void checkIXBRL_Lowercase_Mandate(TreeMap localErrorHash)
		{
			string upperCaseAttributes = null;
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(this.getImport() + "declare variable $cdocs external; \nlet $div := $cdocs//*[name() = 'div'] \nlet $ele := $div[2]//*[not(contains(name(),'ix:'))] \nfor $i in $ele \nreturn if($i[matches(name(),'[A-Z]') or attribute::*[matches(name(),'[A-Z]')]])then($i) \nelse() ");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// Only attributes for which isUpper returns true are listed, so an element
						// flagged by the query for its own name may produce an empty list here.
						if (this.isUpper(nodeInfo2.getDisplayName()))
						{
							// The first flagged name starts from "" and later ones add " , "
							// first; attributes A and B give " A ,  B".
							if (upperCaseAttributes == null)
							{
								upperCaseAttributes = "";
							}
							else
							{
								upperCaseAttributes += " , ";
							}
							upperCaseAttributes = upperCaseAttributes + " " + nodeInfo2.getDisplayName();
						}
					}
					// With no listed attribute the element is reported by name alone, without the
					// "Attribute Name" field.
					if (upperCaseAttributes != null)
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_Lowercase_Mandate", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append("  Attribute Name : ").append(upperCaseAttributes).append("!!").append(nodeInfo.getLineNumber()).toString());
					}
					else
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_Lowercase_Mandate", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
					}
					// Reset per node because the variable lives outside the loop; without it names
					// would pile up across elements.
					upperCaseAttributes = null;
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void checkDefaultNamespaceAndPrefix(TreeMap localErrorHash)
		{
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(this.getImport() + "declare variable $cdocs external; \nlet $namespaces := $cdocs//*[1] \nlet $prefix_with_uri := for $i in $namespaces \nreturn for $j in in-scope-prefixes( $i ) \nreturn <r prefix='{$j}' uri='{namespace-uri-for-prefix( $j, $i )}'/> \nlet $distinct_entry := distinct-values($prefix_with_uri/@prefix) \nlet $prefix := $prefix_with_uri[@prefix = '' or @prefix='xhtml'] \nreturn if($namespaces/name()='html')then(if($prefix[1][(@prefix = '' or @prefix = 'xhtml') and @uri = 'http://www.w3.org/1999/xhtml' ])then()else('error'))else('error')");
				// An empty result serialises to a string other than "error", so a passing document
				// adds nothing.
				if (String.instancehelper_equals(xqresultSequence.getSequenceAsString(null), "error"))
				{
					// No element or line applies to this finding, so the detail is null.
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_DefaultNamespace", localErrorHash, null);
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		public virtual void checkValueWithFormatAttr(TreeMap localErrorHash)
		{
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(this.getImport() + "declare variable $cdocs external; \nlet $ele_with_format := $cdocs//*[@format] \nreturn $ele_with_format");
				while (xqresultSequence.next())
				{
					// Reset per element so a node without a matching attribute cannot reuse the
					// previous node's format.
					string formatValue = null;
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// Any attribute whose name contains "format" counts, and the last one in
						// axis order wins.
						if (nodeInfo2.getDisplayName().Contains("format"))
						{
							formatValue = nodeInfo2.getStringValue();
						}
					}
					string regexVlaue;
					// A format absent from formatMap is validated against an empty pattern string.
					if (XHTMLValidator.formatMap.containsKey(formatValue))
					{
						regexVlaue = (string)XHTMLValidator.formatMap.get(formatValue);
					}
					else
					{
						regexVlaue = "";
					}
					// The string value joins all descendant text, so text in nested children is
					// part of the checked value.
					string elementValue = String.instancehelper_trim(nodeInfo.getStringValue());
					// An entry is added exactly when validateValueWithPattern returns true for
					// this format, pattern and value.
					if (this.validateValueWithPattern(formatValue, regexVlaue, elementValue))
					{
						com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_FormatAttribute", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append("  Format : ").append(formatValue).append("  Value : ").append(elementValue).append("!!").append(nodeInfo.getLineNumber()).toString());
					}
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Every element carrying an attribute named exactly factid is reported, whatever the
		/// attribute's value.
		/// </summary>
		public virtual void checkFactID(TreeMap localErrorHash)
		{
			string factIdValue = null;
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(this.getImport() + "declare variable $cdocs external; \nlet $factid_ele := $cdocs//*[attribute::*[name()='factid']] \nreturn $factid_ele");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						if (nodeInfo2.getDisplayName().Contains("factid"))
						{
							factIdValue = nodeInfo2.getStringValue();
						}
					}
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_FactID", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append(" factid : ").append(factIdValue).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Reports elements whose name attribute is one of the two listed concepts and that carry
		/// xsi:nil, whatever the xsi:nil value is.
		/// </summary>
		public virtual void checkXsiNilForParticularElement(TreeMap localErrorHash)
		{
			string conceptName = null;
			string xsiNilValue = null;
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery(this.getImport() + "declare variable $cdocs external; \nlet $xsiNIL_ele := $cdocs//*[(attribute::*[name()='name']='uk-direp:DirectorSigningReport' or attribute::*[name()='name']='uk-gaap:NameDirectorSigningAccounts') and attribute::*[name()='xsi:nil']] \nreturn $xsiNIL_ele");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// Any attribute whose name contains "name" sets conceptName, so the last
						// such attribute in axis order is the one reported.
						if (nodeInfo2.getDisplayName().Contains("name"))
						{
							conceptName = nodeInfo2.getStringValue();
						}
						if (nodeInfo2.getDisplayName().Contains("xsi:nil"))
						{
							xsiNilValue = nodeInfo2.getStringValue();
						}
					}
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_xsinil", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append(" name : ").append(conceptName).append(" xsi:nil :").append(xsiNilValue).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// For each span, inspects its children and looks up each child's item type in items
		/// through getItemType. When that type contains "dateItemType", the child needs a format
		/// attribute that is one of the eight ixt date formats, compared case-insensitively. The
		/// report carries the span's name and line, not the child's.
		/// </summary>
		private void checkFormatAttrForDateType(TreeMap localErrorHash, List items)
		{
			try
			{
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery("declare variable $cdocs external; \nlet $span :=  $cdocs//*[name()='span'] \nreturn $span");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.CHILD);
					while (axisIterator.moveNext())
					{
						// Reset per child so one child's name or format does not carry to the
						// next; text children have no attributes and stay null.
						string regexVlaue = null;
						string itemName = null;
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						AxisIterator axisIterator2 = nodeInfo2.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator2.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator2.current();
							if (nodeInfo3.getDisplayName().Contains("name"))
							{
								itemName = nodeInfo3.getStringValue();
							}
							if (nodeInfo3.getDisplayName().Contains("format"))
							{
								regexVlaue = nodeInfo3.getStringValue();
							}
						}
						// Children without a name-bearing attribute are skipped entirely,
						// including their format.
						if (itemName != null)
						{
							string itemType = this.getItemType(itemName, items);
							if (itemType != null && itemType.Contains("dateItemType"))
							{
								// A missing format is reported under the same code, with "Format :
								// null" in the detail.
								if (regexVlaue == null)
								{
									com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_FormatMissing", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append("  Item Name : ").append(itemName).append("  Type : ").append(itemType).append("  Format : ").append(regexVlaue).append("!!").append(nodeInfo.getLineNumber()).toString());
								}
								else if (!String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:datedoteu") && !String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:datedotus") && !String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:datelonguk") && !String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:datelongus") && !String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:dateshortuk") && !String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:dateshortus") && !String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:dateslasheu") && !String.instancehelper_equalsIgnoreCase(regexVlaue, "ixt:dateslashus"))
								{
									com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_FormatMissing", localErrorHash, new StringBuilder().append(nodeInfo.getDisplayName()).append("  Item Name : ").append(itemName).append("  Type : ").append(itemType).append("  Format : ").append(regexVlaue).append("!!").append(nodeInfo.getLineNumber()).toString());
								}
							}
						}
					}
				}
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Each ix:tuple directly under ix:hidden is wrapped in a constructed r element together
		/// with every element whose tupleRef equals that tuple's tupleID. The tuple's name and
		/// tupleID and each member's name-to-order pairs are collected from it and passed to
		/// chkTupleOrder.
		/// </summary>
		private void checkTupleOrder(TreeMap localErrorHash, List items)
		{
			try
			{
				// The union returns nodes in document order, so a member placed before its tuple
				// comes first among r's children; the map built below does not depend on that
				// order.
				XQResultSequence xqresultSequence = XHTMLValidator.expr.executeQuery("declare variable $cdocs external; \nlet $tuple := $cdocs//ix:hidden/*[name() = 'ix:tuple'] \n for $i in $tuple \nreturn <r>{$i | $cdocs//*[@tupleRef = $i/@tupleID]}</r>");
				while (xqresultSequence.next())
				{
					string tupeleName = null;
					string tupleId = null;
					List tupleSequence = null;
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// Built fresh for each tuple so members of one tuple never mix with another's.
					HashMap orderByName = new HashMap();
					AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.CHILD);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// A child whose display name contains "tuple" is taken as the tuple itself
						// and every other child as a member.
						if (nodeInfo2.getDisplayName().Contains("tuple"))
						{
							AxisIterator axisIterator2 = nodeInfo2.iterateAxis(Axis.ATTRIBUTE);
							while (axisIterator2.moveNext())
							{
								NodeInfo nodeInfo3 = (NodeInfo)axisIterator2.current();
								if (String.instancehelper_equals(nodeInfo3.getDisplayName(), "name"))
								{
									tupeleName = nodeInfo3.getStringValue();
								}
								if (String.instancehelper_equals(nodeInfo3.getDisplayName(), "tupleID"))
								{
									tupleId = nodeInfo3.getStringValue();
								}
							}
							// Runs when the tuple child is reached, using the name found on it;
							// the tuple is always in r because $i is part of the union.
							tupleSequence = this.getTupleSequence(tupeleName, items);
						}
						else
						{
							AxisIterator axisIterator3 = nodeInfo2.iterateAxis(Axis.ATTRIBUTE);
							string memberName = null;
							string memberOrder = null;
							while (axisIterator3.moveNext())
							{
								NodeInfo nodeInfo4 = (NodeInfo)axisIterator3.current();
								if (String.instancehelper_equals(nodeInfo4.getDisplayName(), "name"))
								{
									memberName = nodeInfo4.getStringValue();
								}
								else if (String.instancehelper_equals(nodeInfo4.getDisplayName(), "order"))
								{
									memberOrder = nodeInfo4.getStringValue();
								}
							}
							// A repeated member name overwrites the earlier order, and a member
							// without a name attribute is stored under a null key.
							orderByName.put(memberName, memberOrder);
						}
					}
					this.chkTupleOrder(tupleSequence, orderByName, localErrorHash, tupleId);
				}
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}
	}
}
