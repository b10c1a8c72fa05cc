/*
 * Runs a series of XQuery checks over the documents bound to the shared static query expression,
 * and records each element that fails a check under that check's code. Every method takes the same
 * path: it builds a query string prefixed with getImport(), executes it on XHTMLValidator.expr,
 * and walks the returned sequence. Each item is unwrapped to a Saxon NodeInfo, and a message made
 * of the element's display name, "!!" and its source line number goes to ErrorModel.addErrorCode
 * together with the caller's map. The checks cover duplicate ids on contexts, units and tuples,
 * the attribute and content rules of ix:tuple, and references made through order, tupleRef and
 * footnoteRefs. No method returns a value: findings reach the caller only through the map it
 * passes in, and an XQException is printed rather than propagated.
 */
using System;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class XHTMLValidator : global::java.lang.Object
    {
        /// <summary>
        /// Reports each xbrli:context whose id value is also carried by any other element, of any
        /// kind. Example: two contexts with id "c1" are both returned, because each sees a count of
        /// 2, so one duplicate pair yields two messages. A context "c1" plus a fact with id "c1"
        /// reports only the context, because only contexts are iterated. name() compares the
        /// lexical prefixed name, so a context written with a different prefix is not matched.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 18, 96, 162, 101, 111, 106, 106, 106, 106, 106, 234, 
58, 37, 230, 73, 101, 108, 140, 105, 101, 110, 127, 9, 232, 61, 233, 70, 255, 38, 
53, 235, 77, 159, 12, 130, 135 })]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        public virtual void  checkIXBRL_12_1_2_2(global::java.util.TreeMap localErrorHash)
        {
            // Holds the id text for the message. The query returns only elements that carry an
            // attribute named id, so the attribute loop sets this before each report.
            global::System.String attrvalue = null;
            
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    // The query declares $cdocs external, so a value must already be bound to it
                    // on expr; if it is not, execution raises an XQException, which lands in the
                    // catch below.
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $context_tag := $cdocs//*[name()='xbrli:context'] \n" + "let $tag_with_attr := $context_tag[attribute::*[name()='id']] \n" + "for $i in $tag_with_attr \n" + "let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n" + "return if(count($tag_with_same_id)>1)then($i)else()");
                }
                while (result.next())
                {
                    // These casts assume Saxon's XQJ implementation and node results; a
                    // ClassCastException is not caught by the handler below.
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    // Scans the returned node's attributes for the id value. The test is a
                    // case-sensitive substring match, so any attribute name containing "id", such
                    // as a prefixed xml:id, also qualifies, and the last one visited supplies the
                    // value.
                    net.sf.saxon.om.AxisIterator itr = nodeinfo.iterateAxis(net.sf.saxon.Axis.ATTRIBUTE);
                    while (itr.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo nodeinfo1 = (net.sf.saxon.om.NodeInfo) itr.current();
                        {
                            if (global::java.lang.String.instancehelper_contains(nodeinfo1.getDisplayName(), global::java.lang.CharSequence.Cast("id")))
                            {
                                attrvalue = nodeinfo1.getStringValue();
                            }
                        }
                    }
                    // The message joins the element name, the labelled id and, after "!!", the
                    // line number Saxon reports for the node; every check in this class puts "!!"
                    // before the line number.
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_12.1.2.2", localErrorHash, nodeinfo.getDisplayName() + "  context id : " + attrvalue + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                // A failing query or item read is printed and swallowed, so the caller receives
                // only the errors already added to the map and no other signal.
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 54, 96, 162, 101, 111, 106, 106, 106, 106, 106, 234, 
58, 37, 230, 73, 101, 108, 140, 105, 101, 110, 127, 9, 232, 61, 233, 70, 255, 38, 
53, 235, 77, 159, 12, 130, 135 })]
        public virtual void  checkIXBRL_12_1_2_3(global::java.util.TreeMap localErrorHash)
        {
            global::System.String attrvalue = null;
            
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    // Only the element name in the first let differs from the context check; the
                    // variable is still called $context_tag.
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $context_tag := $cdocs//*[name()='xbrli:unit'] \n" + "let $tag_with_attr := $context_tag[attribute::*[name()='id']] \n" + "for $i in $tag_with_attr \n" + "let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n" + "return if(count($tag_with_same_id)>1)then($i)else()");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator itr = nodeinfo.iterateAxis(net.sf.saxon.Axis.ATTRIBUTE);
                    while (itr.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo nodeinfo1 = (net.sf.saxon.om.NodeInfo) itr.current();
                        {
                            if (global::java.lang.String.instancehelper_contains(nodeinfo1.getDisplayName(), global::java.lang.CharSequence.Cast("id")))
                            {
                                attrvalue = nodeinfo1.getStringValue();
                            }
                        }
                    }
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_12.1.2.3", localErrorHash, nodeinfo.getDisplayName() + "  unit id : " + attrvalue + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Reports every ix:tuple that has no attribute named exactly "name". Only presence is
        /// tested, so an empty name="" passes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 90, 160, 101, 111, 106, 106, 234, 61, 37, 230, 70, 101, 
108, 108, 255, 22, 61, 232, 69, 159, 10, 130, 135 })]
        public virtual void  checkIXBRL_13_1_1_1(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $tuple_tag := $cdocs//*[name()='ix:tuple'] \n" + "return $tuple_tag[not(attribute::*[name()='name'])]");
                }
                // The query yields the offending tuples directly, so there is no attribute scan
                // and the message carries only the name and line.
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.1.1", localErrorHash, nodeinfo.getDisplayName() + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Flags ix:tuple elements that contribute nothing. A tuple whose xsi:nil is "true" is
        /// skipped. A tuple without tupleID is reported unless it has a descendant ix:fraction,
        /// ix:nonFraction, ix:nonNumeric or ix:tuple. A tuple with tupleID is reported unless some
        /// element anywhere has a tupleRef equal to that id. Example: a tuple with tupleID="t1" and
        /// no tupleRef="t1" in the documents is reported even if it has children.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 114, 160, 101, 111, 106, 106, 106, 106, 106, 106, 106, 
