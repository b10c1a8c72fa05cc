/*
 * Builds the text of thirteen XQuery checks, one per method, each meant to run against an external
 * $docs value whose result elements typed 'Instance' hold a filing. Every check returns one <r>
 * element per offending fact, carrying the instance's id around that fact, so a query that returns
 * nothing has found no offending fact. Each method places the output of getImport() before a fixed
 * query body and returns the whole as a string without running it. The methods share no state and
 * can be called in any order, and the caller must bind $docs when executing a query. If a Java
 * exception occurs while building, the method prints its own name and a stack trace and returns
 * null.
 */
using System;
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.connection;

namespace com.brarozo.xbrl.validator.connection {
    public partial class XQuery : java.lang.Object {
        /// <summary>
        /// Checks that a paid-up equity capital fact does not exceed the subscribed equity capital
        /// fact reported under the same context. Methods 16 to 21 share this shape and differ only
        /// in the two element names compared.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 163, 188, 130, 111, 106, 106, 106, 106, 106, 106, 106, 234, 56, byte.MaxValue, 31, 74, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific16() {
            // Stays null if building throws, so callers must be ready for a null query.
            string result = null;
            try {
                // The elements searched are the tags returned by validator:getInstaceElementTag
                // plus their direct children, so facts nested one level inside a tuple are also
                // found. The for clause pairs every $x with every $y and keeps pairs with equal
                // contextRef where $x is larger. With 500 paid up and 400 subscribed in one
                // context, $x is emitted; with 400 and 400 it is not. If one context holds two $y
                // facts below $x, then $x is emitted twice. Text that is not a whole number fails
                // the xs:long cast and raises an error when the query runs.
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $ele := validator:getInstaceElementTag($doc_ins) \n").append("let $elements := $ele|$ele/child::* \n").append("let $available_ele := $elements[name() = 'in-gaap:PaidupEquityShareCapital'] \n").append("let $available_ele1 := $elements[name() = 'in-gaap:EquityShareCapitalSubscribed'] \n").append("for $x in $available_ele,$y in $available_ele1 \n").append("return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()").ToString();
            } catch(java.lang.Exception e) {
                // Only java.lang.Exception is caught. The message goes to standard output, and the
                // method then falls through to return null.
                java.lang.System.@out.println("Exception in mca_Specific16");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Uses the same pairwise rule as mca_Specific16, treating paid-up preference capital as
        /// the value that must not exceed subscribed preference capital.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 163, 208, 130, 111, 106, 106, 106, 106, 106, 106, 106, 234, 56, byte.MaxValue, 31, 74, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific17() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $ele := validator:getInstaceElementTag($doc_ins) \n").append("let $elements := $ele|$ele/child::* \n").append("let $available_ele := $elements[name() = 'in-gaap:PaidupPreferenceShareCapital'] \n").append("let $available_ele1 := $elements[name() = 'in-gaap:PreferenceShareCapitalSubscribed'] \n").append("for $x in $available_ele,$y in $available_ele1 \n").append("return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific17");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Flags issued equity capital that exceeds authorised equity capital in the same context,
        /// using the pairwise rule of mca_Specific16.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 163, 228, 130, 111, 106, 106, 106, 106, 106, 106, 106, 234, 56, byte.MaxValue, 31, 74, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific18() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $ele := validator:getInstaceElementTag($doc_ins) \n").append("let $elements := $ele|$ele/child::* \n").append("let $available_ele := $elements[name() = 'in-gaap:EquityShareCapitalIssued'] \n").append("let $available_ele1 := $elements[name() = 'in-gaap:AuthorisedEquityShareCapital'] \n").append("for $x in $available_ele,$y in $available_ele1 \n").append("return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific18");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Flags issued preference capital that exceeds authorised preference capital in the same
        /// context.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 163, 248, 130, 111, 106, 106, 106, 106, 106, 106, 106, 234, 56, byte.MaxValue, 31, 74, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific19() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $ele := validator:getInstaceElementTag($doc_ins) \n").append("let $elements := $ele|$ele/child::* \n").append("let $available_ele := $elements[name() = 'in-gaap:PreferenceShareCapitalIssued'] \n").append("let $available_ele1 := $elements[name() = 'in-gaap:AuthorisedPreferenceShareCapital'] \n").append("for $x in $available_ele,$y in $available_ele1 \n").append("return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific19");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Flags subscribed equity capital that exceeds issued equity capital in the same context.
        /// Together with mca_Specific16 and mca_Specific18, this orders the equity values as paid
        /// up, then subscribed, then issued, then authorised.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 12, 130, 111, 106, 106, 106, 106, 106, 106, 106, 234, 56, byte.MaxValue, 31, 74, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific20() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $ele := validator:getInstaceElementTag($doc_ins) \n").append("let $elements := $ele|$ele/child::* \n").append("let $available_ele := $elements[name() = 'in-gaap:EquityShareCapitalSubscribed'] \n").append("let $available_ele1 := $elements[name() = 'in-gaap:EquityShareCapitalIssued'] \n").append("for $x in $available_ele,$y in $available_ele1 \n").append("return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific20");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Flags subscribed preference capital that exceeds issued preference capital, completing
        /// the preference chain begun in mca_Specific17 and mca_Specific19.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 32, 130, 111, 106, 106, 106, 106, 106, 106, 106, 234, 56, byte.MaxValue, 31, 74, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific21() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $ele := validator:getInstaceElementTag($doc_ins) \n").append("let $elements := $ele|$ele/child::* \n").append("let $available_ele := $elements[name() = 'in-gaap:PreferenceShareCapitalSubscribed'] \n").append("let $available_ele1 := $elements[name() = 'in-gaap:PreferenceShareCapitalIssued'] \n").append("for $x in $available_ele,$y in $available_ele1 \n").append("return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific21");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Flags a subsidiary whose accounting-period end date falls before the start date given in
        /// the same tuple under the same context. Only facts in current-year contexts are examined.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 52, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 46, byte.MaxValue, 31, 84, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific22() {
            string result = null;
            try {
                // A fact counts as current-year when its contextRef matches, as a regular
                // expression, the value of validator:getCurrentYear. A second pattern is made by
                // turning every 'D' in that value into 'I', and the union joins both sets without
                // duplicates. Both dates have each '/' replaced by '-' and are then compared as
                // strings, not as xs:date, so the ordering is right only when both use the same
                // year-first layout. If the tuple has no matching start date, the comparison is
                // against an empty sequence, which is false, so nothing is reported.
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $cur_year_dur_ele := $all_elements[name() = 'in-gaap:EndDateOfAccountingPeriodOfSubsidiary' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n").append("let $cur_year_ins_ele := $all_elements[name() = 'in-gaap:EndDateOfAccountingPeriodOfSubsidiary' and matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n").append("let $all_cur_year_ele := $cur_year_dur_ele|$cur_year_ins_ele \n").append("for $x in $all_cur_year_ele \n").append("let $tuple := $x/parent::node() \n").append("let $start_date_ele := $tuple/*[name() = 'in-gaap:StartDateOfAccountingPeriodOfSubsidiary' and @contextRef = $x/@contextRef] \n").append("return if((if(contains($x/text(),'/')) \n").append("then(replace($x/text(),'/','-')) \n").append("else($x/text())) < \n").append("(if(contains($start_date_ele/text(),'/')) \n").append("then(replace($start_date_ele/text(),'/','-')) \n").append("else($start_date_ele/text())) \n").append(")then(<r id='{$doc_ins/@id}'>{$x}</r>)else()").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific22");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Applies the date rule of mca_Specific22 to the date a company ceased to be a subsidiary.
        /// It flags that date when it sorts before the date the company became a subsidiary in the
        /// same tuple and context, and the same string comparison and empty-sequence behaviour
        /// apply.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 82, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 46, byte.MaxValue, 31, 84, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific23() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $cur_year_dur_ele := $all_elements[name() = 'in-gaap:DateOfCeasingToBeSubsidiary' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n").append("let $cur_year_ins_ele := $all_elements[name() = 'in-gaap:DateOfCeasingToBeSubsidiary' and matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n").append("let $all_cur_year_ele := $cur_year_dur_ele|$cur_year_ins_ele \n").append("for $x in $all_cur_year_ele \n").append("let $tuple := $x/parent::node() \n").append("let $date_of_become_subsidiary := $tuple/*[name() = 'in-gaap:DateOfBecomingSubsidiary' and @contextRef = $x/@contextRef] \n").append("return if((if(contains($x/text(),'/')) \n").append("then(replace($x/text(),'/','-')) \n").append("else($x/text())) < \n").append("(if(contains($date_of_become_subsidiary/text(),'/')) \n").append("then(replace($date_of_become_subsidiary/text(),'/','-')) \n").append("else($date_of_become_subsidiary/text())) \n").append(")then(<r id='{$doc_ins/@id}'>{$x}</r>)else()").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific23");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Flags each director whose date of birth, in a current-year context, is less than
        /// eighteen years before the day the query runs. The outcome for the same filing can
        /// therefore change from day to day.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 112, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 48, byte.MaxValue, 31, 82, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific24() {
            string result = null;
            try {
                // The name filter here runs over $elements, not $all_elements, so birth dates
                // nested inside child elements are not examined. The two sets are joined with a
                // comma, which keeps duplicates, so a fact whose contextRef matches both patterns
                // is tested and reported twice. Slashes become hyphens before the xs:date cast,
                // which needs a year-month-day value. A day-first date therefore fails the cast
                // and raises an error when the query runs. The fact is reported unless
                // current-date() is on or after the birth date plus eighteen years, so exactly
                // eighteen years passes.
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $cur_year_ele := $elements[name() = 'in-gaap:DateOfBirthOfDirector' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n").append("let $ins_cur_year := $elements[name() = 'in-gaap:DateOfBirthOfDirector' and  matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n").append("let $all_year_ele := ($cur_year_ele,$ins_cur_year) \n").append("for $x in $all_year_ele \n").append("let $temp := xs:yearMonthDuration('P18Y')+xs:date(if(contains($x/text(),'/')) \n").append("then(replace($x/text(),'/','-')) \n").append("else($x/text())) \n").append("return if(xs:date(current-date()) \n").append(">= xs:date(if(contains(xs:string($temp),'/')) \n").append("then(replace(xs:string($temp),'/','-')) \n").append("else($temp)))then()else(<r id='{$doc_ins/@id}'>{$x}</r>)").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific24");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Checks that authorised equity capital equals the sum of the authorised values of every
        /// share class whose TypeOfShare is 'Equity'.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 140, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, byte.MaxValue, 31, 79, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific25() {
            string result = null;
            try {
                // A class value counts when its parent tuple has a TypeOfShare sibling equal to
                // 'Equity' ignoring case, so 'EQUITY' and 'equity' both match. For each authorised
                // total, only class values with the same contextRef are summed and cast to
                // xs:long. With classes of 300 and 200 in context C, a total of 500 passes and a
                // total of 600 is reported. With no matching class the sum is 0, so only a zero
                // total passes. The final = converts the untyped total text to a number before
                // comparing, so a total written as 500.0 still equals 500.
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n").append("let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfAuthorisedShares'] \n").append("let $AuthorisedEquityShareCapital := $all_elements[name() = 'in-gaap:AuthorisedEquityShareCapital'] \n").append("let $chk_type_of_share := for $x in $available_ele \n").append("return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Equity')])then($x)else() \n").append("for $x in $AuthorisedEquityShareCapital \n").append("let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n").append("return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific25");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Uses the summing rule of mca_Specific25 for authorised preference capital and the share
        /// classes typed 'Preference'.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 165, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, byte.MaxValue, 31, 79, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific26() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n").append("let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfAuthorisedShares'] \n").append("let $AuthorisedPreferenceShareCapital := $all_elements[name() = 'in-gaap:AuthorisedPreferenceShareCapital'] \n").append("let $chk_type_of_share := for $x in $available_ele \n").append("return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Preference')])then($x)else() \n").append("for $x in $AuthorisedPreferenceShareCapital \n").append("let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n").append("return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific26");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Compares issued equity capital with the sum of ValueOfIssuedShares over 'Equity' share
        /// classes, using the rule of mca_Specific25.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 190, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, byte.MaxValue, 31, 79, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific27() {
            string result = null;
            try {
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n").append("let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfIssuedShares'] \n").append("let $EquityShareCapitalIssued := $all_elements[name() = 'in-gaap:EquityShareCapitalIssued'] \n").append("let $chk_type_of_share := for $x in $available_ele \n").append("return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Equity')])then($x)else() \n").append("for $x in $EquityShareCapitalIssued \n").append("let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n").append("return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific27");
                e.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Compares issued preference capital with the sum of ValueOfIssuedShares over 'Preference'
        /// share classes.
        /// </summary>
        [IKVM.Attributes.LineNumberTable(new byte[] { 164, 215, 130, 111, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 106, 234, 51, byte.MaxValue, 31, 79, 97, 111, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
        public static string mca_Specific28() {
            string result = null;
            try {
                // As in the other summing checks, sum over untyped text converts each class value
                // to xs:double first, so a non-numeric class value raises an error when the query
                // runs. The total is then cast to xs:long before the comparison.
                result = new java.lang.StringBuilder().append(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n").append("let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfIssuedShares'] \n").append("let $PreferenceShareCapitalIssued := $all_elements[name() = 'in-gaap:PreferenceShareCapitalIssued'] \n").append("let $chk_type_of_share := for $x in $available_ele \n").append("return if($x/parent::node()/*[name() = 'in-gaap:TypeOfShare' and upper-case(text())=upper-case('Preference')])then($x)else() \n").append("for $x in $PreferenceShareCapitalIssued \n").append("let $total := xs:long(sum($chk_type_of_share[@contextRef = $x/@contextRef]/text())) \n").append("return if($x = $total)then()else(<r id='{$doc_ins/@id}'>{$x}</r>)").ToString();
            } catch(java.lang.Exception e) {
                java.lang.System.@out.println("Exception in mca_Specific28");
                e.printStackTrace();
            }
            return result;
        }
    }
}
