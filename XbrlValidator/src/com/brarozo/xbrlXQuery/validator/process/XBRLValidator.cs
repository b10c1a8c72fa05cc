/*
 * Runs a fixed series of XQuery checks against an XBRL document and records each finding as an
 * error code under the file id that the query result names. The constructor takes a prepared Saxon
 * XQuery expression from a LocalDAO and registers an "XBRL" error category whose detail map every
 * check then writes into. Each check method runs one query from the XQuery helper class, walks the
 * returned element items, and reads their "id" attribute, text content or child attributes to
 * decide which code to add through ErrorModel. The shared result field is reassigned by each
 * check, so checks must run one after another on one thread. run() is the Runnable entry point; it
 * times the work and calls startValidation, which performs the checks only when the DAO does not
 * report an instance document.
 */
using System;

namespace com.brarozo.xbrlXQuery.validator.process
{
	/// <summary>
	/// Implements java.lang.Runnable so the validation can be handed to a Java thread or executor;
	/// all work happens inside run().
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[]{"java.lang.Runnable"})]
	public class XBRLValidator : global::java.lang.Object, global::java.lang.Runnable
	{
		// Prepared Saxon XQuery expression taken from the DAO; every check calls executeQuery on
		// it, so it must be set before run() is called.
		private global::net.sf.saxon.xqj.SaxonXQExpression expr;
		
		// Holds the sequence from whichever check ran last; each check overwrites it before
		// iterating, so two checks on the same instance must not run at the same time.
		private global::javax.xml.xquery.XQSequence result;
		
		// Source of the expression, the instance/non-instance flag and the error-detail map that
		// this validator extends.
		private global::com.brarozo.xbrlXQuery.validator.dao.LocalDAO localDAO;
		// Map returned by ErrorModel.addErrorType for the "XBRL" category; every check passes it
		// to ErrorModel.addFile to get the per-file map that receives error codes.
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetail;
		
// Builds a ready-to-run validator from a LocalDAO. The expression is read first, then the DAO is
// stored, then the XBRL error category is registered against the DAO's error detail, so a null DAO
// fails on getExpr before any field is set.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public XBRLValidator(global::com.brarozo.xbrlXQuery.validator.dao.LocalDAO localDAO)
{
    expr = null;
    result = null;
    this.localDAO = null;
    expr = localDAO.getExpr();
    this.localDAO = localDAO;
    // Registers the "XBRL" category once per validator, at construction; the returned map is then
    // shared by all checks rather than looked up again in each one.
    localErrorDetail = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorType("XBRL", localDAO.getErrorDetail());
}

// Runs six checks in a fixed order. Each one catches its own Java exceptions, so a failing query
// is reported and the next check still runs.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  startValidation()
{
	// Only non-instance documents are checked here; when isInstance() is true the method returns
	// without running any query, and no error codes are added.
	if (!localDAO.isInstance())
    {
        chkXlinkHrefOnRoleRef();
        chkXlinkTypeOfLinkLoc();
        chkXlinkLabelForLocator();
        chkXlilnkHrefForLocator();
        xsdFileNameCheck();
        xlinkType();
    }
}

// Runs the roleRef href query and, for each returned element with a non-empty "id", adds code
// xbrl_roleref_5 whose detail is the element's whole text content. Elements with a missing or
// empty id are skipped and produce no entry.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkXlinkHrefOnRoleRef()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkXlinkHrefOnRoleRefQuery();
        // Overwrites the shared result field, so any sequence left by an earlier check is no
        // longer reachable from it.
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result XlinkHrefOnRoleRef : ");
        while (result.next()) 
        {
            // Each item is cast to a Saxon item and then to an element view of the node, so the
            // query is expected to return element nodes; any other item type raises a cast
            // exception that the catch below reports.
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			// The id names the file the finding belongs to; both null and the empty string are
			// rejected, so such results are dropped silently.
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                // addFile receives the shared category map and returns the map for this id; the
                // error code is attached to that returned map, not to localErrorDetail directly.
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_roleref_5", errorResult, root.getTextContent());
            }
        }
	}
	catch (global::System.Exception x)
	{
		// Maps the caught .NET exception to its Java form so Java-side query and XQJ exceptions
		// are handled like a Java catch block would handle them.
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			// Anything that does not map to java.lang.Exception, such as a Java Error, is rethrown
			// unchanged and stops the whole validation run.
			throw;
		}
		// Java exceptions are only printed to standard output with a stack trace; the method then
		// returns normally, so results gathered before the failure stay recorded.
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkXlinkHrefOnRoleRef");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the link locator type query. For each returned element with a non-empty id, it adds one
// xbrl_locator_1 code per child, carrying that child's xlink:type value.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkXlinkTypeOfLinkLoc()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkXlinkTypeOfLinkLocQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result XlinkTypeOfLinkLoc : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                // A result element with an id but no children still gets its file map created by
                // addFile, yet receives no error code.
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo child = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        // One code is added per child, so an element with three children yields
                        // three xbrl_locator_1 entries for the same file, one per xlink:type
                        // value.
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_locator_1", errorResult, child.getAttribute("xlink:type"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkXlinkTypeOfLinkLoc");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the locator label query and adds xbrl_locator_3 for each result element with a non-empty
// id, using the element's full text content as the detail. Children are not inspected.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkXlinkLabelForLocator()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkXlinkLabelForLocatorQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result XlinkLabelForLocator : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_locator_3", errorResult, root.getTextContent());
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkXlinkLabelForLocator");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the locator href query. For each child of a result element with a non-empty id, it picks
// between two codes depending on whether the child's xlink:href is empty.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkXlilnkHrefForLocator()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkXlilnkHrefForLocatorQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result XlilnkHrefForLocator : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo child = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        // The empty-string test picks the code: a child with xlink:href "" gives
                        // xbrl_locator_5 with detail "", while a child with xlink:href "a.xsd"
                        // gives xbrl_locator_6 with detail "a.xsd".
                        if (java.lang.String.instancehelper_equals(child.getAttribute("xlink:href"), (""))) 
                        {
                            global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_locator_5", errorResult, child.getAttribute("xlink:href"));
                        }
