/*
 * Builds the XQuery texts for checks 29 to 38; each method returns one query as a string and runs
 * nothing itself. Every query puts getImport() output first and declares an external $docs, which
 * the caller must bind before running it. Each query takes the result element whose type is
 * 'Instance', gathers its elements through validator:getInstaceElementTag, and returns one <r>
 * element, carrying the instance id, for each failing fact. An empty result means the check
 * passed. If building the string throws a mapped Java exception, the method prints the error and
 * returns null, so callers must handle null.
 */
#pragma warning disable 1591

namespace com.brarozo.xbrl.validator.connection
{
	using System.Runtime.CompilerServices;

	using IKVM.Attributes;

	using Console = System.Console;


	public partial class XQuery : java.lang.Object
	{
		/// <summary>
		/// Checks that each in-gaap:EquityShareCapitalSubscribed fact equals the sum of
		/// in-gaap:ValueOfSubscribedShares inside DetailsOfEveryClassOfShareCapital tuples whose
		/// TypeOfShare is Equity in any letter case, in the same context. For example, tuples in
		/// context C1 worth 100 and 50 against a total of 150 yield nothing, while a total of 160
		/// yields one &lt;r&gt;.
		/// </summary>
		[LineNumberTable(new byte[] { 164, 240, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, 255, 31, 79, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific29()
		{
			string result = null;
			try
			{
				// sum() of no items is 0, so a total whose context has no matching tuple is
				// reported unless it is 0. The xs:long cast drops any fraction of the sum before
				// the compare, so 100.4 plus 50 becomes 150. Elements are matched by their
				// prefixed name as text, so a different prefix in the instance will not match.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $all_elements := $elements|$elements/child::* \n" + "let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n" + "let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfSubscribedShares'] \n" + "let $EquityShareCapitalSubscribed := $all_elements[name() = 'in-gaap:EquityShareCapitalSubscribed'] \n" + "let $chk_type_of_share := for $x in $available_ele \n" + "return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Equity')])then($x)else() \n" + "for $x in $EquityShareCapitalSubscribed \n" + "let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n" + "return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)";
			}
			catch (System.Exception baseException)
			{
				// Maps the .NET exception to java.lang.Exception. A null from the mapping means it
				// is not a Java exception of that kind.
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					// A bare throw rethrows the original exception with its stack trace, so errors
					// that are not mapped leave the method instead of being turned into a null
					// result.
					throw;
				}
				java.lang.Exception ex2 = ex;
				// Mapped exceptions are only written to the console. The caller sees nothing but
				// the null return.
				Console.WriteLine("Exception in mca_Specific29");
				ex2.printStackTrace();
			}
			// Stays null if building the text failed, since result is assigned only after the whole
			// concatenation succeeds.
			return result;
		}

		/// <summary>
		/// Same sum-and-compare as check 29, for preference shares. Here
		/// in-gaap:PreferenceShareCapitalSubscribed must equal the subscribed values of tuples
		/// whose TypeOfShare is Preference, ignoring case.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 9, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, 255, 31, 80, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific30()
		{
			string result = null;
			try
			{
				// Only the share type word and the total element differ from check 29, so a change
				// to the compare or the sum must be made in all four share-capital queries to keep
				// them consistent.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $all_elements := $elements|$elements/child::* \n" + "let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n" + "let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfSubscribedShares'] \n" + "let $PreferenceShareCapitalSubscribed := $all_elements[name() = 'in-gaap:PreferenceShareCapitalSubscribed'] \n" + "let $chk_type_of_share := for $x in $available_ele \n" + "return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Preference')])then($x)else() \n" + "for $x in $PreferenceShareCapitalSubscribed \n" + "let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n" + "return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)";
			}
			catch (System.Exception baseException)
			{
				// Same exception handling as the other methods: the exception is mapped, rethrown
				// if unmapped, and otherwise logged so that null is returned.
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific30");
				ex2.printStackTrace();
			}
			return result;
		}

		/// <summary>
		/// Paid-up version of the equity check. in-gaap:PaidupEquityShareCapital is compared with
		/// the sum of in-gaap:ValueOfPaidupShares in Equity tuples that share its contextRef.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 35, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, 255, 31, 80, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific31()
		{
			string result = null;
			try
			{
				// A tuple is kept when any TypeOfShare sibling reads Equity after upper-casing
				// both sides. A tuple with no TypeOfShare adds nothing to the sum.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $all_elements := $elements|$elements/child::* \n" + "let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n" + "let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfPaidupShares'] \n" + "let $PaidupEquityShareCapital := $all_elements[name() = 'in-gaap:PaidupEquityShareCapital'] \n" + "let $chk_type_of_share := for $x in $available_ele \n" + "return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Equity')])then($x)else() \n" + "for $x in $PaidupEquityShareCapital \n" + "let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n" + "return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific31");
				ex2.printStackTrace();
			}
			// Null here means the query text could not be built and the exception was already
			// printed.
			return result;
		}

		/// <summary>
		/// Paid-up preference check. in-gaap:PaidupPreferenceShareCapital must equal the sum of
		/// ValueOfPaidupShares in tuples typed Preference within the same context.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 61, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, 255, 31, 80, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific32()
		{
			string result = null;
			try
			{
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $all_elements := $elements|$elements/child::* \n" + "let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n" + "let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfPaidupShares'] \n" + "let $PaidupPreferenceShareCapital := $all_elements[name() = 'in-gaap:PaidupPreferenceShareCapital'] \n" + "let $chk_type_of_share := for $x in $available_ele \n" + "return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Preference')])then($x)else() \n" + "for $x in $PaidupPreferenceShareCapital \n" + "let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n" + "return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific32");
				ex2.printStackTrace();
			}
			// Returns the query text, or null after a logged Java exception.
			return result;
		}

