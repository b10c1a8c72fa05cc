/*
 * Checks one LinkBaseRef at a time and reports the result as an integer code, where 0 means the
 * check passed and 1 or 2 name distinct failures. Each check reads one getter of the LinkBaseRef,
 * tests it with plain string comparisons, and logs entry and exit at INFO through a logger shared
 * by all instances. USGAAPchkLinkbaseRef instead scans a whole list for a role containing the
 * given text.
 */
using com.brarozo.xbrl.validator.dao;
using ikvm.@internal;
using ikvm.runtime;
using java.lang;
using java.util;
using org.apache.log4j;

using CharSequence = System.String;
using Exception = System.Exception;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class LinkBaseRefValidator : Object
	{
		static LinkBaseRefValidator()
		{
			// The static constructor runs before any instance is created, so the shared logger is
			// set before the constructor or any check uses it.
			LinkBaseRefValidatorLogger = Logger.getLogger(ClassLiteral<LinkBaseRefValidator>.Value);
		}

		public LinkBaseRefValidator()
		{
			LinkBaseRefValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of LinkBaseRefValidator.");
			this.arcrole = "";
			this.href = "";
			this.role = "";
			this.type = "";
			LinkBaseRefValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of LinkBaseRefValidator.");
		}

		public virtual int chktype(LinkBaseRef lr)
		{
			LinkBaseRefValidatorLogger.log(Level.INFO, "Entering chktype, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			// An empty type gives 1, and a type that does not contain "simple" anywhere gives 2,
			// so "simple" and any longer text holding it pass with 0.
			if (lr.getType().Equals(""))
			{
				LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chktype, with LinkBaseRef parameter, from first if of LinkBaseRefValidator.");
				return 1;
			}
			if (!lr.getType().Contains("simple"))
			{
				LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chktype, with LinkBaseRef parameter, from second if of LinkBaseRefValidator.");
				return 2;
			}
			LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chktype, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			return 0;
		}

		public virtual int chkhref(LinkBaseRef lr)
		{
			LinkBaseRefValidatorLogger.log(Level.INFO, "Entering chkhref, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			// An empty href gives 1, an href without ".xml" as a substring gives 2, and any other
			// href gives 0; for example "defs.xsd" returns 2 and "pre.xml#x" returns 0.
			if (lr.getHref().Equals(""))
			{
				LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkhref, with LinkBaseRef parameter, from first if of LinkBaseRefValidator.");
				return 1;
			}
			if (!lr.getHref().Contains(".xml"))
			{
				LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkhref, with LinkBaseRef parameter, from second if of LinkBaseRefValidator.");
				return 2;
			}
			LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkhref, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			return 0;
		}

		public virtual int chkRole(LinkBaseRef lr)
		{
			LinkBaseRefValidatorLogger.log(Level.INFO, "Entering chkrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			// Both an empty role and the literal text "NULL" count as missing and return 1.
			if (lr.getRole().Equals("NULL") || lr.getRole().Equals(""))
			{
				LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkrole, with LinkBaseRef parameter, from second if of LinkBaseRefValidator.");
				return 1;
			}
			LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			return 0;
		}

		public virtual int chkarcrole(LinkBaseRef lr)
		{
			LinkBaseRefValidatorLogger.log(Level.INFO, "Entering chkarcrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			// Only the literal "NULL" returns 1 here; an empty arcrole passes with 0.
			if (lr.getArcRole().Equals("NULL"))
			{
				LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkarcrole, with LinkBaseRef parameter, from if condition of LinkBaseRefValidator.");
				return 1;
			}
			LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting chkarcrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			return 0;
		}

		public virtual int USGAAPchkLinkbaseRef(List linkBaseRef, string linkbaseRef)
		{
			LinkBaseRefValidatorLogger.log(Level.INFO, "Entering USGAAPchkLinkbaseRef, with LinkBaseRef arrayList & String parameter, of LinkBaseRefValidator.");
			// Returns 0 at the first entry whose role contains linkbaseRef and 1 when none does,
			// an empty list included; each entry is cast to LinkBaseRef, so the list must hold
			// only that type.
			for (int i = 0; i < linkBaseRef.size(); i++)
			{
				if (((LinkBaseRef) linkBaseRef.get(i)).getRole().Contains(linkbaseRef))
				{
					LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting USGAAPchkLinkbaseRef, with LinkBaseRef arrayList & String parameter, of LinkBaseRefValidator,return 0");
					return 0;
				}
			}
			LinkBaseRefValidatorLogger.log(Level.INFO, "Exiting USGAAPchkLinkbaseRef, with LinkBaseRef arrayList & String parameter, of LinkBaseRefValidator,return 1");
			return 1;
		}

		private static Logger LinkBaseRefValidatorLogger;

		internal string arcrole;

		internal string href;

		internal string role;

		internal string type;
	}
}
