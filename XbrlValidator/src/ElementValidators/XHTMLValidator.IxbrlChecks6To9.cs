/*
 * Runs a set of inline XBRL checks, each as an XQuery over the external variable $cdocs, and
 * records every violation into the error map passed in. Every method takes the same path: it
 * builds the query from getImport() plus a fixed body, executes it on the shared expr object, and
 * walks the result items as Saxon nodes. For each item it calls ErrorModel.addErrorCode with the
 * rule's code and a detail string made of the node's display name, "!!", and its line number.
 * Elements are matched with name() against literal prefixed names such as 'ix:header', so a match
 * depends on the document using exactly those prefixes rather than on namespace URIs. An
 * XQException is caught inside each method, its stack trace is printed, and the method returns
 * without rethrowing.
 */
using System;

namespace com.brarozo.xbrl.validator.ElementValidators{
    public partial class XHTMLValidator	: global::java.lang.Object
    {

/// <summary>
/// Reports every ix:fraction that has an id attribute when any element in the document, of any
/// name, carries the same id value. Two ix:fraction elements that both use id "f1" are both
/// reported. An ix:fraction and a div that share "f1" report only the fraction, since only
/// fractions are iterated.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 16, 160, 101, 111, 106, 106, 106, 106, 138, 234, 57, 37, 230, 75, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_6_1_2_10(global::java.util.TreeMap localErrorHash){
			try {
				// Each fraction's own id always matches itself once, so a count above one means at
				// least one other element shares that id.
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $ix_fraction_id := $cdocs//*[name() = 'ix:fraction' and attribute::*[name()='id']] \n"
														+ "let $rest_of_the_id := $ix_fraction_id[attribute::*[name()='id']] \n"
														+ "for $i in $ix_fraction_id \n"
														+ "let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n"
														+ "return if(count($tag_with_same_id)>1)then($i)else()");
				// Each item is a node in the Saxon tree; it is cast to NodeInfo so that its
				// qualified name and source line can form the detail string.
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_6.1.2.10",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());
					
				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				// executeQuery, next and getItem can each throw XQException. The failure is only
				// printed, and any errors added before it stay in the map.
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports every element whose footnoteRefs attribute matches no footnoteID of any ix:footnote. The
/// whole attribute value is compared as one string. So footnoteRefs="fn1" passes when some
/// ix:footnote has footnoteID="fn1", while "fn1 fn2" passes only if a footnoteID is exactly "fn1
/// fn2". With no ix:footnote in the document, every element carrying footnoteRefs is reported.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 44, 160, 101, 111, 106, 106, 106, 234, 60, 37, 230, 72, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_6_1_2_11(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n"
														+ "let $footnote := $cdocs//*[name() = 'ix:footnote'] \n"
														+ "return $footnoteRefs[not(attribute::*[name()='footnoteRefs'] = $footnote/attribute::*[name()='footnoteID'])] ");
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();

					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_6.1.2.11",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());

				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports the element named head that encloses an ix:header, rather than the header itself. Any
/// ancestor named head qualifies, not just the direct parent. The final path step removes
/// duplicates, so a head holding two ix:header elements is reported once.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 69, 160, 101, 111, 106, 138, 234, 60, 37, 230, 72, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_7_1_1_1(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $ix_header := $cdocs//*[name()='ix:header'] \n"
														+ "return $ix_header/ancestor::*[name() = 'head']");
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_7.1.1.1",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());
				
				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports each ix:header whose direct children include no ix:hidden or more than one. Only
/// children are counted, so an ix:hidden nested deeper does not count toward the required one.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 94, 160, 101, 111, 106, 106, 234, 61, 37, 230, 71, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_7_1_1_2(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $ix_header := $cdocs//*[name() = 'ix:header'] \n"
														+ "return $ix_header[not(count(child::*[name()='ix:hidden'])=1)]");
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_7.1.1.2",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());

				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// This has the same shape as the ix:hidden check but counts ix:resources: an ix:header with zero,