106, 106, 234, 54, 37, 230, 77, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 130, 
135 })]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        public virtual void  checkIXBRL_13_1_1_2(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    // The nil test compares the attribute text to 'true' literally, so a value
                    // such as "1" does not make a tuple count as nil here.
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $tuple_tag := $cdocs//*[name()='ix:tuple'] \n" + "for $i in $tuple_tag \n" + "return if($i[attribute::*[name() = \'xsi:nil\'] = 'true']) \n" + "then() \n" + "else( if(not($i[attribute::*[name()='tupleID']])) \n" + "then(if($i[descendant::*[name() = 'ix:fraction'] or descendant::*[name() = 'ix:nonFraction'] or descendant::*[name() = 'ix:nonNumeric'] or descendant::*[name() = 'ix:tuple']])then()else($i) \n" + ") \n" + "else(if($cdocs//*[attribute::*[name()= 'tupleRef']=$i/attribute::*[name()='tupleID']])then()else($i)) \n" + " ) ");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.1.2", localErrorHash, nodeinfo.getDisplayName() + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Reports each ix:tuple that carries any attribute whose prefixed name contains "xbrli:".
        /// matches() finds the pattern anywhere in the name, not only at the start, and the
        /// attribute values are never looked at.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 145, 160, 101, 111, 106, 106, 106, 234, 60, 37, 230, 71, 101, 
108, 108, 255, 22, 61, 232, 69, 159, 10, 130, 135 })]
        public virtual void  checkIXBRL_13_1_1_3(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $tuple_tag := $cdocs//*[name()='ix:tuple'] \n" + "let $error_tag := $tuple_tag[attribute::*[matches(name(),'xbrli:')]] \n" + "return $error_tag");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.1.3", localErrorHash, nodeinfo.getDisplayName() + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Reports every element, whatever its name, that has an order attribute but no tupleRef
        /// attribute; neither value is examined.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 170, 160, 101, 111, 106, 106, 234, 61, 37, 230, 71, 101, 108, 
108, 255, 22, 61, 232, 69, 159, 10, 98, 135 })]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        public virtual void  checkIXBRL_13_1_2_1(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $order :=$cdocs//*[attribute::*[name()='order']] \n" + "return $order[not(attribute::*[name()='tupleRef'])]");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.1", localErrorHash, nodeinfo.getDisplayName() + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Reports each ix:tuple whose tupleID value is shared with another ix:tuple. Example: two
        /// tuples with tupleID "t1" each see a count of 2 and are both reported. A tupleID that
        /// equals an attribute on a non-tuple element is not counted, since $rest_tuple holds only
        /// tuples.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 194, 96, 162, 101, 111, 106, 106, 106, 106, 106, 106, 234, 
57, 37, 230, 75, 101, 108, 140, 105, 101, 110, 127, 9, 232, 61, 233, 70, 255, 38, 
53, 235, 77, 159, 12, 98, 135 })]
        public virtual void  checkIXBRL_13_1_2_3(global::java.util.TreeMap localErrorHash)
        {
            global::System.String attrvalue = null;
            
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $tuple :=$cdocs//*[name()='ix:tuple'][attribute::*[name()='tupleID']] \n" + "let $rest_tuple := $cdocs//*[name()='ix:tuple'] \n" + "for $i in $tuple \n" + "return if(count($rest_tuple[attribute::*[name()='tupleID']=$i/attribute::*[name()='tupleID']])>1) \n" + " then($i) \n" + "else()");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator itr = nodeinfo.iterateAxis(net.sf.saxon.Axis.ATTRIBUTE);
                    while (itr.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo nodeinfo1 = (net.sf.saxon.om.NodeInfo) itr.current();
                        {
                            // Any attribute name containing "tupleID" matches, so the last such
                            // attribute visited supplies the reported value.
                            if (global::java.lang.String.instancehelper_contains(nodeinfo1.getDisplayName(), global::java.lang.CharSequence.Cast("tupleID")))
                            {
                                attrvalue = nodeinfo1.getStringValue();
                            }
                        }
                    }
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.3", localErrorHash, nodeinfo.getDisplayName() + "  tupleID : " + attrvalue + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Reports each element carrying a footnoteRefs attribute whose references do not all
        /// resolve to a footnoteID on some ix:footnote in the documents.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 172, 231, 160, 101, 111, 106, 106, 106, 106, 106, 106, 234, 
57, 37, 230, 75, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 135 })]
        public virtual void  checkIXBRL_13_1_2_4(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                // Example: footnoteRefs=" f1  f2 " is normalized to "f1 f2" and split into f1 and
                // f2, and the element passes only when both appear as footnoteID values. The =
                // against $footnote's attributes is a general comparison, true when any one
                // footnoteID matches.
                javax.xml.xquery.XQResultSequence result = null;
				{
                    // The footnoteRefs value must hold entries, and each space-separated one must
                    // match some footnoteID. With no ix:footnote in the documents, every referring
                    // element is flagged.
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n" + "let $footnote := $cdocs//*[name() = 'ix:footnote'] \n" + "for $i in $footnoteRefs \n" + "let $refs := tokenize(normalize-space($i/attribute::*[name()='footnoteRefs']),' ') \n" + "return if(exists($refs) and (every $r in $refs satisfies $r = $footnote/attribute::*[name()='footnoteID'])) \n" + "then() \n" + "else($i)");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.4", localErrorHash, nodeinfo.getDisplayName() + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Reports each ix:tuple with an id that any other element, of any kind, also carries.
        /// Example: a tuple id="x" and a fact id="x" report only the tuple, while two tuples with
        /// id="x" report both. An element that is not a tuple is never reported here, even when its
        /// id collides.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 173, 3, 96, 162, 101, 111, 106, 106, 106, 106, 106, 106, 106, 
234, 56, 37, 230, 76, 101, 108, 140, 105, 101, 110, 127, 9, 232, 61, 233, 70, 255, 
38, 53, 235, 77, 159, 12, 98, 135 })]
        public virtual void  checkIXBRL_13_1_2_5(global::java.util.TreeMap localErrorHash)
        {
            global::System.String attrvalue = null;
            
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    // $numeric_tag holds tuples with an id, and $tag_with_attr holds every element
                    // with an id. $same_tag therefore includes the tuple itself, so a count above
                    // 1 means at least one other element matched.
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $numeric_tag := $cdocs//*[name()='ix:tuple'][attribute::*[name()='id']] \n" + "let $tag_with_attr := $cdocs//*[attribute::*[name()='id']] \n" + "for $i in  $numeric_tag \n" + "let $same_tag := $tag_with_attr[attribute::*[name()='id']=$i/attribute::*[name()='id']] \n" + "return if(count($same_tag)>1) \n" + "then($i) \n" + "else()");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    net.sf.saxon.om.AxisIterator itr = nodeinfo.iterateAxis(net.sf.saxon.Axis.ATTRIBUTE);
                    while (itr.moveNext())
                    {
                        net.sf.saxon.om.NodeInfo nodeinfo1 = (net.sf.saxon.om.NodeInfo) itr.current();
                        {
                            if (global::java.lang.String.instancehelper_contains(nodeinfo1.getDisplayName(), global::java.lang.CharSequence.Cast("id")))
                            {
                                attrvalue = nodeinfo1.getStringValue();
                            }
                        }
                    }
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.5", localErrorHash, nodeinfo.getDisplayName() + "  id : " + attrvalue + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Checks non-nil ix:tuple elements. A tuple with tupleID is reported when no element has a
        /// matching tupleRef, and a tuple without tupleID is reported when it has no descendant
        /// elements at all. Tuples whose xsi:nil is "true" are skipped. Unlike checkIXBRL_13_1_1_2,
        /// any descendant element satisfies the content test, not only ix facts or tuples.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 173, 41, 160, 101, 111, 106, 106, 106, 106, 106, 106, 106, 
106, 106, 106, 234, 52, 37, 230, 80, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 
98, 135 })]
        public virtual void  checkIXBRL_13_1_2_6(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    // not(...='true') also treats an absent xsi:nil or any other value as non-nil,
                    // so those tuples take the then-branch.
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $tuple :=$cdocs//*[name()='ix:tuple'] \n" + "for $i in $tuple \n" + "return if($i[not(attribute::*[name()='xsi:nil']='true')]) \n" + "then(if($i[attribute::*[name()='tupleID']]) \n" + "then(if($cdocs//*[attribute::*[name()='tupleRef']=$i/attribute::*[name()='tupleID']]) \n" + "then() \n" + "else($i) \n" + ") \n" + "else(if(not($i/descendant::*))then($i)else()) \n" + ") \n" + "else()");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.6", localErrorHash, nodeinfo.getDisplayName() + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
        
        /// <summary>
        /// Mirrors checkIXBRL_13_1_2_6 for tuples whose xsi:nil is the string "true". Such a tuple
        /// is reported if it has a tupleID that some tupleRef points to, or, when it lacks tupleID,
        /// if it has any descendant element. Example: a nil tuple with tupleID "t2" and an element
        /// with tupleRef="t2" is reported. Non-nil tuples never produce output here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 173, 74, 160, 101, 111, 106, 106, 106, 106, 106, 106, 106, 
106, 106, 106, 234, 52, 37, 230, 80, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 
98, 135 })]
        [global::IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V" +"")]
        public virtual void  checkIXBRL_13_1_2_7(global::java.util.TreeMap localErrorHash)
        {
            try
            {
                javax.xml.xquery.XQResultSequence result = null;
				{
                    // The branches are the reverse of the previous check: a match on tupleRef or
                    // the presence of descendants now selects the tuple instead of clearing it.
                    result = XHTMLValidator.expr.executeQuery(getImport() + "declare variable $cdocs external; \n" + "let $tuple :=$cdocs//*[name()='ix:tuple'] \n" + "for $i in $tuple \n" + "return if($i[attribute::*[name()='xsi:nil']='true']) \n" + "then(if($i[attribute::*[name()='tupleID']]) \n" + "then(if($cdocs//*[attribute::*[name()='tupleRef']=$i/attribute::*[name()='tupleID']]) \n" + "then($i) \n" + "else() \n" + ") \n" + "else(if($i/descendant::*)then($i)else()) \n" + ") \n" + "else()");
                }
                while (result.next())
                {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) result.getItem();
                    net.sf.saxon.om.NodeInfo nodeinfo = (net.sf.saxon.om.NodeInfo) item.getSaxonItem();
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_13.1.2.7", localErrorHash, nodeinfo.getDisplayName() + "!!" + nodeinfo.getLineNumber());
                }
                result.close();
            }
            catch (javax.xml.xquery.XQException ex)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
        }
    }
}