else 
                        {
                            global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_locator_6", errorResult, child.getAttribute("xlink:href"));
                        }
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkXlilnkHrefForLocator");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the schemaRef file-name query. A result element whose text is exactly "empty" gets one
// xbrl_schemaref_1 code; otherwise each child adds xbrl_schemaref_2 with its xlink:href.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  xsdFileNameCheck()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.xsdFileNameCheckQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result xsdFileNameCheck : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                // The comparison is exact and case-sensitive, so "Empty" or " empty" falls through
                // to the child loop instead.
                if (java.lang.String.instancehelper_equals(root.getTextContent(), ("empty"))) 
                {
                    // The detail is the empty string because this case carries no href to report.
                    global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_schemaref_1", errorResult, (""));
                }
else if (root.hasChildNodes()) 
                {
                    // Reached only when the text is not "empty". For an element with two children
                    // whose hrefs are "a.xsd" and "b.xsd", two xbrl_schemaref_2 codes are added,
                    // one with each href.
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo nodeChild = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_schemaref_2", errorResult, nodeChild.getAttribute("xlink:href"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.xsdFileNameCheck");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the schemaRef type query in the same way as xsdFileNameCheck, but it adds xbrl_schemaref_3
// for the "empty" marker and xbrl_schemaref_4 with each child's xlink:type otherwise.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  xlinkType()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.xlinkTypeQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result xlinkType : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                // The same exact "empty" text check as in xsdFileNameCheck decides between one
                // summary code and one code per child.
                if (java.lang.String.instancehelper_equals(root.getTextContent(), ("empty"))) 
                {
                    global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_schemaref_3", errorResult, (""));
                }
else if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo nodeChild = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_schemaref_4", errorResult, nodeChild.getAttribute("xlink:type"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.xlinkType");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Parameterless constructor that leaves the expression and DAO null and never sets
// localErrorDetail, so calling run() on such an instance reaches localDAO.isInstance() with no DAO
// to call.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public XBRLValidator()
{
    expr = null;
    result = null;
    localDAO = null;
}

// Thread entry point. It prints start and end wall-clock times in milliseconds around
// startValidation, so the difference of the two printed values is the run's duration; for example
// 1000 and 1250 mean 250 ms.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public virtual void  run()
{
	// The timestamps are appended through a Java StringBuilder, so the value is printed as a plain
	// millisecond count with no formatting.
	global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("XBRLValidator Start : ").append(global::java.lang.System.currentTimeMillis()).toString());
    startValidation();
    global::java.lang.System.@out.println((new global::java.lang.StringBuilder()).append("XBRLValidator End :  ").append(global::java.lang.System.currentTimeMillis()).toString());
}

// Runs the presentation-document query and prints the whole result sequence as one string to
// standard output, without recording any error code.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  getPresentationDoc()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.getPresentationDocument();
        // Uses a local result variable rather than the shared result field, so this method does
        // not replace the sequence held by other checks.
        global::javax.xml.xquery.XQResultSequence query_result = expr.executeQuery(query);
        // Passing null properties asks XQJ for its default serialization of the sequence.
        global::java.lang.System.@out.println(query_result.getSequenceAsString((global::java.util.Properties) null));
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		// The printed label says getPresentation, not getPresentationDoc, so searches of the log
		// should use that text.
		global::java.lang.System.@out.println("Exception in XBRLValidator.getPresentation");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the linkbase element query and adds one xbrl_arc_12 code per child of each result element
