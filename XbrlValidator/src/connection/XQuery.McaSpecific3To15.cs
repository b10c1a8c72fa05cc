/*
 * Each static method returns one XQuery program as a string: the output of getImport(), then an
 * external $docs declaration, then one rule. Every rule picks the result element whose type is
 * 'Instance', gathers its facts through validator:getInstaceElementTag and adds their direct
 * children so facts nested one level inside a tuple are matched too. Matches come back inside <r>
 * elements that carry the instance's id, so an empty result means the rule reported nothing. The
 * methods share no state and may be called in any order, but the caller must bind $docs when
 * running the returned text.
 */
namespace com.brarozo.xbrl.validator.connection {
    using System;
    
    
    public partial class XQuery : java.lang.Object {
        
        /// <summary>
        /// For each name listed under the Specific_3 result, and for each TypeOfCashFlowStatement
        /// fact whose text is 'Direct' in any letter case, the query looks for facts with that name
        /// in the same context as the cash-flow-type fact or in its instant twin. It returns one
        /// &lt;r&gt; per listed name and cash-flow-type fact that has matches. With no 'Direct'
        /// fact, or no listed element present in those contexts, the result is empty.
        /// </summary>
        public static string mca_Specific3() {
            string query=null;
            
            try {
                // The instant context is built with replace, which rewrites every 'D' in the
                // contextRef, not only the first. A ref "CY_D" becomes "CY_I", and any other D
                // letters in the ref change as well.
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $doc2 := $docs/result[@type = 'Specific_3']/xbrli:xbrl/* \n"
                    + "let $elements := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $all_elements := $elements|$elements/child::* \n"
                    + "let $ele := $all_elements[name() = 'in-ca:TypeOfCashFlowStatement' and upper-case(text()) = upper-case('Direct')] \n"
                    + "let $available_ele := $all_elements[name() = $doc2/name()] \n"
                    + "for $y in $doc2,$x in $ele \n"
                    + "let $dur_period := $x/@contextRef \n"
                    + "let $ins_period := replace($dur_period,'D','I') \n"
                    + "let $ans := $all_elements[(name() = $y/name() and (@contextRef = $dur_period or @contextRef = $ins_period))] \n"
                    + "return if(not(empty($ans)))then(<r id='{$doc_ins/@id}'>{$ans}</r>)else()";
            }
            catch (java.lang.Exception ex) {
                // Failures go to Java standard output and are not rethrown, so a caller sees them
                // only as the null return below.
                java.lang.System.@out.println("Exception in mca_Specific3");
                ex.printStackTrace();
            }
            // Stays null if the try block threw, so callers of every method here must handle a
            // null query.
            return query;
        }
        
        /// <summary>
        /// Same rule as mca_Specific3, but it takes its names from the Specific_4 result and keys
        /// on a TypeOfCashFlowStatement of 'Indirect'.
        /// </summary>
        public static string mca_Specific4() {
            string query=null;
            
            try {
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $doc2 := $docs/result[@type = 'Specific_4']/xbrli:xbrl/* \n"
                    + "let $elements := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $all_elements := $elements|$elements/child::* \n"
                    + "let $ele := $all_elements[name() = 'in-ca:TypeOfCashFlowStatement' and upper-case(text()) = upper-case('Indirect')] \n"
                    + "let $available_ele := $all_elements[name() = $doc2/name()] \n"
                    + "for $y in $doc2,$x in $ele \n"
                    + "let $dur_period := $x/@contextRef \n"
                    + "let $ins_period := replace($dur_period,'D','I') \n"
                    + "let $ans := $all_elements[(name() = $y/name() and (@contextRef = $dur_period or @contextRef = $ins_period))] \n"
                    + "return if(not(empty($ans)))then(<r id='{$doc_ins/@id}'>{$ans}</r>)else()";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific4");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Sums the current-year facts whose names appear under Specific_5 and reports them unless
        /// the total is exactly 1. Facts with values 1 and 0 pass, while two facts of 1 give 2 and
        /// are reported.
        /// </summary>
        public static string mca_Specific5() {
            string query=null;
            
            try {
                // getCurrentYear's result is used as a regex in matches, once as is and once with
                // D turned into I, to pick duration and instant facts. The comma keeps duplicates,
                // so a fact whose contextRef matches both patterns is summed twice. sum of an
                // empty sequence is 0, so an instance with none of the listed facts still yields
                // an <r>, here with no children. Text that cannot be read as a number makes sum
                // raise an error.
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $doc2 := $docs/result[@type = 'Specific_5']/xbrli:xbrl/* \n"
                    + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $cur_year_ele := $elements[matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n"
                    + "let $ins_cur_year := $elements[matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n"
                    + "let $all_ele := ($cur_year_ele,$ins_cur_year) \n"
                    + "let $available_ele := $all_ele[name() = $doc2/name()] \n"
                    + "let $sum := sum($available_ele/text()) \n"
                    + "return if($sum = 1)then()else(<r id='{$doc_ins/@id}'>{$available_ele}</r>)";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific5");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Uses the same current-year selection as mca_Specific5, but reports only when no listed
        /// fact exists. Then the single &lt;r&gt; holds the Specific_6 list itself rather than
        /// instance facts. One matching fact is enough for the rule to pass.
        /// </summary>
        public static string mca_Specific6() {
            string query=null;
            
            try {
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $doc2 := $docs/result[@type = 'Specific_6']/xbrli:xbrl/* \n"
                    + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $cur_year_ele := $elements[matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n"
                    + "let $ins_cur_year := $elements[matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n"
                    + "let $all_ele := ($cur_year_ele,$ins_cur_year) \n"
                    + "let $available_ele := $all_ele[name() = $doc2/name()] \n"
                    + "return if($available_ele)then()else(<r id='{$doc_ins/@id}'>{$doc2}</r>)";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific6");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Checks each ValueOfDebenture inside a DetailsOfEveryClassOfDebenture tuple whose sibling
        /// ClassOfDebenture reads 'Fully convertible debentures' in any case and lies in a
        /// current-year context. Each such value must equal the sum of the secured and unsecured
        /// fully convertible facts that share its contextRef.
        /// </summary>
        public static string mca_Specific7() {
            string query=null;
            
            try {
                // The filter tests the ClassOfDebenture sibling's context, but the later join uses
                // the ValueOfDebenture's own contextRef. The sum is cast to xs:long, which drops
                // any fraction, and an empty match gives 0. Example: a value of 500 in context C
                // with secured 300 and unsecured 200 in C totals 500 and passes. A value of 500
                // with only secured 300 fails, and that ValueOfDebenture is reported. Several
                // values of that class in one context are each compared to the whole total.
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n"
                    + "let $elements := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $all_elements := $elements|$elements/child::* \n"
                    + "let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfDebenture'] \n"
                    + "let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfDebenture'] \n"
                    + "let $FullyConvertibleDebentures := $all_elements[(name() = 'in-gaap:FullyConvertibleDebenturesSecured' or name() = 'in-gaap:FullyConvertibleDebenturesUnsecured')  and (matches(attribute::contextRef,validator:getCurrentYear($context_element)) or matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I')))] \n"
                    + "let $Chk_Class_Of_Debenture := for $x in $available_ele \n"
                    + "return if($x/parent::node()/*[name() = 'in-gaap:ClassOfDebenture' and upper-case(text())=upper-case('Fully convertible debentures') and (matches(attribute::contextRef,validator:getCurrentYear($context_element)) or matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I')))])then($x)else() \n"
                    + "for $x in $Chk_Class_Of_Debenture \n"
                    + "let $total := xs:long(sum($FullyConvertibleDebentures[@contextRef = $x/@contextRef]/text())) \n"
                    + "return if($x = $total) then() else (<r id='{$doc_ins/@id}'>{$x}</r>)";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific7");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Same rule as mca_Specific7 for the class 'Partly convertible debentures'. Here
        /// $FullyConvertibleDebentures holds the PartlyConvertibleDebentures secured and unsecured
        /// facts despite its name.
        /// </summary>
        public static string mca_Specific8() {
            string query=null;
            
            try {
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n"
                    + "let $elements := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $all_elements := $elements|$elements/child::* \n"
                    + "let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfDebenture'] \n"
                    + "let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfDebenture'] \n"
                    + "let $FullyConvertibleDebentures := $all_elements[(name() = 'in-gaap:PartlyConvertibleDebenturesSecured' or name() = 'in-gaap:PartlyConvertibleDebenturesUnsecured')  and (matches(attribute::contextRef,validator:getCurrentYear($context_element)) or matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I')))] \n"
                    + "let $Chk_Class_Of_Debenture := for $x in $available_ele \n"
                    + "return if($x/parent::node()/*[name() = 'in-gaap:ClassOfDebenture' and upper-case(text())=upper-case('Partly convertible debentures') and (matches(attribute::contextRef,validator:getCurrentYear($context_element)) or matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I')))])then($x)else() \n"
                    + "for $x in $Chk_Class_Of_Debenture \n"
                    + "let $total := xs:long(sum($FullyConvertibleDebentures[@contextRef = $x/@contextRef]/text())) \n"
                    + "return if($x = $total) then() else (<r id='{$doc_ins/@id}'>{$x}</r>)";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific8");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Same rule as mca_Specific7 for the class 'Non-convertible debentures', totalled from the
        /// NonconvertibleDebentures secured and unsecured facts.
        /// </summary>
        public static string mca_Specific9() {
            string query=null;
            
            try {
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n"
                    + "let $elements := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $all_elements := $elements|$elements/child::* \n"
                    + "let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfDebenture'] \n"
                    + "let $available_ele := $tuple/child::*[name() = 'in-gaap:ValueOfDebenture'] \n"
                    + "let $FullyConvertibleDebentures := $all_elements[(name() = 'in-gaap:NonconvertibleDebenturesSecured' or name() = 'in-gaap:NonconvertibleDebenturesUnsecured')  and (matches(attribute::contextRef,validator:getCurrentYear($context_element)) or matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I')))] \n"
                    + "let $Chk_Class_Of_Debenture := for $x in $available_ele \n"
                    + "return if($x/parent::node()/*[name() = 'in-gaap:ClassOfDebenture' and upper-case(text())=upper-case('Non-convertible debentures') and (matches(attribute::contextRef,validator:getCurrentYear($context_element)) or matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I')))])then($x)else() \n"
                    + "for $x in $Chk_Class_Of_Debenture \n"
                    + "let $total := xs:long(sum($FullyConvertibleDebentures[@contextRef = $x/@contextRef]/text())) \n"
                    + "return if($x = $total) then() else (<r id='{$doc_ins/@id}'>{$x}</r>)";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific9");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Reports every ReportingCurrencyOfSubsidiary fact whose text equals none of the values
        /// under the currency element of the StandardTaxonomies result. All failing facts go into a
        /// single &lt;r&gt;.
        /// </summary>
        public static string mca_Specific10() {
            string query=null;
            
            try {
                // not(text() = $doc2/text()) is true only when no listed value matches, since the
                // general = is true on any match. The comparison is exact, so case or surrounding
                // spaces count. An empty list makes every currency fact fail.
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $doc2 := $docs/result[@type = 'StandardTaxonomies']/currency/* \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $available_ele := $elements[name() = 'in-gaap:ReportingCurrencyOfSubsidiary'] \n"
                    + "let $error_ele := $available_ele[not(text() = $doc2/text())] \n"
                    + "return if($error_ele) then(<r id='{$doc_ins/@id}'>{$error_ele}</r>) else()";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific10");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Reports a company secretary's PermanentAccountNumber fact when another fact in the same
        /// context, for the entity or for the auditor, carries the same text.
        /// </summary>
        public static string mca_Specific11() {
            string query=null;
            
            try {
                // Every secretary fact is paired with every entity and auditor fact. A secretary
                // value equal to both the entity's and the auditor's in one context is therefore
                // reported twice, once per pair.
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $available_ele := $elements[name() = 'in-ca:PermanentAccountNumberOfCompanySecretary'] \n"
                    + "let $condition := if($available_ele) then($elements[name() = 'in-ca:PermanentAccountNumberOfEntity' or name() = 'in-ca:PermanentAccountNumberOfAuditorOrAuditorsFirm'])else() \n"
                    + "for $x in $available_ele,$y in $condition \n"
                    + "return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific11");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Same pairing as mca_Specific11, but it compares the auditor's PermanentAccountNumber
        /// fact only with the entity's, in the same context.
        /// </summary>
        public static string mca_Specific12() {
            string query=null;
            
            try {
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $available_ele := $elements[name() = 'in-ca:PermanentAccountNumberOfAuditorOrAuditorsFirm'] \n"
                    + "let $condition := if($available_ele) then($elements[name() = 'in-ca:PermanentAccountNumberOfEntity'])else() \n"
                    + "for $x in $available_ele,$y in $condition \n"
                    + "return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific12");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Same pairing as mca_Specific11 for the manager's PermanentAccountNumber fact against the
        /// entity's and the auditor's.
        /// </summary>
        public static string mca_Specific13() {
            string query=null;
            
            try {
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $available_ele := $elements[name() = 'in-ca:PermanentAccountNumberOfManager'] \n"
                    + "let $condition := if($available_ele) then($elements[name() = 'in-ca:PermanentAccountNumberOfEntity' or name() = 'in-ca:PermanentAccountNumberOfAuditorOrAuditorsFirm'])else() \n"
                    + "for $x in $available_ele,$y in $condition \n"
                    + "return if($x[text() = $y/text() and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific13");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Reports each current-year context that holds two or more manager PermanentAccountNumber
        /// facts with differing text, such as "A" and "B" both in context C. Contexts whose manager
        /// facts all carry the same text produce nothing.
        /// </summary>
        public static string mca_Specific14() {
            string query=null;
            
            try {
                // The union with | drops a fact matched by both patterns and keeps document order,
                // so no node is paired with itself. Each node is paired with the nodes after it,
                // and the last node with all those before it. With three nodes, 1 pairs with 2 and
                // 3, 2 with 3, and 3 with 1 and 2. One node alone, or none, gives no pairs. Values
                // are compared as text. The output is one empty PermanentAccountNumberOfManager marker per
                // distinct contextRef, sorted by contextRef.
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $cur_year_dur_ele := $elements[name() = 'in-ca:PermanentAccountNumberOfManager' and matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n"
                    + "let $cur_year_ins_ele := $elements[name() = 'in-ca:PermanentAccountNumberOfManager' and matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n"
                    + "let $all_cur_year_ele := $cur_year_dur_ele|$cur_year_ins_ele \n"
                    + "let $max := count($all_cur_year_ele) \n"
                    + "let $result := for $x in (1 to count($all_cur_year_ele)) \n"
                    + "let $node := $all_cur_year_ele[$x] \n"
                    + "let $restOfNodes := (:$all_cur_year_ele except($node):)if($x != $max)then(subsequence($all_cur_year_ele, $x + 1))else(subsequence($all_cur_year_ele, 1,$max - 1)) \n"
                    + "for $i in $node, $j in $restOfNodes \n"
                    + "return if($i[text() != $j/text() and @contextRef = $j/@contextRef]) then($i) else () \n"
                    + "for $d in distinct-values($result/@contextRef) \n"
                    + "let $item := $all_cur_year_ele[@contextRef = $d] \n"
                    + "let $temp := $item[position() = 1] \n"
                    + "order by $d \n"
                    + "return <r id='{$doc_ins/@id}'><in-ca:PermanentAccountNumberOfManager contextRef='{$temp/@contextRef}'/></r>";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific14");
                ex.printStackTrace();
            }
            return query;
        }
        
        /// <summary>
        /// Reports a PaidupShareCapital fact that is larger than a SubscribedShareCapital fact in
        /// the same context. For example, paid-up 1000 against subscribed 800 is reported, while
        /// 800 against 800 is not.
        /// </summary>
        public static string mca_Specific15() {
            string query=null;
            
            try {
                // Both values are cast to xs:long, so text with a fraction such as "100.5" is not
                // truncated; the cast raises a dynamic error instead. Each paid-up fact is
                // compared with every subscribed fact, and only pairs that share a contextRef can
                // trigger a report.
                query = getImport()
                    + "declare variable $docs external; \n"
                    + "let $doc_ins := $docs/result[@type = 'Instance'] \n"
                    + "let $ele := validator:getInstaceElementTag($doc_ins) \n"
                    + "let $elements := $ele|$ele/child::* \n"
                    + "let $available_ele := $elements[name() = 'in-gaap:PaidupShareCapital'] \n"
                    + "let $available_ele1 := $elements[name() = 'in-gaap:SubscribedShareCapital'] \n"
                    + "for $x in $available_ele,$y in $available_ele1 \n"
                    + "return if($x[xs:long(text()) > xs:long($y/text()) and @contextRef = $y/@contextRef]) then(<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
            }
            catch (java.lang.Exception ex) {
                java.lang.System.@out.println("Exception in mca_Specific15");
                ex.printStackTrace();
            }
            return query;
        }
    }
}
