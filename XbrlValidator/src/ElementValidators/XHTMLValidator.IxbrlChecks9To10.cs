/*
 * Runs a group of Inline XBRL rule checks (9.1.2.x and 10.1.x) over the documents bound to the
 * external XQuery variable $cdocs, adding one error entry per offending element to the caller's
 * TreeMap. Each method builds a query string, prefixed with getImport(), and runs it through the
 * shared expr object. It then walks the returned Saxon nodes, optionally reads one attribute value
 * for the message, and calls ErrorModel.addErrorCode with a rule code. Elements and attributes are
 * matched with name(), so a match depends on the literal prefix (for example 'ix:nonFraction') and
 * not on the namespace. An XQException is printed and swallowed, so the caller keeps whatever
 * errors were already added before the failure.
 */
using System;
using IKVM.Runtime;
using net.sf.saxon.om;
using com.brarozo.xbrl.validator.datamodel;
using javax.xml.xquery;
using net.sf.saxon.xqj;
using net.sf.saxon;
using java.util;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class XHTMLValidator : java.lang.Object
    {
        /// <summary>
        /// Reports ix:nonFraction elements whose contextRef value matches no xbrli:context id,
        /// using rule code IXBRL_9.1.2.2.
        /// </summary>
        public virtual void checkIXBRL_9_1_2_2(TreeMap localErrorHash)
        {
            // Declared outside the result loop, so the value persists from one result to the next
            // until the attribute scan overwrites it.
            string field_name = null;

            try
            {
                // The "=" between the contextRef attribute and the sequence of context ids is a
                // general comparison, true if any id equals it. For example, contextRef="c3" with
                // contexts c1 and c2 is returned, while "c1" is not. If there are no contexts at
                // all, every nonFraction that has a contextRef is returned.
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" +

            "let $context := $cdocs//*[name() = 'xbrli:context'] \n" +

            "let $nonFraction_ele := $cdocs//*[name()='ix:nonFraction'] \n" +

            "let $contextRef :=$nonFraction_ele[attribute::*[name() = 'contextRef']] \n"+

            "return $contextRef[not(attribute::*[name()='contextRef'] = $context/attribute::*[name()='id'])]");
                // Each result is one offending element, and each one adds a separate error entry.
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    // The cast to NodeInfo gives access to the attribute axis, the display name
                    // and the source line number used in the message.
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axis = om_node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                    while (axis.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)axis.current();
                        // Contains is a substring test on the attribute's display name. If several
                        // attributes contain the text, the value from the last one in axis order
                        // is kept.
                        if (node.getDisplayName().Contains("contextRef"))
                        {
                            field_name = node.getStringValue();
                        }
                    }
                    // The message is the element's display name, a labelled attribute value, then
                    // "!!" followed by the line number. The other checks use the same layout.
                    ErrorModel.addErrorCode("IXBRL_9.1.2.2", localErrorHash, om_node.getDisplayName() + "  Context Ref : " + field_name + "!!" + om_node.getLineNumber());
                }
                // Reached only when iteration finishes without an XQException.
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                // The exception is not rethrown, so a failed query looks to the caller like a
                // check that found nothing more.
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Same shape as the contextRef check, but it compares each nonFraction unitRef against the
        /// ids of xbrli:unit elements and reports under IXBRL_9.1.2.3.
        /// </summary>
        public virtual void checkIXBRL_9_1_2_3(TreeMap localErrorHash)
        {
            string field_name = null;
            try
            {
                // Only nonFraction elements that carry a unitRef are tested. An element with no
                // unitRef is never returned here.
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" +

            "let $unit := $cdocs//*[name() = 'xbrli:unit'] \n" +

            "let $nonFraction_ele := $cdocs//*[name()='ix:nonFraction'] \n" +

            "let $unitRef :=$nonFraction_ele[attribute::*[name() = 'unitRef']] \n" +

            "return $unitRef[not(attribute::*[name()='unitRef'] = $unit/attribute::*[name()='id'])]");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axis = om_node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                    while (axis.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)axis.current();
                        if (node.getDisplayName().Contains("unitRef"))
                        {
                            field_name = node.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_9.1.2.3", localErrorHash, om_node.getDisplayName() + "  unitRef : " + field_name + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports ix:nonFraction elements whose format attribute value is not one of the ixt:
        /// transform names listed in the query, under code IXBRL_9.1.2.4.
        /// </summary>
        public virtual void checkIXBRL_9_1_2_4(TreeMap localErrorHash)
        {
            string field_name = null;

            try
            {
                // First the nonFraction elements selected by validator:exactSearchFromList on
                // 'format' and their attribute names are kept. Then those whose format value
                // passes validator:exactSearchFromList against $format_type_list are dropped. The
                // list holds prefixed names only, so a transform given under another prefix is
                // compared as a different string.
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" +

            "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n" +

            "let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n" +

            "let $tag_with_attr := $nonFraction[validator:exactSearchFromList('format',attribute::*/name())] \n" +

            "return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))]");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axis = om_node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                    while (axis.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)axis.current();
                        // Picks up the format value for the message. Any other attribute whose
                        // name contains "format" would also overwrite it.
                        if (node.getDisplayName().Contains("format"))
                        {
                            field_name = node.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_9.1.2.4", localErrorHash, om_node.getDisplayName() + "  format : " + field_name + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports ix:nonFraction elements that have no format attribute and whose text starts with
        /// a minus sign, under IXBRL_9.1.2.5. For example, "-500" is reported, while "500" and
        /// "(500)" are not.
        /// </summary>
        public virtual void checkIXBRL_9_1_2_5(TreeMap localErrorHash)
        {
            try
            {
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" +

            "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n" +

            "let $not_format:=$nonFraction[not(attribute::*[name() = 'format'])] \n" +

            "return $not_format[starts-with(text(),'-')]");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    // No attribute is read, so the message uses the element's full string value,
                    // including text from descendants.
                    ErrorModel.addErrorCode("IXBRL_9.1.2.5", localErrorHash, om_node.getDisplayName() + "  value : " + om_node.getStringValue() + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports ix:nonFraction elements whose id value is also used by at least one other
        /// element anywhere in $cdocs, under IXBRL_9.1.2.7.
        /// </summary>
        public virtual void checkIXBRL_9_1_2_7(TreeMap localErrorHash)
        {
            string field_name = null;

            try
            {
                // The count includes the element itself, so a count above 1 means a duplicate. For
                // example, a nonFraction with id="f1" plus a span with id="f1" gives a count of 2,
                // and the nonFraction is reported once. The span is not reported, because only
                // nonFraction elements are iterated.
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" +

            "let $ix_fraction_id := $cdocs//*[name() = 'ix:nonFraction' and attribute::*[name()='id']] \n" +

            "for $i in $ix_fraction_id \n" +

            "let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n" +

            "return if(count($tag_with_same_id)>1)then($i)else()");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axis = om_node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                    while (axis.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)axis.current();
                        // The substring test matches any attribute whose display name contains
                        // "id", and the last such attribute in axis order supplies the reported
                        // value.
                        if (node.getDisplayName().Contains("id"))
                        {
                            field_name = node.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_9.1.2.7", localErrorHash, om_node.getDisplayName() + "  id : " + field_name + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports elements whose footnoteRefs list points to an id that no ix:footnote declares,
        /// under IXBRL_9.1.2.8. For example, footnoteRefs="fn1 fn2" with only fn1 declared is
        /// reported. A value that is empty or only whitespace tokenizes to nothing, so exists()
        /// fails and the element is reported too.
        /// </summary>
        public virtual void checkIXBRL_9_1_2_8(TreeMap localErrorHash)
        {
            string field_name = null;

            try
            {
                // Each element carrying footnoteRefs is kept unless every id in its attribute value
                // equals some ix:footnote footnoteID. The value is split on whitespace into ids.
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n" +

                "let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n" +

                "let $footnote := $cdocs//*[name() = 'ix:footnote'] \n" +

                "for $i in $footnoteRefs \n" +

                "let $refs := tokenize(normalize-space($i/attribute::*[name()='footnoteRefs']),' ') \n" +

                "return if(exists($refs) and (every $r in $refs satisfies $r = $footnote/attribute::*[name()='footnoteID'])) \n" +

                "then() \n" +

                "else($i)");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axis = om_node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                    while (axis.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)axis.current();
                        if (node.getDisplayName().Contains("footnoteRefs"))
                        {
                            field_name = node.getStringValue();
                        }
                    }
                    // The whole footnoteRefs string goes into the message, not just the ids that
                    // failed to match.
                    ErrorModel.addErrorCode("IXBRL_9.1.2.8", localErrorHash, om_node.getDisplayName() + "  footnoteRefs : " + field_name + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports ix:nonNumeric elements missing either a name or a contextRef attribute, as
        /// judged by validator:exactSearchFromList over their attribute names, under
        /// IXBRL_10.1.1.1.
        /// </summary>
        public virtual void checkIXBRL_10_1_1_1(TreeMap localErrorHash)
        {
            try
            {
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " +

            "let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n" +

            "let $error_ele := $numeric_tag[not(validator:exactSearchFromList('name',attribute::*/name())) or not(validator:exactSearchFromList('contextRef',attribute::*/name()))] \n" +

            "return $error_ele");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    // The message has no attribute value, only the display name and line number.
                    ErrorModel.addErrorCode("IXBRL_10.1.1.1", localErrorHash, om_node.getDisplayName() + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports ix:nonNumeric elements with any attribute whose name matches the regular
        /// expression 'xbrli:', under IXBRL_10.1.1.2. matches() finds the text anywhere in the
        /// name, so an attribute named xbrli:foo is caught.
        /// </summary>
        public virtual void checkIXBRL_10_1_1_2(TreeMap localErrorHash)
        {
            try
            {
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " +

            "let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n" +

            "let $error_tag := $numeric_tag[attribute::*[matches(name(),'xbrli:')]] \n" +

            "return $error_tag");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    ErrorModel.addErrorCode("IXBRL_10.1.1.2", localErrorHash, om_node.getDisplayName() + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports ix:nonNumeric elements whose tupleRef value equals no ix:tuple tupleID, under
        /// IXBRL_10.1.2.1. If the documents contain no ix:tuple, every nonNumeric carrying a
        /// tupleRef is reported.
        /// </summary>
        public virtual void checkIXBRL_10_1_2_1(TreeMap localErrorHash)
        {
            string field_name = null;

            try
            {
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " +

            "let $tuple := $cdocs//*[name() = 'ix:tuple'] \n" +

            "let $tupleRef :=$cdocs//*[name()='ix:nonNumeric' and attribute::*[name() = 'tupleRef']] \n" +

            "return $tupleRef[not(attribute::*[name()='tupleRef'] = $tuple/attribute::*[name()='tupleID'])]");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axis = om_node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                    while (axis.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)axis.current();
                        if (node.getDisplayName().Contains("tupleRef"))
                        {
                            field_name = node.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_10.1.2.1", localErrorHash, om_node.getDisplayName() + "  tupleRef : " + field_name + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// Reports ix:nonNumeric elements whose contextRef is not among the xbrli:context ids,
        /// under IXBRL_10.1.2.2.
        /// </summary>
        public virtual void checkIXBRL_10_1_2_2(TreeMap localErrorHash)
        {
            string field_name = null;

            try
            {
                // Unlike the nonFraction context check, this one collects the id attribute nodes
                // into $context_list and tests membership with validator:exactSearchFromList
                // instead of a general "=" comparison.
                XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " +

            "let $context_list := $cdocs//*[name() = 'xbrli:context']/attribute::*[name()='id'] \n" +

            "let $numeric_tag := $cdocs//*[name()='ix:nonNumeric' and attribute::*[name() = 'contextRef']] \n" +

            "return $numeric_tag[not(validator:exactSearchFromList(attribute::*[name()='contextRef'],$context_list))]");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo om_node = (NodeInfo)item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axis = om_node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                    while (axis.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)axis.current();
                        if (node.getDisplayName().Contains("contextRef"))
                        {
                            field_name = node.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_10.1.2.2", localErrorHash, om_node.getDisplayName() + "  contextRef : " + field_name + "!!" + om_node.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException e)
            {
                e.printStackTrace();
            }
        }
    }
}
