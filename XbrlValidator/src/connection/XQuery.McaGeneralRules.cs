/*
 * Builds XQuery source text, one query per validation rule, and returns it as a string for another
 * component to compile and run. Every query reads an external $docs variable whose result children
 * are told apart by @type: the 'Instance' document being checked, and a rule document whose child
 * element names say which instance elements the rule covers. Each violation is returned as an r
 * element carrying the instance's @id, so an empty result means the rule passed. The methods share
 * no state and can be called in any order. Each one returns null if building the text throws,
 * after printing the stack trace.
 */
using System;
using ikvm.extensions;
using StringBuilder = java.lang.StringBuilder;

namespace com.brarozo.xbrl.validator.connection
{
    public partial class XQuery
    {
        /// <summary>
        /// Lists elements named in the 'Mandatory' rule document that the instance lacks for the
        /// current year. An element counts as present only if its contextRef matches the
        /// current-year pattern from getCurrentYear, either as returned or with 'D' replaced by
        /// 'I'. For example, a pattern D2019 also accepts I2019.
        /// </summary>
        public static String mca_Mandatory()
        {
            String result = null;
            try
            {
                // The text from getImport() is placed first because XQuery prolog imports must
                // precede the 'declare variable' declaration. The query uses the xbrli and
                // validator prefixes, so those must be resolvable there. matches() treats the year
                // value as a regular expression and succeeds on a match anywhere inside
                // contextRef.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'Mandatory']/xbrli:xbrl/* \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $cur_year_ele := $elements[matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n").append("let $ins_cur_year := $elements[matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n").append("let $all_ele := ($cur_year_ele,$ins_cur_year) \n").append("for $x in $doc2 \n").append("return if(validator:exactSearchFromList($x/name(),$all_ele/name()))then()else(<r id='{$doc_ins/@id}'>{$x}</r>)").toString();
            }
            catch (Exception ex)
            {
                ex.printStackTrace();
            }
            // Stays null when the try block throws, so callers must handle a null query.
            return result;
        }

