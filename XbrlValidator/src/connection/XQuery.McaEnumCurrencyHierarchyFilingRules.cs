/*
 * Builds XQuery texts that check an XBRL filing against filing rules; each method returns one
 * query string, or null if building it throws. Every query starts with the text from getImport()
 * and declares an external $docs, so the caller must bind $docs to result elements whose @type
 * marks them as the Instance, Imports, CurrencyUnit, calculationLinkbase or Parent_Child_Exception
 * documents before running it. Most queries gather facts through validator:getInstaceElementTag
 * plus those elements' children. A non-empty query result reports the facts that break the rule,
 * mostly wrapped in an r element carrying the instance's id.
 */
using System;
namespace com.brarozo.xbrl.validator.connection
{
	public partial class XQuery : java.lang.Object
	{
		/// <summary>
		/// Query flags facts whose schema type restricts xbrli:tokenItemType but whose text is none
		/// of that type's enumeration values. The declaration is found by the fact's local name
		/// anywhere in $docs, and the prefix of its type is dropped. That name is then looked up
		/// among the complexTypes of the Imports document whose id contains in-ca-types. Unlike the
		/// other rules, bare facts are returned without an r wrapper.
		/// </summary>
		public static string mca_DataTypeEnum()
		{
			string result = null;
			// If building the string throws, the error is printed and null is returned, so a
			// caller must handle a null query.
			try
			{
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $doc := $docs \n" + "let $doc2 := $docs/result[@type = 'Imports' and contains(@id,'in-ca-types')]//xsd:complexType \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $all_ele := $elements|$elements/child::* \n" + "for $x in $all_ele \n" + "let $ele := $doc//*[@name=substring-after($x/name(),':')] \n" + "let $type := substring-after(distinct-values($ele/@type),':') \n" + "let $type2 := $doc2[@name = $type] \n" + "let $error_ele := $x[not(text() = $type2//xs:enumeration/@value)] \n" + "return if($type2//xs:restriction/@base = 'xbrli:tokenItemType' ) \n" + "then(if($error_ele)then($x)else()) \n" + "else()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mca_DataTypeEnum");
				ex.printStackTrace();
			}
			return result;
		}

		/// <summary>
		/// Query flags facts named like any child of the CurrencyUnit document's root whose
		/// unitRef, upper-cased, is not INR. So unitRef='inr' passes, while a fact with no unitRef
		/// is flagged because its upper-cased value is an empty string.
		/// </summary>
		public static string mca_CurrencyUnit()
		{
			string result = null;
			try
			{
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $doc2 := $docs/result[@type = 'CurrencyUnit']/xbrli:xbrl/* \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $elements := validator:getInstaceElementTag($doc_ins) \n" + "let $all_elements := $elements|$elements/child::* \n" + "let $available_ele := $all_elements[name()= $doc2/name()] \n" + "let $error_ele := $available_ele[not(upper-case(@unitRef)='INR')] \n" + "return if($error_ele)then(<r id='{$doc_ins/@id}'>{$error_ele}</r>)else()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mca_CurrencyUnit");
				ex.printStackTrace();
			}
			return result;
		}

		/// <summary>
		/// Query flags a fact with text whose concept has outgoing calculation arcs but no child
		/// fact with text in the same contextRef. The concept's locator is matched by the href
		/// fragment after '#', with ':' turned into '_'; for example, in-ca:Assets matches a
		/// locator ending in '#in-ca_Assets'. Arc targets are mapped back to fact names the reverse
		/// way. An entry for the fact in the exception document waives the rule when some instance
		/// tag named like that entry's parent has text equal, ignoring case, to the parent's value
		/// attribute.
		/// </summary>
		public static string mca_Parent()
		{
			string result = null;
			try
			{
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $doc_calcLinkBase := $docs/result[@type = 'calculationLinkbase'] \n" + "let $doc_exception := $docs/result[@type='Parent_Child_Exception']/xbrli:xbrl/* \n" + "let $locators := $doc_calcLinkBase//link:loc \n" + "let $calc_arc := $doc_calcLinkBase//link:calculationArc \n" + "let $ins := validator:getInstaceElementTag($doc_ins) \n" + "let $ins_ele := $ins|$ins/child::* \n" + "for $x in distinct-values($ins_ele/name()) \n" + "let $ele := $ins_ele[name() = $x] \n" + "return \n" + "for $y in $ele \n" + "return if($y/text())then( \n" + "let $href := $locators[substring-after(@xlink:href,'#') = replace($y/name(),':','_')] \n" + "let $ele_name := $href/@xlink:label \n" + "let $label := $locators[@xlink:label = $ele_name] \n" + "let $from := $calc_arc[@xlink:from = $label/@xlink:label] \n" + "let $child_name := $locators[@xlink:label = $from/@xlink:to]/replace(substring-after(@xlink:href,'#'),'_',':') \n" + "let $child_node := $ins_ele[name() = $child_name] \n" + "let $exc_ele := $doc_exception/*[name()=$y/name()] \n" + "let $exceptio_parent :=  $exc_ele/parent::*/name() \n" + "let $exc_parent_tag := $doc_ins//*[name() = $exceptio_parent] \n" + "let $no_of_tag_not_empty := if($exc_parent_tag[upper-case(text()) = upper-case($exc_ele/parent::*/@value)])then('1') \n" + " else($child_node[(not(empty(text()))) and @contextRef = $y/@contextRef]) \n" + "return if($from)then(if($no_of_tag_not_empty)then()else(<r id='{$doc_ins/@id}'>{$y}</r>))else() \n" + ")else()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mca_Parent");
				ex.printStackTrace();
			}
			return result;
		}

