/*
 * Checks the type, href and arc role of an InstLinkBase and returns 0 when a check passes or a
 * nonzero code naming the failure. Each method reads only its argument and the static logger, so
 * the three checks are independent and can run in any order. Unlike the LinkBaseRef checks in
 * InstLinkBaseRefValidator, the type check here needs exact equality. The arc role must also match
 * one fixed value rather than merely be present.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class InstLinkbaseValidator : global::java.lang.Object
	{
		/// <summary>
		/// Static and shared by all instances; set once in the static constructor.
		/// </summary>
		private static Logger InstLinkbaseValidatorLogger;

		internal string type;

		internal string href;

		internal string arcrole;

		[LineNumberTable(new byte[]
		{
			159, 152, 15
		})]
		static InstLinkbaseValidator()
		{
			InstLinkbaseValidatorLogger = Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 158, 136, 148, 107, 107, 139, 116
		})]
		public InstLinkbaseValidator()
			: base()
		{
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of ArcsValidator.");
			// The three internal fields start as empty strings rather than null.
			this.type = "";
			this.href = "";
			this.arcrole = "";
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of ArcsValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 171, 148, 149, 116, 130, 149, 116,
			162, 148
		})]
		public virtual int chktype(global::com.brarozo.xbrl.validator.dao.InstLinkBase lb)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Entering chktype, with InstLinkBase parameter, of ArcsValidator.");
			// Blank is tested first so that an empty type returns 1 instead of falling into the
			// mismatch branch.
			if (@java.lang.String.instancehelper_equals(lb.getType(), ""))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chktype, with InstLinkBase parameter, from first if of ArcsValidator.");
				return 1;
			}
			// Exact, case-sensitive match: simple returns 0, while Simple or simpleType returns 2.
			if (!@java.lang.String.instancehelper_equals(lb.getType(), "simple"))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chktype, with InstLinkBase parameter, from second if of ArcsValidator.");
				return 2;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chktype, with InstLinkBase parameter, of ArcsValidator.");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 191, 148, 149, 116, 130, 159, 6,
			116, 162, 148
		})]
		public virtual int chkhref(global::com.brarozo.xbrl.validator.dao.InstLinkBase lb)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Entering chkhref, with InstLinkBase parameter, of ArcsValidator.");
			// A blank href returns 1 before the extension test runs, so the two failures never
			// overlap.
			if (@java.lang.String.instancehelper_equals(lb.getHref(), ""))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chkhref, with InstLinkBase parameter, from first if condition of ArcsValidator.");
				return 1;
			}
			// Substring test, so .xsd anywhere in the href passes: schema.xsd returns 0 and
			// lab.xml returns 2.
			if (!@java.lang.String.instancehelper_contains(lb.getHref(), java.lang.CharSequence.Cast(".xsd")))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chkhref, with InstLinkBase parameter, from second if condition of ArcsValidator.");
				return 2;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chkhref, with InstLinkBase parameter, of ArcsValidator.");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			18, 148, 149, 116, 162, 148
		})]
		public virtual int chkarcrole(global::com.brarozo.xbrl.validator.dao.InstLinkBase lb)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Entering chkarcrole, with InstLinkBase parameter, of ArcsValidator.");
			// Exact, case-sensitive comparison with the one fixed linkbase arc role URI. Any other
			// value returns 1, including an empty one, so there is no separate code for blank
			// here.
			if (!@java.lang.String.instancehelper_equals(lb.getArcRole(), "http://www.w3.org/1999/xlink/properties/linkbase"))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chkarcrole, with InstLinkBase parameter, from first if condition of ArcsValidator.");
				return 1;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkbaseValidator.InstLinkbaseValidatorLogger.log(Level.INFO, "Exiting chkarcrole, with InstLinkBase parameter, of ArcsValidator.");
			return 0;
		}
	}
}