        public static String mca_Tuples()
        {
            String result = null;
            try
            {
                // The names present in both documents are computed first. Both the instance
                // elements and the rule entries are then narrowed to that same name set, so only
                // tuples that appear on both sides are compared.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'Tuples']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $present_elements_name := for $x in $doc2/name() \n").append("return if(validator:exactSearchFromList($x,$elements/name()))then($x)else() \n").append("let $present_ele := for $x in $elements \n").append("return if(validator:exactSearchFromList($x/name(),$present_elements_name))then($x)else() \n").append("let $child_from_condition_list := for $x in $doc2 \n").append("return if(validator:exactSearchFromList($x/name(),$present_elements_name))then($x)else() \n").append("for $x in $present_ele \n").append("let $def := validator:getListFromCondition($x/name(),$child_from_condition_list) \n").append("let $res := $def/*[not(name() = $x/*/name())] \n").append("return if(empty($res))then()else(<r id='{$doc_ins/@id}' name='{$x/name()}' >{$res}</r>)").toString();
            }
            catch (Exception ex)
            {
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Lists rule elements that are reported for the current year but have no previous-year
        /// fact. Elements missing from the current year are skipped, not reported. Example: a
        /// current pattern of D2019 becomes curYear '2019' and preYear 2018. Previous-year facts
        /// are then those whose contextRef matches 'D2018' or 'I2018'.
        /// </summary>
        public static String mca_PreveiousYearMandatory()
        {
            String result = null;
            try
            {
                // xs:int requires the current-year value, minus its 'D', to be an integer.
                // Otherwise evaluating the query raises a dynamic error. Building the string does
                // not detect this.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'PreviousYearMandatory']/xbrli:xbrl/* \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $cur_year_ele := $elements[matches(attribute::contextRef,validator:getCurrentYear($context_element))] \n").append("let $ins_cur_year := $elements[matches(attribute::contextRef,replace(validator:getCurrentYear($context_element),'D','I'))] \n").append("let $all_ele := ($cur_year_ele,$ins_cur_year) \n").append("let $curYear := replace(validator:getCurrentYear($context_element),'D','') \n").append("let $preYear := xs:int($curYear) - 1 \n").append("let $pre_year_ele := $elements[matches(attribute::contextRef,concat('D',$preYear))] \n").append("let $ins_pre_year := $elements[matches(attribute::contextRef,concat('I',$preYear))] \n").append("let $all_pre_year_ele := ($pre_year_ele,$ins_pre_year) \n").append("for $x in $doc2 \n").append("return if(validator:exactSearchFromList($x/name(),$all_ele/name())) \n").append("then(if(validator:exactSearchFromList($x/name(),$all_pre_year_ele/name()))then() else(<r id='{$doc_ins/@id}'>{$x}</r>))else()").toString();
            }
            catch (Exception ex)
            {
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Reports date facts set later than today. It covers top-level instance elements and their
        /// direct children whose names appear in the 'SystemDate' rule document. Each value is cast
        /// to xs:date and compared with current-date().
        /// </summary>
        public static String mca_SystemDate()
        {
            String result = null;
            try
            {
                // Slashes are turned into hyphens, so '2019/03/31' becomes the castable
                // '2019-03-31'. A value such as '31/03/2019' becomes '31-03-2019', which is not a
                // valid xs:date, so the cast raises an error when the query runs.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'SystemDate']/xbrli:xbrl/* \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $present_ele := for $x in $elements|$elements/child::* \n").append("where validator:exactSearchFromList($x/name(),$doc2/name()) \n").append("return $x \n").append("for $x in $present_ele \n").append("let $temp_date := if(contains($x/text(),'/'))then(replace($x/text(),'/','-'))else($x/text()) \n").append("return if(xs:date($temp_date) > current-date())then(<r id='{$doc_ins/@id}'>{$x}</r>)else()").toString();
            }
            catch (Exception ex)
            {
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Checks products only inside in-gaap:DetailsOfEveryClassOfShareCapital tuples. For each
        /// tuple child named in the 'ProductCalculation' rule, the first and second children of its
        /// rule entry name the two factors. The sibling factors with the same contextRef are
        /// multiplied. Example: the rule entry for A lists B then C. If A=1000, B=100 and C=10, the
        /// check passes, while A=999 is reported.
        /// </summary>
        public static String mca_ProductCalculation()
        {
            String result = null;
            try
            {
                // Each value is cast with xs:int, so decimal or empty text makes the cast fail at
                // run time instead of producing a report.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'ProductCalculation']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $present_elements := $all_elements[name()=$doc2/name()] \n").append("let $tuple := $all_elements[name() = 'in-gaap:DetailsOfEveryClassOfShareCapital'] \n").append("for $x in $tuple \n").append("let $present_elements := $x/child::*[name()=$doc2/name()] \n").append("return \n").append("for $y in $present_elements \n").append("let $first_child := $x/child::*[name() = $doc2[name() = $y/name()]/*[position()=1]/name() and @contextRef = $y/@contextRef] \n").append("let $second_child := $x/child::*[name() = $doc2[name() = $y/name()]/*[position()=2]/name() and @contextRef = $y/@contextRef] \n").append("return if(not(xs:int($y/text()) = (xs:int($first_child/text()) * xs:int($second_child/text()))) ) then(<r id='{$doc_ins/@id}'>{$y}</r>)else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_ProductCalculation");
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Reports listed elements, top-level or direct children, whose text compares below zero.
        /// Untyped text is cast to a number for this comparison, so '-5' is reported and '0'
        /// passes. Non-numeric text raises an error when the query runs.
        /// </summary>
        public static String mca_GreaterZero()
        {
            String result = null;
            try
            {
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'GreaterZero']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $present_elements :=  $all_elements[name()=$doc2/name()] \n").append("for $x in $present_elements \n").append("return if($x/text()< 0)then(<r id='{$doc_ins/@id}'>{$x}</r>)else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_GreaterZero");
                ex.printStackTrace();
            }
            return result;
        }

        public static String mca_LessThan100()
        {
            String result = null;
            try
            {
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'LessThen100']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $present_elements :=  $all_elements[name()=$doc2/name()] \n").append("for $x in $present_elements \n").append("return if($x/text() > 1)then(<r id='{$doc_ins/@id}'>{$x}</r>)else() \n").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_LessThan100");
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// When the instance's in-ca:NatureOfReportStandaloneConsolidated text equals
        /// 'Consolidated', ignoring case, every present element listed in the
        /// 'ConsolidatedNotApplicable' rule is reported together in one r. The report-nature lookup
        /// searches only top-level elements, not their children.
        /// </summary>
        public static String mca_ConsolidatedNotApplicable()
        {
            String result = null;
            try
            {
                // The '=' here is a general comparison, so if the report-nature element occurs
                // more than once, a single matching value is enough to trigger the check.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'ConsolidatedNotApplicable']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $present_elements :=  $all_elements[name()=$doc2/name()] \n").append("return if(upper-case($elements[name() = 'in-ca:NatureOfReportStandaloneConsolidated']/text()) = upper-case('Consolidated')) \n").append("then(if(not(empty($present_elements)))then(<r id='{$doc_ins/@id}'>{$present_elements}</r>)else())else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_ConsolidatedNotApplicable");
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Mirrors mca_ConsolidatedNotApplicable, but fires when the report nature is 'Standalone'.
        /// It reports the present elements listed in the 'OnlyConsolidatedApplicable' rule in one
        /// r.
        /// </summary>
        public static String mca_OnlyConsolidatedApplicable()
        {
            String result = null;
            try
            {
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'OnlyConsolidatedApplicable']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $present_elements :=  $all_elements[name()=$doc2/name()] \n").append("return if(upper-case($elements[name() = 'in-ca:NatureOfReportStandaloneConsolidated']/text()) = upper-case('Standalone')) \n").append("then(if(not(empty($present_elements)))then(<r id='{$doc_ins/@id}'>{$present_elements}</r>)else())else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_OnlyConsolidatedApplicable");
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Reports, in one r, every element listed in the 'PreviousYearNotApplicable' rule that has
        /// a fact whose contextRef matches the previous year. This uses the 'D'/'I' year derivation
        /// shown in mca_PreveiousYearMandatory, and it includes direct children of instance
        /// elements.
        /// </summary>
        public static String mca_PreviousYearNotApplicable()
        {
            String result = null;
            try
            {
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'PreviousYearNotApplicable']/xbrli:xbrl/* \n").append("let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n").append("let $ele := validator:getInstaceElementTag($doc_ins) \n").append("let $elements := $ele|$ele/child::* \n").append("let $curYear := replace(validator:getCurrentYear($context_element),'D','') \n").append("let $preYear := xs:int($curYear) - 1 \n").append("let $pre_year_ele := $elements[matches(attribute::contextRef,concat('D',$preYear))] \n").append("let $ins_pre_year := $elements[matches(attribute::contextRef,concat('I',$preYear))] \n").append("let $all_pre_year_ele := ($pre_year_ele,$ins_pre_year) \n").append("let $present_ele := $all_pre_year_ele[name() = $doc2/name()] \n").append("return if(not(empty($present_ele)))then(<r id='{$doc_ins/@id}'>{$present_ele}</r>)else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_PreviousYearNotApplicable");
                ex.printStackTrace();
            }
            return result;
        }

        public static String mca_ValidCountryCode()
        {
            String result = null;
            try
            {
                // Only the instance text is upper-cased, so @name values must already be upper
                // case to match. Example: 'india' becomes 'INDIA' and passes only if some @name is
                // exactly 'INDIA'.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $country_codes := $docs/result[@type = 'Country']/countrydesc/* \n").append("let $doc2 := $docs/result[@type = 'ValidCountryName']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $present_elements :=  $all_elements[name()=$doc2/name()] \n").append("let $ans := $present_elements[not(upper-case(text()) = $country_codes/@name)] \n").append("return if(not(empty($ans)))then(<r id='{$doc_ins/@id}'>{$ans}</r>)else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_ValidCountryCode");
                ex.printStackTrace();
            }
            return result;
        }

        public static String mca_ConditionalMandatory()
        {
            String result = null;
            try
            {
                // The conditions are: 'NotNull' requires text, '>0' requires a positive number,
                // and 'INDIA' requires 'India'. 'No' is applied only to
                // WhetherSubsidiaryHasFiledBalanceSheet with 'false'. 'Yes' requires 'true' on one
                // of the two named Whether elements. Any other @value drops the element. A
                // candidate child must share contextRef only if it has one. Example: with A '>0'
                // and child B, A=5 is reported unless some B matches.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $doc2 := $docs/result[@type = 'ConditionalMandatory']/xbrli:xbrl/* \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $present_elements :=  $all_elements[name()=$doc2/name()] \n").append("let $ele_passed_cond := for $x in $present_elements \n").append("let $y := $doc2[name() = $x/name()] \n").append("return \n").append("if($y/@value ='NotNull')then(if(not(empty($x/text())))then($x)else()) \n").append("else if($y/@value = '>0')then(if($x/text() > 0)then($x)else()) \n").append("else if(($y/@value = 'No') and $y/name() = 'in-ca:WhetherSubsidiaryHasFiledBalanceSheet') then(if(upper-case($x/text())=upper-case('false'))then($x)else()) \n").append("else if($y/@value = 'INDIA')then(if(upper-case($x/text()) = upper-case('India'))then($x)else()) \n").append("else if($y/@value = 'Yes')then (if((upper-case($x/text()) = upper-case('true')) and (($x/name()='in-ca:WhetherSubsidiaryHasFiledBalanceSheet') or ($x/name()='in-ca:WhetherCompanyHasSubsidiaryCompanies')))then($x)else())else() \n").append("for $x in $ele_passed_cond \n").append("let $doc2ele := $doc2[name() = $x/name()] \n").append("let $map_ele := $all_elements[name() = $doc2[name() = $x/name()]/@child and (if(not(empty(@contextRef)))then(@contextRef = $x/@contextRef)else('true'))] \n").append("return if(empty($map_ele))then(<r id='{$doc_ins/@id}' err='{$doc2ele/@errmsg}'>{$x}</r>)else() \n").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_ConditionalMandatory");
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// For each in-ca:TypeOfIncomeStatement fact whose value is 'Main', ignoring case, it
        /// reports in-gaap:GrossProfit and in-gaap:CostGoodsServices facts in the same period. The
        /// period is its contextRef, or that contextRef with 'D' replaced by 'I'.
        /// </summary>
        public static String mca_Specific1()
        {
            String result = null;
            try
            {
                // replace() changes every 'D' in the contextRef, not only the first one, when it
                // builds the instant form.
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $ele := $all_elements[name() = 'in-ca:TypeOfIncomeStatement' and upper-case(text()) = upper-case('Main')] \n").append("for $x in $ele \n").append("let $dur_period := $x/@contextRef \n").append("let $ins_period := replace($dur_period,'D','I') \n").append("let $ans := $all_elements[(name() = 'in-gaap:GrossProfit' or name() = 'in-gaap:CostGoodsServices') and (@contextRef = $dur_period or @contextRef = $ins_period)] \n").append("return if(not(empty($ans)))then(<r id='{$doc_ins/@id}'>{$ans}</r>)else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_Specific1");
                ex.printStackTrace();
            }
            return result;
        }

        /// <summary>
        /// Applies the same period-matched GrossProfit and CostGoodsServices report as
        /// mca_Specific1, but triggers on a TypeOfIncomeStatement value of 'Alternative'.
        /// </summary>
        public static String mca_Specific2()
        {
            String result = null;
            try
            {
                result = new StringBuilder(getImport()).append("declare variable $docs external; \n").append("let $doc_ins := $docs/result[@type = 'Instance'] \n").append("let $elements := validator:getInstaceElementTag($doc_ins) \n").append("let $all_elements := $elements|$elements/child::* \n").append("let $ele := $all_elements[name() = 'in-ca:TypeOfIncomeStatement' and upper-case(text()) = upper-case('Alternative')] \n").append("for $x in $ele \n").append("let $dur_period := $x/@contextRef \n").append("let $ins_period := replace($dur_period,'D','I') \n").append("let $ans := $all_elements[(name() = 'in-gaap:GrossProfit' or name() = 'in-gaap:CostGoodsServices') and (@contextRef = $dur_period or @contextRef = $ins_period)] \n").append("return if(not(empty($ans)))then(<r id='{$doc_ins/@id}'>{$ans}</r>)else()").toString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in mca_Specific2");
                ex.printStackTrace();
            }
            return result;
        }
    }
}
