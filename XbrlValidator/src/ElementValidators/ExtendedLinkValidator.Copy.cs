/*
 * Runs structural and best-practice checks on XBRL extended links, their locators, arcs and label
 * resources, and on the linkbase documents that hold them. Schema documents, linkbase documents
 * and the instance document all come from the LocalDAO given to the constructor; every check reads
 * that shared state and none of the shown code changes it. Each check can be called on its own, in
 * any order. The integer checks return 0 when nothing is found and a nonzero code otherwise,
 * except chkBestPracticeCondition10, which always returns 0. Several checks also record an error
 * code in the caller's HashMap through ErrorModel.addErrorCode, with a message that ends in "!!"
 * and the link's line number.
 */
using System;

namespace com.brarozo.xbrl.validator.ElementValidators {

    public class ExtendedLinkValidator : java.lang.Object {

        private static org.apache.log4j.Logger ExtendedLinkValidatorLogger;
        /// <summary>
        /// Source of schema documents, linkbase documents and the instance document for every
        /// lookup below; it is set once in the constructor.
        /// </summary>
        private com.brarozo.xbrl.validator.dao.LocalDAO localDAO;

        /// <summary>
        /// These lists start empty and these strings start as empty text once the constructor has
        /// run.
        /// </summary>
        internal java.util.ArrayList ar_arcs;
        internal java.util.ArrayList ar_locs;
        internal java.util.ArrayList arrAddInfo;
        internal string localname;
        internal string id;
        internal string role;
        internal string type;