		/// <summary>
		/// Mirror of mca_Parent: it follows arcs into the fact's locator and flags a fact with text
		/// when its concept has a calculation parent but no parent fact with text shares its
		/// contextRef. The same exception-document waiver applies.
		/// </summary>
		public static string mca_Child()
		{
			string result = null;
			try
			{
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $doc_calcLinkBase := $docs/result[@type = 'calculationLinkbase'] \n" + "let $doc_exception := $docs/result[@type='Parent_Child_Exception']/xbrli:xbrl/* \n" + "let $locators := $doc_calcLinkBase//link:loc \n" + "let $calc_arc := $doc_calcLinkBase//link:calculationArc \n" + "let $ins := validator:getInstaceElementTag($doc_ins) \n" + "let $ins_ele := $ins|$ins/child::* \n" + "for $x in distinct-values($ins_ele/name()) \n" + "let $ele := $ins_ele[name() = $x] \n" + "return \n" + "for $y in $ele \n" + "return if(not(empty($y/text())))then( \n" + "let $href := $locators[substring-after(@xlink:href,'#') = replace($y/name(),':','_')] \n" + "let $ele_name := $href/@xlink:label \n" + "let $label := $locators[@xlink:label = $ele_name] \n" + "let $to := $calc_arc[@xlink:to = $label/@xlink:label] \n" + "let $parent_name := $locators[@xlink:label = $to/@xlink:from]/replace(substring-after(@xlink:href,'#'),'_',':') \n" + "let $parent_node := $ins_ele[name() = $parent_name] \n" + "let $exc_ele := $doc_exception/*[name()=$y/name()] \n" + "let $exceptio_parent :=  $exc_ele/parent::*/name() \n" + "let $exc_parent_tag := $doc_ins//*[name() = $exceptio_parent] \n" + "let $no_of_tag_not_empty := if($exc_parent_tag[upper-case(text()) = upper-case($exc_ele/parent::*/@value)])then('1') \n" + "else($parent_node[(not(empty(text()))) and @contextRef = $y/@contextRef]) \n" + "return if($to)then(if($no_of_tag_not_empty)then()else(<r id='{$doc_ins/@id}'>{$y}</r>))else() \n" + ")else()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mca_Child");
				ex.printStackTrace();
			}
			return result;
		}

		/// <summary>
		/// Query flags every fact carrying a precision attribute, returning all of them together in
		/// one r element.
		/// </summary>
		public static string mca_Filing1()
		{
			string result = null;
			try
			{
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $ele := validator:getInstaceElementTag($doc_ins) \n" + "let $elements := $ele|$ele/child::* \n" + "let $precision_element := $elements[@precision] \n" + "return if($precision_element) then (<r id='{$doc_ins/@id}'>{$precision_element}</r>) else ()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mcaFiling1");
				ex.printStackTrace();
			}
			return result;
		}

		/// <summary>
		/// Query flags each identifier under a direct child of a context whose scheme is not the
		/// one written in the query.
		/// </summary>
		public static string mca_Filing3()
		{
			string result = null;
			try
			{
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $identifier_elements := $context_element/*/xbrli:identifier[@scheme != 'http://www.mca.gov.in/CIN'] \n" + "return if($identifier_elements) then (<r id='{$doc_ins/@id}'>{$identifier_elements}</r>) else ()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mcaFiling3");
				ex.printStackTrace();
			}
			return result;
		}

		/// <summary>
		/// Query compares each context identifier's text with the in-ca:CorporateIdentityNumber
		/// fact and returns one r element for each identifier that differs.
		/// </summary>
		public static string mca_Filing4()
		{
			string result = null;
			try
			{
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $ele := validator:getInstaceElementTag($doc_ins) \n" + "let $elements := $ele|$ele/child::* \n" + "let $available_ele := $elements[name() = 'in-ca:CorporateIdentityNumber'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $identifier_elements := $context_element/*/xbrli:identifier \n" + "for $x in $identifier_elements \n" + "return if($x/text() != $available_ele/text()) then (<r id='{$doc_ins/@id}'>{$x}</r>) else ()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mcaFiling4");
				ex.printStackTrace();
			}
			return result;
		}

		public static string mca_Filing5()
		{
			string result = null;
			try
			{
				// Segment or scenario elements anywhere under a context, including a segment inside its entity, are flagged.
				result = java.lang.String.valueOf(getImport()) + "declare variable $docs external; \n" + "let $doc_ins := $docs/result[@type = 'Instance'] \n" + "let $context_element := $doc_ins/xbrli:xbrl/xbrli:context \n" + "let $segment_scenario_elements := $context_element/descendant::*[name() = 'xbrli:segment' or name() = 'xbrli:scenario'] \n" + "return if($segment_scenario_elements) then (<r id='{$doc_ins/@id}'>{$segment_scenario_elements}</r>) else ()";
			}
			catch (java.lang.Exception ex)
			{
				Console.WriteLine("Exception in mcaFiling5");
				ex.printStackTrace();
			}
			return result;
		}
	}
}
