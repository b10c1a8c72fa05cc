/*
 * Checks three fields of a LinkBaseRef and reports each result as an integer code, where 0 means
 * the check passed and any other value names the failure. Each check method reads only the
 * LinkBaseRef passed in and keeps no instance state. Callers may therefore run the checks in any
 * order and on any number of objects with one validator. The only shared state is the static
 * logger, which each method uses to record its entry and the branch it leaves by.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class InstLinkBaseRefValidator : global::java.lang.Object
	{
		/// <summary>
		/// Shared by all instances; assigned once in the static constructor before any instance or
		/// check method can run.
		/// </summary>
		private static Logger InstLinkBaseRefValidatorLogger;

		[LineNumberTable(new byte[]
		{
			159, 154, 239, 61
		})]
		static InstLinkBaseRefValidator()
		{
			InstLinkBaseRefValidatorLogger = Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 156, 134, 244, 69, 116
		})]
		public InstLinkBaseRefValidator()
			: base()
		{
			// The constructor sets no fields and only logs, so a new validator carries no state of
			// its own.
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of InstLinkBaseRefValidator.");
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting Constructor, with no parameters, of InstLinkBaseRefValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 168, 148, 149, 116, 130, 159, 6,
			116, 162, 148
		})]
		public virtual int chkType(global::com.brarozo.xbrl.validator.dao.LinkBaseRef lr)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Entering chkType, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			// Empty is tested before the substring test so that a blank type yields 1 rather than
			// 2. For example, an empty type returns 1, a type of extended returns 2, and a type of
			// simple returns 0.
			if (@java.lang.String.instancehelper_equals(lr.getType(), ""))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkType, with InstLinkBase parameter, from first if condition of InstLinkBaseRefValidator.");
				return 1;
			}
			// This is a substring test, not equality, so any type text that contains simple
			// anywhere passes and returns 0.
			if (!@java.lang.String.instancehelper_contains(lr.getType(), java.lang.CharSequence.Cast("simple")))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkType, with InstLinkBase parameter, from second if condition of InstLinkBaseRefValidator.");
				return 2;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkType, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 188, 148, 149, 116, 130, 159, 6,
			116, 162, 148
		})]
		public virtual int chkHref(global::com.brarozo.xbrl.validator.dao.LinkBaseRef lr)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Entering chkHref, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			// Same ordering as chkType: a blank href returns 1 before the extension test can
			// return 2.
			if (@java.lang.String.instancehelper_equals(lr.getHref(), ""))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkHref, with InstLinkBase parameter, from first if of InstLinkBaseRefValidator.");
				return 1;
			}
			// Substring test on .xml anywhere in the href: for example, a.xml returns 0 and a.xsd
			// returns 2.
			if (!@java.lang.String.instancehelper_contains(lr.getHref(), java.lang.CharSequence.Cast(".xml")))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkHref, with InstLinkBase parameter, from second if of InstLinkBaseRefValidator.");
				return 2;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkHref, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			18, 148, 149, 116, 162, 148
		})]
		public virtual int chkArcRole(global::com.brarozo.xbrl.validator.dao.LinkBaseRef lr)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Entering chkArcRole, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			// Compares against the four-letter text NULL, not a null reference, so only that
			// exact, case-sensitive text returns 1. An empty arc role, as set by the LinkBaseRef
			// constructor, returns 0.
			if (@java.lang.String.instancehelper_equals(lr.getArcRole(), "NULL"))
			{
				global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkArcRole, with InstLinkBase parameter, from first if of InstLinkBaseRefValidator.");
				return 1;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.InstLinkBaseRefValidator.InstLinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkArcRole, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			return 0;
		}
	}
}
