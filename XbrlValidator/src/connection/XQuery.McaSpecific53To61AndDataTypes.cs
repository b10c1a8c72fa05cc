/*
 * Builds XQuery source strings that check facts in an XBRL instance, and returns each one as text
 * for a caller to run with an external $docs sequence bound. Every query starts with
 * XQuery.getImport(), picks the result element whose type attribute is Instance, and gathers facts
 * through validator:getInstaceElementTag. Each offending fact is wrapped in an r element that
 * carries the instance's id, so an empty query result means the check passed. The methods share no
 * state and can be called in any order. If building the string throws, the method prints its own
 * name and a stack trace and returns null, so callers must handle a null query.
 */
using IKVM.Attributes;
using java.lang;

namespace com.brarozo.xbrl.validator.connection
{
	public partial class XQuery : java.lang.Object
	{
		/// <summary>
		/// Returns a query that reports SubscribedShareCapital facts larger than an
		/// IssuedShareCapital fact with the same contextRef. Both values are cast with xs:long when
		/// the query runs, so 500 against 400 is reported and 400 against 400 is not. A value that
		/// is not an integer, or is out of the long range, raises a dynamic error in the query
		/// engine rather than in this method.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 91, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 234, 56, 255, 31, 74, 97, 111, 166
		})]
		public static string mca_Specific53()
		{
			// Stays null unless the concatenation below completes, and that null is what the
			// caller receives on failure.
			string result = null;
			try
			{
				// The union $ele|$ele/child::* adds the direct children of each gathered element,
				// in document order and without duplicates. The for clause forms every pair from
				// the two fact lists, and the predicate keeps only pairs that share a contextRef.
				// One subscribed fact can therefore give several r elements when the issued fact
				// is repeated in its context.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $ele := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $elements := $ele|$ele/child::* \n" +
				         "let $available_ele := $elements[name() = 'in-gaap:SubscribedShareCapital'] \n" +
				         "let $available_ele1 := $elements[name() = 'in-gaap:IssuedShareCapital'] \n" +
				         "for $x in $available_ele,$y in $available_ele1 \n" +
				         "return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
			}
			catch (Exception exception)
			{
				// The exception is printed and then swallowed, so execution falls through to
				// return the still-null result.
				java.lang.System.@out.println("Exception in mca_Specific53");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports a current-period DateOfEndOfReportingPeriod earlier than a
		/// DateOfStartOfReportingPeriod with the same contextRef. Unlike the share capital check,
		/// facts come straight from validator:getInstaceElementTag, without their child elements.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 111, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 106, 106, 106, 106, 106, 106, 106,
			234, 47, 255, 31, 83, 97, 111, 166
		})]
		public static string mca_Specific54()
		{
			string result = null;
			try
			{
				// Each date list joins facts whose contextRef matches the pattern from
				// validator:getCurrentYear with facts matching that pattern after every D is
				// replaced by I. matches treats the pattern as a regular expression, not a
				// literal. Before the xs:date cast, slashes become hyphens, so 2023/03/31 is read
				// as 2023-03-31. A value that is still not a valid xs:date makes the cast fail
				// when the query runs. The comparison is strict, so equal start and end dates
				// pass.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $elements := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $cur_endofyear_ele := $elements[name() = 'in-ca:DateOfEndOfReportingPeriod' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" +
				         "let $ins_cur_endofyear := $elements[name() = 'in-ca:DateOfEndOfReportingPeriod' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" +
				         "let $all_endofyear_ele := ($cur_endofyear_ele,$ins_cur_endofyear) \n" +
				         "let $cur_startyear_ele := $elements[name() = 'in-ca:DateOfStartOfReportingPeriod' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" +
				         "let $ins_cur_startyear := $elements[name() = 'in-ca:DateOfStartOfReportingPeriod' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" +
				         "let $all_startyear_ele := ($cur_startyear_ele,$ins_cur_startyear) \n" +
				         "for $x in $all_endofyear_ele,$y in $all_startyear_ele \n" +
				         "return if($x[xs:date(if(contains(text(),'/')) \n" +
				         "then(replace(text(),'/','-')) \n" +
				         "else(text())) \n" +
				         "< xs:date(if(contains($y/text(),'/')) \n" +
				         "then(replace($y/text(),'/','-')) \n" +
				         "else($y/text())) and @contextRef = $y/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific54");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports a current-period end date more than eighteen months after a
		/// start date that shares its contextRef.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 140, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 106, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 234, 44, 255, 31, 86, 97, 111,
			166
		})]
		public static string mca_Specific55()
		{
			string result = null;
			try
			{
				// For example, 2022-04-01 plus P18M gives 2023-10-01, and an end date strictly
				// later than that is reported. Adding months clamps the day to the month's end,
				// so 2021-08-31 gives 2023-02-28. The same contextRef filters and '/' handling as
				// in the end-date check apply.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $elements := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $cur_endofyear_ele := $elements[name() = 'in-ca:DateOfEndOfReportingPeriod' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" +
				         "let $ins_cur_endofyear := $elements[name() = 'in-ca:DateOfEndOfReportingPeriod' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" +
				         "let $all_endofyear_ele := ($cur_endofyear_ele,$ins_cur_endofyear) \n" +
				         "let $cur_startyear_ele := $elements[name() = 'in-ca:DateOfStartOfReportingPeriod' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" +
				         "let $ins_cur_startyear := $elements[name() = 'in-ca:DateOfStartOfReportingPeriod' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" +
				         "let $all_startyear_ele := ($cur_startyear_ele,$ins_cur_startyear) \n" +
				         "for $x in $all_endofyear_ele,$y in $all_startyear_ele \n" +
				         "let $temp := xs:yearMonthDuration('P18M')+xs:date(if(contains($y/text(),'/')) \n" +
				         "then(replace($y/text(),'/','-')) \n" +
				         "else($y/text())) \n" +
				         "return if($x[xs:date(if(contains(text(),'/')) \n" +
				         "then(replace(text(),'/','-')) \n" +
				         "else(text())) \n" +
				         "> xs:date(if(contains(xs:string($temp),'/')) \n" +
				         "then(replace(xs:string($temp),'/','-')) \n" +
				         "else($temp)) and @contextRef = $y/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific55");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Reports a CINOfJointVenturer whose value equals the CorporateIdentityNumber in the same
		/// context. Both are compared as text when the query runs.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 172, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 234, 56, 255, 31, 74, 97, 111, 166
		})]
		public static string mca_Specific56()
		{
			string result = null;
			try
			{
				// The facts are paired as a cross product and kept only when both text and
				// contextRef are equal. A CINOfJointVenturer equal to two CorporateIdentityNumber
				// facts in its context therefore gives two r elements. The text nodes are compared
				// as strings, so letter case and surrounding spaces count.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $ele := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $elements := $ele|$ele/child::* \n" +
				         "let $available_ele := $elements[name() = 'in-ca:CINOfJointVenturer'] \n" +
				         "let $available_ele1 := $elements[name() = 'in-ca:CorporateIdentityNumber'] \n" +
				         "for $x in $available_ele,$y in $available_ele1 \n" +
				         "return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific56");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports each current-period context in which CINOfJointVenturer
		/// facts disagree. The output has one empty element per context, carrying only the
		/// contextRef and sorted by it as a string; the conflicting values themselves are not
		/// included.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 192, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 106, 106, 106, 106, 106, 106, 106,
			106, 106, 234, 45, 255, 31, 85, 97, 111, 166
		})]
		public static string mca_Specific57()
		{
			string result = null;
			try
			{
				// Each position is compared with the facts after it, and the last position with
				// all facts before it. Example: facts A, B and C in one context with values X, X
				// and Y give A (against C), B (against C) and C twice (against A and B).
				// distinct-values then collapses these to that one contextRef, and the first fact
				// with that contextRef supplies the attribute. A single fact gives nothing,
				// because subsequence(..., 1, 0) is empty, and no facts give nothing, because 1 to
				// 0 is empty.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $ele := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $elements := $ele|$ele/child::* \n" +
				         "let $cur_year_dur_ele := $elements[name() = 'in-ca:CINOfJointVenturer' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" +
				         "let $cur_year_ins_ele := $elements[name() = 'in-ca:CINOfJointVenturer' and matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" +
				         "let $all_cur_year_ele := $cur_year_dur_ele|$cur_year_ins_ele \n" +
				         "let $max := count($all_cur_year_ele) \n" +
				         "let $result := for $x in (1 to count($all_cur_year_ele)) \n" +
				         "let $node := $all_cur_year_ele[$x] \n" +
				         "let $restOfNodes := if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n" +
				         "for $i in $node, $j in $restOfNodes \n" +
				         "return if($i[text() != $j/text() and @contextRef = $j/@contextRef]) then($i) else () \n" +
				         "for $d in distinct-values($result/@contextRef) \n" +
				         "let $item := $all_cur_year_ele[@contextRef = $d] \n" +
				         "let $temp := $item[position() = 1] \n" +
				         "order by $d \n" +
				         "return <r id='{$doc_ins/@id}'><in-ca:CINOfJointVenturer contextRef='{$temp/@contextRef}'/></r>";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific57");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports a CINOfAssociateEntityWhoseReportingDateIsDifferent equal
		/// to the CorporateIdentityNumber in the same context. Pairing and string comparison follow
		/// the joint venturer check, so a match against repeated identity facts is reported once
		/// per pair.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 223, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 234, 56, 255, 31, 74, 97, 111, 166
		})]
		public static string mca_Specific58()
		{
			string result = null;
			try
			{
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $ele := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $elements := $ele|$ele/child::* \n" +
				         "let $available_ele := $elements[name() = 'in-ca:CINOfAssociateEntityWhoseReportingDateIsDifferent'] \n" +
				         "let $available_ele1 := $elements[name() = 'in-ca:CorporateIdentityNumber'] \n" +
				         "for $x in $available_ele,$y in $available_ele1 \n" +
				         "return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific58");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Runs the same disagreement check as the joint venturer one, on
		/// CINOfAssociateEntityWhoseReportingDateIsDifferent. Results are empty elements of that
		/// name, each carrying the contextRef of the first fact with that contextRef.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			167, 243, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 106, 106, 106, 106, 106, 106, 106,
			106, 106, 234, 45, 255, 31, 85, 97, 111, 166
		})]
		public static string mca_Specific59()
		{
			string result = null;
			try
			{
				// Facts are filtered by current-period contextRef before pairing, so differing
				// values in earlier-period contexts are never reported.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $ele := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $elements := $ele|$ele/child::* \n" +
				         "let $cur_year_dur_ele := $elements[name() = 'in-ca:CINOfAssociateEntityWhoseReportingDateIsDifferent' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" +
				         "let $cur_year_ins_ele := $elements[name() = 'in-ca:CINOfAssociateEntityWhoseReportingDateIsDifferent' and matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" +
				         "let $all_cur_year_ele := $cur_year_dur_ele|$cur_year_ins_ele \n" +
				         "let $max := count($all_cur_year_ele) \n" +
				         "let $result := for $x in (1 to count($all_cur_year_ele)) \n" +
				         "let $node := $all_cur_year_ele[$x] \n" +
				         "let $restOfNodes := if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n" +
				         "for $i in $node, $j in $restOfNodes \n" +
				         "return if($i[text() != $j/text() and @contextRef = $j/@contextRef]) then($i) else () \n" +
				         "for $d in distinct-values($result/@contextRef) \n" +
				         "let $item := $all_cur_year_ele[@contextRef = $d] \n" +
				         "let $temp := $item[position() = 1] \n" +
				         "order by $d \n" +
				         "return <r id='{$doc_ins/@id}'><in-ca:CINOfAssociateEntityWhoseReportingDateIsDifferent contextRef='{$temp/@contextRef}'/></r>";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific59");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports a CINOfRelatedParty equal to the CorporateIdentityNumber
		/// sharing its context.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 18, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 234, 56, 255, 31, 74, 97, 111, 166
		})]
		public static string mca_Specific60()
		{
			string result = null;
			try
			{
				// A fact is reported only when a partner exists, so an instance with no
				// CorporateIdentityNumber fact yields an empty result whatever the related-party
				// values are.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $ele := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $elements := $ele|$ele/child::* \n" +
				         "let $available_ele := $elements[name() = 'in-ca:CINOfRelatedParty'] \n" +
				         "let $available_ele1 := $elements[name() = 'in-ca:CorporateIdentityNumber'] \n" +
				         "for $x in $available_ele,$y in $available_ele1 \n" +
				         "return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific60");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Runs the same disagreement check for CINOfRelatedParty, reporting one empty element per
		/// current-period context with conflicting values.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 38, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 106, 106, 106, 106, 106, 106, 106,
			106, 106, 234, 45, 255, 31, 85, 97, 111, 166
		})]
		public static string mca_Specific61()
		{
			string result = null;
			try
			{
				// The text between (: and :) in the query is an XQuery comment and has no effect
				// when the query runs. The if expression alone decides which facts each position
				// is compared with.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $ele := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $elements := $ele|$ele/child::* \n" +
				         "let $cur_year_dur_ele := $elements[name() = 'in-ca:CINOfRelatedParty' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" +
				         "let $cur_year_ins_ele := $elements[name() = 'in-ca:CINOfRelatedParty' and matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" +
				         "let $all_cur_year_ele := $cur_year_dur_ele|$cur_year_ins_ele \n" +
				         "let $max := count($all_cur_year_ele) \n" +
				         "let $result := for $x in (1 to count($all_cur_year_ele)) \n" +
				         "let $node := $all_cur_year_ele[$x] \n" +
				         "let $restOfNodes := (:$all_cur_year_ele except($node):)if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n" +
				         "for $i in $node, $j in $restOfNodes \n" +
				         "return if($i[text() != $j/text() and @contextRef = $j/@contextRef]) then($i) else () \n" +
				         "for $d in distinct-values($result/@contextRef) \n" +
				         "let $item := $all_cur_year_ele[@contextRef = $d] \n" +
				         "let $temp := $item[position() = 1] \n" +
				         "order by $d \n" +
				         "return <r id='{$doc_ins/@id}'><in-ca:CINOfRelatedParty contextRef='{$temp/@contextRef}'/></r>";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_Specific61");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports every fact under eleven CIN element names whose text is not
		/// exactly 21 characters long. An element with no text node has string-length 0 and is
		/// reported. Unlike the pairwise checks, facts from every context are included.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 69, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 106, 106, 106, 106, 106, 106, 106,
			106, 106, 234, 45, 255, 31, 85, 97, 111, 166
		})]
		public static string mca_DataType1()
		{
			string result = null;
			try
			{
				// The return wraps all failing facts together. An instance with three bad values
				// gives one r element with three children, and an instance with none gives an
				// empty result.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $elements := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $all_elements := $elements|$elements/child::* \n" +
				         "let $available_ele := $all_elements[ \n" +
				         "name()='in-ca:CorporateIdentityNumber' or \n" +
				         "name()='in-ca:CINOfHoldingCompany' or \n" +
				         "name()='in-ca:CINOfGuaranteedParty' or \n" +
				         "name()='in-ca:CINOfMicroSmallAndMediumEnterprise' or \n" +
				         "name()='in-ca:CINOfAssociateEntity' or \n" +
				         "name()='in-ca:CINOfJointVenturer' or \n" +
				         "name()='in-ca:CINOfAssociateEntityWhoseReportingDateIsDifferent' or \n" +
				         "name()='in-ca:CINOfJointVenturerWhoseReportingDateIsDifferent' or \n" +
				         "name()='in-ca:CINOfRelatedParty' or \n" +
				         "name()='in-ca:CINOfSubsidiaryCompany' or \n" +
				         "name()='in-ca:CINOfAmalgamatingCompany'] \n" +
				         "let $error_ele := $available_ele[not(string-length(text())=21)] \n" +
				         "return if($error_ele)then(<r id='{$doc_ins/@id}'>{$error_ele}</r>)else()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_DataType1");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports DirectorIdentificationNumberOfDirector facts failing its
		/// format test, collected into one r element as in the CIN length check.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 100, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 234, 56, 255, 31, 74, 97, 111, 166
		})]
		public static string mca_DataType2()
		{
			string result = null;
			try
			{
				// A value passes when its length is exactly eight and matches finds a digit
				// anywhere in it, because the pattern is not anchored. For example, 01234567
				// passes and 1234567 fails on length.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $elements := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $all_elements := $elements|$elements/child::* \n" +
				         "let $available_ele := $all_elements[name()='in-ca:DirectorIdentificationNumberOfDirector'] \n" +
				         "let $error_ele := $available_ele[not(string-length(text())=8 and matches(text(),'[0-9]'))] \n" +
				         "return if($error_ele)then(<r id='{$doc_ins/@id}'>{$error_ele}</r>)else()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_DataType2");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
		
		/// <summary>
		/// Returns a query that reports facts under three SRN element names that do not have the
		/// form of one capital letter followed by eight digits, grouped into one r element.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			168, 120, 130, 111, 106, 106, 106, 106, 106, 106,
			106, 106, 106, 106, 234, 53, 255, 31, 77, 97,
			111, 166
		})]
		public static string mca_DataType3()
		{
			string result = null;
			try
			{
				// The test has three parts: the length must be exactly 9; matches on text()[1],
				// the first text node, needs a capital letter somewhere in it; and characters 2 to
				// 9 must hold eight digits in a row, so all of them must be digits. Together these
				// leave only the first character free to be the letter. For example, A12345678
				// passes, 123456789 fails for lack of a capital, and AB1234567 fails because its
				// last eight characters are not all digits.
				result = XQuery.getImport() + "declare variable $docs external; \n" +
				         "let $doc_ins := $docs/result[@type = 'Instance'] \n" +
				         "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" +
				         "let $elements := validator:getInstaceElementTag($doc_ins) \n" +
				         "let $all_elements := $elements|$elements/child::* \n" +
				         "let $available_ele := $all_elements[ \n" +
				         "name()='in-ca:SRNOfFilingOfBalanceSheetBySubsidiary' or \n" +
				         "name()='in-ca:SRNOfForm23B' or \n" +
				         "name()='in-ca:SRNOfForm66'] \n" +
				         "let $error_ele := $available_ele[not(string-length(text())=9 and matches(text()[1],'[A-Z]') and matches(substring(text(),2,string-length(text())),'[0-9]{8}'))] \n" +
				         "return if($error_ele)then(<r id='{$doc_ins/@id}'>{$error_ele}</r>)else()";
			}
			catch (Exception exception)
			{
				java.lang.System.@out.println("Exception in mca_DataType3");
				Throwable.instancehelper_printStackTrace(exception);
			}
			return result;
		}
	}
}