/// or two or more, ix:resources children is reported.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 118, 160, 101, 111, 106, 106, 234, 61, 37, 230, 71, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_7_1_1_3(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $ix_header := $cdocs//*[name() = 'ix:header'] \n"
														+ "return $ix_header[not(count(child::*[name()='ix:resources'])=1)] ");
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();

					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_7.1.1.3",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());

				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports a single entry, with no detail, when the document has no ix:header at all.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 142, 160, 101, 111, 106, 106, 106, 106, 234, 59, 37, 230, 73, 118, 140, 159, 10, 97, 
134 })]
public virtual void  checkIXBRL_7_1_3(global::java.util.TreeMap localErrorHash){
			try {
				// The query yields an empty sequence when at least one ix:header exists and the
				// single string 'error' otherwise. The result is therefore read as one string
				// instead of being iterated.
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $ix_header := $cdocs//*[name() = 'ix:header'] \n"
														+ "return if(count($ix_header)>=1) \n"
														+ "then() \n"
														+ "else('error') ");
				// The empty sequence becomes an empty string, which fails this comparison, so only
				// the missing-header case matches.
				if(global::java.lang.String.instancehelper_equals(result.getSequenceAsString(null), @"error")){
					// There is no node to locate, so the detail argument is null.
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_7.1.3", localErrorHash, null);
					
				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			
		}

/// <summary>
/// Reports the parent of any ix:hidden whose name is not ix:header, so the reported node is the
/// enclosing element, not the ix:hidden. The if/then/else returns $temp unchanged or an empty
/// sequence. The parent step removes duplicates, so a parent holding two ix:hidden elements is
/// reported once.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 168, 160, 101, 111, 106, 106, 234, 61, 37, 230, 71, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_8_1_1(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $temp := $cdocs//*[name()='ix:hidden']/parent::*[not(name() = 'ix:header')] \n"
														+ "return if($temp)then($temp)else()");
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_8.1.1",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());
					
				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports each ix:nonFraction that lacks at least one of the name, contextRef and unitRef
/// attributes. An element lacking all three is still reported only once.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 192, 160, 101, 111, 106, 106, 234, 61, 37, 230, 71, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_9_1_1_1(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $nonFraction :=$cdocs//*[name() = 'ix:nonFraction'] \n"
														+ "return $nonFraction[not(attribute::*[name()='name'] and attribute::*[name()='contextRef'] and attribute::*[name()='unitRef'])] ");
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_9.1.1.1",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());

				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports each ix:nonFraction that has no xsi:nil attribute and has neither decimals nor
/// precision. Only the presence of xsi:nil is tested, so xsi:nil="false" also exempts an element.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 216, 160, 101, 111, 106, 106, 106, 234, 60, 37, 230, 72, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_9_1_1_2(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n"
														+ "let $without_xsi_nil := $nonFraction[not(attribute::*[name()='xsi:nil'])] \n"
														+ "return $without_xsi_nil[not(attribute::*[name()= 'decimals'] or attribute::*[name() = 'precision'])]");
				while(result.next()){
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();

					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_9.1.1.2",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());

				}
				result.close();
			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports the attributes of ix:nonFraction elements whose qualified name contains 'xbrli:'.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 168, 241, 160, 101, 111, 106, 106, 234, 61, 37, 230, 71, 101, 108, 108, 255, 22, 61, 232, 69, 159, 10, 98, 
