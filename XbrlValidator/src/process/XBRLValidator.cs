/*
 * Runs the context, unit and footnote-link checks of one loaded instance document and records
 * every failure as an error code in a per-file map. Each method gets its map from
 * ErrorModel.addFile, keyed by the HTML-escaped file name and backed by localErrorDetail. It then
 * walks one list from instanceDocument and hands each item to element validator objects, whose
 * integer results pick the code to add. The methods share instanceDocument, localDAO,
 * localErrorDetail and arrSchemaDocument, and they can be called in any order. Most error details
 * take the form "id!!lineNumber" so that a reader of the map can split out the item and its source
 * line.
 */
using System;
using System.Collections;
using System.Text;

using ikvm.runtime;

using ms = System;
using System.Runtime.CompilerServices;
using com.brarozo.xbrl.validator.process;

namespace com.brarozo.xbrl.validator.process {
    public partial class XBRLValidator : java.lang.Object, java.lang.Runnable {

        /// <summary>
        /// Checks every context in document order, and for contexts with a segment also checks each
        /// explicit member. Context-level codes are added before any segment-member work, so a
        /// context skipped at the getSegm test still gets all of its earlier codes.
        /// </summary>
        public virtual void validateContext() {
            XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO,
                                                  "Entering validateContext method of XBRLValidator ...");
            // ContextValidator is built with no arguments, while SegmentValidator receives
            // localDAO, which it can use for lookups beyond the single context it is given.
            com.brarozo.xbrl.validator.ElementValidators.ContextValidator contextValidator = new com.brarozo.xbrl.validator.ElementValidators.ContextValidator();
            com.brarozo.xbrl.validator.ElementValidators.SegmentValidator segmentValidator = new com.brarozo.xbrl.validator.ElementValidators.SegmentValidator(this.localDAO);
            java.util.List contexts = this.instanceDocument.getArrContext();
            // Every code added in this method goes into this map. Since the map is keyed by the
            // escaped file name, calling validateUnit and validateFootNoteLink for the same
            // document passes the same key to addFile.
            java.util.TreeMap fileErrors = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), 
                                                                                                this.localErrorDetail);
            try {
                // These two document-wide flags are tested once per call, before the loop, and
                // their codes carry a null detail because no single context is involved.
                if (this.instanceDocument.isValidSegment()) {
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_segment", fileErrors, null);
                }
                if (this.instanceDocument.isValidScenario()) {
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_scenario", fileErrors, null);
                }
                // Everything from here to the end of the loop sits inside the outer try, so an
                // exception from any context stops checking of all later contexts.
                for (int contextIndex = 0; contextIndex < contexts.size(); contextIndex++) {
                    com.brarozo.xbrl.validator.dao.Context context = (com.brarozo.xbrl.validator.dao.Context)contexts.get(contextIndex);
                    try {
                        // Flags a context id whose first character is a digit: "2010Q1" gives "2",
                        // which matches \d, so xbrl_2.1_4.7.1 is added, while "c1" gives "c" and
                        // passes. This check has its own try, so an empty id (which makes
                        // substring throw) or a missing period is ignored here and the remaining
                        // checks still run. Its detail uses the period's line number rather than
                        // the context's.
                        if (java.lang.String.instancehelper_matches(java.lang.String.instancehelper_substring(context.getId(), 0, 1), "\\d")) 
                            com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_2.1_4.7.1", fileErrors, 
                                                                                      new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                                append(context.getPeriod().getLinenumber()).toString());
                    } catch(ms::Exception) {}
                    // A chkId result of 1 maps to xbrl_context_1. Note that this result variable
                    // is overwritten by a second chkId call further down.
                    int result = contextValidator.chkId(context, this.localDAO.getInstanceDocument());
                    // A period whose flag is false gives xbrl_2.1_4.7.2, with the period's line
                    // number. This check has no inner try, so a null period here ends the whole
                    // context loop through the outer catch.
                    if (!context.getPeriod().isPeriodFlag()) {
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_2.1_4.7.2", 
                                                                                  fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                                                                                      append(context.getPeriod().getLinenumber()).toString());
                    }
                    // The detail for this code and for the following context codes uses the
                    // context's own line number.
                    if (result == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_1", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    // chkId is called again with the same arguments, and only a result of 2 is
                    // tested on this second value, giving xbrl_context_2.
                    result = contextValidator.chkId(context, this.localDAO.getInstanceDocument());
                    if (result == 2) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_2", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    // chkEntity and chkIdentifier each signal failure with 1, giving
                    // xbrl_context_3 and xbrl_context_4 respectively.
                    if (contextValidator.chkEntity(context) == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_3", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    if (contextValidator.chkIdentifier(context) == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_4", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    // One chkPeriodType result is tested against two values, so at most one of
                    // xbrl_context_5 (result 2) and xbrl_context_6 (result 1) is added for a
                    // context.
                    result = contextValidator.chkPeriodType(context);
                    if (result == 2) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_5", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    if (result == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_6", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    // The four segment-level checks (blank segment, typed member, scenario,
                    // content outside the segment) each signal failure with 1 and map to
                    // xbrl_context_7 through xbrl_context_10 in that order.
                    if (segmentValidator.chkSegmentBlank(context) == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_7", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    if (segmentValidator.chkTypedMember(context) == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_8", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    if (segmentValidator.chkScenario(context) == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_9", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    if (segmentValidator.chkOutsideSegment(context) == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_10", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).append("!!").
                            append(context.getLinenumber()).toString());
                    // Contexts with no segment object end here, so the explicit-member checks
                    // below run only when getSegm is present.
                    if (context.getSegm() == null) 
                        continue;
                    // segmentValid stays 1 unless an invalid-element flag is found. When it drops
                    // to 0, the per-member substitution-group test below is skipped, and
                    // xbrl_context_12 for this context comes only from this flag test.
                    int segmentValid = 1;
                    if (context.getEntity().getSegment().isInvalidElementFlag() || 
                        context.getSegm().isInvalidElementFlag()) {
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_12", 
                                                                                  fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).
                                                                                      append("!!").append(context.getLinenumber()).toString());
                        segmentValid = 0;
                    }
                    // The members come from getSegm, not from the entity's segment that was used
                    // in the flag test just above.
                    java.util.List explicitMembers = context.getSegm().getArrExplicitMember();
                    // Members are visited in list order. Each failing member adds its code with
                    // the context's id and line, so one context can add the same code once per
                    // failing member.
                    for (int memberIndex = 0; memberIndex < explicitMembers.size(); memberIndex++) {
                        com.brarozo.xbrl.validator.dao.ExplicitMember explicitMember = (com.brarozo.xbrl.validator.dao.ExplicitMember)explicitMembers.get(memberIndex);
                        // The namespace check has its own try, so an exception for one member
                        // prints its trace and the loop moves on to the substitution-group test
                        // and the next member.
                        try {
                            if (segmentValidator.chkSegamentNameSpaceInvalid(explicitMember) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_11", 
                                                                                          fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).
                                                                                              append("!!").append(context.getLinenumber()).toString());
                        } catch(ms::Exception ex) {
                            java.lang.Throwable.instancehelper_printStackTrace(ex);
                        }
                        // Because of the short-circuit &&, the substitution-group check runs only
                        // while segmentValid is nonzero. It passes the member's text content
                        // together with the loaded schema documents to chkSegmentSubstitutiongrp.
                        if (segmentValid != 0 && segmentValidator.chkSegmentSubstitutiongrp(explicitMember.getTextContent(), this.arrSchemaDocument) == 1) 
                            com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_context_12", 
                                                                                      fileErrors, 
                                                                                      new java.lang.StringBuilder(java.lang.String.valueOf(context.getId())).
                                                                                          append("!!").append(context.getLinenumber()).toString());
                    }
                }
            } catch(ms::Exception ex) {
                // Failures are only printed; the method still logs its exit and returns normally,
                // so callers cannot tell from the return whether every context was checked.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO,
                                                  "Exiting validateContext method of XBRLValidator.");
        }

        /// <summary>
        /// Checks each unit in order against four validators, adding at most one code per check.
        /// All unit codes carry "unitId!!lineNumber" as their detail.
        /// </summary>
        public virtual void validateUnit() {
            XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO,
                                                  "Entering validateUnit method of XBRLValidator...");
            // A fresh UnitValidator is created on each call, so no validator state carries over
            // between documents or calls.
            com.brarozo.xbrl.validator.ElementValidators.UnitValidator unitValidator = new com.brarozo.xbrl.validator.ElementValidators.UnitValidator();
            java.util.List units = this.instanceDocument.getArrUnit();
            java.util.TreeMap fileErrors = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), 
                                                                                                this.localErrorDetail);
            try {
                for (int unitIndex = 0; unitIndex < units.size(); unitIndex++) {
                    com.brarozo.xbrl.validator.dao.Unit unit = (com.brarozo.xbrl.validator.dao.Unit)units.get(unitIndex);
                    // The else-if makes the two chkID outcomes exclusive: 1 gives xbrl_unit_0, 2
                    // gives xbrl_unit_1, and any other value adds nothing.
                    int result = unitValidator.chkID(unit, this.localDAO.getInstanceDocument());
                    if (result == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_unit_0", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(unit.getId())).append("!!").
                            append(unit.getLinenumber()).toString());
                    else 
                        if (result == 2) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_unit_1", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(unit.getId())).append("!!").
                            append(unit.getLinenumber()).toString());
                    // chkMeasure looks at the unit alone, and a result of 1 adds xbrl_unit_2.
                    if (unitValidator.chkMeasure(unit) == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_unit_2", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(unit.getId())).append("!!").
                            append(unit.getLinenumber()).toString());
                    // chkDivide returns one code, mapped 1 to xbrl_unit_3, 2 to xbrl_unit_4 and 3
                    // to xbrl_unit_5. Any other value, for example 0, adds nothing.
                    result = unitValidator.chkDivide(unit);
                    if (result == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_unit_3", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(unit.getId())).append("!!").
                            append(unit.getLinenumber()).toString());
                    else 
                        if (result == 2) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_unit_4", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(unit.getId())).append("!!").
                            append(unit.getLinenumber()).toString());
                    else 
                        if (result == 3) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_unit_5", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(unit.getId())).append("!!").
                            append(unit.getLinenumber()).toString());
                    // A result of 1 from compareDenominatorNumerator adds
                    // xbrl_measure_denominator, a code name outside the xbrl_unit_ series.
                    result = unitValidator.compareDenominatorNumerator(unit);
                    if (result == 1) 
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_measure_denominator", fileErrors, 
                                                                                  new java.lang.StringBuilder(java.lang.String.valueOf(unit.getId())).append("!!").
                            append(unit.getLinenumber()).toString());
                }
            } catch(ms::Exception ex) {
                // As in validateContext, an exception ends checking of the remaining units, prints
                // its trace and lets the exit log run.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO,
                                                  "Exiting validateUnit method of XBRLValidator.");
        }

        /// <summary>
        /// Checks each footnote link's locators, footnotes and arcs, in that order within each
        /// link. Arc endpoints are resolved only against the locators and footnotes of the same
        /// link.
        /// </summary>
        public virtual void validateFootNoteLink() {
            XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO,
                                                  "Entering validateFootNoteLink method of XBRLValidator...");
            com.brarozo.xbrl.validator.ElementValidators.FootNoteLinkValidator footNoteLinkValidator = new com.brarozo.xbrl.validator.ElementValidators.FootNoteLinkValidator();
            com.brarozo.xbrl.validator.ElementValidators.FootNoteValidator footNoteValidator = new com.brarozo.xbrl.validator.ElementValidators.FootNoteValidator(this.localDAO);
            java.util.List footNoteLinks = this.instanceDocument.getArrFootNoteLink();
            // Locators are matched against this combined list: all top-level elements followed by
            // the items of each tuple, taken from getTupleItem. This list is built before the try,
            // so an exception while building it leaves the method uncaught.
            java.util.ArrayList elements = new java.util.ArrayList();
            elements.addAll(this.instanceDocument.getArrElement());
            for (int tupleIndex = 0; tupleIndex < this.instanceDocument.getTupleElement().size(); tupleIndex++) 
                elements.addAll(((com.brarozo.xbrl.validator.dao.Tuple)this.instanceDocument.getTupleElement().get(tupleIndex)).getTupleItem());
            java.util.TreeMap fileErrors = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.instanceDocument.getFileName()), 
                                                                                                this.localErrorDetail);
            try {
                // When no footnote-link list exists, nothing is checked, but the exit message is
                // still logged.
                if (footNoteLinks != null) {
                    for (int linkIndex = 0; linkIndex < footNoteLinks.size(); linkIndex++) {
                        com.brarozo.xbrl.validator.dao.FootNoteLink footNoteLink = (com.brarozo.xbrl.validator.dao.FootNoteLink)footNoteLinks.get(linkIndex);
                        java.util.ArrayList locators = footNoteLink.getArrLocator();
                        java.util.ArrayList arcs = footNoteLink.getArrFootNoteArcs();
                        java.util.ArrayList footNotes = footNoteLink.getArrFootNote();
                        // Each locator's detail is "href!!lineNumber". chkFootNoteLinkLocator
                        // receives the combined element list and signals with 1 when the locator
                        // fails its check against it, giving xbrl_footnote_1.
                        for (int locatorIndex = 0; locatorIndex < locators.size(); locatorIndex++) {
                            com.brarozo.xbrl.validator.dao.Locator locator = (com.brarozo.xbrl.validator.dao.Locator)locators.get(locatorIndex);
                            if (footNoteLinkValidator.chkFootNoteLinkLocator(locator, elements) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_footnote_1", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(locator.getHref())).append("!!")
                                .append(locator.getLinenumber()).toString());
                            if (footNoteLinkValidator.chkFootNoteLinkLocalNameLocator(locator) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_footnote_2", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(locator.getHref())).append("!!")
                                .append(locator.getLinenumber()).toString());
                            // A label starting with a digit, such as "1loc", adds
                            // xbrl_2.1_4.11.1.1. An empty label makes substring throw, and with no
                            // inner try here that ends checking of all remaining links.
                            if (java.lang.String.instancehelper_matches(java.lang.String.instancehelper_substring(locator.getLabel(), 0, 1), "\\d")) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_2.1_4.11.1.1", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(locator.getHref())).append("!!")
                                .append(locator.getLinenumber()).toString());
                        }
                        // chkFootNoteType gives xbrl_footnote_3 with the footnote's type as
                        // detail. chkFootNoteLang checks against the shared language detail from
                        // SharedDAO and gives xbrl_footnote_5 with the footnote's label as detail.
                        for (int footNoteIndex = 0; footNoteIndex < footNotes.size(); footNoteIndex++) {
                            com.brarozo.xbrl.validator.dao.FootNote footNote = (com.brarozo.xbrl.validator.dao.FootNote)footNotes.get(footNoteIndex);
                            if (footNoteValidator.chkFootNoteType(footNote) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_footnote_3", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(footNote.getType())).append("!!")
                                .append(footNote.getLinenumber()).toString());
                            if (footNoteValidator.chkFootNoteLang(footNote, com.brarozo.xbrl.validator.dao.SharedDAO.getLangDetail()) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_footnote_5", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(footNote.getLabel())).append("!!")
                                .append(footNote.getLinenumber()).toString());
                        }
                        // For each arc, chkFootNoteFrom looks up the from label among this link's
                        // locators, and chkFootNoteTo looks up the to label among this link's
                        // footnotes. chkFootNoteArcDuplicate compares the arc with this link's
                        // whole arc list. The arc's to label is the detail for every code except
                        // the from check.
                        for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++) {
                            com.brarozo.xbrl.validator.dao.Arcs arc = (com.brarozo.xbrl.validator.dao.Arcs)arcs.get(arcIndex);
                            if (footNoteLinkValidator.chkFootNoteLinkLocalNameArcs(arc) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("xbrl_footnote_8", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(arc.getTo())).append("!!")
                                .append(arc.getLinenumber()).toString());
                            if (footNoteValidator.chkFootNoteFrom(arc.getFrom(), locators) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("XBRL_2.1_4.11.1.3a", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(arc.getFrom())).append("!!")
                                .append(arc.getLinenumber()).toString());
                            if (footNoteValidator.chkFootNoteTo(arc.getTo(), footNotes) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("XBRL_2.1_4.11.1.3b", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(arc.getTo())).append("!!")
                                .append(arc.getLinenumber()).toString());
                            // The full arc list, including the current arc, is passed in, so
                            // chkFootNoteArcDuplicate receives both the list and the arc and must
                            // use them to tell the arc apart from other arcs in the list.
                            if (footNoteValidator.chkFootNoteArcDuplicate(arcs, arc) == 1) 
                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("XBRL_2.1_4.11.1.3c", fileErrors, 
                                                                                          new java.lang.StringBuilder(java.lang.String.valueOf(arc.getTo())).append("!!")
                                .append(arc.getLinenumber()).toString());
                        }
                    }
                }
            } catch(ms::Exception ex) {
                // An exception from any link ends checking of all later links in this call. It is
                // printed rather than rethrown.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            XBRLValidator.XbrlValidatorLogger.log(org.apache.log4j.Level.INFO,
                                                  "Exiting ValidateFootnoteLink method of XBRLValidator.");
        }
    }
}
