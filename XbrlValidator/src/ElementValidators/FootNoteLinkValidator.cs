/*
 * Runs separate checks on XBRL footnote links, their locators and their arcs. Each check returns
 * an int code: 0 when the checked condition holds, and 1 or 2 for the ways it fails. Callers pass
 * in a FootNoteLink, a Locator, an Arcs or a FootNote, and the link checks read the arc list
 * through getArrFootNoteArcs, casting each entry to Arcs. Only the checkorder and chkorder
 * overloads that take a TreeMap record errors, through ErrorModel.addErrorCode, with a message
 * built from the arc's To, "!!" and its line number; the other checks only return codes for the
 * caller to act on. No method writes instance fields, so results depend only on the arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.brarozo.xbrl.validator.dao;
using org.apache.log4j;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    using System;
    using System.Collections;
    using IKVM.Attributes;
    using ikvm.@internal;
    using ikvm.extensions;
    using java.lang;
    using com.brarozo.xbrl.validator.dao;

    using com.brarozo.xbrl.validator.datamodel;
    using org.apache.log4j;
    using System.Collections.Generic;

    public class FootNoteLinkValidator : java.lang.Object
    {
        /// <summary>
        /// Creates the shared log4j logger once for the class, before any instance or static member
        /// is used, so every method can log through it.
        /// </summary>
        static FootNoteLinkValidator() {
            FootNoteLinkValidator.FootNoteLinkValidatorLogger = Logger.getLogger(ClassLiteral<FootNoteLinkValidator>.Value);
        }
        /// <summary>
        /// Starts the three lists empty and sets type and role to empty strings, logging at INFO
        /// level.
        /// </summary>
        public FootNoteLinkValidator() : base() {
            this.arl_fn = new java.util.ArrayList();
            this.arl_loc = new java.util.ArrayList();
            this.arl_ar = new java.util.ArrayList();
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
            this.type = "";
            this.role = "";
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
        }
        
        /// <summary>
        /// Compares without regard to case, so "Extended" or "EXTENDED" also give 0; any other
        /// value, including the empty string, gives 1.
        /// </summary>
        public virtual int chkType(com.brarozo.xbrl.validator.dao.FootNoteLink footNoteLink) {
            if (footNoteLink.getType().equalsIgnoreCase("extended")) {
                return 0;
            }
            return 1;
        }
        
        /// <summary>
        /// Compares every pair of arcs once, each index with every later one, and records
        /// fris_2.9.8 for each pair that shares both From and Order, citing the earlier arc's To
        /// and line number. Example: three arcs all From "f1" with order "1" form pairs (0,1),
        /// (0,2) and (1,2), so arcs 0, 0 and 1 are reported in three calls. The result is always 0,
        /// so callers learn of errors only through localErrorHash.
        /// </summary>
        public virtual int checkorder(com.brarozo.xbrl.validator.dao.FootNoteLink fl, java.util.TreeMap localErrorHash) {
            int n = 0;
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
            for (n = 0; n < fl.getArrFootNoteArcs().size(); ++n) {
                for (int n2 = n + 1; n2 < fl.getArrFootNoteArcs().size(); ++n2) {
                    // Both From and Order must match, so arcs that share an order but start from
                    // different locators are not reported.
                    if (((Arcs)fl.getArrFootNoteArcs().get(n)).getFrom().equals(((Arcs)fl.getArrFootNoteArcs().get(n2)).getFrom()) && ((Arcs)fl.getArrFootNoteArcs().get(n)).getOrder().equals(((Arcs)fl.getArrFootNoteArcs().get(n2)).getOrder())) {
                        FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
                        ErrorModel.addErrorCode("fris_2.9.8", localErrorHash, ((Arcs)fl.getArrFootNoteArcs().get(n)).getTo() + "!!" + ((Arcs)fl.getArrFootNoteArcs().get(n)).getLinenumber());
                    }
                }
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
            return 0;
        }
        
        /// <summary>
        /// Stops at the first arc whose Order is the empty string, records fris_2.9.7 for that arc
        /// alone with a "To = " prefix, and returns 1; later arcs with empty orders are not
        /// reported. It returns 0 when no arc has an empty order, which includes an empty arc list.
        /// Because n only grows, the n &gt; 0 test first passes on the arc that made it 1.
        /// </summary>
        public virtual int chkorder(com.brarozo.xbrl.validator.dao.FootNoteLink rl, java.util.TreeMap localErrorHash) {
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
            int n = 0;
            for (int i = 0; i < rl.getArrFootNoteArcs().size(); ++i) {
                if (((Arcs)rl.getArrFootNoteArcs().get(i)).getOrder().equals("")) {
                    ++n;
                }
                if (n > 0) {
                    FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
                    ErrorModel.addErrorCode("fris_2.9.7", localErrorHash, "To = " + ((Arcs)rl.getArrFootNoteArcs().get(i)).getTo() + "!!" + ((Arcs)rl.getArrFootNoteArcs().get(i)).getLinenumber());
                    return 1;
                }
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
            return 0;
        }
        
        /// <summary>
        /// Takes the first arc's arcrole as the reference and returns 1 at the first arc that
        /// differs from it. A link whose arcs all share one arcrole, or that has one arc or none,
        /// returns 0. The loop starts at 1, so index 0 is never read when the list is empty.
        /// </summary>
        public virtual int chkarcrole(com.brarozo.xbrl.validator.dao.FootNoteLink fl) {
            int n = 0;
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering chkarcrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
            for (n = 1; n < fl.getArrFootNoteArcs().size(); ++n) {
                if (!((Arcs)fl.getArrFootNoteArcs().get(0)).getArcRole().equals(((Arcs)fl.getArrFootNoteArcs().get(n)).getArcRole())) {
                    FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkarcrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
                    return 1;
                }
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkarcrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
            return 0;
        }
        
        /// <summary>
        /// Returns 1 for an empty role, 2 for any role other than the standard XBRL link role, and
        /// 0 only for that exact, case-sensitive string.
        /// </summary>
        public virtual int chkrole(com.brarozo.xbrl.validator.dao.FootNoteLink rl) {
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
            if (rl.getRole().equals("")) {
                FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
                return 1;
            }
            if (!rl.getRole().equals("http://www.xbrl.org/2003/role/link")) {
                return 2;
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Takes the part of the href after the first '#' and returns 0 if any element in arr_ele
        /// has that id, else 1. Example: "inst.xml#f1" yields "f1". With no '#', indexOf gives -1,
        /// so substring(0) uses the whole href as the id. An empty arr_ele always gives 1.
        /// </summary>
        public virtual int chkFootNoteLinkLocator(com.brarozo.xbrl.validator.dao.Locator l, java.util.List arr_ele) {
            int n = 0;
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
            string fragment = l.getHref().substring(l.getHref().indexOf('#') + 1);
            for (int i = 0; i < arr_ele.size(); ++i) {
                if (!((InsElement)arr_ele.get(i)).getId().equals(fragment)) {
                    continue;
                }
                n = 1;
                break;
            }
            if (n == 0) {
                FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
                return 1;
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 for an empty arcrole, 2 for any value other than the fact-footnote or
        /// fact-explanatoryFact arcroles, and 0 for either of those two; both tests are exact and
        /// case-sensitive.
        /// </summary>
        public virtual int chkFootNoteLinkArcRole (Arcs ar) {
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering chkFootNoteLinkArcRole, with Arcs parameter, of FootNoteLinkValidator.");
            if (ar.getArcRole().equals("")) {
                FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, from first if of FootNoteLinkValidator.");
                return 1;
            }
            if (!ar.getArcRole().equals("http://www.xbrl.org/2003/arcrole/fact-footnote") && !ar.getArcRole().equals("http://www.xbrl.org/2009/arcrole/fact-explanatoryFact")) {
                FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, from second if of FootNoteLinkValidator.");
                return 2;
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, of FootNoteLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the arc's xlink type is exactly "resource" and 0 for any other value.
        /// </summary>
        public virtual int chkFootNoteLinkLocalNameArcs (Arcs ar) {
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering chkFootNoteLinkLocalNameArcs, with Arcs parameter, of FootNoteLinkValidator.");
            if (ar.getType().equals("resource")) {
                return 1;
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLinkLocalNameArcs, with Arcs parameter, of FootNoteLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the locator's xlink type is exactly "resource" and 0 for any other value.
        /// </summary>
        public virtual int chkFootNoteLinkLocalNameLocator(com.brarozo.xbrl.validator.dao.Locator l) {
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Entering chkFootNoteLinkLocalNameLocator, with Locator parameter, of FootNoteLinkValidator.");
            if (l.getType().equals("resource")) {
                FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLinkLocalNameLocator, with Locator parameter, from if condition of FootNoteLinkValidator.");
                return 1;
            }
            FootNoteLinkValidator.FootNoteLinkValidatorLogger.log(Level.INFO, "Exiting chkFootNoteLinkLocalNameLocator, with Locator parameter, of FootNoteLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 only for link:footnote, link:footnoteArc and link:loc, matched with their
        /// "link:" prefix and exact case. Any other child, including the same local name under a
        /// different prefix, gives 1.
        /// </summary>
        public virtual int USGAAPchkFootnoteLinkchild(string child) {
            if (!child.equals("link:footnote") && !child.equals("link:footnoteArc") && !child.equals("link:loc")) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 only when '#' is the first character of the href, as in "#f1". An href with a
        /// document part before the '#', or with no '#' at all (indexOf gives -1), returns 1.
        /// </summary>
        public virtual int chkEDGAARFootNoteLinkHref(com.brarozo.xbrl.validator.dao.Locator l) {
            if (l.getHref().indexOf('#') != 0) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when the arc's order is the empty string and 0 otherwise.
        /// </summary>
        public virtual int chkEDGAARFootNoteLinkOrder(Arcs a) {
            if (a.getOrder().Equals("")) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 as soon as any arc in arcsList points To the footnote's label, and 1 when none
        /// does, which includes an empty arcsList.
        /// </summary>
        public virtual int chkEDGAARFootNoteLinkMustContainFact(com.brarozo.xbrl.validator.dao.FootNote fl, java.util.List arcsList) {
            for (int i = 0; i < arcsList.size(); ++i) {
                if (((Arcs)arcsList.get(i)).getTo().equals(fl.getLabel())) {
                    return 0;
                }
            }
            return 1;
        }
        
        internal java.util.ArrayList arl_fn;
        
        internal java.util.ArrayList arl_loc;
        
        internal java.util.ArrayList arl_ar;
        
        internal string type;
        
        internal string role;
        
        /// <summary>
        /// Set once by the static constructor and shared by all instances.
        /// </summary>
        private static Logger FootNoteLinkValidatorLogger;

        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ko()
        {
        }
		/// <summary>
		/// This overload pairs arcs that share both To and Order rather than From and Order. It
		/// records nothing and returns 1 at the first such pair, so 0 means no two arcs repeat the
		/// same To and Order.
		/// </summary>
		public virtual int checkorder (global::com.brarozo.xbrl.validator.dao.FootNoteLink fl)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			for (int i = 0; i < fl.getArrFootNoteArcs ().size (); i++) {
				for (int j = i + 1; j < fl.getArrFootNoteArcs ().size (); j++) {
					if ((((global::com.brarozo.xbrl.validator.dao.Arcs)fl.getArrFootNoteArcs ().get (i)).getTo ().Equals (((global::com.brarozo.xbrl.validator.dao.Arcs)fl.getArrFootNoteArcs ().get (j)).getTo ()) && ((global::com.brarozo.xbrl.validator.dao.Arcs)fl.getArrFootNoteArcs ().get (i)).getOrder ().Equals (((global::com.brarozo.xbrl.validator.dao.Arcs)fl.getArrFootNoteArcs ().get (j)).getOrder ()))) {
						FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting checkorder, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
						return 1;
					}
				}
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 at the first arc whose Order is the empty string and 0 otherwise, recording no
		/// error; the result matches the overload that takes a TreeMap.
		/// </summary>
		public virtual int chkorder (global::com.brarozo.xbrl.validator.dao.FootNoteLink rl)
		{
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Entering checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			int c = 0;
			for (int i = 0; i < rl.getArrFootNoteArcs ().size (); i++) {
				if (((global::com.brarozo.xbrl.validator.dao.Arcs)rl.getArrFootNoteArcs ().get (i)).getOrder ().Equals ("")) {
					c++;
				}
				if (c > 0) {
					FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting checkorder, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
					return 1;
				}
			}
			FootNoteLinkValidator.FootNoteLinkValidatorLogger.log (Priority.INFO, "Exiting checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}
    }
}
