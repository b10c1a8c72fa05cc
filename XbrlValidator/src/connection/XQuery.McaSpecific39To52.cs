/*
 * Builds the text of XQuery validation rules for XBRL instance documents, one static method per
 * rule, each returning a query string that starts with whatever getImport() supplies and then
 * declares an external $docs variable that the caller must bind before running it. Every query
 * picks the result entries typed 'Instance' and gathers element tags through
 * validator:getInstaceElementTag. Most queries wrap each violation in an r element carrying the
 * instance's id, so an empty result means no element tripped the rule. If building the string
 * throws, the method prints the rule name and stack trace and returns null, so callers must handle
 * a null query.
 */
using System;

namespace com.brarozo.xbrl.validator.connection
{
    public partial class XQuery : java.lang.Object
    {
        /// <summary>
        /// Returns a query that flags the company secretary's balance sheet signing date when it
        /// falls before the date of the board meeting that approved the final accounts, compared
        /// only where both elements share a contextRef. Unlike the later rules, it applies a
        /// current-year filter and searches only the tags from getInstaceElementTag, without the
        /// child::* union the others add.
        /// </summary>
        public static string mca_Specific39()
        {
            // Keeps its null start value if the builder chain throws, which is what the method
            // then returns.
            string secretarySigningDateQuery = null;
            try
            {
                // Each date element is kept if its contextRef matches the value from
                // validator:getCurrentYear, or that value with every 'D' replaced by 'I'; matches
                // treats it as a regular expression, not a literal. Slashes become dashes before
                // the xs:date cast, so '2020/03/31' compares as 2020-03-31; text that is then not
                // a valid xs:date makes the cast raise an error when the query runs. Every
                // earlier/later pair yields its own r, so one signing date earlier than two
                // meeting dates is reported twice.
                secretarySigningDateQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n")
                    .append("let $elements := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $cur_endofyear_ele := $elements[name() = 'in-ca:DateOfSigningOfBalanceSheetByCompanySecretary' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n")
                    .append("let $ins_cur_endofyear := $elements[name() = 'in-ca:DateOfSigningOfBalanceSheetByCompanySecretary' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n")
                    .append("let $all_endofyear_ele := ($cur_endofyear_ele,$ins_cur_endofyear) \n")
                    .append("let $cur_startyear_ele := $elements[name() = 'in-ca:DateOfBoardMeetingWhenFinalAccountsWereApproved' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n")
                    .append("let $ins_cur_startyear := $elements[name() = 'in-ca:DateOfBoardMeetingWhenFinalAccountsWereApproved' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n")
                    .append("let $all_startyear_ele := ($cur_startyear_ele,$ins_cur_startyear) \n")
                    .append("for $x in $all_endofyear_ele,$y in $all_startyear_ele \n")
                    .append("return if($x[xs:date(if(contains(text(),'/')) \n")
                    .append("then(replace(text(),'/','-')) \n")
                    .append("else(text())) \n")
                    .append("< xs:date(if(contains($y/text(),'/')) \n")
                    .append("then(replace($y/text(),'/','-')) \n")
                    .append("else($y/text())) and @contextRef = $y/@contextRef])then(<r id='{$doc_ins/@id}'>{$x}</r>)else()")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                // The rule name and stack trace go to standard output and execution falls through
                // to return null.
                java.lang.System.@out.println("Exception in mca_Specific39");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            // Null only when the try block threw; otherwise the complete query text.
            return secretarySigningDateQuery;
        }

        public static string mca_Specific40()
        {
            string balanceSheetDirectorsQuery = null;
            try
            {
                // $ele|$ele/child::* unions the tags with their direct children, removing
                // duplicates and putting them in document order, so the name test also reaches
                // items nested one level inside a tuple but no deeper.
                balanceSheetDirectorsQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-ca:DetailsofDirectorsSigningBalanceSheet'] \n")
                    .append("for $x in $available_ele \n")
                    .append("return if(count($x/*)) then () else (<r id='{$doc_ins/@id}'>{$x}</r>)")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific40");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return balanceSheetDirectorsQuery;
        }

        /// <summary>
        /// Same empty-tuple check as mca_Specific40, applied to
        /// DetailsofDirectorsSigningBoardReport.
        /// </summary>
        public static string mca_Specific41()
        {
            string boardReportDirectorsQuery = null;
            try
            {
                // Any nested element counts as content, whatever its name, since the * test
                // matches every element.
                boardReportDirectorsQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-ca:DetailsofDirectorsSigningBoardReport'] \n")
                    .append("for $x in $available_ele \n")
                    .append("return if(count($x/*)) then () else (<r id='{$doc_ins/@id}'>{$x}</r>)")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific41");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return boardReportDirectorsQuery;
        }

        /// <summary>
        /// Returns a query that reports each contextRef in which two
        /// DirectorIdentificationNumberOfDirector values differ, compared as xs:long so that '0100'
        /// and '100' count as equal; text that is not an integer makes the cast raise an error when
        /// the query runs. One empty element is emitted per such context, ordered by the contextRef
        /// string rather than by document position.
        /// </summary>
        public static string mca_Specific42()
        {
            string directorIdentificationQuery = null;
            try
            {
                // For position x, $restOfNodes is every element after x, except at the last
                // position, where it is every element before it, so each pair is compared and the
                // last element meets all others. Example with context C1 holding 100, 100, 200:
                // position 1 differs from 3, position 2 from 3, position 3 from 1 and 2, so all
                // three land in $result, and distinct-values collapses them into one r for C1. A
                // single element gives subsequence(...,1,0), which is empty, so nothing is
                // flagged; all-equal values in a context also yield nothing.
                directorIdentificationQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $all_cur_year_ele := $elements[name() = 'in-ca:DirectorIdentificationNumberOfDirector'] \n")
                    .append("let $max := count($all_cur_year_ele) \n")
                    .append("let $result := for $x in (1 to count($all_cur_year_ele)) \n")
                    .append("let $node := $all_cur_year_ele[$x] \n")
                    .append("let $restOfNodes := (:$all_cur_year_ele except($node):)if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n")
                    .append("for $i in $node, $j in $restOfNodes \n")
                    .append("return if($i[xs:long(text()) != xs:long($j/text()) and @contextRef = $j/@contextRef]) then($i) else () \n")
                    .append("for $d in distinct-values($result/@contextRef) \n")
                    .append("let $item := $all_cur_year_ele[@contextRef = $d] \n")
                    .append("let $temp := $item[position() = 1] \n")
                    .append("order by $d \n")
                    .append("return <r id='{$doc_ins/@id}'><in-ca:DirectorIdentificationNumberOfDirector contextRef='{$temp/@contextRef}'/></r>")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific42");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return directorIdentificationQuery;
        }

        /// <summary>
        /// Same differing-value check as mca_Specific42, on MembershipNumberOfAuditor, again
        /// comparing as xs:long.
        /// </summary>
        public static string mca_Specific43()
        {
            string auditorMembershipQuery = null;
            try
            {
                // $temp is the first element whose contextRef equals $d, so the emitted contextRef
                // is always $d itself; the offending values are not copied into the output
                // element.
                auditorMembershipQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $all_cur_year_ele := $elements[name() = 'in-ca:MembershipNumberOfAuditor'] \n")
                    .append("let $max := count($all_cur_year_ele) \n")
                    .append("let $result := for $x in (1 to count($all_cur_year_ele)) \n")
                    .append("let $node := $all_cur_year_ele[$x] \n")
                    .append("let $restOfNodes := (:$all_cur_year_ele except($node):)if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n")
                    .append("for $i in $node, $j in $restOfNodes \n")
                    .append("return if($i[xs:long(text()) != xs:long($j/text()) and @contextRef = $j/@contextRef]) then($i) else () \n")
                    .append("for $d in distinct-values($result/@contextRef) \n")
                    .append("let $item := $all_cur_year_ele[@contextRef = $d] \n")
                    .append("let $temp := $item[position() = 1] \n")
                    .append("order by $d \n")
                    .append("return <r id='{$doc_ins/@id}'><in-ca:MembershipNumberOfAuditor contextRef='{$temp/@contextRef}'/></r>")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific43");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return auditorMembershipQuery;
        }

        /// <summary>
        /// Returns a query that reports TypeOfIndustry values other than 'Commercial and
        /// Industrial', compared after upper-casing both sides so letter case is ignored but
        /// spacing is not.
        /// </summary>
        public static string mca_Specific44()
        {
            string industryTypeQuery = null;
            try
            {
                // All offending elements go into a single r rather than one per element, and the
                // query yields nothing when none differ. An element with no text node is reported,
                // since upper-case of an empty sequence gives the empty string, which differs from
                // the expected value.
                industryTypeQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-ca:TypeOfIndustry'] \n")
                    .append("let $available_ele1 := $available_ele[upper-case(text()) != upper-case('Commercial and Industrial')] \n")
                    .append("return if($available_ele1) then(<r id='{$doc_ins/@id}'>{$available_ele1}</r>) else ()")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific44");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return industryTypeQuery;
        }

        /// <summary>
        /// Same differing-value check as mca_Specific42 on CINOfGuaranteedParty, but values are
        /// compared as strings, so '0100' and '100' differ, and case or whitespace differences
        /// count as well.
        /// </summary>
        public static string mca_Specific45()
        {
            string guaranteedPartyQuery = null;
            try
            {
                guaranteedPartyQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $all_cur_year_ele := $elements[name() = 'in-ca:CINOfGuaranteedParty'] \n")
                    .append("let $max := count($all_cur_year_ele) \n")
                    .append("let $result := for $x in (1 to count($all_cur_year_ele)) \n")
                    .append("let $node := $all_cur_year_ele[$x] \n")
                    .append("let $restOfNodes := (:$all_cur_year_ele except($node):)if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n")
                    .append("for $i in $node, $j in $restOfNodes \n")
                    .append("return if($i[text() != $j/text() and @contextRef = $j/@contextRef]) then($i) else () \n")
                    .append("for $d in distinct-values($result/@contextRef) \n")
                    .append("let $item := $all_cur_year_ele[@contextRef = $d] \n")
                    .append("let $temp := $item[position() = 1] \n")
                    .append("order by $d \n")
                    .append("return <r id='{$doc_ins/@id}'><in-ca:CINOfGuaranteedParty contextRef='{$temp/@contextRef}'/></r>")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific45");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return guaranteedPartyQuery;
        }

        /// <summary>
        /// Same string-based check as mca_Specific45, applied to
        /// CINOfMicroSmallAndMediumEnterprise.
        /// </summary>
        public static string mca_Specific46()
        {
            string enterpriseIdentityQuery = null;
            try
            {
                enterpriseIdentityQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $all_cur_year_ele := $elements[name() = 'in-ca:CINOfMicroSmallAndMediumEnterprise'] \n")
                    .append("let $max := count($all_cur_year_ele) \n")
                    .append("let $result := for $x in (1 to count($all_cur_year_ele)) \n")
                    .append("let $node := $all_cur_year_ele[$x] \n")
                    .append("let $restOfNodes := (:$all_cur_year_ele except($node):)if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n")
                    .append("for $i in $node, $j in $restOfNodes \n")
                    .append("return if($i[text() != $j/text() and @contextRef = $j/@contextRef]) then($i) else () \n")
                    .append("for $d in distinct-values($result/@contextRef) \n")
                    .append("let $item := $all_cur_year_ele[@contextRef = $d] \n")
                    .append("let $temp := $item[position() = 1] \n")
                    .append("order by $d \n")
                    .append("return <r id='{$doc_ins/@id}'><in-ca:CINOfMicroSmallAndMediumEnterprise contextRef='{$temp/@contextRef}'/></r>")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific46");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return enterpriseIdentityQuery;
        }

        /// <summary>
        /// Returns a query crossing every joint venturer CIN with every CorporateIdentityNumber;
        /// when either element is absent the for clause has no iterations and the result is empty.
        /// </summary>
        public static string mca_Specific47()
        {
            string jointVenturerQuery = null;
            try
            {
                // Flags a joint venturer CIN equal to the company's own CorporateIdentityNumber in
                // the same context, one r per matching pair. Both values are compared as text.
                jointVenturerQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-ca:CINOfJointVenturerWhoseReportingDateIsDifferent'] \n")
                    .append("let $available_ele1 := $elements[name() = 'in-ca:CorporateIdentityNumber'] \n")
                    .append("for $x in $available_ele,$y in $available_ele1 \n")
                    .append("return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific47");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return jointVenturerQuery;
        }

        /// <summary>
        /// Returns a query that reports a manager's balance sheet signing date earlier than the
        /// board meeting date for the final accounts in the same context. It uses the same
        /// slash-to-dash date handling as mca_Specific39 but has no current-year filter and also
        /// searches child tags, so every context is checked.
        /// </summary>
        public static string mca_Specific48()
        {
            string managerSigningDateQuery = null;
            try
            {
                // Example: a signing date of 2021/05/10 against a meeting date of 2021-05-12 in
                // the same context becomes 2021-05-10 < 2021-05-12 and is reported; equal dates
                // are not, since the test is strict.
                managerSigningDateQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-ca:DateOfSigningOfBalanceSheetByManager'] \n")
                    .append("let $available_ele1 := $elements[name() = 'in-ca:DateOfBoardMeetingWhenFinalAccountsWereApproved'] \n")
                    .append("for $x in $available_ele,$y in $available_ele1 \n")
                    .append("return if($x[xs:date(if(contains(text(),'/')) \n")
                    .append("then(replace(text(),'/','-')) \n")
                    .append("else(text())) \n")
                    .append("< xs:date(if(contains($y/text(),'/')) \n")
                    .append("then(replace($y/text(),'/','-')) \n")
                    .append("else($y/text())) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else()")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific48");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return managerSigningDateQuery;
        }

        /// <summary>
        /// Same date check as mca_Specific48, with the date of the board meeting that approved the
        /// section 217 board report as the date tested for being earlier.
        /// </summary>
        public static string mca_Specific49()
        {
            string boardReportApprovalDateQuery = null;
            try
            {
                // Only the first element of a failing pair is returned: the board report approval
                // date goes into the r, not the accounts meeting date it was compared with.
                boardReportApprovalDateQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-ca:DateOfBoardOfDirectorsMeetingInWhichBoardReportReferredToUnderSection217WasApproved'] \n")
                    .append("let $available_ele1 := $elements[name() = 'in-ca:DateOfBoardMeetingWhenFinalAccountsWereApproved'] \n")
                    .append("for $x in $available_ele,$y in $available_ele1 \n")
                    .append("return if($x[xs:date(if(contains(text(),'/')) \n")
                    .append("then(replace(text(),'/','-')) \n")
                    .append("else(text())) \n")
                    .append("< xs:date(if(contains($y/text(),'/')) \n")
                    .append("then(replace($y/text(),'/','-')) \n")
                    .append("else($y/text())) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific49");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return boardReportApprovalDateQuery;
        }

        /// <summary>
        /// Same string-based differing-value check as mca_Specific45, applied to
        /// PermanentAccountNumberOfRelatedParty.
        /// </summary>
        public static string mca_Specific50()
        {
            string relatedPartyPanQuery = null;
            try
            {
                relatedPartyPanQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $all_cur_year_ele := $elements[name() = 'in-ca:PermanentAccountNumberOfRelatedParty'] \n")
                    .append("let $max := count($all_cur_year_ele) \n")
                    .append("let $result := for $x in (1 to count($all_cur_year_ele)) \n")
                    .append("let $node := $all_cur_year_ele[$x] \n")
                    .append("let $restOfNodes := if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n")
                    .append("for $i in $node, $j in $restOfNodes \n")
                    .append("return if($i[text() != $j/text() and @contextRef = $j/@contextRef]) then($i) else () \n")
                    .append("for $d in distinct-values($result/@contextRef) \n")
                    .append("let $item := $all_cur_year_ele[@contextRef = $d] \n")
                    .append("let $temp := $item[position() = 1] \n")
                    .append("order by $d \n")
                    .append("return <r id='{$doc_ins/@id}'><in-ca:PermanentAccountNumberOfRelatedParty contextRef='{$temp/@contextRef}'/></r>")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific50");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return relatedPartyPanQuery;
        }

        /// <summary>
        /// Each PAN is crossed with every CorporateIdentityNumber, so a PAN matching two equal
        /// identity numbers in its context is returned twice.
        /// </summary>
        public static string mca_Specific51()
        {
            string relatedPartyIdentityQuery = null;
            try
            {
                // Flags a related party PAN equal to the company's CorporateIdentityNumber in the
                // same context, with both compared as text. Matches are returned as bare
                // elements, without the r wrapper and instance id the other rules add.
                relatedPartyIdentityQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-ca:PermanentAccountNumberOfRelatedParty'] \n")
                    .append("let $available_ele1 := $elements[name() = 'in-ca:CorporateIdentityNumber'] \n")
                    .append("for $x in $available_ele,$y in $available_ele1 \n")
                    .append("return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then($x) else ()")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific51");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return relatedPartyIdentityQuery;
        }

        /// <summary>
        /// Returns a query that reports issued share capital greater than authorised share capital
        /// in the same context; equal amounts pass. Both are cast to xs:long, so a value with a
        /// fractional part or outside the 64-bit range makes the query raise an error instead of
        /// comparing.
        /// </summary>
        public static string mca_Specific52()
        {
            string shareCapitalQuery = null;
            try
            {
                // Example: issued 1500000 against authorised 1000000 under one contextRef gives
                // 1500000 > 1000000 and one r wrapping the issued element; under different
                // contextRefs the pair is skipped.
                shareCapitalQuery = new java.lang.StringBuilder(java.lang.String.valueOf(getImport()))
                    .append("declare variable $docs external; \n")
                    .append("let $doc_ins := $docs/result[@type = 'Instance'] \n")
                    .append("let $ele := validator:getInstaceElementTag($doc_ins) \n")
                    .append("let $elements := $ele|$ele/child::* \n")
                    .append("let $available_ele := $elements[name() = 'in-gaap:IssuedShareCapital'] \n")
                    .append("let $available_ele1 := $elements[name() = 'in-gaap:AuthorisedShareCapital'] \n")
                    .append("for $x in $available_ele,$y in $available_ele1 \n")
                    .append("return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()")
                    .toString();
            }
            catch (java.lang.Exception exc)
            {
                java.lang.System.@out.println("Exception in mca_Specific52");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc);
            }
            return shareCapitalQuery;
        }
    }
}