// with a non-empty id, using the child's unprefixed "to" attribute as the detail.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkLinkbaseElement()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkLinkbaseElementQuery();
        result = expr.executeQuery(query);
        // Prints a blank line before the heading, which separates this check's output from
        // whatever was printed before it.
        global::java.lang.System.@out.println();
        global::java.lang.System.@out.println("Result LinkbaseElement : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo nodeChild = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_arc_12", errorResult, nodeChild.getAttribute("to"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkLinkbaseElement");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the extended-link role query and adds xbrl_extendedLink_5 once for each child of a result
// element with a non-empty id, recording that child's xlink:role.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkRoleInExtendedLink()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkRoleInExtendedLinkQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result RoleInExtendedLink : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo child = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_5", errorResult, child.getAttribute("xlink:role"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkRoleInExtendedLink");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the extended-link type query and adds xbrl_extendedLink_3 once for each child of a result
// element with a non-empty id, recording that child's xlink:type.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkExtendedLink_Type()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkExtendedLink_TypeQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result ExtendedLink_Type : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo child = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_3", errorResult, child.getAttribute("xlink:type"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkExtendedLink_Type");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the chkS_equal query and adds fris_context_1 for each result element with a non-empty id,
// taking the element's whole text content as the detail; children are not walked.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkS_Equal()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkS_equalQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result S_Equal : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("fris_context_1", errorResult, root.getTextContent());
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		// The printed label spells the method as chkS_equal, which differs in case from the method
		// name chkS_Equal.
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkS_equal");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the preferred-label query and, for each child of a result element with a non-empty id, adds
// code xbrl_arc_12 with the child's unprefixed "to" attribute, the same code and attribute that
// chkLinkbaseElement uses.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkPrefferdLabel()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkPrefferdLabelQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result Preffered Label : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo nodeChild = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_arc_12", errorResult, nodeChild.getAttribute("to"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkPrefferdLabel");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the roleRef type-attribute query and adds xbrl_roleref_1 once for each child of a result
// element with a non-empty id, recording that child's xlink:type.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkTypeAttInRoleRef()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkTypeAttInRoleRefQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result TypeAttInRoleRef : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo nodeChild = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_roleref_1", errorResult, nodeChild.getAttribute("xlink:type"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkTypeAttInRoleRef");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}

// Runs the roleRef role query and adds xbrl_roleref_3 once for each child of a result element with
// a non-empty id, recording that child's xlink:role. Results with a null or empty id add nothing.
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void  chkXlinkRoleInRoleRef()
{
	try
	{
		string query = com.brarozo.xbrlXQuery.validator.connection.XQuery.chkXlinkRoleInRoleRefQuery();
        result = expr.executeQuery(query);
        global::java.lang.System.@out.println("Result XlinkRoleInRoleRef : ");
        while (result.next()) 
        {
            global::net.sf.saxon.xqj.SaxonXQItem item = (global::net.sf.saxon.xqj.SaxonXQItem) result.getItem();
            global::net.sf.saxon.dom.ElementOverNodeInfo root = (global::net.sf.saxon.dom.ElementOverNodeInfo) item.getNode();
			if (root.getAttribute("id") != null && !java.lang.String.instancehelper_equals(root.getAttribute("id"), (""))) 
            {
                global::java.util.HashMap errorResult = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(root.getAttribute("id"), localErrorDetail);
                if (root.hasChildNodes()) 
                {
                    global::org.w3c.dom.NodeList nodeList = root.getChildNodes();
                    for (int i = 0; i < nodeList.getLength(); i++)
                    {
                        global::net.sf.saxon.dom.ElementOverNodeInfo child = (global::net.sf.saxon.dom.ElementOverNodeInfo) nodeList.item(i);
                        global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_roleref_3", errorResult, child.getAttribute("xlink:role"));
                    }
                }
            }
        }
	}
	catch (global::System.Exception x)
	{
		global::java.lang.Exception e = global::ikvm.runtime.Util.mapException(x) as global::java.lang.Exception;
		if (e == null)
		{
			throw;
		}
		global::java.lang.System.@out.println("Exception in XBRLValidator.chkXlinkRoleInRoleRef");
		global::java.lang.Throwable.instancehelper_printStackTrace(e);
	}
}
}
}