135 })]
public virtual void  checkIXBRL_9_1_1_3(global::java.util.TreeMap localErrorHash){
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n"
														+ "return $nonFraction/attribute::*[contains(name(),'xbrli:')]");
				while(result.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();

					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_9.1.1.3",localErrorHash,def.getDisplayName()+"!!"+def.getLineNumber());

				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports each ix:nonFraction whose sign attribute is present with a value other than '-'.
/// Elements without a sign attribute are not returned, because comparing an empty attribute
/// sequence with != is false. For example, sign="+" is reported and sign="-" is not.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 169, 9, 96, 162, 101, 111, 106, 106, 234, 61, 37, 230, 71, 101, 108, 140, 105, 101, 110, 127, 9, 232,
61, 233, 70, 255, 38, 53, 235, 77, 159, 12, 98, 135 })]
public virtual void  checkIXBRL_9_1_1_4(global::java.util.TreeMap localErrorHash){
			// This is declared outside the loop, but every returned element has a sign attribute,
			// so it is reassigned for each element before use.
			global::System.String sign = null;
			
			try {
			
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n"
														+ "return $nonFraction[attribute::*[name()='sign'] != '-'] ");
				while(result.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();
					for(global::net.sf.saxon.om.AxisIterator iter = def.iterateAxis(2); iter.moveNext();){	// Axis2 iterate only attributes
                        global::net.sf.saxon.om.NodeInfo item = (global::net.sf.saxon.om.NodeInfo)iter.current();
						
						// Any attribute whose display name contains "sign" matches, including
						// longer or prefixed names, and the last match in iteration order supplies
						// the value.
						if(global::java.lang.String.instancehelper_contains(item.getDisplayName(), global::java.lang.CharSequence.Cast("sign"))){
							sign = item.getStringValue();
						}
					}
					// The detail puts "  sign : " and the value before the line number, for
					// example "ix:nonFraction  sign : +!!57".
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_9.1.1.4",localErrorHash,def.getDisplayName()+"  sign : " + sign + "!!"+def.getLineNumber());
				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}

/// <summary>
/// Reports each ix:nonFraction whose tupleRef attribute matches no tupleID of any ix:tuple. If the
/// document has no ix:tuple, every ix:nonFraction carrying tupleRef is reported. Elements without
/// tupleRef are never reported.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[global::IKVM.Attributes.SignatureAttribute(@"(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 169, 42, 96, 162, 101, 111, 106, 106, 106, 106, 234, 59, 37, 230, 73, 101, 108, 140, 105, 101, 110, 127,
9, 232, 61, 233, 70, 255, 38, 53, 235, 77, 159, 12, 98, 135 })]
public virtual void  checkIXBRL_9_1_2_1(global::java.util.TreeMap localErrorHash){
			// Every returned element carries tupleRef, so this is reassigned for each one before
			// it is reported.
			global::System.String tupleRef = null;
			
			try {
				global::javax.xml.xquery.XQResultSequence result = expr.executeQuery(getImport() + "declare variable $cdocs external; \n"
														+ "let $tuple := $cdocs//*[name() = 'ix:tuple'] \n"
														+ "let $nonFraction_ele := $cdocs//*[name()='ix:nonFraction'] \n"
														+ "let $tupleRef := $nonFraction_ele[attribute::*[name() = 'tupleRef']] \n"
														+ "return $tupleRef[not(attribute::*[name()='tupleRef'] = $tuple/attribute::*[name()='tupleID'])]");
				while(result.next())
				{
					global::net.sf.saxon.xqj.SaxonXQItem defItem = (global::net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    global::net.sf.saxon.om.NodeInfo def = (global::net.sf.saxon.om.NodeInfo)defItem.getSaxonItem();
					
					for(global::net.sf.saxon.om.AxisIterator iter = def.iterateAxis(2); iter.moveNext();){	//Axis2 iterate only attributes
                        global::net.sf.saxon.om.NodeInfo item = (global::net.sf.saxon.om.NodeInfo)iter.current();
						
						// Any attribute name containing "tupleRef" matches, and the last match in
						// iteration order supplies the reported value.
						if(global::java.lang.String.instancehelper_contains(item.getDisplayName(), global::java.lang.CharSequence.Cast("tupleRef"))){
							tupleRef = item.getStringValue();
						}
					}
						
					// For example, tupleRef="t9" with no ix:tuple whose tupleID is "t9" yields
					// "ix:nonFraction  tupleRef : t9!!" followed by the element's line number.
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("IXBRL_9.1.2.1",localErrorHash,def.getDisplayName()+"  tupleRef : " + tupleRef + "!!"+def.getLineNumber());
				
				}
				result.close();

			} catch (global::javax.xml.xquery.XQException e) {
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}
        
    }
}
