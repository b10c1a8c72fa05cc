/*
 * Runs three XQuery checks against the expression taken from a LocalDAO and records each hit in
 * the map that ErrorModel.addErrorType returns for the "USGAAP" type. run calls startValidation,
 * which runs the preferred-label, s-equal and extended-link-type checks in that order. Each check
 * replaces the shared result field with its own query result and then walks it item by item. Every
 * item is treated as an element and skipped unless its id attribute is non-empty;
 * ErrorModel.addFile maps that id to a map that receives error codes. Each check catches its own
 * exceptions, so a failing check prints its error and the next one still runs.
 */
using System;
namespace com.brarozo.xbrlXQuery.validator.process
{
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.Runnable" })]
	public class USGAAPValidator : global::java.lang.Object, global::java.lang.Runnable
	{
		// All three checks call executeQuery on this field, so the LocalDAO constructor must have
		// set it before startValidation runs.
		private global::net.sf.saxon.xqj.SaxonXQExpression expr;

		// Holds only the most recent check's sequence, because each check overwrites it before
		// iterating.
		private global::javax.xml.xquery.XQSequence result;

		private global::com.brarozo.xbrlXQuery.validator.dao.LocalDAO localDAO;

		// Each check passes this map to ErrorModel.addFile to get the map for one element id.
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
		private global::java.util.HashMap localErrorDetail;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 178, 102, 102, 102
		})]
		public virtual void startValidation()
		{
			chkPrefferdLabel();
			chkS_Equal();
			chkExtendedLink_Type();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 183, 192, 102, 146, 111, 101, 113,
			108, 127, 11, 119, 107, 104, 96, 104,
			112, 23, 241, 56, 255, 43, 80, 130,
			111, 135
		})]
		private void chkPrefferdLabel()
		{
			try
			{
				string expression = global::com.brarozo.xbrlXQuery.validator.connection.XQuery.chkPrefferdLabelQuery();
				// Any exception from here on, including a failed cast of an item that is not an
				// element, goes to the catch block and drops the remaining items of this check
				// only.
				result = expr.executeQuery(expression);
				global::java.lang.System.@out.println("Result Preffered Label : ");
				while (result.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem)result.getItem();
					net.sf.saxon.dom.ElementOverNodeInfo elementOverNodeInfo = (net.sf.saxon.dom.ElementOverNodeInfo)item.getNode();
					// The shown getAttribute returns an empty string, never null, for a missing
					// attribute, so it is the empty test that skips elements without an id.
					if (elementOverNodeInfo.getAttribute("id") == null || global::java.lang.String.instancehelper_equals(elementOverNodeInfo.getAttribute("id"), ""))
					{
						continue;
					}
					// addFile is called for every element that has an id, even one with no element
					// children, which then adds no error code.
					global::java.util.HashMap hashMap = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(elementOverNodeInfo.getAttribute("id"), localErrorDetail);
					if (elementOverNodeInfo.hasChildNodes())
					{
						global::org.w3c.dom.NodeList childNodes = elementOverNodeInfo.getChildNodes();
						for (int i = 0; i < childNodes.getLength(); i++)
						{
							// Children that are not elements, such as whitespace text, are skipped.
							if (!(childNodes.item(i) is net.sf.saxon.dom.ElementOverNodeInfo))
							{
								continue;
							}
							net.sf.saxon.dom.ElementOverNodeInfo n = (net.sf.saxon.dom.ElementOverNodeInfo)childNodes.item(i);
							// Each child element adds one xbrl_arc_12 entry carrying its to
							// attribute, and a child without one passes an empty string. For
							// example, children with to="a" and to="b" give two calls, with "a"
							// and then "b".
							global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_arc_12", hashMap, n.getAttribute("to"));
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				global::System.Exception ex2 = ex;
				global::java.lang.System.@out.println("Exception in XBRLValidator.chkPrefferdLabel");
				// printStackTrace writes to the error stream, apart from the label printed just
				// before it on standard output.
				global::java.lang.Throwable.instancehelper_printStackTrace(ex2);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			22, 192, 102, 146, 111, 101, 113, 108,
			127, 11, 119, 241, 59, 255, 40, 74,
			130, 111, 135
		})]
		private void chkS_Equal()
		{
			try
			{
				string expression = global::com.brarozo.xbrlXQuery.validator.connection.XQuery.chkS_equalQuery();
				// Same flow as chkPrefferdLabel, except that the element itself, not its children,
				// supplies the recorded value.
				result = expr.executeQuery(expression);
				global::java.lang.System.@out.println("Result S_Equal : ");
				while (result.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem)result.getItem();
					net.sf.saxon.dom.ElementOverNodeInfo elementOverNodeInfo = (net.sf.saxon.dom.ElementOverNodeInfo)item.getNode();
					if (elementOverNodeInfo.getAttribute("id") != null && !global::java.lang.String.instancehelper_equals(elementOverNodeInfo.getAttribute("id"), ""))
					{
						global::java.util.HashMap hashMap = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(elementOverNodeInfo.getAttribute("id"), localErrorDetail);
						// Adds one fris_context_1 entry per element, carrying its DOM text
						// content, which joins the text of all its descendants. An element with no
						// text passes an empty string.
						global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("fris_context_1", hashMap, elementOverNodeInfo.getTextContent());
					}
				}
			}
			catch (global::System.Exception ex)
			{
				global::System.Exception ex2 = ex;
				global::java.lang.System.@out.println("Exception in XBRLValidator.chkS_equal");
				global::java.lang.Throwable.instancehelper_printStackTrace(ex2);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			47, 192, 102, 146, 111, 101, 113, 108,
			127, 11, 119, 107, 104, 96, 104, 112,
			23, 241, 56, 255, 43, 80, 130, 111,
			135
		})]
		private void chkExtendedLink_Type()
		{
			try
			{
				string expression = global::com.brarozo.xbrlXQuery.validator.connection.XQuery.chkExtendedLink_TypeQuery();
				result = expr.executeQuery(expression);
				global::java.lang.System.@out.println("Result ExtendedLink_Type : ");
				while (result.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem)result.getItem();
					net.sf.saxon.dom.ElementOverNodeInfo elementOverNodeInfo = (net.sf.saxon.dom.ElementOverNodeInfo)item.getNode();
					if (elementOverNodeInfo.getAttribute("id") == null || global::java.lang.String.instancehelper_equals(elementOverNodeInfo.getAttribute("id"), ""))
					{
						continue;
					}
					global::java.util.HashMap hashMap = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addFile(elementOverNodeInfo.getAttribute("id"), localErrorDetail);
					if (elementOverNodeInfo.hasChildNodes())
					{
						global::org.w3c.dom.NodeList childNodes = elementOverNodeInfo.getChildNodes();
						for (int i = 0; i < childNodes.getLength(); i++)
						{
							if (!(childNodes.item(i) is net.sf.saxon.dom.ElementOverNodeInfo))
							{
								continue;
							}
							net.sf.saxon.dom.ElementOverNodeInfo n = (net.sf.saxon.dom.ElementOverNodeInfo)childNodes.item(i);
							// getAttribute matches on display name, so only a child that writes
							// the literal prefix xlink matches. A child using another prefix for
							// the same namespace passes an empty string.
							global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorCode("xbrl_extendedLink_3", hashMap, n.getAttribute("xlink:type"));
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				global::System.Exception ex2 = ex;
				global::java.lang.System.@out.println("Exception in XBRLValidator.chkExtendedLink_Type");
				global::java.lang.Throwable.instancehelper_printStackTrace(ex2);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 166, 232, 61, 103, 103, 103
		})]
		public USGAAPValidator()
		{
			// Leaves expr and localErrorDetail null, so each check run on such an instance ends in
			// its catch block at executeQuery.
			expr = null;
			result = null;
			localDAO = null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 167, 232, 60, 103, 103, 167, 108,
			103, 118
		})]
		public USGAAPValidator(global::com.brarozo.xbrlXQuery.validator.dao.LocalDAO localDAO)
		{
			expr = null;
			result = null;
			this.localDAO = null;
			// A null DAO throws here, before any field takes a value from it.
			expr = localDAO.getExpr();
			this.localDAO = localDAO;
			localErrorDetail = global::com.brarozo.xbrlXQuery.validator.datamodel.ErrorModel.addErrorType("USGAAP", localDAO.getErrorDetail());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 173, 127, 4, 102, 127, 4
		})]
		public virtual void run()
		{
			// The timestamps bracket startValidation, so End minus Start is its run time in
			// milliseconds. For example, 1000 and 1420 mean 420 ms.
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("USGAAP Validator Start : ").append(global::java.lang.System.currentTimeMillis()).toString());
			startValidation();
			global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append("USGAAP Validator End : ").append(global::java.lang.System.currentTimeMillis()).toString());
		}
	}
}