		/// <summary>
		/// Reports a holding-company CIN that equals the company's own CIN or a subsidiary CIN in
		/// the same context. One &lt;r&gt; is emitted per matching pair, so a holding CIN equal to
		/// both an own CIN and a subsidiary CIN appears twice.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 87, 130, 111, 106, 106, 106, 106, 106, 106, 106, 234, 56, 255, 31, 75, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific33()
		{
			string result = null;
			try
			{
				// Every holding CIN is paired with every candidate, but a pair counts only when
				// both share a contextRef. Values compare as text.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $ele := validator:getInstaceElementTag($doc_ins) \n" + "let $elements := $ele|$ele/child::* \n" + "let $available_ele := $elements[name() = 'in-ca:CINOfHoldingCompany'] \n" + "let $available_ele1 := $elements[name() = 'in-ca:CorporateIdentityNumber' or name() = 'in-ca:CINOfSubsidiaryCompany'] \n" + "for $x in $available_ele,$y in $available_ele1 \n" + "return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific33");
				ex2.printStackTrace();
			}
			// Null only when the exception handler above ran.
			return result;
		}
		
		
		/// <summary>
		/// Reports each auditors' report signing date that falls before the auditors' balance sheet
		/// signing date in the same context. Facts count only when their contextRef matches the
		/// current-year pattern or its 'D'-to-'I' variant.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 108, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 47, 255, 31, 84, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific34()
		{
			string result = null;
			try
			{
				// validator:getCurrentYear returns text used as a regular expression through
				// matches(). The second pattern is the same text with every 'D' replaced by 'I'.
				// Dates written with slashes are turned into dashes before the cast, so 2012/05/31
				// becomes 2012-05-31. Text that is still not yyyy-mm-dd after that change makes
				// xs:date raise an error when the query runs, not while this string is built.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $cur_endofyear_ele := $elements[name() = 'in-ca:DateOfSigningAuditReportByAuditors' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_endofyear := $elements[name() = 'in-ca:DateOfSigningAuditReportByAuditors' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_endofyear_ele := ($cur_endofyear_ele,$ins_cur_endofyear) \n" + "let $cur_startyear_ele := $elements[name() = 'in-ca:DateOfSigningOfBalanceSheetByAuditors' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_startyear := $elements[name() = 'in-ca:DateOfSigningOfBalanceSheetByAuditors' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_startyear_ele := ($cur_startyear_ele,$ins_cur_startyear) \n" + "for $x in $all_endofyear_ele,$y in $all_startyear_ele \n" + "return if($x[xs:date(if(contains(text(),'/')) \n" + "then(replace(text(),'/','-')) \n" + "else(text())) \n" + "< xs:date(if(contains($y/text(),'/')) \n" + "then(replace($y/text(),'/','-')) \n" + "else($y/text())) and @contextRef = $y/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific34");
				ex2.printStackTrace();
			}
			// As in the other checks, null signals that the exception handler ran.
			return result;
		}

