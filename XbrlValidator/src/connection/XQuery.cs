/*
 * Builds XQuery source strings for an XBRL validator; the caller binds each query's external
 * variable $docs and evaluates it. getImport produces a module import bound to the prefix
 * validator, and most check queries prepend it so they can call that module's functions. The check
 * queries expect $docs to hold <result id type> wrappers like those getResultQuery builds, and
 * pick files by @type values such as 'Instance', 'XSD' or 'presentationLinkbase'. Each check emits
 * one <r> element per node that fails its rule. The prefixes link, xbrli, xlink and xsd are never
 * declared in the query text, so the evaluation context must supply them.
 */
using System;
using ikvm.runtime;
using java.lang;
namespace com.brarozo.xbrl.validator.connection
{
	public partial class XQuery
	{
		/// <summary>
		/// Returns only the import line, ending in "; \n" so that other prolog declarations can
		/// follow it. On failure it returns null, and C# concatenation treats null as empty, so
		/// callers would then build a query with no import.
		/// </summary>
		public static string getImport()
		{
			string retVal = null;
			try
			{
				// Uses IKVM to get the Java class for this .NET type, so that the resource below
				// is looked up through the class loader that loaded this class.
				ClassLoader cl = global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(com.brarozo.xbrl.validator.connection.XQuery).TypeHandle).getClassLoader();
				// getResource yields a URL, and its text becomes the module location hint; if the
				// resource is absent the call chain throws, the catch below prints it and retVal
				// stays null.
				string xqueryPath = cl.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
				// The namespace "MyXQueryLib" must equal the namespace declared inside
				// XQuery18.xquery, or the import fails when the query is compiled.
				retVal = "import module namespace validator = \"MyXQueryLib\" at \""+xqueryPath+"\"; \n";
			}
			catch (global::System.Exception ex) 
			{ 
				// Prints the .NET exception through IKVM's Java Throwable helper instead of
				// rethrowing it, so the caller only sees a null return.
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return retVal;
		}
		
		/// <summary>
		/// Every member is static, so an instance carries no state.
		/// </summary>
		public XQuery()
		{
		}
		public static string getFinalDocument()
		{
			string returnString = null;
			// Uses let rather than for, so the whole $docs sequence lands under a single <doc>;
			// three bound result elements give one <doc> with three children.
			returnString = "declare variable $docs external; \n" +
				"let $x:= $docs \n" +
				"return <doc>{$x}</doc>" //Returns all the documents as a result of the query
				;
			return returnString;
		}
		
		/// <summary>
		/// This methods returns xquery for getPresentationDocument(). This method provides all the documents inwhich the result element's attribute type equals to "presnetationlinkbase" i.e. each element is supplied with two attribute i.e. id and type where id corresponds to the filename of the particular result element and type corresponds to the type of file submitted.
		/// </summary>
		/// <returns>returns xquery for the method getPresentationDocument(</returns>
		public static string getPresentationDocument()
		{
			string returnString = null;
			// The path $x/result needs each item to be a document node whose top element is
			// result, and the match on 'presentationLinkbase' is case-sensitive.
			returnString = "declare variable $docs external; \n" +
				"for $x in $docs \n" +
				"where $x/result/@type = 'presentationLinkbase' \n" +
				"return $x"; //Returns all the presentation linkbase files
			
			return returnString;
		}
		
