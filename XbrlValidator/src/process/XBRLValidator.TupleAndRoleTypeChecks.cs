/*
 * Runs four XBRL checks: tuple content models in the instance document, arcroleType and roleType
 * definitions in schema documents, and arcroleRef entries in linkbase documents. Each method gets
 * a per-file error map from ErrorModel.addFile, keyed by the HTML-escaped file name and tied to
 * the shared localErrorDetail. It then asks a dedicated validator for integer results and records
 * an error code for each result that marks a problem. The detail attached to each code joins an
 * identifier and the source line number with "!!". Java exceptions from the checks are caught
 * after IKVM mapping, and any other exception is rethrown.
 */
using com.brarozo.xbrl.validator.ElementValidators;
using org.apache.commons.lang;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.util;

namespace com.brarozo.xbrl.validator.process {
    public partial class XBRLValidator {

        /// <summary>
        /// Checks the content model of every tuple in the instance document. A result of 1 or 2
        /// maps to two distinct error codes, and any other value adds nothing.
        /// </summary>
        public virtual void validateTuple() {
            XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering validateTuple method of XBRLValidator...");
            // The static call comes before the validator is built, the same order the other three
            // methods use.
            TupleValidator.vi();
            TupleValidator validator = new TupleValidator();
            // All tuple errors are filed under the instance document's escaped file name. The map
            // returned here is the one the codes below are written into.
            TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
            List tuples = instanceDocument.getTupleElement();
            int result = -1;
            for (int index = 0; index < tuples.size(); index++) {
                com.brarozo.xbrl.validator.dao.Tuple tuple = (com.brarozo.xbrl.validator.dao.Tuple)tuples.get(index);
                // A Java exception from one tuple is swallowed so the loop moves on to the next
                // tuple. Anything that IKVM does not map to java.lang.Exception is rethrown.
                try {
                    result = validator.chkContentModel(tuple, localDAO);
                } catch (System.Exception ex) {
                    if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception)) {
                        throw;
                    }
                }
                if (result == 1) {
                    ErrorModel.addErrorCode("xbrl_2.1_4.6a", fileErrors, new java.lang.StringBuilder(java.lang.String.valueOf(tuple.getLocalName())).append("!!").append(tuple.getLinenumber()).toString());
                } else if (result == 2) {
                    ErrorModel.addErrorCode("xbrl_2.1_4.6b", fileErrors, new java.lang.StringBuilder(java.lang.String.valueOf(tuple.getLocalName())).append("!!").append(tuple.getLinenumber()).toString());
                }
            }
        }

        /// <summary>
        /// Runs four independent checks on every arcroleType of each schema that is checked, so one
        /// arcroleType can collect up to four codes.
        /// </summary>
        public virtual void validateArcRoleType() {
            XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering validateArcRoleType method of XBRLValidator...");
            ArcRoleTypeValidator.ru();
            ArcRoleTypeValidator validator = new ArcRoleTypeValidator();
            // This try wraps the whole document loop, so an exception ends the checks for all
            // remaining arcroleTypes and schemas, not just the current one.
            try {
                for (int docIndex = 0; docIndex < arrSchemaDocument.size(); docIndex++) {
                    SchemaDocument schema = (SchemaDocument)arrSchemaDocument.get(docIndex);
                    // A flagged schema is checked only when localDAO reports IMPORT mode;
                    // otherwise it gets no error map at all.
                    if (schema.isFlag() && !localDAO.isIMPORT()) {
                        continue;
                    }
                    List arcRoleTypes = schema.getArrArcRoleType();
                    TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(schema.getFileName()), localErrorDetail);
                    for (int index = 0; index < arcRoleTypes.size(); index++) {
                        ArcRoleType arcRoleType = (ArcRoleType)arcRoleTypes.get(index);
                        string detail = new java.lang.StringBuilder(java.lang.String.valueOf(arcRoleType.getId())).append("!!").append(arcRoleType.getLinenumber()).toString();
                        // The duplicate check is given the full schema list rather than only the
                        // current schema.
                        if (validator.chkUSGAAParcRoleType(arcRoleType, arrSchemaDocument) == 1) {
                            ErrorModel.addErrorCode("xbrl_arcroletype_duplicate", fileErrors, detail);
                        }
                        if (validator.chkArcRoleURI(arcRoleType) == 1) {
                            ErrorModel.addErrorCode("xbrl_arcroletype_2", fileErrors, detail);
                        }
                        if (validator.chkUsedOn(arcRoleType, schema) == 1) {
                            ErrorModel.addErrorCode("xbrl_arcroletype_3", fileErrors, detail);
                        }
                        if (validator.chkDefinition(arcRoleType) == 1) {
                            ErrorModel.addErrorCode("xbrl_arcroletype_4", fileErrors, detail);
                        }
                    }
                }
            } catch (System.Exception ex) {
                // A mapped Java exception has its stack trace printed and is swallowed, so the
                // exit log below still runs.
                java.lang.Exception mapped = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (mapped == null) {
                    throw;
                }
                java.lang.Throwable.instancehelper_printStackTrace(mapped);
            }
            XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting validateArcRoleType method of XBRLValidator.");
        }

        /// <summary>
        /// Checks each arcroleRef of each linkbase that is checked. Here the validator gets
        /// localDAO at construction, and each check also receives the linkbase file name.
        /// </summary>
        public virtual void validatearcRoleRef() {
            XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering validatearcRoleRef method of XBRLValidator...");
            ArcroleRefValidator.sg();
            ArcroleRefValidator validator = new ArcroleRefValidator(localDAO);
            try {
                for (int docIndex = 0; docIndex < arrLinkbaseDocument.size(); docIndex++) {
                    LinkbaseDocument linkbase = (LinkbaseDocument)arrLinkbaseDocument.get(docIndex);
                    // A flagged linkbase is skipped unless localDAO reports IMPORT mode.
                    if (linkbase.isFlag() && !localDAO.isIMPORT()) {
                        continue;
                    }
                    TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(linkbase.getFileName()), localErrorDetail);
                    ArrayList arcRoleRefs = linkbase.getArrArcRoleRef();
                    for (int index = 0; index < arcRoleRefs.size(); index++) {
                        ArcRoleRef arcRoleRef = (ArcRoleRef)arcRoleRefs.get(index);
                        if (validator.chkXBRLArcrole(arcRoleRef, linkbase.getFileName()) == 1) {
                            // The detail starts with the arcrole URI, since an arcroleRef is
                            // identified by the URI it refers to rather than by an id.
                            ErrorModel.addErrorCode("xbrl_arcroleref_1", fileErrors, new java.lang.StringBuilder(java.lang.String.valueOf(arcRoleRef.getArcroleURI())).append("!!").append(arcRoleRef.getLinenumber()).toString());
                        }
                    }
                }
            } catch (System.Exception ex) {
                // A Java exception is swallowed without any output, and the linkbases after the
                // failing one are not checked.
                if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception)) {
                    throw;
                }
            }
            XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exit validatearcRoleRef method of XBRLValidator...");
        }

        /// <summary>
        /// Checks every roleType of each schema that is checked: duplicates, the role URI, and
        /// usedOn, where two failure kinds of usedOn get separate codes.
        /// </summary>
        public virtual void validateRoleType() {
            XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering validateRoleType method of XBRLValidator ...");
            RoleTypeValidator.ve();
            RoleTypeValidator validator = new RoleTypeValidator(localDAO);
            try {
                for (int docIndex = 0; docIndex < arrSchemaDocument.size(); docIndex++) {
                    SchemaDocument schema = (SchemaDocument)arrSchemaDocument.get(docIndex);
                    // The same IMPORT rule applies: a flagged schema is only validated in IMPORT
                    // mode.
                    if (schema.isFlag() && !localDAO.isIMPORT()) {
                        continue;
                    }
                    List roleTypes = schema.getArrRoleType();
                    TreeMap fileErrors = ErrorModel.addFile(StringEscapeUtils.escapeHtml(schema.getFileName()), localErrorDetail);
                    for (int index = 0; index < roleTypes.size(); index++) {
                        RoleType roleType = (RoleType)roleTypes.get(index);
                        string detail = new java.lang.StringBuilder(java.lang.String.valueOf(roleType.getId())).append("!!").append(roleType.getLinenumber()).toString();
                        // Unlike the arcroleType duplicate check, this one receives only the
                        // current schema.
                        if (validator.chkXBRLRoleType(roleType, schema) == 1) {
                            ErrorModel.addErrorCode("xbrl_roletype_duplicate", fileErrors, detail);
                        }
                        if (validator.chkRoleURI(roleType) == 1) {
                            ErrorModel.addErrorCode("xbrl_roletype_1", fileErrors, detail);
                        }
                        // chkUsedOn is called once and its result kept, because 1 and 2 lead to
                        // different codes; checking each value with its own call would run the
                        // check twice.
                        int usedOnResult = validator.chkUsedOn(roleType, schema);
                        if (usedOnResult == 1) {
                            ErrorModel.addErrorCode("xbrl_roletype_5.1.3.4", fileErrors, detail);
                        } else if (usedOnResult == 2) {
                            ErrorModel.addErrorCode("xbrl_roletype_2", fileErrors, detail);
                        }
                    }
                }
            } catch (System.Exception ex) {
                // A mapped Java exception is printed and swallowed, and the exit log still runs.
                // Non-Java exceptions propagate to the caller.
                java.lang.Exception mapped = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (mapped == null) {
                    throw;
                }
                java.lang.Throwable.instancehelper_printStackTrace(mapped);
            }
            XbrlValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting validateRoleType method of XBRLValidator.");
        }
    }
}