		/// <summary>
		/// Reports a board report signing date on or before the date of the board meeting that
		/// approved the report, in the same context. Unlike checks 34, 37 and 38, this query uses
		/// &lt;=, so equal dates are reported too.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 138, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 47, 255, 31, 83, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific35()
		{
			string result = null;
			try
			{
				// For example, a report signed 2012-06-01 against a meeting on 2012-06-01 is
				// reported, and the same report against a meeting on 2012-05-30 is not.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $cur_endofyear_ele := $elements[name() = 'in-ca:DateOfSigningBoardReport' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_endofyear := $elements[name() = 'in-ca:DateOfSigningBoardReport' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_endofyear_ele := ($cur_endofyear_ele,$ins_cur_endofyear) \n" + "let $cur_startyear_ele := $elements[name() = 'in-ca:DateOfBoardOfDirectorsMeetingInWhichBoardReportReferredToUnderSection217WasApproved' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_startyear := $elements[name() = 'in-ca:DateOfBoardOfDirectorsMeetingInWhichBoardReportReferredToUnderSection217WasApproved' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_startyear_ele := ($cur_startyear_ele,$ins_cur_startyear) \n" + "for $x in $all_endofyear_ele,$y in $all_startyear_ele \n" + "return if($x[xs:date(if(contains(text(),'/')) \n" + "then(replace(text(),'/','-')) \n" + "else(text())) \n" + "<= xs:date(if(contains($y/text(),'/')) \n" + "then(replace($y/text(),'/','-')) \n" + "else($y/text())) and @contextRef = $y/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific35");
				ex2.printStackTrace();
			}
			// Returns the finished text or null.
			return result;
		}

		/// <summary>
		/// Reports each auditors' balance sheet signing date earlier than the latest signing date
		/// among director, manager and company secretary. The auditor facts are looked up in
		/// $all_ele, which also includes child elements. The three signer names are looked up only
		/// in $elements.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 167, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 35, 255, 31, 95, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific36()
		{
			string result = null;
			try
			{
				// $max_date_ele holds the signer facts whose normalised text equals the maximum
				// date. Only the first is used for the date, but the contextRef test is true if
				// any of them shares the auditor fact's context. Example: director 2012-05-20 and
				// secretary 2012-05-25 in C1 give a maximum of 2012-05-25, so an auditor date of
				// 2012-05-22 in C1 is reported. With no signer facts, the date is empty and the
				// compare is false, so nothing is reported.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $all_ele := $elements|$elements/child::* \n" + "let $cur_dateofsigning_ele := $all_ele[name() = 'in-ca:DateOfSigningOfBalanceSheetByAuditors' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_dateofsigning_ele := $all_ele[name() = 'in-ca:DateOfSigningOfBalanceSheetByAuditors' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_dateofsigning_ele := ($cur_dateofsigning_ele,$ins_cur_dateofsigning_ele) \n" + "let $cur_dateofsigning_ele1 := $elements[((name() = 'in-ca:DateOfSigningOfBalanceSheetByDirector') or \n" + "(name()='in-ca:DateOfSigningOfBalanceSheetByManager') or \n" + "(name()='in-ca:DateOfSigningOfBalanceSheetByCompanySecretary')) \n" + "and (matches(attribute::contextRef,validator:getCurrentYear($context_element)))] \n" + "let $ins_cur_dateofsigning_ele1 := $elements[((name() = 'in-ca:DateOfSigningOfBalanceSheetByDirector') or \n" + "(name()='in-ca:DateOfSigningOfBalanceSheetByManager') or \n" + "(name()='in-ca:DateOfSigningOfBalanceSheetByCompanySecretary')) \n" + "and  (matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I')))] \n" + "let $all_dateofsigning_ele1 := ($cur_dateofsigning_ele1,$ins_cur_dateofsigning_ele1) \n" + "let $max_date_ele := $all_dateofsigning_ele1[if(contains(text(),'/')) \n" + "then(replace(text(),'/','-')) \n" + "else(text()) = (max($all_dateofsigning_ele1/xs:date(if(contains(text(),'/')) \n" + "then(replace(text(),'/','-')) \n" + "else(text()))))] \n" + "for $x in $all_dateofsigning_ele \n" + "return if($x[xs:date(if(contains(text(),'/')) \n" + "then(replace(text(),'/','-')) \n" + "else(text())) \n" + "< xs:date(if(contains($max_date_ele[1]/text(),'/')) \n" + "then(replace($max_date_ele[1]/text(),'/','-')) \n" + "else($max_date_ele[1]/text())) and @contextRef = $max_date_ele/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific36");
				ex2.printStackTrace();
			}
			// A null return here has the same meaning as in the other checks.
			return result;
		}