        static ExtendedLinkValidator() {
            // Resolves the Java class object for this .NET type through IKVM, so that log4j names
            // the shared logger after this class.
            ExtendedLinkValidatorLogger = org.apache.log4j.Logger.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(ExtendedLinkValidator).TypeHandle));
        }

        /// <summary>
        /// The DAO is stored as given, with no null check, so later checks that call localDAO need
        /// a non-null DAO.
        /// </summary>
        public ExtendedLinkValidator(com.brarozo.xbrl.validator.dao.LocalDAO localDAO) {
            ar_arcs = new java.util.ArrayList();
            ar_locs = new java.util.ArrayList();
            arrAddInfo = new java.util.ArrayList();
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering Constructor, with no parameters, of ExtendedLinkValidator.");
            this.localDAO = localDAO;
            localname = "";
            id = "";
            role = "";
            type = "";
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting Constructor, with no parameters, of ExtendedLinkValidator.");
        }

        /// <summary>
        /// Returns 0 when the link's role is the standard link role, or when some schema document
        /// declares a roleType with that exact roleURI and a non-empty id; otherwise returns 1.
        /// </summary>
        public virtual int chkId(com.brarozo.xbrl.validator.dao.ExtendedLink el) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
            if (!(java.lang.String.instancehelper_equals(el.getRole(), "http://www.xbrl.org/2003/role/link"))) {
                // Searches schema documents and their roleTypes in list order and stops at the
                // first match.
                var arrSchemaDocument = localDAO.getArrSchemaDocument();
                for (int j = 0; j < arrSchemaDocument.size(); j++) {
                    var arrRoleType = ((com.brarozo.xbrl.validator.dao.SchemaDocument) arrSchemaDocument.get(j)).getArrRoleType();
                    for (int k = 0; k < arrRoleType.size(); k++) {
                        // A roleType whose URI matches but whose id is empty text does not count,
                        // so the search goes on.
                        if (java.lang.String.instancehelper_equals(el.getRole(), ((com.brarozo.xbrl.validator.dao.RoleType)arrRoleType.get(k)).getRoleURI()) && !java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.RoleType)arrRoleType.get(k)).getId(), "")) {
                            return 0;
                        }
                    }
                }
                // Reached only for a non-standard role that no schema declares with an id.
                return 1;
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Result codes: 1 when the type is empty text, 2 when it is any other value than exactly
        /// "extended" (for example "Extended"), and 0 for "extended".
        /// </summary>
        public virtual int chkType(com.brarozo.xbrl.validator.dao.ExtendedLink el) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkType, with ExtendedLink parameter, of ExtendedLinkValidator.");
            if (java.lang.String.instancehelper_equals(el.getType(), "")) {
                ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkType, with ExtendedLink parameter, from first if of ExtendedLinkValidator.");
                return 1;
            }
            if (!java.lang.String.instancehelper_equals(el.getType(), "extended")) {
                ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkType, with ExtendedLink parameter, from second if of ExtendedLinkValidator.");
                return 2;
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkType, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 for any role other than the standard link role, including empty text, and 0
        /// only for that exact URI.
        /// </summary>
        public virtual int chkRole(com.brarozo.xbrl.validator.dao.ExtendedLink el) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkRole, with ExtendedLink parameter, of ExtendedLinkValidator.");
            if (!java.lang.String.instancehelper_equals(el.getRole(), "http://www.xbrl.org/2003/role/link")) {
                ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkRole, with ExtendedLink parameter, from first if of ExtendedLinkValidator.");
                return 1;
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkRole, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Outside definition links, reports a link whose arcs use more than one distinct arcrole.
        /// It records "frta_arcrole" in localErrorHash and returns 1 in that case, and returns 0
        /// otherwise.
        /// </summary>
        public virtual int chkFRTAArc(com.brarozo.xbrl.validator.dao.ExtendedLink el, string fileName, java.util.HashMap localErrorHash) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkfrtaarc, with ExtendedLink parameter, of ExtendedLinkValidator.");
            // The local name is trimmed before the substring test, so a prefixed name such as
            // "link:definitionLink" is skipped as well.
            if (!java.lang.String.instancehelper_trim(el.getLocalName()).Contains("definitionLink")) {
                var ar = new java.util.ArrayList();
                // The first arc's arcrole is the reference value; with no arcs the list stays
                // empty and the method returns 0.
                if (el.getArrArcs().size() != 0) {
                    var arc = ((com.brarozo.xbrl.validator.dao.Arcs) el.getArrArcs().get(0)).getArcRole();
                    ar.add(arc);
                }

                // Adds every later arcrole that differs from the first arc's arcrole, so the list
                // can still hold repeats of the same other value.
                for (int n = 1; n < el.getArrArcs().size(); n++) {
                    if (!java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(0)).getArcRole(), ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(n)).getArcRole())) {
                        ar.add(((com.brarozo.xbrl.validator.dao.Arcs) el.getArrArcs().get(n)).getArcRole());
                    }
                }

                // Pairwise de-duplication in place: each later copy of ar[i] is removed.
                for (int i = 0; i < ar.size() - 1; i++) {
                    int j = i + 1;
                    for (; j < ar.size(); j++) {
                        if (java.lang.String.instancehelper_equals((string) ar.get(i), ar.get(j))) {
                            ar.remove(j);
                            // After a removal the next element shifts into index j, so j is
                            // stepped back to compare that element too.
                            j += -1;
                        }
                    }
                }
                // Example: arcroles A, B, B, C give [A, B, B, C], which becomes [A, B, C] after
                // de-duplication, so the message is "3 - <role>,A;B;C!!<line>".
                if (ar.size() > 1) {
                    string a = "";
                    a = a + (string) ar.get(0);
                    for (int j = 1; j < ar.size(); j++) {
                        a = a + ";" + (string) ar.get(j);
                    }
                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("frta_arcrole", localErrorHash, ar.size() + " - " + el.getRole() + "," + a + "!!" + el.getLinenumber());
                    return 1;
                }
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaarc, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Scans every pair of arcs (j before k) and reports the first pair that shares a from
        /// value and either shares a to value or has the later arc's to equal to that common from.
        /// It records "frta_distinctArc" with the later arc's from and to, returns 1, and otherwise
        /// returns 0.
        /// </summary>
        public virtual int chkFRTADistinctArc(com.brarozo.xbrl.validator.dao.ExtendedLink el, string fileName, java.util.HashMap localErrorHash) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkfrtaarcdistict, with ExtendedLink parameter, of ExtendedLinkValidator.");
            int j = 0;
            var arrArcs = el.getArrArcs();
            for (; j < arrArcs.size() - 1; j++) {
                var a = (com.brarozo.xbrl.validator.dao.Arcs) el.getArrArcs().get(j);
                for (int k = j + 1; k < el.getArrArcs().size(); k++) {
                    var b = (com.brarozo.xbrl.validator.dao.Arcs) el.getArrArcs().get(k);
                    if (java.lang.String.instancehelper_equals(a.getFrom(), b.getFrom())) {
                        // The second test matches when the later arc both starts and ends at the
                        // earlier arc's from label.
                        if (java.lang.String.instancehelper_equals(a.getTo(), b.getTo()) || java.lang.String.instancehelper_equals(a.getFrom(), b.getTo())) {
                            com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("frta_distinctArc", localErrorHash, "From = " + ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getFrom() + " To = " + ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getTo() + " ExtendedLink role = " + el.getRole() + "!!" + el.getLinenumber());
                            return 1;
                        }
                    }
                }
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaarcdistict, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Looks for sibling arcs with equal order values and returns a coded string: "1" followed
        /// by the colliding to labels, "/", the shared from label, "~" and the repeated order, or
        /// "2" when no collision is found or the link is a reference link. Callers have to parse
        /// this string.
        /// </summary>
        public virtual string chkFRTAOrder(com.brarozo.xbrl.validator.dao.ExtendedLink el) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkfrtaorder, with ExtendedLink parameter, of ExtendedLinkValidator.");
            if (!el.getLocalName().Contains("referenceLink")) {
                // Each arc except the last becomes the anchor of a sibling group, and the first
                // group with a collision ends the method.
                for (int j = 0; j < el.getArrArcs().size() - 1; j++) {
                    string c = null;
                    int d = 0;
                    int f = 0;
                    var aTo = new java.util.ArrayList();
                    var order = new java.util.ArrayList();
                    // The group is the anchor plus every later arc with the same from value and
                    // the same arcrole; aTo and order stay index-aligned.
                    var arc = ((com.brarozo.xbrl.validator.dao.Arcs) el.getArrArcs().get(j)).getArcRole();
                    aTo.add(((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getTo());
                    order.add(((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getOrder());
                    for (int k = j + 1; k < el.getArrArcs().size(); k++) {
                        if (java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getFrom(), ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getFrom()) && java.lang.String.instancehelper_equals(arc, ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getArcRole())) {
                            aTo.add(((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getTo());
                            order.add(((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getOrder());
                        }
                    }
                    if (order.size() > 0) {
                        var e = 0;
                        // Example: siblings of X go to A, B, C with orders "1", "2", "2". At e=0
                        // c="A" with no match; at e=1 c="B", then g=2 matches, so c="B;C", d=2 and
                        // f=1. The result is "1B;C/X~2".
                        for (; e < order.size() - 1; e++) {
                            // Empty order values are skipped as the left side of a comparison, and
                            // c is rebuilt for each e that has a non-empty order.
                            if (!java.lang.String.instancehelper_equals((string) order.get(e), "")) {
                                c = (string) aTo.get(e);
                                for (int g = e + 1; g < order.size(); g++) {
                                    if (java.lang.String.instancehelper_equals((string) order.get(e), order.get(g))) {
                                        c = c + ";" + (string) aTo.get(g);
                                        d = g;
                                        f++;
                                    }
                                }
                            }
                        }
                        // f counts every equal pair found in the group, and d holds the index of
                        // the last match, which supplies the reported order value.
                        if (f > 0) {
                            return "1" + c + "/" + ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getFrom() + "~" + (string) order.get(d);
                        }
                    }
                }
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkFRTAOrder, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return "2";
        }
        /// <summary>
        /// Reports the first pair of arcs with the same from and to and the same preferred label.
        /// It records "frta_preferredlabel" using the earlier arc's endpoints, returns 1, and
        /// otherwise returns 0.
        /// </summary>
        public virtual int chkFRTAPrefferedLabel(com.brarozo.xbrl.validator.dao.ExtendedLink el, string fileName, java.util.HashMap localErrorHash) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkFRTAPrefferedLabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
            int j = 0;
            var arrArcs = el.getArrArcs();
            for (; j < arrArcs.size() - 1; j++) {
                // The key is from and to joined with no separator, and the two keys are compared
                // as plain strings.
                var a = ((com.brarozo.xbrl.validator.dao.Arcs) el.getArrArcs().get(j)).getFrom() + ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getTo();
                var arcsList = el.getArrArcs();
                for (int k = j + 1; k < arcsList.size(); k++) {
                    var b = ((com.brarozo.xbrl.validator.dao.Arcs) el.getArrArcs().get(k)).getFrom() + ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getTo();
                    if (java.lang.String.instancehelper_equals(a, b) && java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getPreferedLabel(), ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(k)).getPreferedLabel())) {
                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("frta_preferredlabel", localErrorHash, "From = " + ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getFrom() + " To = " + ((com.brarozo.xbrl.validator.dao.Arcs)el.getArrArcs().get(j)).getTo() + " ExtendedLink role = " + el.getRole() + "!!" + el.getLinenumber());
                        return 1;
                    }
                }
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaprefferedlabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 at the first extended link whose local name has a prefix before its first
        /// colon other than "link". Names without a colon pass. A null list of extended links also
        /// gives 0.
        /// </summary>
        public virtual int chkFRTAExtendedTypeLabel(com.brarozo.xbrl.validator.dao.LinkbaseDocument txd) {
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
            if (txd.getArrExtendedLink() != null) {
                var arrExtendedLink = txd.getArrExtendedLink();
                for (int i = 0; i < arrExtendedLink.size(); i++) {
                    var ln = ((com.brarozo.xbrl.validator.dao.ExtendedLink) arrExtendedLink.get(i)).getLocalName();
                    if (ln.Contains(":") && !java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(ln, 0, java.lang.String.instancehelper_indexOf(ln, ":")), "link")) {
                        // Writes to standard output without a newline, in addition to the logger.
                        java.lang.System.@out.print("NOT SAME");
                        return 1;
                    }
                }
            }
            ExtendedLinkValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the role is empty text or the literal text "NULL", and 0 otherwise.
        /// </summary>
        public virtual int chkEDGAARextendedlinkrole(string role) {
            if (java.lang.String.instancehelper_equals(role, "") || java.lang.String.instancehelper_equals(role, "NULL")) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 as soon as any extended link in the linkbase document has a local name that
        /// differs from the given link's name. It returns 0 when all names match or the document
        /// has no extended links.
        /// </summary>
        public virtual int chkEdgarExtendedTypeLabel(com.brarozo.xbrl.validator.dao.ExtendedLink extendedlink, com.brarozo.xbrl.validator.dao.LinkbaseDocument lobj) {
            var arrExtendedLink = lobj.getArrExtendedLink();
            for (int i = 0; i < arrExtendedLink.size(); i++) {
                if (!java.lang.String.instancehelper_equals(extendedlink.getLocalName(), ((com.brarozo.xbrl.validator.dao.ExtendedLink)arrExtendedLink.get(i)).getLocalName())) {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 when the role starts with a prefix taken from the targetNamespace of a
        /// selected schema document, and 1 otherwise, including when no schema is selected.
        /// </summary>
        public virtual int chkUSGAAPExtendedLinkbase(string role) {
            com.brarozo.xbrl.validator.dao.SchemaDocument obj = null;
            var arrSchemaDocument = localDAO.getArrSchemaDocument();
            for (int i = 0; i < arrSchemaDocument.size(); i++) {
                // The loop keeps overwriting obj, so the selected schema is the last one in the
                // list whose flag is false.
                if (!((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).isFlag()) {
                    obj = (com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i);
                }
            }
            if (obj != null) {
                // Attribute names and values are parallel lists, so the index of "targetNamespace"
                // in the names picks out its value.
                var atributes = obj.getRootObj().getArrAttributeName();
                int atrVal = atributes.indexOf("targetNamespace");
                var nameSpace = (string)obj.getRootObj().getArrAttributeValue().get(atrVal);
                // The prefix runs up to, but not including, the last character with code 47 in the
                // namespace.
                var newNameSpace = java.lang.String.instancehelper_substring(nameSpace, 0, java.lang.String.instancehelper_lastIndexOf(nameSpace, 47));
                if (java.lang.String.instancehelper_startsWith(role, newNameSpace)) {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns 1 as soon as any locator's label appears more than once among the link's
        /// locators and resources combined, and 0 otherwise.
        /// </summary>
        public virtual int chkUSGAAPDuplicatelabelinExtendedLink(com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink) {
            var resourcesList = extendedLink.getArrResources();
            var locatorList = extendedLink.getArrLocators();
            for (int i = 0; i < locatorList.size(); i++) {
                if (chkLabelDuplicate(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(i)).getLabel(), resourcesList, locatorList)) {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// A single counter runs over locators first and then over resources, so one use in each
        /// list already gives two matches and returns true. When called with a locator's own label,
        /// that locator counts once, so any second occurrence is enough.
        /// </summary>
        public virtual bool chkLabelDuplicate(string label, java.util.List resourcesList, java.util.List locatorList) {
            int matchCount = 0;
            int locatorCounter = 0;
            var locatorListLength = locatorList.size();
            for (; locatorCounter < locatorListLength; locatorCounter++) {
                if (java.lang.String.instancehelper_equals(label, ((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(locatorCounter)).getLabel())) {
                    matchCount += 1;
                }
                if (matchCount > 1) {
                    return true;
                }
            }
            // The counter is reset so it can index the resources list, but matchCount carries over
            // from the locator pass.
            locatorCounter = 0;
            locatorListLength = resourcesList.size();
            for (; locatorCounter < locatorListLength; locatorCounter++) {
                if (java.lang.String.instancehelper_equals(label, ((com.brarozo.xbrl.validator.dao.Resources)resourcesList.get(locatorCounter)).getLabel())) {
                    matchCount += 1;
                }
                if (matchCount > 1) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the to values of all arcs whose from equals the label, in arc order. It returns
        /// a new list, which is empty when nothing matches.
        /// </summary>
        private java.util.List getLabelList(string label, java.util.List arcsList) {
            var labelToList = new java.util.ArrayList();
            for (int i = 0; i < arcsList.size(); i++) {
                if (java.lang.String.instancehelper_equals(label, ((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(i)).getFrom())) {
                    labelToList.add(((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(i)).getTo());
                }
            }
            return labelToList;
        }

        /// <summary>
        /// Counts arcs in the list with the same from and to as the given arc and returns 1 once
        /// the count passes one. If the given arc is itself in the list, it counts as one match, so
        /// a single other copy is enough.
        /// </summary>
        public virtual int chkUSGAAPDuplicateArcinExtendedLink(com.brarozo.xbrl.validator.dao.Arcs arcs, java.util.List arcsList) {
            int matchCount = 0;
            var arcsListSize = arcsList.size();
            for (int i = 0; i < arcsListSize; i++) {
                if (java.lang.String.instancehelper_equals(arcs.getFrom(), ((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(i)).getFrom()) && java.lang.String.instancehelper_equals(arcs.getTo(), ((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(i)).getTo())) {
                    matchCount += 1;
                }
                if (matchCount > 1) {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 only when a qualifying arc is found and the schema element behind this arc's
        /// from locator is abstract; otherwise it returns 1.
        /// </summary>
        public virtual int chkBestPracticeCondition2(com.brarozo.xbrl.validator.dao.Arcs arcs, java.util.List locatorList, java.util.List arcsList) {
            // Finds the locator for the arc's to value through Locator equality on an object built
            // from that value; -1 means there is nothing to check.
            int loc_index = locatorList.indexOf(new com.brarozo.xbrl.validator.dao.Locator(arcs.getTo()));
            if (loc_index != -1) {
                var href = ((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(loc_index)).getHref();
                var labelTo = new java.util.HashSet();
                // Gathers the labels of all locators that point to the same href, ignoring case,
                // so arcs that reach the same concept through another locator label also count.
                for (int k = 0; k < locatorList.size(); k++) {
                    if (java.lang.String.instancehelper_equalsIgnoreCase(href, ((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getHref())) {
                        labelTo.add(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getLabel());
                    }
                }
                // A qualifying arc ends at one of those labels, has a preferred label ending in
                // "periodEndLabel", and starts (ignoring case) at this arc's from label.
                for (int ip = 0; ip < arcsList.size(); ip++) {
                    if (labelTo.contains(((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(ip)).getTo()) && java.lang.String.instancehelper_endsWith(((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(ip)).getPreferedLabel(), "periodEndLabel") && java.lang.String.instancehelper_equalsIgnoreCase(arcs.getFrom(), ((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(ip)).getFrom())) {
                        // loc_index and href are reused here for the from side of the arc.
                        loc_index = locatorList.indexOf(new com.brarozo.xbrl.validator.dao.Locator(arcs.getFrom()));
                        if (loc_index != -1) {
                            href = ((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(loc_index)).getHref();
                            var arrSchemaDocument = localDAO.getArrSchemaDocument();
                            for (int h = 0; h < arrSchemaDocument.size(); h++) {
                                // The element name is the href text after the first '#'; with no
                                // '#', indexOf gives -1 and the substring starts at 0, so the
                                // whole href is used.
                                loc_index = ((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(h)).getArrXsdElement().indexOf(new com.brarozo.xbrl.validator.dao.XsdElement(java.lang.String.instancehelper_substring(href, java.lang.String.instancehelper_indexOf(href, '#') + 1)));
                                if (loc_index != -1) {
                                    // The first schema document that contains the element decides
                                    // the result. If no schema contains it, the scan moves on to
                                    // the next qualifying arc.
                                    if (java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.XsdElement)((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(h)).getArrXsdElement().get(loc_index)).getAbstrct(), "true")) {
                                        return 0;
                                    } else {
                                        return 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns 1 when a non-abstract item element from the href is used in the instance, but
        /// none of its facts has a context with dimension content; returns 0 otherwise.
        /// </summary>
        public virtual int chkBestPracticeCondition5(string href) {
            // Takes the text after the first '#', or the whole href when there is no '#'.
            string tagName = java.lang.String.instancehelper_substring(href, java.lang.String.instancehelper_indexOf(href, '#') + 1);
            int foundFlag = 0;
            var arrSchemaDocument = localDAO.getArrSchemaDocument();
            for (int k = 0; k < arrSchemaDocument.size(); k++) {
                var loc_index = ((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().indexOf(new com.brarozo.xbrl.validator.dao.XsdElement(tagName));
                if (loc_index != -1) {
                    var xsde = (com.brarozo.xbrl.validator.dao.XsdElement)((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(k)).getArrXsdElement().get(loc_index);
                    // An abstract value of empty text counts as not abstract, the same as "false".
                    if (java.lang.String.instancehelper_equals(xsde.getAbstrct(), "") || java.lang.String.instancehelper_equals(xsde.getAbstrct(), "false")) {
                        if (java.lang.String.instancehelper_equals(xsde.getSubstitutionGroup(), "xbrli:item")) {
                            var arrElment = localDAO.getInstanceDocument().getArrElement();
                            for (int i = 0; i < arrElment.size(); i++) {
                                // All underscores in the tag name are replaced by colons before
                                // the comparison, so "abc_Revenue" matches an instance element
                                // named "abc:Revenue".
                                if (java.lang.String.instancehelper_equals(java.lang.String.instancehelper_replace(tagName, '_', ':'), ((com.brarozo.xbrl.validator.dao.InsElement)arrElment.get(i)).getLocalName())) {
                                    foundFlag = 1;
                                    var contextId = ((com.brarozo.xbrl.validator.dao.InsElement)arrElment.get(i)).getContextRef();
                                    var arrContext = localDAO.getInstanceDocument().getArrContext();
                                    for (int j = 0; j < arrContext.size(); j++) {
                                        if (java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Context)arrContext.get(j)).getId(), contextId)) {
                                            var context = (com.brarozo.xbrl.validator.dao.Context)arrContext.get(j);
                                            // A fact passes as soon as its context has dimension
                                            // content taken from the entity alone or from segment
                                            // and entity together, and then the whole method
                                            // returns 0.
                                            if (context.getDimensiontextContent(context.getEntity()).size() > 0 || context.getDimensiontextContent(context.getSegm(), context.getEntity()).size() > 0) {
                                                return 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Checked after each schema that contains the element. A fact was found but
                    // none of its contexts had dimension content, so the check fails.
                    if (foundFlag != 0) {
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when the facts of monetary concepts in this link carry more than one distinct
        /// decimals value, or the facts of shares concepts do; otherwise returns 0, including when
        /// there is no instance document.
        /// </summary>
        public virtual int chkBestpracticeCondition6(com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink) {
            var monetoryItemList = new java.util.HashSet();
            var sharesItemList = new java.util.HashSet();
            var locatorList = extendedLink.getArrLocators();
            // Each locator's href fragment (or the whole href without a '#') is looked up in every
            // schema document, and its type decides the set.
            for (int i = 0; i < locatorList.size(); i++) {
                var tag = java.lang.String.instancehelper_substring(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(i)).getHref(), java.lang.String.instancehelper_indexOf(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(i)).getHref(), '#') + 1);
                var arrSchemaDocument = localDAO.getArrSchemaDocument();
                for (int j = 0; j < arrSchemaDocument.size(); j++) {
                    var indexnum = ((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(j)).getArrXsdElement().indexOf(new com.brarozo.xbrl.validator.dao.XsdElement(tag));
                    if (indexnum != -1) {
                        var xsde = (com.brarozo.xbrl.validator.dao.XsdElement)((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(j)).getArrXsdElement().get(indexnum);
                        // Type names are compared ignoring case, both with and without the
                        // "xbrli:" prefix. Sets hold element ids, so a concept reached by several
                        // locators counts once.
                        if (java.lang.String.instancehelper_equalsIgnoreCase(xsde.getType(), "xbrli:monetaryItemType") || java.lang.String.instancehelper_equalsIgnoreCase(xsde.getType(), "monetaryItemType")) {
                            monetoryItemList.add(xsde.getId());
                        } else if (java.lang.String.instancehelper_equalsIgnoreCase(xsde.getType(), "xbrli:sharesItemType") || java.lang.String.instancehelper_equalsIgnoreCase(xsde.getType(), "sharesItemType")) {
                            sharesItemList.add(xsde.getId());
                        }
                    }
                }
            }
            var hundredthsIt = monetoryItemList.iterator();
            var differentElementValues = new java.util.HashSet();
            var instanceDocument = localDAO.getInstanceDocument();
            if (instanceDocument != null) {
                while (hundredthsIt.hasNext()) {
                    // indexOf finds only the first instance element equal to one built from the
                    // id, so one decimals value is taken per concept.
                    var rtIndex = instanceDocument.getArrElement().indexOf(new com.brarozo.xbrl.validator.dao.InsElement((string)hundredthsIt.next()));
                    if (rtIndex != -1) {
                        differentElementValues.add(((com.brarozo.xbrl.validator.dao.InsElement)instanceDocument.getArrElement().get(rtIndex)).getDecimals());
                    }
                }
                // Example: two monetary concepts whose facts have decimals "-3" and "-6" give a
                // set of size 2, so the method returns 1 before the shares are checked.
                if (differentElementValues.size() > 1) {
                    return 1;
                }
                var sharesIt = sharesItemList.iterator();
                differentElementValues = new java.util.HashSet();
                while (sharesIt.hasNext()) {
                    var index1 = instanceDocument.getArrElement().indexOf(new com.brarozo.xbrl.validator.dao.InsElement((string)sharesIt.next()));
                    if (index1 != -1) {
                        differentElementValues.add(((com.brarozo.xbrl.validator.dao.InsElement)instanceDocument.getArrElement().get(index1)).getDecimals());
                    }
                }
                if (differentElementValues.size() > 1) {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks that label texts carry the expected scale wording for percent, shares and
        /// per-share concepts in this link. Every finding is recorded as "bestPractice_10" in
        /// localErrorHash with "href!!linenumber", and the method always returns 0, so callers read
        /// the results from the map.
        /// </summary>
        public virtual int chkBestPracticeCondition10(java.util.List locatorList, java.util.List arcsList, java.util.HashMap localErrorHash, int linenumber) {
            int hr_index = -1;
            var arrListHundredth = new java.util.ArrayList();
            var arrListPercentage = new java.util.ArrayList();
            var arrListUnitType = new java.util.ArrayList();
            string preferedLabel = null;
            // The first pass sorts locator hrefs into three lists by schema type, but only for
            // locators whose matching arc has a non-empty preferred label.
            for (var k = 0; k < locatorList.size(); k++) {
                var value = java.lang.String.instancehelper_substring(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getHref(), java.lang.String.instancehelper_indexOf(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getHref(), '#') + 1);
                // Finds the arc through Arcs equality on an object built from the locator's label.
                var indextolabel = arcsList.indexOf(new com.brarozo.xbrl.validator.dao.Arcs(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getLabel()));
                if (indextolabel != -1 && !java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(indextolabel)).getPreferedLabel(), "")) {
                    // preferedLabel is overwritten on each qualifying locator, so all three checks
                    // below compare resource roles against the last non-empty preferred label
                    // seen.
                    preferedLabel = ((com.brarozo.xbrl.validator.dao.Arcs)arcsList.get(indextolabel)).getPreferedLabel();
                    var arrSchemaDocument = localDAO.getArrSchemaDocument();
                    for (int i = 0; i < arrSchemaDocument.size(); i++) {
                        var inddexInSchema = ((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().indexOf(new com.brarozo.xbrl.validator.dao.XsdElement(value));
                        if (inddexInSchema != -1) {
                            var typel = ((com.brarozo.xbrl.validator.dao.XsdElement)((com.brarozo.xbrl.validator.dao.SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement().get(inddexInSchema)).getType();
                            // Shares types go to arrListHundredth, percent types to
                            // arrListPercentage and per-share types to arrListUnitType. Each list
                            // stores the locator's full href, once per schema document that
                            // contains the element.
                            if (java.lang.String.instancehelper_equals(typel, "xbrli:sharesItemType") || java.lang.String.instancehelper_equals(typel, "sharesItemType")) {
                                arrListHundredth.add(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getHref());
                            } else if (java.lang.String.instancehelper_equals(typel, "us-types:percentItemType") || java.lang.String.instancehelper_equals(typel, "percentItemType")) {
                                arrListPercentage.add(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getHref());
                            } else if (java.lang.String.instancehelper_equals(typel, "us-types:perShareItemType") || java.lang.String.instancehelper_equals(typel, "perShareItemType")) {
                                arrListUnitType.add(((com.brarozo.xbrl.validator.dao.Locator)locatorList.get(k)).getHref());
                            }
                        }
                    }
                }
            }
            // Each percent href is looked up in every label link of every linkbase document held
            // by the DAO, not only in the given link.
            for (var p = 0; p < arrListPercentage.size(); p++) {
                var linklist = localDAO.getArrLinkbaseDocument();
                for (int i = 0; i < linklist.size(); i++) {
                    var extlinklist = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)linklist.get(i)).getArrExtendedLink();
                    for (int j = 0; j < extlinklist.size(); j++) {
                        if (((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(j)).getLocalName().Contains("labelLink")) {
                            hr_index = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(j)).getArrLocators().indexOf(new com.brarozo.xbrl.validator.dao.Locator((string)arrListPercentage.get(p)));
                            if (hr_index != -1) {
                                var label = ((com.brarozo.xbrl.validator.dao.Locator)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(j)).getArrLocators().get(hr_index)).getLabel();

                                // Follows the arcs from the locator's label to the resources it
                                // points to.
                                var labelToLs = getLabelList(label, ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(j)).getArrArcs());
                                if (labelToLs != null) {
                                    for (int k = 0; k < labelToLs.size(); k++) {
                                        var indtemp = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(j)).getArrResources().indexOf(new com.brarozo.xbrl.validator.dao.Resources((string)labelToLs.get(k)));
                                        // Only resources whose role equals preferedLabel are
                                        // checked; the rest are ignored.
                                        if (indtemp != -1 && java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Resources)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(j)).getArrResources().get(indtemp)).getRole(), preferedLabel)) {
                                            var res = ((com.brarozo.xbrl.validator.dao.Resources)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(j)).getArrResources().get(indtemp)).getTextcontent();
                                            // The check is a case-sensitive substring test on the
                                            // label text.
                                            if (!res.Contains("in hundredths")) {
                                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_10", localErrorHash, (string) arrListPercentage.get(p) + "!!" + linenumber);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The shares check runs only when the shares list is shorter than both other lists.
            // Example: with counts of shares 1, percent 3 and per-share 2, this block runs (1<3
            // and 1<2).
            if (arrListHundredth.size() < arrListPercentage.size() && arrListHundredth.size() < arrListUnitType.size()) {
                for (int i = 0; i < arrListHundredth.size(); i++) {
                    var linklist = localDAO.getArrLinkbaseDocument();
                    for (int j = 0; j < linklist.size(); j++) {
                        var extlinklist = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)linklist.get(j)).getArrExtendedLink();
                        for (int k = 0; k < extlinklist.size(); k++) {
                            if (((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getLocalName().Contains("labelLink")) {
                                hr_index = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrLocators().indexOf(new com.brarozo.xbrl.validator.dao.Locator((string)arrListHundredth.get(i)));
                                if (hr_index != -1) {
                                    var label = ((com.brarozo.xbrl.validator.dao.Locator)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrLocators().get(hr_index)).getLabel();

                                    var labelToLs = getLabelList(label, ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrArcs());
                                    if (labelToLs != null) {
                                        for (int j1 = 0; j1 < labelToLs.size(); j1++) {
                                            var indtemp = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrResources().indexOf(new com.brarozo.xbrl.validator.dao.Resources((string)labelToLs.get(j1)));
                                            if (indtemp != -1 && java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Resources)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrResources().get(indtemp)).getRole(), preferedLabel)) {
                                                var res = ((com.brarozo.xbrl.validator.dao.Resources)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrResources().get(indtemp)).getTextcontent();
                                                if (!res.Contains("in shares")) {
                                                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_10", localErrorHash, (string) arrListHundredth.get(i) + "!!" + linenumber);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The per-share check runs only when that list is shorter than the percent list and
            // the shares list is longer than it. With the counts above (2<3, but 1>2 is false) it
            // is skipped.
            if (arrListUnitType.size() < arrListPercentage.size() && arrListHundredth.size() > arrListUnitType.size()) {
                for (int i = 0; i < arrListUnitType.size(); i++) {
                    var linklist = localDAO.getArrLinkbaseDocument();
                    for (int j = 0; j < linklist.size(); j++) {
                        var extlinklist = ((com.brarozo.xbrl.validator.dao.LinkbaseDocument)linklist.get(j)).getArrExtendedLink();
                        for (int k = 0; k < extlinklist.size(); k++) {
                            if (((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getLocalName().Contains("labelLink")) {
                                hr_index = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrLocators().indexOf(new com.brarozo.xbrl.validator.dao.Locator((string)arrListUnitType.get(i)));
                                if (hr_index != -1) {
                                    var label = ((com.brarozo.xbrl.validator.dao.Locator)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrLocators().get(hr_index)).getLabel();

                                    var labelToLs = getLabelList(label, ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrArcs());
                                    if (labelToLs != null) {
                                        for (int j1 = 0; j1 < labelToLs.size(); j1++) {
                                            var indtemp = ((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrResources().indexOf(new com.brarozo.xbrl.validator.dao.Resources((string)labelToLs.get(j1)));
                                            if (indtemp != -1 && java.lang.String.instancehelper_equals(((com.brarozo.xbrl.validator.dao.Resources)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrResources().get(indtemp)).getRole(), preferedLabel)) {
                                                var res = ((com.brarozo.xbrl.validator.dao.Resources)((com.brarozo.xbrl.validator.dao.ExtendedLink)extlinklist.get(k)).getArrResources().get(indtemp)).getTextcontent();
                                                if (!res.Contains("in dollars per share")) {
                                                    com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("bestPractice_10", localErrorHash, (string) arrListUnitType.get(i) + "!!" + linenumber);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Findings are reported only through localErrorHash, never through this return value.
            return 0;
        }
    }
}
