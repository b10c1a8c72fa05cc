/*
 * Runs independent checks on footnote link data (arcs, locators, roles, child element names and
 * hrefs), each returning an int code where 0 means the check passed and any other value names the
 * failed case. Each check reads only its arguments, so they can be called in any order and on any
 * instance. The constructor sets the instance lists and strings to empty values. All instances log
 * through one static logger.
 */
using System;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.ElementValidators
{
	public class FootNoteLinkValidator : Object
	{

		private static Logger FootNoteLinkValidatorLogger;

		static FootNoteLinkValidator()
		{
			// The static constructor runs once before first use, so every instance logs through
			// this single logger.
			FootNoteLinkValidatorLogger = Logger.getLogger ((global::java.lang.Class.forName ("com.brarozo.xbrl.validator.ElementValidators.FootNoteLinkValidator")));
		}

		/// <summary>
		/// These three lists and the two strings below start empty; the checks in this class take
		/// their data from their arguments instead.
		/// </summary>
		internal global::java.util.ArrayList arl_fn;

		internal global::java.util.ArrayList arl_loc;

		internal global::java.util.ArrayList arl_ar;

		internal global::System.String type;

		internal global::System.String role;

		public FootNoteLinkValidator ()
		{
			this.arl_fn = new global::java.util.ArrayList ();
			this.arl_loc = new global::java.util.ArrayList ();
			this.arl_ar = new global::java.util.ArrayList ();
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
			this.type = "";
			this.role = "";
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
		}

		public virtual int chkarcrole (global::com.brarozo.xbrl.validator.dao.FootNoteLink fl)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering chkarcrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			// The loop starts at 1 because every arc is compared with the first one. A list of
			// zero or one arcs skips the loop and returns 0. For arcroles [A, A, B], index 1
			// matches and index 2 differs, so the method returns 1.
			for (int i = 1; i < fl.getArrFootNoteArcs ().size (); i++) {
				if (!((global::com.brarozo.xbrl.validator.dao.Arcs)fl.getArrFootNoteArcs ().get (0)).getArcRole ().Equals (((global::com.brarozo.xbrl.validator.dao.Arcs)fl.getArrFootNoteArcs ().get (i)).getArcRole ())) {
					FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkarcrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
					return 1;
				}
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkarcrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}

		public virtual int chkrole (global::com.brarozo.xbrl.validator.dao.FootNoteLink rl)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			// Only an exactly empty role fails with 1; any other string, including whitespace,
			// passes with 0.
			if (rl.getRole ().Equals ("")) {
				FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}

		public virtual int chkFootNoteLinkLocator (global::com.brarozo.xbrl.validator.dao.Locator l, global::java.util.List arr_ele)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			int c = 0;
			// The id is the text after the first '#'. For "doc.xml#f1" IndexOf gives 7, so
			// Substring(8) yields "f1". An href with no '#' gives -1 + 1 = 0, so the whole href is
			// used as the id.
			global::System.String id = l.getHref ().Substring (l.getHref ().IndexOf ('#') + 1);
			// This is a linear search that stops at the first instance element whose id equals the
			// locator's id. An empty list leaves c at 0, so the method returns 1.
			for (int i = 0; i < arr_ele.size (); i++) {
				if (((global::com.brarozo.xbrl.validator.dao.InsElement)arr_ele.get (i)).getId ().Equals (id)) {
					c = 1;
					break;
				}
			}
			if (c == 0) {
				FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}

		public virtual int chkFootNoteLinkArcRole (global::com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering chkFootNoteLinkArcRole, with Arcs parameter, of FootNoteLinkValidator.");
			// The codes are 1 for an empty arcrole and 2 for any other value that is not exactly
			// the fact-footnote arcrole string. String.Equals here is an ordinal, case-sensitive
			// comparison, so only an exact match returns 0.
			if (ar.getArcRole ().Equals ("")) {
				FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, from first if of FootNoteLinkValidator.");
				return 1;
			} else if (!ar.getArcRole ().Equals ("http://www.xbrl.org/2003/arcrole/fact-footnote")) {
				FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, from second if of FootNoteLinkValidator.");
				return 2;
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, of FootNoteLinkValidator.");
			return 0;
		}

		public virtual int chkFootNoteLinkLocalNameArcs (global::com.brarozo.xbrl.validator.dao.Arcs ar)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering chkFootNoteLinkLocalNameArcs, with Arcs parameter, of FootNoteLinkValidator.");
			// An arc whose type is exactly "resource" returns 1; every other type returns 0.
			if (ar.getType ().Equals ("resource")) {
				return 1;
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkFootNoteLinkLocalNameArcs, with Arcs parameter, of FootNoteLinkValidator.");
			return 0;
		}

		public virtual int chkFootNoteLinkLocalNameLocator (global::com.brarozo.xbrl.validator.dao.Locator l)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering chkFootNoteLinkLocalNameLocator, with Locator parameter, of FootNoteLinkValidator.");
			// This mirrors the arc check above, but for a locator: a type of "resource" returns 1.
			if (l.getType ().Equals ("resource")) {
				FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkFootNoteLinkLocalNameLocator, with Locator parameter, from if condition of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting chkFootNoteLinkLocalNameLocator, with Locator parameter, of FootNoteLinkValidator.");
			return 0;
		}

		public virtual int USGAAPchkFootnoteLinkchild (global::System.String child)
		{
			// Only these three exact names, with the "link:" prefix, return 0. For example,
			// "footnote" without the prefix, or "link:Footnote", returns 1.
			if (!child.Equals ("link:footnote") && !child.Equals ("link:footnoteArc") && !child.Equals ("link:loc")) {
				return 1;
			}
			return 0;
		}

		public virtual int chkEDGAARFootNoteLinkHref (global::com.brarozo.xbrl.validator.dao.Locator l)
		{
			// The href passes only when '#' is its first character, meaning it is a bare fragment.
			// "doc.xml#f1" gives index 7 and returns 1; an href with no '#' gives -1 and also
			// returns 1.
			if (l.getHref ().IndexOf ('#') != 0) {
				return 1;
			}
			return 0;
		}

		public virtual int chkEDGAARFootNoteLinkOrder (global::com.brarozo.xbrl.validator.dao.Arcs a)
		{
			// An empty order string returns 1; any non-empty value passes, whatever it contains.
			if (a.getOrder ().Equals ("")) {
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 when some arc points to a footnote's label. foundInLocator is set only after
		/// found is already true, and a locator must also reference the fact for the check to pass.
		/// </summary>
		public virtual int chkEDGAARFootNoteLinkMustContainFact (global::com.brarozo.xbrl.validator.dao.FootNoteLink fl, global::com.brarozo.xbrl.validator.dao.InsElement inselement)
		{
			global::System.Boolean found = false;
			global::System.Boolean foundInLocator = false;
			global::java.util.ArrayList arl_fn = fl.getArrFootNote ();
			// For each footnote, every arc is scanned for one whose "to" value equals that
			// footnote's label.
			for (int j = 0; j < arl_fn.size (); j++) {
				global::java.util.ArrayList arl_fnA = fl.getArrFootNoteArcs ();
				global::System.String label = ((global::com.brarozo.xbrl.validator.dao.FootNote)arl_fn.get (j)).getLabel ();
				for (int k = 0; k < arl_fnA.size (); k++) {
					if (((global::com.brarozo.xbrl.validator.dao.Arcs)arl_fnA.get (k)).getTo ().Equals (label)) {
						found = true;
						// The reset is followed by a full locator scan that does not depend on k,
						// so each matching arc recomputes the same value.
						foundInLocator = false;
						global::java.util.ArrayList locators = fl.getArrLocator ();
						for (int m = 0; m < locators.size (); m++) {
							// The locator's fragment id is extracted the same way as in
							// chkFootNoteLinkLocator, so an href with no '#' is compared whole.
							global::System.String id = ((global::com.brarozo.xbrl.validator.dao.Locator)locators.get (m)).getHref ().Substring (((global::com.brarozo.xbrl.validator.dao.Locator)locators.get (m)).getHref ().IndexOf ('#') + 1);
							if (id.Equals (inselement.getId ())) {
								foundInLocator = true;
								break;
							}
						}
					}
				}
			}
			// If the footnote list or arc list is empty, found stays false and the method returns
			// 1, whatever the locators hold.
			if (!found || !foundInLocator) {
				return 1;
			}
			return 0;
		}
	}
}