		/// <summary>
		/// Reports a director's balance sheet signing date earlier than the date of the board
		/// meeting that approved the final accounts, in the same context. Each director date is
		/// checked against each meeting date.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 208, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 47, 255, 31, 83, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific37()
		{
			string result = null;
			try
			{
				// The contextRef filter and the slash-to-dash normalisation are the same as in
				// check 34. Only the two element names differ.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $cur_endofyear_ele := $elements[name() = 'in-ca:DateOfSigningOfBalanceSheetByDirector' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_endofyear := $elements[name() = 'in-ca:DateOfSigningOfBalanceSheetByDirector' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_endofyear_ele := ($cur_endofyear_ele,$ins_cur_endofyear) \n" + "let $cur_startyear_ele := $elements[name() = 'in-ca:DateOfBoardMeetingWhenFinalAccountsWereApproved' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_startyear := $elements[name() = 'in-ca:DateOfBoardMeetingWhenFinalAccountsWereApproved' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_startyear_ele := ($cur_startyear_ele,$ins_cur_startyear) \n" + "for $x in $all_endofyear_ele,$y in $all_startyear_ele \n" + "return if($x[xs:date(if(contains(text(),'/')) \n" + "then(replace(text(),'/','-')) \n" + "else(text())) \n" + "< xs:date(if(contains($y/text(),'/')) \n" + "then(replace($y/text(),'/','-')) \n" + "else($y/text())) and @contextRef = $y/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific37");
				ex2.printStackTrace();
			}
			// Null only after a logged Java exception.
			return result;
		}

		/// <summary>
		/// Reports a date until which the register of members remained closed that is earlier than
		/// the date from which it was closed, in the same context. Example: from 2012-09-20 until
		/// 2012-09-18 is reported.
		/// </summary>
		[LineNumberTable(new byte[] { 165, 237, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 47, 255, 31, 83, 97, 111, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string mca_Specific38()
		{
			string result = null;
			try
			{
				// The order of the loop variables matters: $x is the closing-until date and is the
				// one returned inside <r>, and $y is the start date it must not precede.
				result = XQuery.getImport() + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $cur_endofyear_ele := $elements[name() = 'in-ca:DateTillWhichRegisterOfMembersRemainedClosed' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_endofyear := $elements[name() = 'in-ca:DateTillWhichRegisterOfMembersRemainedClosed' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_endofyear_ele := ($cur_endofyear_ele,$ins_cur_endofyear) \n" + "let $cur_startyear_ele := $elements[name() = 'in-ca:DateFromWhichRegisterOfMembersRemainedClosed' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n" + "let $ins_cur_startyear := $elements[name() = 'in-ca:DateFromWhichRegisterOfMembersRemainedClosed' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n" + "let $all_startyear_ele := ($cur_startyear_ele,$ins_cur_startyear) \n" + "for $x in $all_endofyear_ele,$y in $all_startyear_ele \n" + "return if($x[xs:date(if(contains(text(),'/')) \n" + "then(replace(text(),'/','-')) \n" + "else(text())) \n" + "< xs:date(if(contains($y/text(),'/')) \n" + "then(replace($y/text(),'/','-')) \n" + "else($y/text())) and @contextRef = $y/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()";
			}
			catch (System.Exception baseException)
			{
				java.lang.Exception ex = (java.lang.Exception)java.lang.Throwable.__map(baseException, typeof(java.lang.Exception), true);
				if (ex == null)
				{
					throw;
				}
				java.lang.Exception ex2 = ex;
				Console.WriteLine("Exception in mca_Specific38");
				ex2.printStackTrace();
			}
			// Returns the query or null; this matches every other method here.
			return result;
		}
	}
}
