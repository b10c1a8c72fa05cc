/*
 * Validates inline XBRL markup by running one XQuery per check against the documents bound to the
 * external variable $cdocs, using the shared expr and the prologue returned by getImport(). Most
 * checks walk the returned nodes and record one ErrorModel error code per node in localErrorHash.
 * The presence checks instead record a single code with a null message when the query yields the
 * string 'error'. Per-node messages join the element name, sometimes an attribute value, and the
 * node's line number with '!!'. An XQException is caught and its stack trace printed, so errors
 * added before the failure stay in the map and the check adds nothing more.
 */
using System;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{

    public partial class XHTMLValidator : java.lang.Object
    {

        /// <summary>
        /// Reports each ix:nonNumeric element whose format attribute value is not one of the listed
        /// ixt: names; elements without a format attribute are dropped by the $tag_with_attr filter
        /// before the list test.
        /// </summary>
        public virtual void checkIXBRL_10_1_2_3(TreeMap localErrorHash)
        {
            // Declared outside the loop, so it would keep the previous node's value if a node had
            // no matching attribute; every returned node carries a format attribute, so it is
            // reassigned for each node.
            string _format = null;
            XQResultSequence xQResultSequence = null;
            try
            {
                // Both the attribute-name test and the value test go through
                // validator:exactSearchFromList from the getImport() prologue; for example, an
                // element with format="ixt:numdotdecimal" is not in the list and is returned.
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n" + "let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n" + "let $tag_with_attr := $numeric_tag[validator:exactSearchFromList('format',attribute::*/name())] \n" + "return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))]");
                while (xQResultSequence.next())
                {
                    NodeInfo node = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        // Case-sensitive substring match, so any attribute whose name contains
                        // "format" qualifies, and the last such attribute in axis order supplies
                        // the value in the message.
                        if (attribute.getDisplayName().Contains("format"))
                        {
                            _format = attribute.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_10.1.2.3", localErrorHash, node.getDisplayName() + " format :" + _format + "!!" + node.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Reports each ix:nonNumeric element whose id value is shared by at least one other
        /// element of any name anywhere in $cdocs.
        /// </summary>
        public virtual void checkIXBRL_10_1_2_5(TreeMap localErrorHash)
        {
            string _id = null;
            XQResultSequence xQResultSequence = null;
            try
            {
                // The count includes $i itself, so a count above 1 means a second element carries
                // the same id. Only the ix:nonNumeric side is returned, so a nonNumeric sharing
                // its id with an element of another name yields one error, while two nonNumeric
                // elements with id="a" yield two.
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n" + "let $tag_with_attr := $numeric_tag[attribute::*[name()='id']] \n" + "for $i in $tag_with_attr \n" + "let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n" + "return if(count($tag_with_same_id)>1)then($i)else()");
                while (xQResultSequence.next())
                {
                    NodeInfo node = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        // Case-sensitive substring match on the attribute name, so the last
                        // attribute whose name contains "id" gives the reported value.
                        if (attribute.getDisplayName().Contains("id"))
                        {
                            _id = attribute.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_10.1.2.5", localErrorHash, node.getDisplayName() + "  id : " + _id + "!!" + node.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Reports elements whose footnoteRefs attribute is blank or names a footnote that no
        /// ix:footnote defines through footnoteID.
        /// </summary>
        public virtual void checkIXBRL_10_1_2_6(TreeMap localErrorHash)
        {
            string _footnoteRefs = null;
            XQResultSequence xQResultSequence = null;
            try
            {
                // Flags each element whose footnoteRefs is empty or lists a space-separated
                // reference that equals the footnoteID of no ix:footnote. An element passes only
                // if every one of its references matches some footnoteID.
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n" + "let $footnote := $cdocs//*[name() = 'ix:footnote'] \n" + "for $i in $footnoteRefs \n" + "let $refs := tokenize(normalize-space($i/attribute::*[name()='footnoteRefs']),' ') \n" + "return if(exists($refs) and (every $r in $refs satisfies $r = $footnote/attribute::*[name()='footnoteID'])) \n" + "then() \n" + "else($i)");
                // Example: footnoteRefs="fn1 fn2" with only footnoteID="fn1" present yields one
                // error for that element. A value of only spaces normalizes and tokenizes to no
                // references, so exists() fails and that element is reported too.
                while (xQResultSequence.next())
                {
                    NodeInfo node = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        if (attribute.getDisplayName().Contains("footnoteRefs"))
                        {
                            _footnoteRefs = attribute.getStringValue();
                        }
                    }
                    // The message quotes the raw attribute value, not the normalized tokens the
                    // query tested.
                    ErrorModel.addErrorCode("IXBRL_10.1.2.6", localErrorHash, node.getDisplayName() + "  footnoteRefs : " + _footnoteRefs + "!!" + node.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Reports each ix:references element whose parent element is not ix:header; parent::*
        /// matches only element parents, so an ix:references that is the document root is not
        /// returned.
        /// </summary>
        public virtual void checkIXBRL_11_1_1_1(TreeMap localErrorHash)
        {
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $references_tag := $cdocs//*[name()='ix:references'] \n" + "return $references_tag[parent::*[not(name()='ix:header')]]");
                while (xQResultSequence.next())
                {
                    NodeInfo saxonItem = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    ErrorModel.addErrorCode("IXBRL_11.1.1.1", localErrorHash, saxonItem.getDisplayName() + "!!" + saxonItem.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Reports each ix:references element carrying any attribute whose name contains "xbrli:";
        /// matches() treats the pattern as a regular expression, so a hit anywhere in the name
        /// counts.
        /// </summary>
        public virtual void checkIXBRL_11_1_1_2(TreeMap localErrorHash)
        {
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $references_tag := $cdocs//*[name()='ix:references'] \n" + "let $error_tag := $references_tag[attribute::*[matches(name(),'xbrli:')]] \n" + "return $error_tag");
                while (xQResultSequence.next())
                {
                    NodeInfo saxonItem = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    ErrorModel.addErrorCode("IXBRL_11.1.1.2", localErrorHash, saxonItem.getDisplayName() + "!!" + saxonItem.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Across all of $cdocs together, one schemaRef (prefixed link: or unprefixed) passes, and
        /// so does none. With two or more, every one of them is returned, so three schemaRef
        /// elements give three errors.
        /// </summary>
        public virtual void checkIXBRL_11_1_2_1(TreeMap localErrorHash)
        {
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $ref := $cdocs//*[name() = 'link:schemaRef' or name()='schemaRef'] \n" + "return if(count($ref)>1)then($ref)else()");
                while (xQResultSequence.next())
                {
                    NodeInfo saxonItem = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    ErrorModel.addErrorCode("IXBRL_11.1.2.1", localErrorHash, saxonItem.getDisplayName() + "!!" + saxonItem.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Applies the ix:nonNumeric duplicate-id rule to ix:references: an ix:references element
        /// is reported when any other element of any name shares its id.
        /// </summary>
        public virtual void checkIXBRL_11_1_2_2(TreeMap localErrorHash)
        {
            string _id = null;
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $references_tag := $cdocs//*[name()='ix:references'] \n" + "let $tag_with_attr := $references_tag[attribute::*[name()='id']] \n" + "for $i in $tag_with_attr \n" + "let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n" + "return if(count($tag_with_same_id)>1)then($i)else()");
                while (xQResultSequence.next())
                {
                    NodeInfo node = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        // The last attribute whose name contains "id" supplies the reported value.
                        if (attribute.getDisplayName().Contains("id"))
                        {
                            _id = attribute.getStringValue();
                        }
                    }
                    ErrorModel.addErrorCode("IXBRL_11.1.2.2", localErrorHash, node.getDisplayName() + "  id : " + _id + "!!" + node.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Presence check: the query yields the single string 'error' only when no ix:references
        /// element exists in any document, and the code is then added once with a null message.
        /// </summary>
        public virtual void checkIXBRL_11_1_2_3(TreeMap localErrorHash)
        {
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $references_tag := $cdocs//*[name()='ix:references'] \n" + "return if($references_tag)then()else('error')");
                // getSequenceAsString(null) serializes the whole result; when ix:references exists
                // the sequence is empty and does not equal "error", so nothing is added.
                if (xQResultSequence.getSequenceAsString(null).Equals("error"))
                {
                    ErrorModel.addErrorCode("IXBRL_11.1.2.3", localErrorHash, null);
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Unlike checkIXBRL_11_1_2_2, only other ix:references elements count as clashes. $i is
        /// itself in $restreferences, so the count is at least 1, and two ix:references with
        /// id="r1" are both reported.
        /// </summary>
        public virtual void checkIXBRL_11_1_2_4(TreeMap localErrorHash)
        {
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $ix_references := $cdocs//*[name()='ix:references'][attribute::*[name()='id']] \n" + "let $restreferences := $cdocs//*[name()='ix:references'] \n" + "for $i in $ix_references \n" + "let $same_tag:=$restreferences[attribute::*[name()='id'] = $i/attribute::*[name()='id']] \n" + "return if(count($same_tag)=1) \n" + "then() \n" + "else($i)");
                while (xQResultSequence.next())
                {
                    NodeInfo saxonItem = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    ErrorModel.addErrorCode("IXBRL_11.1.2.4", localErrorHash, saxonItem.getDisplayName() + "!!" + saxonItem.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Reports each ix:resources element whose parent element is not ix:header; despite its
        /// name, $references_tag here holds ix:resources elements.
        /// </summary>
        public virtual void checkIXBRL_12_1_1_1(TreeMap localErrorHash)
        {
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $references_tag := $cdocs//*[name()='ix:resources'] \n" + "return $references_tag[parent::*[not(name()='ix:header')]]");
                while (xQResultSequence.next())
                {
                    NodeInfo saxonItem = (NodeInfo)((SaxonXQItem)xQResultSequence.getItem()).getSaxonItem();
                    ErrorModel.addErrorCode("IXBRL_12.1.1.1", localErrorHash, saxonItem.getDisplayName() + "!!" + saxonItem.getLineNumber());
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }

        /// <summary>
        /// Adds the code once with a null message when no ix:resources element exists anywhere in
        /// $cdocs; otherwise the sequence is empty and nothing is added.
        /// </summary>
        public virtual void checkIXBRL_12_1_2_1(TreeMap localErrorHash)
        {
            XQResultSequence xQResultSequence = null;
            try
            {
                xQResultSequence = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $references_tag := $cdocs//*[name()='ix:resources'] \n" + "return if($references_tag)then()else('error') ");
                if (xQResultSequence.getSequenceAsString(null).Equals("error"))
                {
                    ErrorModel.addErrorCode("IXBRL_12.1.2.1", localErrorHash, null);
                }
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
        }
    }
}