		/// <summary>
		/// This method returns xquery for method getResult(). This method provides all the documents submitted with their Id's and their type inside an element name result. i.e.most parent(Outermost) element is doc containing multiple element named as result having two attribute named id and type  
		/// </summary>
		/// <param name="name">Takes the name of each document (.xml, .XML, .xsd, .XSD) as argument to append as id attribute of the result element</param>
		/// <param name="type">Appends the type of document as the type attribute of the result element</param>
		/// <returns>returns xquery String for the method getResult()</returns>
		public static string getResultQuery(string name , string type)
		{
			string returnString = null;
			try
			{
				// name and type are inserted verbatim into attribute values, so they must not hold
				// a double quote or a curly brace, which XQuery reads as ending the attribute or
				// opening an expression. For name "a.xsd" and type "XSD", each bound item comes
				// back as <result id="a.xsd" type="XSD">.
				returnString = "declare variable $docs external; \n" +
					"for $x in $docs \n" +
					"return <result id=\"" + name + "\" type=\"" + type + "\">{$x}</result>"; //Returns all the documents with additional attribute type and id.
				
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}
		
		/// <summary>
		///  This method returns xquery for all the imports defined in XSD
		/// </summary>
		/// <returns>returns xquery String for all the imports defined in XSD</returns>
		public static string getXsdImports()
		{
			string returnString = null;
			// The union covers prefixed and unprefixed schema and import names, and returns
			// matches in document order with duplicates removed.
			returnString = "declare variable $docs external; \n" +
				"let $x := $docs/xsd:schema/xsd:import | $docs/xs:schema/xs:import | $docs/schema/import | $docs/schema/xs:import | $docs/xsd:schema/import return $x"; //Returns all xsd - import defintions.
			return returnString;
		}

		/// <summary>
		/// This method gets LinkBaseRef from the XSD 
		/// </summary>
		/// <returns>returns xquery for getLinkbaseRef() method</returns>
		public static string getLinkbaseRef()
		{
			string returnString = null;
			// Each branch of the union handles one mix of prefixes, so a linkbaseRef that uses a
			// prefix not listed here is not found.
			returnString = "declare variable $docs external; \n" +
				"let $x := $docs/xsd:schema/xsd:annotation/xsd:appinfo/link:linkbaseRef | $docs/xsd:schema/annotation/appinfo/linkbaseRef | $docs/schema/annotation/appinfo/linkbaseRef  | $docs/xs:schema/xs:annotation/xs:appinfo/link:linkbaseRef  return $x ";//get LinkBaseRef from xsd
			
			return returnString;	
		}

		/// <summary>
		/// This method finds the SchemaRef in the instance document 
		/// </summary>
		/// <returns>eeturns xquery for getSchemaRef() method</returns>
		public static string getSchemaRef()
		{
			string returnString = null;
			// Matches schemaRef only directly under the xbrl root, either with the link prefix or
			// without one.
			returnString = "declare variable $docs external; \n" +
				"let $x := $docs/xbrli:xbrl/link:schemaRef | $docs/xbrli:xbrl/schemaRef return $x";//get SchemaRef from instance
			
			return returnString;	
		}

		public static string chkPrefferdLabelQuery()
		{
			string returnString = null;
			try
			{
				// Follows a chain: instance element names, then presentation locators whose href
				// names them, then the arcs that point at those labels and carry preferredLabel,
				// then through each arc's href to the label linkbase's loc, labelArc and label
				// role. The general comparison inside not() is true when no role equals
				// preferredLabel, and also when $lab_role or preferredLabel is empty, so those
				// cases are flagged as well.
				returnString = getImport() +
					"declare variable $docs external; \n" +
						"let $doc_ins := $docs/result[@type='Instance'] \n"+
						"let $doc_pre := $docs/result[@type='presentationLinkbase'] \n"+
						"let $doc_lab := $docs/result[@type='labelLinkbase'] \n"+
						"let $ele_names := validator:getInstaceElementName($doc_ins) (: instace documents's elements name :) \n"+
						"let $pre_loc := $doc_pre/link:linkbase/link:presentationLink/link:loc \n"+
						"let $res1 := validator:chkEleNameInHref($ele_names,$pre_loc) (: Name of those elements name which are present under Presentation type=locator and xlink:href :) \n"+
						"let $pre_label := validator:getLabelName($res1) (: xbrli:label from presentation file which have proper href entry:) \n" +
						"let $z := $doc_pre/link:linkbase/link:presentationLink/link:presentationArc \n"+
						"let $pre_toNodes := validator:getToNodes($pre_label,$z)(: Labels from xlink:to from presentation file which have values in preferedLable :) \n"+
						"let $loc_lab := $doc_lab/link:linkbase/link:labelLink/link:loc \n"+
						"let $arc_lab := $doc_lab/link:linkbase/link:labelLink/link:labelArc \n"+
						"let $lab_lab := $doc_lab/link:linkbase/link:labelLink/link:label \n"+
						"for $x in $pre_toNodes \n"+
							"let $pre_href := validator:getPreHref($x,$pre_loc) \n"+
							"let $lab_label := validator:getLabLabel($pre_href,$loc_lab) (: xlinlk:lable from Lable file and xlink:to have label value and xlink:href have entry of it :) \n"+
							"let $labarc_to := validator:getToFromLabelArc($lab_label,$arc_lab) (: return xlink:to from link:labelArc inwhich xlink:to have label value :) \n"+
							"let $lab_role := validator:getRole($labarc_to,$lab_lab) \n"+
							"where not($x/attribute::preferredLabel = $lab_role/attribute::xlink:role) \n"+
							"return <r to=\"{$x/attribute::xlink:to}\" role=\"{$lab_role/attribute::xlink:role}\" />";
				
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}

		public static string chkS_equalQuery()
		{
			string returnString = null;
			try
			{
				// The r id takes @id from every ancestor that has one, normally the wrapping
				// result's file name; when there are several, the attribute template joins them
				// with spaces.
				returnString = getImport() +
					"declare variable $docs external; \n" +
					"let $doc_ins := $docs/result[@type='Instance'] \n"+
						"let $context := $doc_ins//xbrli:context \n"+
						"let $ans :=validator:chkSSequence($context) \n"+
						"return <r id='{$ans/ancestor::*/@id}'>{xs:string($ans/@id)}</r>";
				
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}

		public static string chkExtendedLink_TypeQuery()
		{
			string returnString = null;
			try
			{
				// Missing xlink:type is tested first, because lower-case on an empty value would
				// give "" and produce the same finding by a less obvious route; otherwise any
				// value other than 'extended', in any case, is flagged.
				returnString = getImport()+
					"declare variable $docs external; \n"+
						"let $doc := $docs//(link:definitionLink | link:presentationLink | link:calculationLink | link:labelLink | "+
						"presentationLink | definationLink | calculationLink | labelLink) \n"+
						"for $x in $doc \n"+
						"return if(empty($x/@xlink:type))then \n"+
						"(<r id='{$x/ancestor::*/@id}'>{$x}</r>) else (if (lower-case($x/@xlink:type) != 'extended') \n"+
						"then (<r id='{$x/ancestor::*/@id}'>{$x}</r>) else ()) ";
				
				
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}

		public static string chkLinkbaseElementQuery()
		{
			string returnString = null;
			try
			{
				// Walks the XSD results by position and compares each one's @id with every
				// other's; except removes only the current node by identity, so two results both
				// with id "a.xsd" flag each other. A result without @id is skipped, and one with a
				// blank @id is flagged.
				returnString = getImport()+
					"declare variable $docs external; \n"+
						"let $doc_ins := $docs/result[@type = 'Instance'] \n"+
						"let $linkRef_tag := validator:getSchemaRefTag($doc_ins) \n"+
						"let $sch_file_name := $linkRef_tag/attribute::xlink:href \n"+
						"let $xsd_doc := $docs/result[@type = 'XSD'] \n"+
						"for $x in (1 to count($xsd_doc)) \n"+
						"let $cur_node := $xsd_doc[$x] \n"+
						"let $other_node := $xsd_doc except ($cur_node) \n"+
						"return if(empty($cur_node/@id)) then () \n"+
						"else (if($cur_node/@id = $other_node/@id) then (<r id='{$cur_node/ancestor::*/@id}'>{$cur_node}</r>) \n"+
						"else (if(normalize-space($cur_node/@id) = '') then (<r id='{$cur_node/ancestor::*/@id}'>{$cur_node}</r>) else ())) ";			
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}

		public static string chkRoleInExtendedLinkQuery()
		{
			string returnString = null;
			try
			{
				// Loops four times over the linkbase kinds; at count 2, $b[2] is 'calculation', so
				// results whose type contains 'calculation' are scanned for calculationLink
				// elements matched by local name and linkbase namespace, whatever prefix they use.
				// The standard role .../role/link is always allowed; any other role passes only if
				// exactSearchFromList finds it among the same kind's roleRef URIs or among the
				// roleURIs of any XSD roleType.
				returnString = getImport()+
					"declare variable $docs external; \n" +
						"let $xsd_doc := $docs/result[@type = 'XSD']//link:roleType/@roleURI \n"+
						"let $b := ('presentation','calculation','definition','label') \n"+
						"for $count in (1 to 4) \n"+
						"let $linkbasedocs := $docs/result[contains(@type,$b[$count])] \n"+
						"let $role_ref := $linkbasedocs/link:linkbase/link:roleRef/@roleURI \n"+
						"let $temp := concat($b[$count],'Link') \n"+
						"let $temp2 :=concat('link:',$temp) \n"+
						"let $elements := $linkbasedocs//*[local-name() eq $temp][namespace-uri() eq 'http://www.xbrl.org/2003/linkbase'] \n"+
						"return for $x in $elements \n"+
						"let $roll := $x/@xlink:role \n"+
						"return if($roll = 'http://www.xbrl.org/2003/role/link') then () \n"+
						"else (if(validator:exactSearchFromList($roll,$role_ref) or validator:exactSearchFromList($roll,$xsd_doc)) then () \n"+
						"else (<r id='{$x/ancestor::*/@id}'>{$x}</r>))";
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}

		public static string chkTypeAttInRoleRefQuery()
		{
			string returnString = null;
			try
			{
				// lower-case of a missing attribute returns "", which is not 'simple', so a
				// roleRef without xlink:type is flagged along with any wrong value.
				returnString = getImport()+
					"declare variable $docs external; \n"+
						"let $rolref_ele := validator:getLinkBaseFile($docs)//link:roleRef \n" +
						"for $x in $rolref_ele \n"+
						"return if(lower-case($x/@xlink:type) != 'simple') then(<r id='{$x/ancestor::*/@id}'>{$x}</r>) else () ";
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}

		public static string chkXlinkRoleInRoleRefQuery()
		{
			string returnString = null;
			try
			{
				// A roleRef without xlink:role is accepted; only a present but blank or
				// whitespace-only role is reported.
				returnString = getImport()+
					"declare variable $docs external; \n"+
						"let $file := validator:getLinkBaseFile($docs)//(link:roleRef | roleRef) \n"+
						"for $x in $file \n"+
						"return if (empty($x/@xlink:role)) then () else (if(normalize-space($x/@xlink:role) = '') then "+  
						"(<r id='{$x/ancestor::*/@id}'>{$x}</r>) else())";
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}
		public static string chkXlinkHrefOnRoleRefQuery()
		{
			string returnString = null;
			try
			{
				// A missing or blank href is flagged; otherwise "roles.xsd#R1" splits into file
				// "roles.xsd" and id "R1", and passes only if a result with exactly that @id holds
				// a roleType with @id "R1". Without a '#' both parts are empty strings, so the
				// lookup needs a result and a roleType with empty ids.
				returnString = getImport()+
										"declare variable $docs external; \n"+
											"let $linkbase_doc := validator:getLinkBaseFile($docs)//(link:roleRef | roleRef) \n"+
											"for $x in $linkbase_doc \n"+
											"return  \n"+
							"if (empty($x/@xlink:href)) then (<r id='{$x/ancestor::*/@id}'>{$x}</r>) \n"+
							"else ( \n"+
							"if (normalize-space($x/@xlink:href) = \"\" ) then (<r id='{$x/ancestor::*/@id}'>{$x}</r>) \n"+
							"else ( \n"+
							"\tlet $file := substring-before($x/@xlink:href,'#') \n"+
							"\tlet $ele := substring-after($x/@xlink:href,'#') \n"+
							"return if($docs/result[@id = $file]//link:roleType/@id = $ele) then() \n"+
							"else (<r id='{$x/ancestor::*/@id}'>{xs:string($x/@xlink:href)}</r>))) ";
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}
		public static string chkXlinkTypeOfLinkLocQuery()
		{
			string returnString = null;
			try
			{
				// Accepts either xlink:type or an unprefixed type attribute; a locator with
				// neither is flagged, as is one whose value is not 'locator' in any case.
				returnString = getImport()+
					"declare variable $docs external; \n" +
						"let $doc2 := validator:getLinkBaseFile($docs)//(link:loc | loc) \n" +
						"for $x in $doc2 \n"+
											  "return if(empty($x/(@xlink:type | @type)))then (<r id='{$x/ancestor::*/@id}'>{$x}</r>) \n"+
											  "else(if(lower-case($x/(@xlink:type | @type)) != 'locator')then (<r id='{$x/ancestor::*/@id}'>{$x}</r>) else ())";
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}
		public static string chkXlinkLabelForLocatorQuery()
		{
			string returnString = null;
			try
			{
				// A locator without xlink:label is not reported; otherwise the first item that
				// validator:chars returns for the label must match the pattern [a-zA-Z_], or the
				// label text is reported.
				returnString = getImport()+
					"declare variable $docs external; \n" +
						"let $doc2 := validator:getLinkBaseFile($docs)//(link:loc | loc) "+
						"for $x in $doc2 "+
						"return if(empty($x/@xlink:label))then () "+
						"else(if(matches(validator:chars($x/@xlink:label)[1],'[a-zA-Z_]')) then () "+
						"else (<r id='{$x/ancestor::*/@id}'>{xs:string($x/@xlink:label)}</r>))";
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}
		public static string chkXlilnkHrefForLocatorQuery()
		{
			string returnString = null;
			try
			{
				// Only link-prefixed loc elements are checked here. For "a.xsd#ifrs_Revenue" the
				// file part "a.xsd" is matched with contains against result ids, so "dir/a.xsd"
				// also qualifies, and that file must hold an xs-prefixed element whose @id is
				// "ifrs_Revenue".
				returnString = getImport()+
					"declare variable $docs external; \n" +
						"let $doc2 := validator:getLinkBaseFile($docs)//link:loc \n" +
						"for $x in $doc2 \n"+
						"return if(empty($x/@xlink:href))then (<r id='{$x/ancestor::*/@id}'>{$x}</r>) \n"+
						"else (let $href_file := substring-before($x/@xlink:href,'#') \n" +
						"let $id := substring-after($x/@xlink:href,'#') \n" +
						"let $filename := if (empty($href_file))then (validator:getXSDFileName($docs))else($href_file) \n" +
						"let $file := $docs/result[contains(@id,$filename)]  \n" +
						"return if ($docs/result[@id=$file/@id]//xs:element/@id = $id) then () \n"+
						"else (<r id='{$x/ancestor::*/@id}'>{$x}</r>))";
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}
		public static string xsdFileNameCheckQuery()
		{
			string returnString = null;
			try
			{
				// A missing href yields <r> with text 'empty' and a blank one is flagged.
				// Otherwise the text after the first dot, lower-cased, must be exactly 'xsd':
				// "Schema.XSD" passes, but "a.b.xsd" gives "b.xsd" and is flagged.
				returnString = getImport()+
							"declare variable $docs external; \n" +
								"let $doc_ins := $docs/result[@type = 'Instance'] \n"+
								"let $linkRef_tag := validator:getSchemaRefTag($doc_ins) \n"+
								"let $sch_file_name := $linkRef_tag/attribute::xlink:href \n"+
								"return if(empty($sch_file_name))then (<r id='{$linkRef_tag/ancestor}'>empty</r>) \n"+
								"else(if (normalize-space($sch_file_name) = '')then (<r id='{$linkRef_tag/ancestor::*/@id}'>{$linkRef_tag}</r>) \n"+
								"else(if(substring-after(lower-case($sch_file_name),'.')= 'xsd')then()else(<r id='{$linkRef_tag/ancestor}'>{$linkRef_tag}</r>)))";
							
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}

		public static string xlinkTypeQuery()
		{
			string returnString = null;
			try
			{
				// Unlike the roleRef type check, this comparison is case-sensitive, so a schemaRef
				// whose xlink:type is "Simple" is reported; a missing type yields <r> with text
				// 'empty'.
				returnString = getImport() + "declare variable $docs external; \n" +
					"let $doc_ins := $docs/result[@type = 'Instance'] \n"  +
					"let $xlink_tag := validator:getSchemaRefTag($doc_ins) \n" +
					"return if(empty($xlink_tag/attribute::xlink:type)) then " +
					"(<r id='{$xlink_tag/ancestor::*/@id}'>empty</r>) else " +
					"(if($xlink_tag/attribute::xlink:type != 'simple')then " +
					"(<r id='{$xlink_tag/ancestor::*/@id}'>{$xlink_tag}</r>) else ())";
				
				
			}
			catch (global::System.Exception ex) 
			{ 
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			} 
			return returnString;
		}
	}
}
