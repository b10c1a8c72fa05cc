/*
 * Runs a set of XHTML style checks, each as an XQuery over the document bound to the external
 * variable $cdocs, and records every offending element in the caller's error map. Each condition_
 * method follows the same path: it builds the query text, runs it through the shared expr object,
 * walks the result sequence, casts each item to a Saxon node, and passes its code and a
 * "name!!line" entry to ErrorModel.addErrorCode. The methods share only expr and the map passed
 * in, so they can run in any order. $cdocs must already have a value on expr, because evaluating
 * an unbound external variable raises an XQException. Any XQException is printed and swallowed,
 * and entries added before it stay in the map.
 */
using System;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public partial class XHTMLValidator : java.lang.Object
	{
		/// <summary>
		/// Reports each img element that has no attribute named alt. Names are matched on the full
		/// lexical name and are case-sensitive, so "IMG" or a prefixed "h:img" is not checked here,
		/// unlike the lower-case matches some later conditions use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            162, 134, 128, 112, 209, 101, 122, 138, 138, 234,
            59, 37, 230, 74, 101, 108, 237, 70, 255, 24,
            56, 232, 76, 159, 12, 98, 167
        })]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void  condition_4(java.util.TreeMap localErrorHash)
		{
			// The class loader of the XQuery class is used so the module is looked up as a
			// resource on that class's classpath.
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			
			string url;
			// getResource returns null when the resource is absent, and toString would then throw
			// a NullPointerException. This runs before the try block, and the catch takes only
			// XQException, so that failure leaves the method.
			url = loader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				// The import binds the module's functions to the prefix validator. The result is
				// the matching img elements in document order, each at most once, because a filter
				// keeps the existing nodes.
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("import module namespace validator = \"MyXQueryLib\" at \"" + url + "\"; \n" + "declare variable $cdocs external; \n " + "let $img := $cdocs//*[name()='img'] \n" + "return $img[not(attribute::*[name()='alt']) ]");
				while (resultSeq.next())
				{
					// Every query here returns element nodes, which is what lets both casts
					// succeed; a query that returned an atomic value would fail the NodeInfo cast
					// with an exception the catch does not handle.
					net.sf.saxon.xqj.SaxonXQItem items1 = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)items1.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_4", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				// The stack trace goes to standard error and the method returns normally, so the
				// caller gets the same return for a failed query as for one with no findings.
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports each img that carries a border, hspace or align attribute. An element with all
		/// three is still reported once, because the three tests sit in a single predicate.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            162, 175, 128, 112, 209, 133, 235, 69, 101, 108,
            236, 69, 255, 22, 57, 232, 75, 159, 12, 98,
            199
        })]
		public virtual void  condition_5(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			
			string url;
			url = loader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("declare variable $cdocs external; \n let $img := $cdocs//*[name()='img'] \n" + "return $img[attribute::*[name()='border'] or " + " attribute::*[name()='hspace'] or " + "attribute::*[name()='align']] ");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_5", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports every u element with no further condition: each u found in $cdocs yields one
		/// entry under xhtml_6.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            162, 214, 128, 240, 69, 133, 235, 70, 101, 108,
            236, 69, 255, 22, 57, 232, 75, 159, 10, 98,
            199
        })]
		public virtual void  condition_6(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			
			try
			{
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("declare variable $cdocs external; \n let $u := $cdocs//*[name() = 'u'] \n" + "return $u");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_6", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports each ul, matched case-insensitively, that has a br anywhere below it, not only
		/// as a direct child.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            162, 254, 128, 240, 69, 133, 235, 71, 101, 108,
            236, 69, 255, 22, 57, 232, 75, 159, 10, 98,
            199
        })]
		public virtual void  condition_8(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			
			try
			{
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("declare variable $cdocs external; \n let $ul := $cdocs//*[lower-case(name())='ul'] \n" + "let $error_tag := $ul[descendant::*/lower-case(name())='br'] \n" + "return $error_tag");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_8", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports hr elements inside the selected div elements whose direct parent is neither a
		/// div nor an element whose name contains "ix:". For example, an hr inside a p is reported,
		/// but one inside ix:nonNumeric is not.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 115, 128, 240, 70, 101, 111, 138, 106, 106,
            234, 59, 37, 230, 74, 101, 108, 236, 69, 255,
            22, 57, 232, 75, 159, 10, 98, 167
        })]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void  condition_9(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();

			try
			{
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery(getImport() + "declare variable $cdocs external; \n " + "let $div := $cdocs//*[name()='div'][2] \n" + "let $hr := $div//*[name()='hr'] \n" + "return $hr[parent::*[not(name()='div') and not(contains(name(),'ix:'))]] ");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_9", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports each body element, matched case-insensitively, that carries any of the seven
		/// listed attributes. Attribute names are compared case-sensitively, so "LANG" does not
		/// count.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 39, 128, 112, 209, 165, 122, 138, 106, 234,
            60, 229, 61, 230, 74, 101, 108, 237, 69, 255,
            24, 57, 232, 75, 159, 12, 98, 199
        })]
		public virtual void  condition_10(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			
			string url;
			url = loader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("import module namespace validator = \"MyXQueryLib\" at \"" + url + "\"; \n" + "declare variable $cdocs external; \n " + "let $body := $cdocs//*[lower-case(name())='body'] \n" + "return $body[attribute::*[name()='vlink'] or " + " attribute::*[name()='scroll'] or " + "attribute::*[name()='lang']" + " or attribute::*[name()='topmargin'] " + " or attribute::*[name()='leftmargin'] " + " or attribute::*[name()='marginwidth']" + " or attribute::*[name()='marginheight']]");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_10", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports a elements whose target attribute has the value "blank".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 81, 128, 112, 209, 101, 122, 138, 106, 106,
            106, 234, 58, 37, 230, 74, 101, 108, 237, 69,
            255, 24, 57, 232, 75, 159, 12, 98, 199
        })]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void  condition_11(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			
			string url;
			url = loader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				// The first filter keeps the a elements for which validator:contains-word accepts
				// their attribute names with "target". The loop then keeps an element only when
				// its target value equals "blank" exactly and case-sensitively, so target="Blank"
				// is not reported. An element without a target attribute gives an empty
				// comparison, which is false, so the else branch drops it.
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("import module namespace validator = \"MyXQueryLib\" at \"" + url + "\"; \n" + "declare variable $cdocs external; \n " + "let $a := $cdocs//*[lower-case(name())='a'] \n" + "let $targe_attr := $a[validator:contains-word(attribute::*/name(),'target')] \n " + "for $i in $targe_attr \n" + "return if($i/attribute::*[name() = 'target'] = 'blank')then($i)else()");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_11", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports each td, matched case-insensitively, that has a height or width attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 123, 128, 240, 69, 133, 235, 72, 101, 108,
            236, 69, 255, 22, 57, 232, 75, 159, 10, 98,
            199
        })]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void  condition_13(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();
			
			try
			{
				// The loop walks positions 1 to count($td), and $td[$i] picks the i-th td of the
				// bound sequence. For three td elements where only the second has width="50", the
				// result is that second td alone. The name test compares every attribute name of
				// the cell, so one match is enough, and each td is returned at most once.
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("declare variable $cdocs external; \n let $td := $cdocs//*[lower-case(name())='td'] \n" + "for $i in 1 to count($td) \n" + " let $temp := if($td[$i]/attribute::*/name()='height' or $td[$i]/attribute::*/name()='width') \n" + "then $td[$i] else() " + " return $temp ");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_13", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports span elements that contain a strong descendant whose text, with commas removed,
		/// validator:chkDoubleCast accepts.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 166, 96, 112, 241, 70, 133, 122, 138, 106,
            106, 106, 106, 106, 106, 234, 55, 5, 230, 79,
            101, 108, 237, 69, 255, 24, 57, 232, 75, 159,
            12, 98, 199
        })]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void  condition_14(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();


			string url;
			url = loader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				// The for clause pairs each candidate span with each of its strong descendants. A
				// span holding two strong elements that pass is therefore returned twice and
				// passed to addErrorCode twice with the same entry. When validator:contains-any-of
				// finds a comma, the commas are stripped before validator:chkDoubleCast runs, so
				// "1,234" is tested as "1234"; otherwise the text is tested as written.
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("import module namespace validator = \"MyXQueryLib\" at \"" + url + "\"; \n" + "declare variable $cdocs external; \n " + "let $span := $cdocs//*[name()='span'] \n" + "let $temp := $span[descendant::*[name()='strong']] \n " + "for $i in $temp,$st in $i/descendant::*[name()='strong'] \n" + "return if(validator:contains-any-of($st/text(),','))then(if(validator:chkDoubleCast($st/replace(text(),',',''))) \n" + "then($i) \n" + " else()) \n" + "else(if(validator:chkDoubleCast($st/text()))then($i)else())");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_14", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports every colgroup element, matched case-insensitively, with no further condition.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            163, 212, 128, 240, 69, 133, 235, 72, 101, 108,
            236, 69, 255, 22, 57, 232, 75, 159, 10, 98,
            199
        })]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void  condition_19(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();

			try
			{
				// No attribute or child test applies here, so an empty colgroup is reported just
				// like one with col children.
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("declare variable $cdocs external; \n let $temp := $cdocs//*[lower-case(name()) = 'colgroup'] \n" + "return $temp ");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_19", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Reports each ol, matched case-insensitively, that carries at least one attribute of any
		/// name; an ol with no attributes passes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 34, 128, 240, 69, 133, 235, 72, 101, 108,
            236, 69, 255, 22, 57, 232, 75, 159, 10, 98,
            135
        })]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		public virtual void  condition_25_1(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();

			try
			{
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("declare variable $cdocs external; \n let $temp := $cdocs//*[lower-case(name()) = 'ol'] \n" + "let $attr := $temp[count(attribute::*)!= 0] \n" + "return $attr ");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					// This method and condition_25_2 both report under xhtml_25, so ol and ul
					// findings share one code and are told apart only by the element name in the
					// entry.
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_25", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Applies the condition_25_1 check to ul elements: any attribute on a ul produces an entry
		/// under xhtml_25.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            164, 73, 128, 240, 70, 133, 235, 72, 101, 108,
            236, 69, 255, 22, 57, 232, 75, 159, 10, 98,
            167
        })]
		public virtual void  condition_25_2(java.util.TreeMap localErrorHash)
		{
			java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.connection.XQuery>.Value.getClassLoader();

			try
			{
				javax.xml.xquery.XQResultSequence resultSeq = expr.executeQuery("declare variable $cdocs external; \n let $temp := $cdocs//*[lower-case(name()) = 'ul'] \n" + "let $attr := $temp[count(attribute::*)!= 0] \n" + "return $attr ");
				while (resultSeq.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem) resultSeq.getItem();
					
					net.sf.saxon.om.NodeInfo ls = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
					
					com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xhtml_25", localErrorHash, ls.getDisplayName() + "!!" + ls.getLineNumber());
				}
				resultSeq.close();
			}
			catch (javax.xml.xquery.XQException e)
			{
				e.printStackTrace();
			}
		}
	}
}
