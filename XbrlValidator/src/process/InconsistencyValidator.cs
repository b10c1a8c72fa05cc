/*
 * Runs a fixed set of consistency checks over the schema and linkbase documents held by a
 * LocalDAO, and records each finding as an inconsistency error code. The constructor takes the two
 * document lists and an INCONSISTENCY error map from the DAO. run or startValidation then walks
 * all schema documents first and all linkbase documents after them. Each file gets its own error
 * bucket from ErrorModel. Each check then either adds a code with a detail string, usually ending
 * in "!!" and a line number, or passes the bucket to a helper validator that records its own
 * codes. All helper validators share the same DAO.
 */
namespace com.brarozo.xbrl.validator.process {
    using com.brarozo.xbrl.validator.ElementValidators;
    using com.brarozo.xbrl.validator.dao;
    using com.brarozo.xbrl.validator.datamodel;
    using org.apache.commons.lang;
    using System = global::System;
    using java.util;
    using java.lang;
    using IKVM.Attributes;
    
    
    /// <summary>
    /// Implements Runnable so a validation pass can run on its own thread; run does nothing but
    /// call startValidation.
    /// </summary>
    [Implements(new string[] {
            "java.lang.Runnable"})]
    public class InconsistencyValidator : Object, Runnable {
        
        // Class-wide log4j logger, set once in the static constructor and used for the entry and
        // exit messages of the constructor and startValidation.
        private static org.apache.log4j.Logger xb;
        
        // Source of the document lists and error detail. It is also passed to every helper
        // validator, read for the import switch, and read again through getArrSchemaDocument in
        // the generic-link label check.
        private LocalDAO localDAO;
        
        // Schema documents read from the DAO in the constructor; each item is cast to
        // SchemaDocument and supplies role types, element declarations and a file name.
        [Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;")]
        private List arrSchemaDocument;
        
        // Linkbase documents read from the DAO in the constructor. The list is walked file by
        // file, and it is also passed whole to many cross-document checks, such as role URI use
        // and presentation lookups.
        [Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/LinkbaseDocument;>;")]
        private List arrLinkBaseDocument;
        
        // Error map for the INCONSISTENCY type, returned by ErrorModel.addErrorType from the DAO's
        // error detail. Every per-file bucket comes from it through ErrorModel.addFile, and
        // chkLabelFornonnumTextBlock and chkInconsistencyWeight receive it whole.
        [Signature("Ljava/util/HashMap<Ljava/lang/Object;Ljava/lang/Object;>;")]
        private HashMap localErrorDetail;
        
        // Checks the role types and element declarations of each schema document. A helper result
        // of 1 means the check failed, except for USGAAPchkSubstitutionalGrpDimensionItem and
        // USGAAPchkEndsWithTable, where 2 means failure. Detail strings are usually the element
        // id, then "!!", then the element's line number. Nothing here catches exceptions, so an
        // exception thrown here also stops startValidation before it reaches validateLinkBase.
        [LineNumberTable(new byte[] {
                162, 192, 101, 38, 134, 113, 113, 145, 224, 83, 96, 96, 96, 96, 96, 104, 
                127, 13, 165, 124, 38, 37, 226, 70, 185, 156, 136, 150, 104, 95, 44, 133, 
                128, 159, 2, 104, 95, 44, 133, 128, 150, 104, 191, 88, 127, 21, 255, 54, 
                41, 244, 92, 96, 232, 69, 127, 16, 159, 160, 82, 127, 24, 191, 160, 82, 
                127, 16, 159, 91, 127, 16, 191, 91, 159, 21, 255, 91, 72, 128, 127, 41, 
                136, 153, 31, 61, 197, 96, 191, 24, 127, 41, 136, 153, 31, 61, 197, 128, 
                127, 18, 104, 153, 31, 61, 197, 128, 127, 23, 136, 127, 50, 153, 31, 61, 
                229, 73, 159, 24, 255, 25, 72, 160, 159, 19, 153, 31, 61, 234, 70, 159, 
                43, 159, 21, 153, 31, 61, 229, 70, 159, 24, 159, 24, 153, 31, 61, 229, 
                93, 159, 24, 159, 24, 153, 31, 61, 229, 70, 159, 24, 159, 24, 153, 31, 
                61, 229, 71, 159, 74, 159, 24, 153, 31, 61, 229, 71, 159, 24, 159, 27, 
                153, 31, 61, 229, 71, 159, 42, 191, 18, 159, 42, 191, 18, 159, 42, 159, 
                79, 153, 31, 61, 229, 69, 128, 159, 79, 127, 20, 136, 153, 31, 61, 229, 
                70, 159, 24, 159, 24, 153, 31, 61, 229, 69, 127, 24, 127, 11, 127, 39, 
                153, 31, 61, 229, 69, 127, 160, 180, 153, 31, 61, 229, 69, 127, 24, 127, 
                42, 153, 31, 61, 229, 80, 127, 97, 127, 42, 153, 31, 61, 229, 70, 127, 
                42, 127, 42, 153, 31, 61, 229, 76, 127, 79, 153, 31, 116, 229, 69, 127, 
                160, 70, 153, 31, 116, 229, 69, 127, 79, 153, 31, 116, 229, 69, 127, 79, 
                153, 31, 116, 229, 71, 127, 79, 153, 31, 160, 107, 229, 70, 127, 24, 127, 
                24, 127, 24, 127, 24, 159, 24, 127, 24, 153, 31, 116, 229, 70, 127, 79, 
                159, 4, 31, 111, 229, 158, 191, 255, 10, 20, 248, 161, 121})]
        private void validateXsdElement() {
            // The four helpers share the DAO and are built once, then reused for every document
            // and element in this pass.
            XsdElementValidator xsdElementValidator = new XsdElementValidator(this.localDAO);
            RoleTypeValidator roleTypeValidator = new RoleTypeValidator(this.localDAO);
            RoleRefValidator roleRefValidator = new RoleRefValidator(this.localDAO);
            InsElementValidator insElementValidator = new InsElementValidator(this.localDAO);
            // Documents are visited in list order, and each one gets its error bucket before any
            // of its checks run.
            for (int i = 0; i < this.arrSchemaDocument.size(); i++) {
                // A document whose flag is set is skipped unless the DAO's import switch is on;
                // documents without the flag are always checked.
                if (((SchemaDocument)this.arrSchemaDocument.@get(i)).isFlag() 
                            && !this.localDAO.isIMPORT()) {
                    continue;
                }
                // The bucket is keyed by the HTML-escaped file name, so a name like a&b.xsd is
                // stored as a&amp;b.xsd.
                TreeMap localErrorHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)
                                this.arrSchemaDocument.@get(i)).getFileName()), this.localErrorDetail);
                List arrRoleType = ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrRoleType();
                // The namespace prefix is worked out once per document and later used to build
                // each element's expected id as prefix, underscore, name.
                string namespacePrefix = xsdElementValidator.getNamespacePrefex(((SchemaDocument)this.arrSchemaDocument.@get(i)), localErrorHash);
                // Each role type gets three helper checks, each failing on 1, plus a definition
                // check. All of them report the role URI (or id and URI) together with the role
                // type's line number.
                for (int i2 = 0; i2 < arrRoleType.size(); i2++) {
                    int roleTypeCheckResult = roleRefValidator.chkroleref_usedon((RoleType)arrRoleType.@get(i2));
                    if (roleTypeCheckResult == 1) {
                        ErrorModel.addErrorCode("inconsistency_30", localErrorHash, new StringBuilder().append(((RoleType)arrRoleType.@get(i2)).getRoleURI()).append("!!").append(((RoleType)arrRoleType.@get(i2)).getLinenumber()).ToString());
                    }
                    // This URI check receives the full linkbase list; a result of 1 gives
                    // inconsistency_27.
                    roleTypeCheckResult = roleRefValidator.chkrolerefUriUsedOn(((RoleType)arrRoleType.@get(i2)).getRoleURI(), this.arrLinkBaseDocument);
                    if (roleTypeCheckResult == 1) {
                        ErrorModel.addErrorCode("inconsistency_27", localErrorHash, new StringBuilder().append(((RoleType)arrRoleType.@get(i2)).getRoleURI()).append("!!").append(((RoleType)arrRoleType.@get(i2)).getLinenumber()).ToString());
                    }
                    roleTypeCheckResult = roleTypeValidator.chkRoleTypeIDWithRoleURI((RoleType)arrRoleType.@get(i2));
                    if (roleTypeCheckResult == 1) {
                        ErrorModel.addErrorCode("inconsistency_900-0015", localErrorHash, new StringBuilder().append("ID : ").append(((RoleType)arrRoleType.@get(i2)).getId()).append(" Role URI : ").append(((RoleType)arrRoleType.@get(i2)).getRoleURI()).append("!!").append(((RoleType)arrRoleType.@get(i2)).getLinenumber()).ToString());
                    }
                    string roleDefinition = ((RoleType)arrRoleType.@get(i2)).getDefinition();
                    // A definition containing an em dash is reported as 900-0013; a plain hyphen
                    // does not trigger this check.
                    if (roleDefinition.Contains("—")) {
                        ErrorModel.addErrorCode("inconsistency_900-0013", localErrorHash, new StringBuilder().append(" roleType ID : ").append(((RoleType)arrRoleType.@get(i2)).getId()).append("!!").append(((RoleType)arrRoleType.@get(i2)).getLinenumber()).ToString());
                    }
                }
                // Every element of the document goes through all the checks below in a fixed
                // order. One element can collect many codes, and no check stops the ones after it.
                for (int i3 = 0; i3 < ((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().size(); i3++) {
                    if (xsdElementValidator.USGAAPSubstitutionGroup((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)) == 1) {
                        ErrorModel.addErrorCode("inconsistency_100-0005", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" substitutionGroup : ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getSubstitutionGroup()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Names longer than 200 characters are reported: a name of 200 characters
                    // passes, while one of 201 gives 100-0021 with the name in the detail.
                    if (((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().Length > 200) {
                        ErrorModel.addErrorCode("inconsistency_100-0021", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" name : ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // For this helper and the next, the failure value is 2; any other result,
                    // including 1, adds nothing.
                    if (xsdElementValidator.USGAAPchkSubstitutionalGrpDimensionItem((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)) == 2) {
                        ErrorModel.addErrorCode("inconsistency_100-0011", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    if (xsdElementValidator.USGAAPchkEndsWithTable((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)) == 2) {
                        ErrorModel.addErrorCode("inconsistency_100-0012", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // The preferred-label helper receives only the element id. A result of 1
                    // reports 400-0003, the same code chkInconsistencyPrefferedLabel uses for
                    // presentation locators.
                    if (insElementValidator.chkUSGAAPPreferredlabel(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()) == 1) {
                        ErrorModel.addErrorCode("inconsistency_400-0003", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // conceptCheckResult is reused for each following check. Each result is tested straight
                    // after its call, so the earlier value is never read again.
                    int conceptCheckResult = xsdElementValidator.chkReferenceForConcept((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getFileName(), this.arrLinkBaseDocument);
                    if (conceptCheckResult == 1) {
                        ErrorModel.addErrorCode("inconsistency_300-0001", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Both abstract-only checks require the abstract value to be exactly "true",
                    // so "TRUE" skips them. A result of 1 gives 100-0025 from the
                    // abstract-reference check and 100-0009 from condition1000009A, which also
                    // receives all linkbases.
                    if (((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true")) {
                        conceptCheckResult = xsdElementValidator.chkreferenceforAbstractconcept((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getFileName(), this.arrLinkBaseDocument);
                        if (conceptCheckResult == 1) {
                            ErrorModel.addErrorCode("inconsistency_100-0025", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                        }
                        conceptCheckResult = xsdElementValidator.condition1000009A((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3), this.arrLinkBaseDocument);
                        if (conceptCheckResult == 1) {
                            ErrorModel.addErrorCode("inconsistency_100-0009", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                        }
                    }
                    // 400-0001 needs both helper results to be 1. Because of short-circuit
                    // evaluation, checkTypeyDomainRefValue runs only when the presence check has
                    // already returned 1.
                    conceptCheckResult = xsdElementValidator.chkelement_PresenceIn_presentation(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId(), this.arrLinkBaseDocument);
                    if (((conceptCheckResult == 1) 
                                && (xsdElementValidator.checkTypeyDomainRefValue(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId(), ((SchemaDocument)this.arrSchemaDocument.@get(i)).getFileName(), this.arrSchemaDocument) == 1))) {
                        ErrorModel.addErrorCode("inconsistency_400-0001", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // The type match ignores case, so NONNUM:TEXTBLOCKITEMTYPE also qualifies. The
                    // helper receives the DAO, the bucket and the whole error map, and records any
                    // findings itself.
                    if (java.lang.String.instancehelper_equalsIgnoreCase(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType(), "nonnum:textBlockItemType")) {
                        xsdElementValidator.chkLabelFornonnumTextBlock(this.localDAO, ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)), localErrorHash, this.localErrorDetail);
                    }
                    if (((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId() == "") {
                        ErrorModel.addErrorCode("inconsistency_100-0003", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    else {
                        // For a non-empty id, the expected id is prefix_name. With prefix abc and
                        // name Revenue, the id abc_Revenue passes, while abc_revenue or Revenue
                        // gives 100-0003, the same code used for an empty id.
                        string expectedId;
                        StringBuilder builder = new StringBuilder().append(namespacePrefix).append("_").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName());
                        if (!(expectedId = builder.ToString()).Equals(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId())) {
                            ErrorModel.addErrorCode("inconsistency_100-0003", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                        }
                    }
                    // This test uses the id: a domainItemType element whose id does not end in
                    // Member gives 100-0018, while addition_7 below makes the same test on the
                    // name.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("nonnum:domainItemType") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId().EndsWith("Member"))) {
                        ErrorModel.addErrorCode("inconsistency_100-0018", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Domain members must be abstract: a domainItemType whose abstract value is
                    // "false" or empty gives 100-0022.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("nonnum:domainItemType") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true"))) {
                        ErrorModel.addErrorCode("inconsistency_100-0022", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Abstract elements must have nillable "true"; abstract "true" with nillable
                    // "false" or empty gives 100-0023.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getNillable().Equals("true"))) {
                        ErrorModel.addErrorCode("inconsistency_100-0023", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("false") 
                                || (((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct() == (object)""))) {
                        // Non-abstract elements also need nillable "true", otherwise they get
                        // 100-0024. Together with the rule above, nillable "true" is required
                        // whether abstract is "true" or "false".
                        if (!((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getNillable().Equals("true")) {
                            ErrorModel.addErrorCode("inconsistency_100-0024", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                        }
                    }
                    // Only escapedItemType elements reach the label helper, because of
                    // short-circuit evaluation; a result of 1 gives 200-0007.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("nonnum:escapedItemType") 
                                && (xsdElementValidator.chkLabelforEscapedItemType(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId(), this.arrLinkBaseDocument) == 1))) {
                        ErrorModel.addErrorCode("inconsistency_200-0007", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // The substitution group is matched as a substring, so a prefixed value such
                    // as xbrldt:hypercubeItem matches. The helper writes its own findings into the
                    // bucket.
                    string substitutionGroupForHypercubeLabel = ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getSubstitutionGroup();
                    if (substitutionGroupForHypercubeLabel.Contains("hypercubeItem")) {
                        xsdElementValidator.chkStdLabelOfHypercubeItem(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)), this.arrLinkBaseDocument, localErrorHash);
                    }
                    // This is also a substring match: any substitution group containing
                    // "dimension", for example xbrldt:dimensionItem, goes to the dimension label
                    // helper, which records its own findings.
                    string substitutionGroupForDimensionLabel = ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getSubstitutionGroup();
                    if (substitutionGroupForDimensionLabel.Contains("dimension")) {
                        xsdElementValidator.chkStdLabelOfDimensionItem(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)), this.arrLinkBaseDocument, localErrorHash);
                    }
                    string substitutionGroupForHypercubeType = ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getSubstitutionGroup();
                    // A hypercube item must be both xbrli:stringItemType and duration, and failing
                    // either gives 100-0008. For example, a stringItemType with instant is
                    // reported, and so is a monetary type with duration.
                    if (substitutionGroupForHypercubeType.Contains("hypercubeItem") 
                                && (!((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("xbrli:stringItemType") 
                                || !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getPeriodType().Equals("duration"))) {
                        ErrorModel.addErrorCode("inconsistency_100-0008", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Only monetary elements with an instant period go to the calculation helper,
                    // which also receives the bucket. A result of 1 adds 100-0020 on top of
                    // anything the helper wrote.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("xbrli:monetaryItemType") 
                                && ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getPeriodType().Equals("instant"))) {
                        conceptCheckResult = xsdElementValidator.chkMonetaryConceptInCalculation((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3), this.arrLinkBaseDocument, localErrorHash);
                        if (conceptCheckResult == 1) {
                            ErrorModel.addErrorCode("inconsistency_100-0020", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                        }
                    }
                    // Date items must have the instant period type, so a dateItemType with
                    // duration gives 100-0026. The identical condition further down also gives
                    // addition_5, with the type and period type in the detail.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("xbrli:dateItemType") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getPeriodType().Equals("instant"))) {
                        ErrorModel.addErrorCode("inconsistency_100-0026", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Abstract elements follow two rules. The type must contain
                    // xbrli:stringItemType or nonnum:domainItemType, otherwise 100-0001. The name
                    // must end in LineItems, Abstract, Table, Member or Axis, otherwise 100-0006.
                    // A string-typed FooAbstract passes both; a monetary FooTotal fails both.
                    if (((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true")) {
                        string abstractConceptType = ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType();
                        if (!abstractConceptType.Contains("xbrli:stringItemType")) {
                            if (!abstractConceptType.Contains("nonnum:domainItemType")) {
                                ErrorModel.addErrorCode("inconsistency_100-0001", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                            }
                        }
                        if ((((!((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("LineItems") 
                                    && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Abstract")) 
                                    && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Table")) 
                                    && (!((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Member") 
                                    && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Axis")))) {
                            ErrorModel.addErrorCode("inconsistency_100-0006", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                        }
                    }
                    // This is the reverse of the domain rules: a name ending in Member needs a
                    // type containing nonnum:domainItemType, otherwise 100-0019.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Member") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Contains("nonnum:domainItemType"))) {
                        ErrorModel.addErrorCode("inconsistency_100-0019", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // The type test is a substring match, so xbrli:stringItemType matches
                    // xbrli:string, and here abstract is compared ignoring case. An abstract
                    // string element whose period type lacks "duration", such as instant, gives
                    // 100-0002.
                    if (((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Contains("xbrli:string") 
                                && java.lang.String.instancehelper_equalsIgnoreCase(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct(), "true")) 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getPeriodType().Contains("duration"))) {
                        ErrorModel.addErrorCode("inconsistency_100-0002", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Text blocks need a period type containing "duration"; an instant text block
                    // gives inconsistency_8.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Contains("nonnum:textBlockItemType") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getPeriodType().Contains("duration"))) {
                        ErrorModel.addErrorCode("inconsistency_8", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Monetary elements must have abstract equal to "false", ignoring case.
                    // "FALSE" passes, while "true" or an empty value gives addition_1, with the
                    // value shown in the detail.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("xbrli:monetaryItemType") 
                                && !java.lang.String.instancehelper_equalsIgnoreCase(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct(), "false"))) {
                        ErrorModel.addErrorCode("inconsistency_addition_1", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" Abstract = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // An abstract element whose name ends in Abstract must be exactly
                    // xbrli:stringItemType. For example, a domainItemType named FooAbstract gets
                    // addition_2 here even though 100-0001 accepts that type.
                    if (((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true") 
                                && ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Abstract")) 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("xbrli:stringItemType"))) {
                        ErrorModel.addErrorCode("inconsistency_addition_2", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" itemType = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Names ending in Abstract must have abstract "true"; "false" or an empty
                    // value gives addition_3.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Abstract") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true"))) {
                        ErrorModel.addErrorCode("inconsistency_addition_3", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" Abstract = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // A monetary element with abstract "true" gives addition_4, and because "true"
                    // is not "false" it also gets addition_1 above.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("xbrli:monetaryItemType") 
                                && ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true"))) {
                        ErrorModel.addErrorCode("inconsistency_addition_4", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" Abstract = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("xbrli:dateItemType") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getPeriodType().Equals("instant"))) {
                        ErrorModel.addErrorCode("inconsistency_addition_5", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" itemType = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType()).append(" periodType = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getPeriodType()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // Any name ending in one of the five structural suffixes must have abstract
                    // "true", otherwise addition_6. This is the converse of the 100-0006 rule.
                    if ((((((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("LineItems") 
                                || ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Abstract")) 
                                || ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Table")) 
                                || ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Member")) 
                                || ((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Axis")) 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct().Equals("true"))) {
                        ErrorModel.addErrorCode("inconsistency_addition_6", localErrorHash, new StringBuilder().append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getId()).append(" Abstract = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getAbstrct()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                    // This is the name-based counterpart of 100-0018: a domainItemType whose name
                    // does not end in Member gives addition_7, with the name and type in the
                    // detail.
                    if ((((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType().Equals("nonnum:domainItemType") 
                                && !((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName().EndsWith("Member"))) {
                        ErrorModel.addErrorCode("inconsistency_addition_7", localErrorHash, new StringBuilder().append("Element Name : ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getName()).append(" itemType = ").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getType()).append("!!").append(((XsdElement)((SchemaDocument)this.arrSchemaDocument.@get(i)).getArrXsdElement().@get(i3)).getLinenumber()).ToString());
                    }
                }
            }
        }
        
        // Checks each linkbase document. Root attributes, comments and roleRefs come first. Then
        // every extended link goes through general checks on its locators, arcs and resources,
        // followed by checks chosen by substring matches on the link's local name. The whole walk
        // sits in one try block: an exception derived from java.lang.Exception prints its stack
        // trace and ends the pass, so later links and documents are left unchecked.
        [LineNumberTable(new byte[] {
                62, 113, 113, 113, 113, 114, 101, 38, 135, 96, 96, 96, 103, 102, 96, 96, 
                96, 96, 128, 136, 159, 10, 121, 136, 127, 3, 95, 37, 229, 61, 249, 73, 
                156, 95, 52, 229, 70, 168, 127, 17, 104, 95, 16, 133, 160, 127, 40, 136, 
                95, 86, 197, 128, 127, 40, 104, 95, 86, 165, 224, 40, 255, 10, 92, 168, 
                127, 11, 127, 11, 127, 11, 191, 11, 104, 127, 31, 104, 95, 44, 133, 128, 
                127, 27, 95, 78, 229, 56, 244, 77, 136, 159, 23, 118, 95, 42, 165, 127, 
                89, 118, 95, 42, 229, 69, 127, 49, 127, 3, 95, 42, 197, 127, 3, 95, 42, 
                229, 42, 255, 27, 100, 136, 127, 27, 95, 78, 165, 127, 71, 95, 78, 165, 
                127, 123, 95, 78, 197, 124, 104, 95, 44, 197, 224, 43, 244, 88, 127, 42, 
                127, 42, 159, 42, 96, 159, 29, 136, 95, 86, 229, 69, 159, 42, 96, 136, 
                127, 46, 136, 95, 44, 229, 59, 244, 74, 136, 159, 3, 95, 44, 229, 60, 
                244, 73, 159, 11, 140, 136, 159, 3, 95, 44, 229, 60, 244, 75, 255, 42, 
                69, 191, 12, 136, 124, 95, 44, 197, 127, 5, 63, 23, 101, 134, 95, 44, 
                229, 70, 127, 26, 127, 71, 108, 108, 104, 104, 127, 41, 127, 3, 127, 3, 
                127, 3, 127, 3, 159, 3, 95, 27, 229, 56, 52, 244, 44, 244, 107, 146, 
                146, 136, 128, 127, 3, 136, 95, 44, 165, 96, 191, 3, 159, 3, 95, 49, 
                229, 69, 191, 3, 127, 26, 103, 105, 96, 142, 127, 4, 136, 95, 44, 229, 
                70, 159, 3, 128, 127, 43, 136, 95, 44, 229, 70, 150, 159, 3, 122, 112, 
                95, 49, 229, 70, 159, 55, 95, 49, 229, 69, 159, 55, 95, 49, 197, 159, 
                3, 122, 141, 95, 49, 229, 159, 174, 244, 160, 90, 255, 42, 69, 136, 96, 
                127, 26, 108, 108, 108, 236, 57, 241, 85, 232, 98, 157, 95, 78, 197, 
                157, 95, 78, 229, 22, 244, 125, 191, 13, 255, 18, 70, 191, 12, 191, 12, 
                104, 124, 95, 44, 5, 241, 89, 255, 42, 71, 104, 124, 95, 44, 5, 241, 
                72, 146, 240, 76, 191, 18, 170, 191, 17, 159, 14, 104, 127, 8, 154, 159, 
                7, 127, 20, 255, 49, 70, 127, 8, 159, 8, 127, 61, 255, 49, 77, 127, 3, 
                255, 26, 33, 244, 103, 191, 42, 104, 124, 95, 44, 5, 241, 71, 104, 117, 
                159, 54, 95, 44, 197, 127, 13, 255, 49, 69, 255, 14, 50, 244, 91, 191, 
                18, 159, 42, 128, 104, 124, 95, 44, 5, 241, 81, 172, 223, 13, 136, 127, 
                3, 127, 3, 159, 3, 152, 255, 51, 56, 244, 81, 138, 153, 136, 95, 63, 5, 
                241, 157, 195, 255, 10, 14, 255, 51, 162, 124, 130, 231, 72})]
        private void validateLinkBase() {
            // The helpers are built once per pass, and all of them share the DAO.
            ResourcesValidator resourcesValidator = new ResourcesValidator(this.localDAO);
            ArcsValidator arcsValidator = new ArcsValidator(this.localDAO);
            LocatorValidator locatorValidator = new LocatorValidator(this.localDAO);
            RoleRefValidator roleRefValidator = new RoleRefValidator(this.localDAO);
            ReferenceValidator referenceValidator = new ReferenceValidator(this.localDAO);
            XsdElementValidator xsdElementValidator = new XsdElementValidator(this.localDAO);
            // Probe locator used by the hypercube-dimension check; that check relabels it for each
            // arc and looks it up by equality in the link's locator list.
            Locator locator = new Locator();
            new Locator();
            try {
                for (int i = 0; i < this.arrLinkBaseDocument.size(); i++) {
                    // Each linkbase file gets its own bucket, keyed by its HTML-escaped name in
                    // the same way as schema files.
                    TreeMap localErrorHash = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)
                                    this.arrLinkBaseDocument.@get(i)).getFileName()), this.localErrorDetail);
                    RootXsd rootObj = ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getRootObj();
                    // Root attribute names and values are parallel lists read at the same index.
                    // Any attribute named title, in any letter case, gives 900-0037 with its
                    // value.
                    for (int i2 = 0; i2 < rootObj.getArrAttributeName().size(); i2++) {
                        if (java.lang.String.instancehelper_equalsIgnoreCase((string)rootObj.getArrAttributeName().@get(i2), "title")) {
                            ErrorModel.addErrorCode("inconsistency_900-0037", localErrorHash, new StringBuilder().append("linkbase  Title : ").append(((string)rootObj.getArrAttributeValue().@get(i2))).append("!!").append(rootObj.getLinenumber()).ToString());
                        }
                    }
                    // isCommentPresent returns an int. Any nonzero value gives inconsistency_29,
                    // and that value, not a line number, follows the "!!".
                    if (((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).isCommentPresent() != 0) {
                        ErrorModel.addErrorCode("inconsistency_29", localErrorHash, new StringBuilder().append(((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName()).append("!!").append(((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).isCommentPresent()).ToString());
                    }
                    // Each roleRef gets three checks: its URI on its own (900-0025, whose detail
                    // is the bare URI with no "!!" part), its use by this document's extended
                    // links (900-0002), and repetition within the roleRef list (900-0016).
                    for (int i3 = 0; i3 < ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().size(); i3++) {
                        int roleRefCheckResult = roleRefValidator.chkrolerefURI(((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getRoleURI());
                        if (roleRefCheckResult == 1) {
                            ErrorModel.addErrorCode("inconsistency_900-0025", localErrorHash, ((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getRoleURI());
                        }
                        roleRefCheckResult = roleRefValidator.chkRoleRef(((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getRoleURI(), ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink());
                        if (roleRefCheckResult == 1) {
                            ErrorModel.addErrorCode("inconsistency_900-0002", localErrorHash, new StringBuilder().append(((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getRoleURI()).append("!!").append(((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getLinenumber()).ToString());
                        }
                        roleRefCheckResult = roleRefValidator.chkDuplicateRoleURI(((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getRoleURI(), ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref());
                        if (roleRefCheckResult == 1) {
                            ErrorModel.addErrorCode("inconsistency_900-0016", localErrorHash, new StringBuilder().append(((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getRoleURI()).append("!!").append(((RoleRef)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrRoleref().@get(i3)).getLinenumber()).ToString());
                        }
                    }
                    // The four lists of the current extended link are fetched once and shared by
                    // all the checks for that link.
                    for (int i4 = 0; i4 < ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().size(); i4++) {
                        List arrLocators = ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrLocators();
                        List arrArcs = ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrArcs();
                        List arrResources = ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrResources();
                        List arrReference = ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrReference();
                        // For each locator, an href repeated within the same extended link gives
                        // 900-0018, and any non-empty title gives 900-0037. A null title is tested
                        // for before Equals is called.
                        for (int i5 = 0; i5 < arrLocators.size(); i5++) {
                            if (locatorValidator.chkDuplicateLocHref(((Locator)arrLocators.@get(i5)).getHref(), (ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)) == 1) {
                                ErrorModel.addErrorCode("inconsistency_900-0018", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i5)).getHref()).append("!!").append(((Locator)arrLocators.@get(i5)).getLinenumber()).ToString());
                            }
                            if (((((Locator)arrLocators.@get(i5)).getTitle() != null) 
                                        && !((Locator)arrLocators.@get(i5)).getTitle().Equals(""))) {
                                ErrorModel.addErrorCode("inconsistency_900-0037", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i5)).getLocalName()).append(" Title : ").append(((Locator)arrLocators.@get(i5)).getTitle()).append("!!").append(((Locator)arrLocators.@get(i5)).getLinenumber()).ToString());
                            }
                        }
                        for (int i6 = 0; i6 < ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrArcs().size(); i6++) {
                            Arcs arc = (Arcs)((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrArcs().@get(i6);
                            // A use value of optional, compared ignoring case, gives 900-0030.
                            if (java.lang.String.instancehelper_equalsIgnoreCase(arc.getUse(), "optional")) {
                                ErrorModel.addErrorCode("inconsistency_900-0030", localErrorHash, new StringBuilder().append(arc.getLocalName()).append(" Use : ").append(arc.getUse()).append("!!").append(arc.getLinenumber()).ToString());
                            }
                            string arcLocalName = arc.getLocalName();
                            // Presentation, calculation and definition arcs need an order whose
                            // text ends in "0.0". Because this is a text test, "10.0" and "20.0"
                            // pass, while "1.0", "1.5" and "15" give 900-0034.
                            if (((arcLocalName.Contains("presentation") || arc.getLocalName().Contains("calculation")) || arc.getLocalName().Contains("definition")) 
                                        && !arc.getOrder().EndsWith("0.0")) {
                                ErrorModel.addErrorCode("inconsistency_900-0034", localErrorHash, new StringBuilder().append(arc.getLocalName()).append(" Order : ").append(arc.getOrder()).append("!!").append(arc.getLinenumber()).ToString());
                            }
                            string resourceArcLocalName = arc.getLocalName();
                            // Reference and label arcs must carry no order. A null or empty order
                            // passes, and any other value, such as "1.0", gives 900-0035. The null
                            // test comes before Equals in the chain.
                            if (((resourceArcLocalName.Contains("reference") || arc.getLocalName().Contains("label")) 
                                        && arc.getOrder() != null) 
                                        && !arc.getOrder().Equals("")) {
                                ErrorModel.addErrorCode("inconsistency_900-0035", localErrorHash, new StringBuilder().append(arc.getLocalName()).append(" Order : ").append(arc.getOrder()).append("!!").append(arc.getLinenumber()).ToString());
                            }
                            // Arc titles follow the same rule as locator and root titles: any
                            // non-empty title gives 900-0037.
                            if (((arc.getTitle() != null) 
                                        && !arc.getTitle().Equals(""))) {
                                ErrorModel.addErrorCode("inconsistency_900-0037", localErrorHash, new StringBuilder().append(arc.getLocalName()).append(" Title : ").append(arc.getTitle()).append("!!").append(arc.getLinenumber()).ToString());
                            }
                        }
                        // These checks apply to every resource, whatever the extended link's kind:
                        // non-empty title, label length, label spacing and duplicate labels.
                        for (int i7 = 0; i7 < arrResources.size(); i7++) {
                            if (((((Resources)arrResources.@get(i7)).getTitle() != null) 
                                        && !((Resources)arrResources.@get(i7)).getTitle().Equals(""))) {
                                ErrorModel.addErrorCode("inconsistency_900-0037", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i7)).getLocalName()).append(" Title : ").append(((Resources)arrResources.@get(i7)).getTitle()).append("!!").append(((Resources)arrResources.@get(i7)).getLinenumber()).ToString());
                            }
                            // Only resources whose local name is label or link:label are measured.
                            // Text of 511 characters passes, and text of 512 gives 200-0028.
                            if ((((Resources)arrResources.@get(i7)).getLocalName().Equals("label") 
                                        || ((Resources)arrResources.@get(i7)).getLocalName().Equals("link:label"))) {
                                if ((((Resources)arrResources.@get(i7)).getTextcontent().Length > 511)) {
                                    ErrorModel.addErrorCode("inconsistency_200-0028", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i7)).getLocalName()).append(" id : ").append(((Resources)arrResources.@get(i7)).getId()).append("!!").append(((Resources)arrResources.@get(i7)).getLinenumber()).ToString());
                                }
                            }
                            if ((((Resources)arrResources.@get(i7)).getLocalName().Equals("label") 
                                        || ((Resources)arrResources.@get(i7)).getLocalName().Equals("link:label"))) {
                                // A trailing space or two spaces in a row give 200-0015, so "Net
                                // income " and "Net  income" are both reported. A single leading
                                // space triggers neither test.
                                if ((((Resources)arrResources.@get(i7)).getTextcontent().EndsWith(" ") 
                                            || ((Resources)arrResources.@get(i7)).getTextcontent().Contains("  "))) {
                                    ErrorModel.addErrorCode("inconsistency_200-0015", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i7)).getLocalName()).append(" id : ").append(((Resources)arrResources.@get(i7)).getId()).append("!!").append(((Resources)arrResources.@get(i7)).getLinenumber()).ToString());
                                }
                            }
                            // The duplicate-label helper sees this link's locators, resources and
                            // arcs; a result of 1 gives 200-0005 with the resource's label.
                            if (resourcesValidator.chkInconsistencyDuplicateLabel((Resources)arrResources.@get(i7), arrLocators, arrResources, arrArcs) == 1) {
                                ErrorModel.addErrorCode("inconsistency_200-0005", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i7)).getLabel()).append("!!").append(((Resources)arrResources.@get(i7)).getLinenumber()).ToString());
                            }
                        }
                        // Only presentation, definition and calculation links are checked for a
                        // generic reference to their role. The helper receives the link role and
                        // both document lists, and a result of 1 gives 700-0002.
                        if (((((((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("presentation") 
                                        || ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("definition")) 
                                        || ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("calculation")) 
                                        && (resourcesValidator.chkGenericRefenceForELR(((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getRole(), this.arrSchemaDocument, this.arrLinkBaseDocument) == 1)))) {
                            ErrorModel.addErrorCode("inconsistency_700-0002", localErrorHash, new StringBuilder().append(((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName()).append("!!").append(((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLinenumber()).ToString());
                        }
                        // Links whose local name contains "gen" are handled as generic links. Each
                        // locator is checked for a generic label, using the schema list read again
                        // from the DAO, and a result of 1 gives 700-0001.
                        if (((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("gen")) {
                            for (int i8 = 0; i8 < arrLocators.size(); i8++) {
                                int resourceCheckResult = resourcesValidator.chkGenericLabelForElement(this.localDAO.getArrSchemaDocument(), (Locator)arrLocators.@get(i8), arrLocators, ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrArcs(), arrResources);
                                if (resourceCheckResult == 1) {
                                    ErrorModel.addErrorCode("inconsistency_700-0001", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i8)).getLabel()).append("!!").append(((Locator)arrLocators.@get(i8)).getLinenumber()).ToString());
                                }
                            }
                            for (int i9 = 0; i9 < arrResources.size(); i9++) {
                                // Every resource in a generic link must use exactly the label role
                                // string compared here, otherwise 700-0003. References in the link
                                // must likewise use the reference role string below, otherwise
                                // 700-0004.
                                if (!((Resources)arrResources.@get(i9)).getRole().Equals("http://www.xbrl.org/2008/role/label")) {
                                    ErrorModel.addErrorCode("inconsistency_700-0003", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i9)).getLabel()).append("!!").append(((Resources)arrResources.@get(i9)).getLinenumber()).ToString());
                                }
                            }
                            List linkReferences = ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrReference();
                            if (!linkReferences.isEmpty()) {
                                for (int i10 = 0; i10 < linkReferences.size(); i10++) {
                                    if (!((Reference)linkReferences.@get(i10)).getRole().Equals("http://www.xbrl.org/2008/role/reference")) {
                                        ErrorModel.addErrorCode("inconsistency_700-0004", localErrorHash, new StringBuilder().append(((Reference)linkReferences.@get(i10)).getLabel()).append("!!").append(((Reference)linkReferences.@get(i10)).getLinenumber()).ToString());
                                    }
                                }
                            }
                        }
                        // Label links get the most checks: a total-label check on the whole link,
                        // checks per locator, two whole-link condition checks, and then label
                        // rules per resource.
                        if (((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("labelLink")) {
                            resourcesValidator.chktotalLabeltextContain(((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)), localErrorHash);
                            for (int i11 = 0; i11 < arrLocators.size(); i11++) {
                                // An unused locator gives 900-0010. The same check is repeated
                                // below for reference, definition, calculation and presentation
                                // links.
                                if ((locatorValidator.chkunusedlocator((Locator)arrLocators.@get(i11), arrArcs) == 1)) {
                                    ErrorModel.addErrorCode("inconsistency_900-0010", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i11)).getLabel()).append("!!").append(((Locator)arrLocators.@get(i11)).getLinenumber()).ToString());
                                }
                                // The multi-language helper receives the link, the locator and the
                                // link's resources; a result of 1 gives 200-0022 with the
                                // locator's href.
                                if ((resourcesValidator.chkMultiLanguageLabel(((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)), (Locator)arrLocators.@get(i11), ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrResources()) == 1)) {
                                    ErrorModel.addErrorCode("inconsistency_200-0022", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i11)).getHref()).append("!!").append(((Locator)arrLocators.@get(i11)).getLinenumber()).ToString());
                                }
                                // The element id is the href text after the first "#". For
                                // a.xsd#abc_FooTable it is abc_FooTable, and an href with no "#"
                                // is used whole.
                                string elementId = ((Locator)arrLocators.@get(i11)).getHref().Substring(java.lang.String.instancehelper_indexOf(((Locator)arrLocators.@get(i11)).getHref(), "#") + 1);
                                // For structural elements, every label reached from any locator of
                                // that element must end in a bracketed marker. Example: locator
                                // loc_X points at a.xsd#abc_FooTable, an arc goes from loc_X to
                                // lab_X, and resource lab_X reads "Foo". That yields addition_8
                                // with the element id and the resource's line. Any of the six
                                // markers is accepted, whatever suffix the element has.
                                if (elementId.EndsWith("Abstract") || elementId.EndsWith("TextBlock") || elementId.EndsWith("Table") || elementId.EndsWith("Axis") || elementId.EndsWith("LineItems") || elementId.EndsWith("Member")) {
                                    List locatorLabels = this.getLocatorByElement(elementId, arrLocators);
                                    List referenceLabels = this.getReferenceIds(locatorLabels, arrArcs);
                                    for (int i12 = 0; i12 < referenceLabels.size(); i12++) {
                                        for (int i13 = 0; i13 < arrResources.size(); i13++) {
                                            if (((Resources)arrResources.@get(i13)).getLabel().Equals(referenceLabels.@get(i12)) 
                                                        && !((Resources)arrResources.@get(i13)).getTextcontent().EndsWith("[abstract]") 
                                                        && !((Resources)arrResources.@get(i13)).getTextcontent().EndsWith("[text block]") 
                                                        && !((Resources)arrResources.@get(i13)).getTextcontent().EndsWith("[table]") 
                                                        && !((Resources)arrResources.@get(i13)).getTextcontent().EndsWith("[member]") 
                                                        && !((Resources)arrResources.@get(i13)).getTextcontent().EndsWith("[axis]") 
                                                        && !((Resources)arrResources.@get(i13)).getTextcontent().EndsWith("[line items]")) {
                                                ErrorModel.addErrorCode("inconsistency_addition_8", localErrorHash, new StringBuilder().append(elementId).append("!!").append(((Resources)arrResources.@get(i13)).getLinenumber()).ToString());
                                            }
                                        }
                                    }
                                }
                            }
                            // These two helpers write their own findings into the bucket, and
                            // nothing they return is used here.
                            resourcesValidator.condition2000025(arrLocators, arrResources, this.arrSchemaDocument, localErrorHash);
                            resourcesValidator.condition1000009(arrResources, arrLocators, this.arrSchemaDocument, localErrorHash);
                            for (int i14 = 0; i14 < arrResources.size(); i14++) {
                                // A result of 1 from the concept check gives 200-0018. The same
                                // result variable is then reused for the terse-label and
                                // preferred-label checks.
                                int resourceCheckResult = resourcesValidator.chkConceptForLabel((Resources)arrResources.@get(i14), arrArcs, arrLocators, this.arrSchemaDocument, localErrorHash);
                                if (resourceCheckResult == 1) {
                                    ErrorModel.addErrorCode("inconsistency_200-0018", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i14)).getLabel()).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                }
                                // A net label must start with "Net", matching case, so "net sales"
                                // and "Sales, net" both give 200-0002. Label text in this loop's
                                // details is XML-escaped.
                                if ((((Resources)arrResources.@get(i14)).getRole().Equals("http://www.xbrl.org/2009/role/netLabel") 
                                            && !((Resources)arrResources.@get(i14)).getTextcontent().StartsWith("Net"))) {
                                    ErrorModel.addErrorCode("inconsistency_200-0002", localErrorHash, new StringBuilder().append(StringEscapeUtils.escapeXml(((Resources)arrResources.@get(i14)).getTextcontent())).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                }
                                if (((Resources)arrResources.@get(i14)).getRole().Equals("http://www.xbrl.org/2003/role/terseLabel")) {
                                    // To find the terse label's locator, a probe takes the
                                    // resource label after its first underscore: lab_FooBar
                                    // becomes FooBar, and a label with no underscore is used
                                    // whole. contains and indexOf then rely on Locator equality,
                                    // and if nothing matches, no check is made.
                                    Locator labelLocator = new Locator();
                                    labelLocator.setLabel(((Resources)arrResources.@get(i14)).getLabel().Substring(java.lang.String.instancehelper_indexOf(((Resources)arrResources.@get(i14)).getLabel(), "_") + 1));
                                    if (arrLocators.contains(labelLocator)) {
                                        resourceCheckResult = resourcesValidator.chkTerseLabelInPresentation((Locator)arrLocators.@get(arrLocators.indexOf(labelLocator)), this.arrLinkBaseDocument);
                                        if (resourceCheckResult == 1) {
                                            ErrorModel.addErrorCode("inconsistency_900-0011b", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i14)).getLabel()).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                        }
                                    }
                                }
                                // Every label whose role is not the standard one is checked
                                // against the presentation links' preferred labels, together with
                                // the link role and the bucket; a result of 1 gives 200-0023.
                                if (!((Resources)arrResources.@get(i14)).getRole().Equals("http://www.xbrl.org/2003/role/label")) {
                                    resourceCheckResult = resourcesValidator.chkPrefferdLabelinPresentation(arrLocators, ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrArcs(), (Resources)arrResources.@get(i14), ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getRole(), this.arrLinkBaseDocument, localErrorHash);
                                    if (resourceCheckResult == 1) {
                                        ErrorModel.addErrorCode("inconsistency_200-0023", localErrorHash, new StringBuilder().append(((Resources)arrResources.@get(i14)).getLabel()).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                    }
                                }
                                // This runs for every resource and records its own findings into
                                // the bucket.
                                resourcesValidator.chkEnglishStdlabel((Resources)arrResources.@get(i14), localErrorHash);
                                // Standard-role labels get the article check on their trimmed
                                // text, with all of the link's resources passed along; a result of
                                // 1 gives 200-0017.
                                if (((Resources)arrResources.@get(i14)).getRole().Equals("http://www.xbrl.org/2003/role/label")) {
                                    if (resourcesValidator.chkLabelArtical(java.lang.String.instancehelper_trim(((Resources)arrResources.@get(i14)).getTextcontent()), arrResources) == 1) {
                                        ErrorModel.addErrorCode("inconsistency_200-0017", localErrorHash, new StringBuilder().append(StringEscapeUtils.escapeXml(((Resources)arrResources.@get(i14)).getTextcontent())).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                    }
                                }
                                // This is the same spacing rule as 200-0015, but it applies to
                                // every resource of a label link whatever its local name. So a
                                // label resource with a trailing space gets both codes.
                                if ((((Resources)arrResources.@get(i14)).getTextcontent().Contains("  ") 
                                            || ((Resources)arrResources.@get(i14)).getTextcontent().EndsWith(" "))) {
                                    ErrorModel.addErrorCode("inconsistency_12", localErrorHash, new StringBuilder().append(StringEscapeUtils.escapeXml(((Resources)arrResources.@get(i14)).getTextcontent())).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                }
                                // Any hyphen in a standard-role label gives 200-0009; labels with
                                // other roles may contain hyphens.
                                if ((((Resources)arrResources.@get(i14)).getTextcontent().Contains("-") 
                                            && ((Resources)arrResources.@get(i14)).getRole().Equals("http://www.xbrl.org/2003/role/label"))) {
                                    ErrorModel.addErrorCode("inconsistency_200-0009", localErrorHash, new StringBuilder().append(StringEscapeUtils.escapeXml(((Resources)arrResources.@get(i14)).getTextcontent())).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                }
                                // Empty text is skipped. Otherwise isValidateASCII returns a set,
                                // and if that set is not empty the label gets 200-0001.
                                if (!((Resources)arrResources.@get(i14)).getTextcontent().Equals("")) {
                                    HashSet nonAscii = CommonValidator.isValidateASCII(((Resources)arrResources.@get(i14)).getTextcontent());
                                    if (nonAscii.size() > 0) {
                                        ErrorModel.addErrorCode("inconsistency_200-0001", localErrorHash, new StringBuilder().append(StringEscapeUtils.escapeXml(((Resources)arrResources.@get(i14)).getTextcontent())).append("!!").append(((Resources)arrResources.@get(i14)).getLinenumber()).ToString());
                                    }
                                }
                            }
                        }
                        // For reference links, each locator's element is traced to its references:
                        // element id, then every locator with that id, then the arc targets from
                        // those locators, then at most one reference per target. chkIsEqualRef
                        // compares those references in pairs, and locators sharing an href repeat
                        // the same comparison.
                        if (((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("referenceLink")) {
                            for (int i15 = 0; i15 < arrLocators.size(); i15++) {
                                string elementId = ((Locator)arrLocators.@get(i15)).getHref().Substring(java.lang.String.instancehelper_indexOf(((Locator)arrLocators.@get(i15)).getHref(), "#") + 1);
                                List locatorLabels = this.getLocatorByElement(elementId, arrLocators);
                                List referenceLabels = this.getReferenceIds(locatorLabels, arrArcs);
                                List references = this.getReference(referenceLabels, arrReference);
                                chkIsEqualRef(references, elementId, localErrorHash);
                            }
                            // Unused references give 900-0011a. Any reference with a non-empty id
                            // gives 300-0006, so having an id on a reference is reported by
                            // itself.
                            for (int i16 = 0; i16 < arrReference.size(); i16++) {
                                if ((referenceValidator.chkUnusedReference((Reference)arrReference.@get(i16), arrArcs) == 1)) {
                                    ErrorModel.addErrorCode("inconsistency_900-0011a", localErrorHash, new StringBuilder().append(((Reference)arrReference.@get(i16)).getLabel()).append(" Id : ").append(((Reference)arrReference.@get(i16)).getId()).append("!!").append(((Reference)arrReference.@get(i16)).getLinenumber()).ToString());
                                }
                                if (!java.lang.String.instancehelper_isEmpty(((Reference)arrReference.@get(i16)).getId())) {
                                    ErrorModel.addErrorCode("inconsistency_300-0006", localErrorHash, new StringBuilder().append(((Reference)arrReference.@get(i16)).getLabel()).append(" Id : ").append(((Reference)arrReference.@get(i16)).getId()).append("!!").append(((Reference)arrReference.@get(i16)).getLinenumber()).ToString());
                                }
                            }
                            // These four helpers each take the whole link, or its references, plus
                            // the bucket, and record their own findings.
                            referenceValidator.chkReferenceSequence((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                            referenceValidator.chkRefURI(((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrReference(), localErrorHash);
                            resourcesValidator.chkrefConceptInPre((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                            resourcesValidator.chkrefConceptIndefination((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                            for (int i17 = 0; i17 < arrLocators.size(); i17++) {
                                if ((locatorValidator.chkunusedlocator((Locator)arrLocators.@get(i17), arrArcs) == 1)) {
                                    ErrorModel.addErrorCode("inconsistency_900-0010", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i17)).getLabel()).append("!!").append(((Locator)arrLocators.@get(i17)).getLinenumber()).ToString());
                                }
                            }
                        }
                        // Definition links get a check for unused locators, six whole-link helper
                        // checks that write their own findings, and then dimension rules per arc.
                        if (((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("definitionLink")) {
                            for (int i18 = 0; i18 < arrLocators.size(); i18++) {
                                if ((locatorValidator.chkunusedlocator((Locator)arrLocators.@get(i18), arrArcs) == 1)) {
                                    ErrorModel.addErrorCode("inconsistency_900-0010", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i18)).getLabel()).append("!!").append(((Locator)arrLocators.@get(i18)).getLinenumber()).ToString());
                                }
                            }
                            resourcesValidator.chkDomainMember(arrArcs, arrLocators, this.arrSchemaDocument, localErrorHash);
                            resourcesValidator.chkHyperCubeChildern(arrArcs, this.arrLinkBaseDocument, localErrorHash);
                            resourcesValidator.chkDefinitionLinkbaseWithPresentationLinkbase(this.arrLinkBaseDocument, (ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                            resourcesValidator.chkContextElement(arrArcs, localErrorHash);
                            arcsValidator.chkarcroleAttrValue(((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getArrArcs(), localErrorHash);
                            arcsValidator.chkInconsistencyCycleInDefibition(arrArcs, (ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                            for (int i19 = 0; i19 < arrArcs.size(); i19++) {
                                if (java.lang.String.instancehelper_trim(((Arcs)arrArcs.@get(i19)).getArcRole()).Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension")) {
                                    ((Locator)(object)locator).setLabel(((Arcs)arrArcs.@get(i19)).getTo());
                                    // chkTypedDomain returns 0 only when the target element is
                                    // found and has no typedDomainRef. So typed dimensions and
                                    // elements that are not found skip the default check, and
                                    // 600-0001 needs that 0 plus a default-check result of 1.
                                    if ((this.chkTypedDomain((Locator)arrLocators.@get(arrLocators.indexOf(locator)), this.arrSchemaDocument) == 0 
                                                && (arcsValidator.chkUSGAAPDimensionDefault((Locator)arrLocators.@get(arrLocators.indexOf(locator)), (LinkbaseDocument)this.arrLinkBaseDocument.@get(i)) == 1))) {
                                        ErrorModel.addErrorCode("inconsistency_600-0001", localErrorHash, new StringBuilder().append(((Arcs)arrArcs.@get(i19)).getTo()).append("!!").append(((Arcs)arrArcs.@get(i19)).getLinenumber()).ToString());
                                    }
                                }
                                // all and notAll arcs, matched after trimming, need a closed
                                // attribute. Null, "NULL" or an empty value gives 600-0006, while
                                // "true" or "false" passes.
                                if ((java.lang.String.instancehelper_trim(((Arcs)arrArcs.@get(i19)).getArcRole()).Equals("http://xbrl.org/int/dim/arcrole/notAll") 
                                            || java.lang.String.instancehelper_trim(((Arcs)arrArcs.@get(i19)).getArcRole()).Equals("http://xbrl.org/int/dim/arcrole/all"))) {
                                    if ((((((Arcs)arrArcs.@get(i19)).getClosed() == null 
                                                || ((string)(object)((Arcs)arrArcs.@get(i19)).getClosed()).Equals("NULL")) 
                                                || ((string)(object)((Arcs)arrArcs.@get(i19)).getClosed()).Equals("")))) {
                                        ErrorModel.addErrorCode("inconsistency_600-0006", localErrorHash, new StringBuilder().append(((Arcs)arrArcs.@get(i19)).getTo()).append("!!").append(((Arcs)arrArcs.@get(i19)).getLinenumber()).ToString());
                                    }
                                }
                                // Each dimension-domain arc is checked for cycles within this link
                                // by a helper that records its own findings.
                                if (((Arcs)arrArcs.@get(i19)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain")) {
                                    arcsValidator.chkInconsistencyUSGAAPCyclesAllowed((Arcs)arrArcs.@get(i19), (ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                                }
                            }
                        }
                        // Calculation links get a check for unused locators, then weight and
                        // period-type checks per arc, then a comparison with the presentation
                        // arcs.
                        if (((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("calculationLink")) {
                            for (int i20 = 0; i20 < arrLocators.size(); i20++) {
                                if ((locatorValidator.chkunusedlocator((Locator)arrLocators.@get(i20), arrArcs) == 1)) {
                                    ErrorModel.addErrorCode("inconsistency_900-0010", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i20)).getLabel()).append("!!").append(((Locator)arrLocators.@get(i20)).getLinenumber()).ToString());
                                }
                            }
                            for (int i21 = 0; i21 < arrArcs.size(); i21++) {
                                string weight = ((Arcs)arrArcs.@get(i21)).getWeight();
                                // Weights are compared as text. "1", "1.0", "-1", "-1.0" and an
                                // empty weight pass, while "0.5", "1.00" and "+1" give 500-0002
                                // with the arc role in the detail.
                                if (!weight.Equals("1.0") && !weight.Equals("-1.0") && !weight.Equals("1") && !weight.Equals("-1") && !weight.Equals("")) {
                                    ErrorModel.addErrorCode("inconsistency_500-0002", localErrorHash, new StringBuilder().append(((Arcs)arrArcs.@get(i21)).getArcRole()).append("!!").append(((Arcs)arrArcs.@get(i21)).getLinenumber()).ToString());
                                }
                                // A period-type result of 1 gives 500-0006, with the arc's target
                                // label in the detail.
                                if (arcsValidator.USGAAPchkPeriodTypeforArc((Arcs)arrArcs.@get(i21), (LinkbaseDocument)this.arrLinkBaseDocument.@get(i)) == 1) {
                                    ErrorModel.addErrorCode("inconsistency_500-0006", localErrorHash, new StringBuilder().append(((Arcs)arrArcs.@get(i21)).getTo()).append("!!").append(((Arcs)arrArcs.@get(i21)).getLinenumber()).ToString());
                                }
                                arcsValidator.chkInconsistencyDuplicateCalculationRelationShip(arrArcs, (ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                            }
                            resourcesValidator.chkCalPresArcs(this.arrLinkBaseDocument, (ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                        }
                        // Presentation links get a check for unused locators, the duplicate
                        // preferred-label check, a helper preferred-label check, weight checks for
                        // negated labels, and a single-root rule.
                        if (((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getLocalName().Contains("presentationLink")) {
                            for (int i22 = 0; i22 < arrLocators.size(); i22++) {
                                if ((locatorValidator.chkunusedlocator((Locator)arrLocators.@get(i22), arrArcs) == 1)) {
                                    ErrorModel.addErrorCode("inconsistency_900-0010", localErrorHash, new StringBuilder().append(((Locator)arrLocators.@get(i22)).getLabel()).append("!!").append(((Locator)arrLocators.@get(i22)).getLinenumber()).ToString());
                                }
                            }
                            this.chkInconsistencyPrefferedLabel(arrLocators, arrArcs, localErrorHash);
                            xsdElementValidator.chkpreffered_label((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4), localErrorHash);
                            for (int i23 = 0; i23 < arrArcs.size(); i23++) {
                                // This applies to arcs whose preferred label is one of the three
                                // negated roles and whose target locator is known. The weight
                                // helper receives the target href, this link's role, all
                                // linkbases, and the whole error map rather than this file's
                                // bucket.
                                if ((((((Arcs)arrArcs.@get(i23)).getPreferedLabel().Equals("http://www.xbrl.org/2009/role/negatedLabel") 
                                            || ((Arcs)arrArcs.@get(i23)).getPreferedLabel().Equals("http://www.xbrl.org/2009/role/negatedTerseLabel")) 
                                            || ((Arcs)arrArcs.@get(i23)).getPreferedLabel().Equals("http://www.xbrl.org/2009/role/negatedTotalLabel")))) {
                                    if (((Arcs)arrArcs.@get(i23)).getToLocator() != null) {
                                        arcsValidator.chkInconsistencyWeight(((Arcs)arrArcs.@get(i23)).getToLocator().getHref(), ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(i4)).getRole(), this.arrLinkBaseDocument, this.localErrorDetail);
                                    }
                                }
                            }
                            // The helper returns the link's root arcs. With more than one root,
                            // each is reported as 400-0007 and numbered from 1, so three roots
                            // give details starting with 1, 2 and 3. A single root, or none, adds
                            // nothing.
                            List rootArcs = resourcesValidator.chkPresentationExtendedLinkRoot(arrArcs);
                            if ((!rootArcs.isEmpty() && (rootArcs.size() > 1))) {
                                for (int i24 = 0; i24 < rootArcs.size(); i24++) {
                                    ErrorModel.addErrorCode("inconsistency_400-0007", localErrorHash, new StringBuilder().append(i24 + 1).append(" Arc From :: ").append(((Arcs)rootArcs.@get(i24)).getFrom()).append("!!").append(((Arcs)rootArcs.@get(i24)).getLinenumber()).ToString());
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                // mapException converts the caught exception to its Java form. Anything not
                // derived from java.lang.Exception is rethrown; for the rest, a stack trace is
                // printed and the method returns.
                System.Exception mapped = ikvm.runtime.Util.mapException(ex);
                if (!(mapped is Exception)) {
                    throw;
                }
                Throwable.instancehelper_printStackTrace(mapped);
            }
            return;
        }
        
        // Returns the labels of every locator whose href fragment after "#" equals element, in
        // list order and keeping repeats. With loc1 pointing at a.xsd#abc_Foo, loc2 at
        // b.xsd#abc_Foo and loc3 at a.xsd#abc_Bar, the element abc_Foo gives [loc1, loc2], because
        // the file part of the href is ignored. An empty list, or no match, returns an empty list.
        [Signature("(Ljava/lang/String;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Locator;>;)Ljava/util/List<Ljava/lang/String;>;")]
        [LineNumberTable(new byte[] {
                164, 132, 102, 103, 127, 31, 24, 237, 69})]
        public virtual List getLocatorByElement(string element, List locatorList) {
            ArrayList labels = new ArrayList();
            for (int i = 0; i < locatorList.size(); i++) {
                if (((Locator)locatorList.@get(i)).getHref().Substring(java.lang.String.instancehelper_indexOf(((Locator)locatorList.@get(i)).getHref(), "#") + 1).Equals(element)) {
                    labels.add(((Locator)locatorList.@get(i)).getLabel());
                }
            }
            return labels;
        }
        
        // Collects the to label of every arc whose from label is in labelList, without repeats and
        // in arc order. Arcs loc1 to ref1, loc2 to ref1 and loc1 to ref2, with labels [loc1,
        // loc2], give [ref1, ref2]. Reference links use the result to reach references, and label
        // links use it to reach label resources.
        [Signature("(Ljava/util/List<Ljava/lang/String;>;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;)Ljava/util/List<Ljava/lang/String;>;")]
        [LineNumberTable(new byte[] {
                164, 142, 102, 103, 103, 127, 3, 124, 248, 61, 45, 237, 72})]
        public virtual List getReferenceIds(List labelList, List arcsList) {
            ArrayList referenceIds = new ArrayList();
            for (int i = 0; i < arcsList.size(); i++) {
                for (int j = 0; j < labelList.size(); j++) {
                    if (((Arcs)arcsList.@get(i)).getFrom().Equals(labelList.@get(j)) 
                                && !referenceIds.contains((string)(object)((Arcs)arcsList.@get(i)).getTo())) {
                        referenceIds.add((string)(object)((Arcs)arcsList.@get(i)).getTo());
                    }
                }
            }
            return referenceIds;
        }
        
        // Picks at most one Reference per name, the first in refList order. matchedNames records the
        // names already matched, so a later reference sharing a label is skipped. Names with no
        // matching reference contribute nothing, and the result may be empty.
        [Signature("(Ljava/util/List<Ljava/lang/String;>;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Reference;>;)Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Reference;>;")]
        [LineNumberTable(new byte[] {
                164, 155, 102, 102, 103, 103, 127, 21, 115, 243, 61, 45, 237, 74})]
        public virtual List getReference(List refNames, List refList) {
            ArrayList references = new ArrayList();
            ArrayList matchedNames = new ArrayList();
            // The order of refList decides which reference is kept for a name, and the result also
            // follows refList order rather than refNames order.
            for (int i = 0; i < refList.size(); i++) {
                for (int j = 0; j < refNames.size(); j++) {
                    if (((Reference)refList.@get(i)).getLabel().Equals(refNames.@get(j)) 
                                && !matchedNames.contains((string)refNames.@get(j))) {
                        references.add((Reference)refList.@get(i));
                        matchedNames.add((string)refNames.@get(j));
                    }
                }
            }
            return references;
        }
        
        // Compares each unordered pair once, i before j, using Reference.equals, so three
        // references take three comparisons. Equal pairs with the same role give 300-0003a, and
        // equal pairs with different roles give 300-0003b. The detail names both labels and the
        // second reference's line, with the first reference's line after "!!". Fewer than two
        // references report nothing.
        [LineNumberTable(new byte[] {
                164, 172, 103, 105, 125, 127, 13, 95, 124, 202, 95, 124, 229, 57, 48, 240, 
                82})]
        [Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Reference;>;Ljava/lang/String;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        public virtual void chkIsEqualRef(List listReference, string element, TreeMap localErrorHash) {
            for (int i = 0; i < listReference.size(); i++) {
                for (int j = i + 1; j < listReference.size(); j++) {
                    if (((Reference)listReference.@get(i)).equals(listReference.@get(j))) {
                        if (((Reference)listReference.@get(i)).getRole().Equals(((Reference)listReference.@get(j)).getRole())) {
                            ErrorModel.addErrorCode("inconsistency_300-0003a", localErrorHash, new StringBuilder().append("Element : ").append(element).append(" ( ").append(((Reference)listReference.@get(i)).getLabel()).append(" is same as ").append(((Reference)listReference.@get(j)).getLabel()).append(" Reference line number : ").append(((Reference)listReference.@get(j)).getLinenumber()).append(" ) !!").append(((Reference)listReference.@get(i)).getLinenumber()).ToString());
                        }
                        else {
                            ErrorModel.addErrorCode("inconsistency_300-0003b", localErrorHash, new StringBuilder().append("Element : ").append(element).append(" ( ").append(((Reference)listReference.@get(i)).getLabel()).append(" is same as ").append(((Reference)listReference.@get(j)).getLabel()).append(" Reference line number : ").append(((Reference)listReference.@get(j)).getLinenumber()).append(" ) !!").append(((Reference)listReference.@get(i)).getLinenumber()).ToString());
                        }
                    }
                }
            }
        }
        
        // Looks up the locator's target in the schema documents. It returns 0 only when the target
        // is found and its typedDomainRef is null or empty, and returns 1 otherwise. For the href
        // dir/a.xsd#abc_FooAxis, the file name is a.xsd and the id is abc_FooAxis, and only schema
        // documents named exactly a.xsd are searched.
        [Signature("(Lcom/brarozo/xbrl/validator/dao/Locator;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/SchemaDocument;>;)I")]
        [LineNumberTable(new byte[] {
                162, 155, 96, 96, 134, 126, 191, 15, 103, 96, 159, 24, 156, 156, 121, 158, 
                159, 64, 226, 53, 255, 58, 80, 193})]
        private int chkTypedDomain(Locator loc, List listSchemaDoc) {
            XsdElement element = new XsdElement();
            // The id is the text after the first "#", and the file name is the text between the
            // last "/" and that "#". For an href without "/", the file name starts at its first
            // character.
            string id = loc.getHref().Substring(java.lang.String.instancehelper_indexOf(loc.getHref(), "#") + 1);
            string fileName = java.lang.String.instancehelper_substring(loc.getHref(), java.lang.String.instancehelper_lastIndexOf(loc.getHref(), "/") + 1, java.lang.String.instancehelper_indexOf(loc.getHref(), "#"));
            try {
                // A probe element carrying only the id is matched through XsdElement's equality in
                // contains and indexOf.
                element.setId(id);
                for (int i = 0; i < listSchemaDoc.size(); i++) {
                    if (fileName.Equals(((SchemaDocument)listSchemaDoc.@get(i)).getFileName()) 
                                && ((SchemaDocument)listSchemaDoc.@get(i)).getArrXsdElement().contains(element)) {
                        int index = ((SchemaDocument)listSchemaDoc.@get(i)).getArrXsdElement().indexOf(element);
                        element = (XsdElement)((SchemaDocument)listSchemaDoc.@get(i)).getArrXsdElement().@get(index);
                        // The first matching element with an empty typed-domain reference returns
                        // 0 at once; a match that has a typed domain lets the loop continue.
                        if (element.getTypedDomainRef() == null 
                                    || java.lang.String.instancehelper_isEmpty(element.getTypedDomainRef())) {
                            return 0;
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                // Java exceptions from the lookup are swallowed and fall through to the result 1;
                // other throwables are rethrown.
                if (!(ikvm.runtime.Util.mapException(ex) is Exception)) {
                    throw;
                }
            }
            return 1;
        }
        
        // For each locator, gathers every locator with the same href, then the preferred labels of
        // arcs pointing at any of them from the first parent found. It reports 400-0003 when one
        // preferred label appears more than once. Example: arcs P to x1 (label A), Q to x2 (A) and
        // P to x2 (B), where x1 and x2 share an href. P is fixed first, Q's arc is ignored, the
        // labels are [A, B], and nothing is reported.
        [Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Locator;>;Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/Arcs;>;Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/HashSet<Ljava/lang/String;>;>;)V")]
        [LineNumberTable(new byte[] {
                164, 92, 96, 96, 96, 103, 107, 114, 103, 124, 24, 237, 69, 103, 135, 103, 
                124, 108, 121, 158, 125, 249, 57, 240, 76, 103, 99, 104, 127, 1, 6, 209, 
                104, 95, 95, 229, 57, 241, 41, 240, 98})]
        public virtual void chkInconsistencyPrefferedLabel(List locatorList, List arrarcs, TreeMap localErrorHash) {
            for (int i = 0; i < locatorList.size(); i++) {
                // Holds the labels of every locator pointing at the same href, this one included,
                // so a concept with two locators is treated as a single target.
                HashSet set = new HashSet();
                string href = ((Locator)locatorList.@get(i)).getHref();
                for (int j = 0; j < locatorList.size(); j++) {
                    if (href.Equals(((Locator)locatorList.@get(j)).getHref())) {
                        set.add(((Locator)locatorList.@get(j)).getLabel());
                    }
                }
                ArrayList parents = new ArrayList();
                ArrayList preferredLabels = new ArrayList();
                for (int k = 0; k < arrarcs.size(); k++) {
                    if (set.contains(((Arcs)arrarcs.@get(k)).getTo())) {
                        // parents only ever holds the from label of the first matching arc in arc
                        // order; arcs from any other parent add nothing.
                        if (parents.size() == 0) {
                            parents.add(((Arcs)arrarcs.@get(k)).getFrom());
                            preferredLabels.add(((Arcs)arrarcs.@get(k)).getPreferedLabel());
                        }
                        else if (parents.contains(((Arcs)arrarcs.@get(k)).getFrom())) {
                            preferredLabels.add(((Arcs)arrarcs.@get(k)).getPreferedLabel());
                        }
                    }
                }
                // The error is added once for each occurrence of a repeated label, so [A, A, B]
                // adds it at l = 0 and again at l = 1. The detail is the href fragment after "#"
                // and the locator's line.
                for (int l = 0; l < preferredLabels.size(); l++) {
                    int occurrences = 0;
                    for (int m = 0; m < preferredLabels.size(); m++) {
                        if (((string)preferredLabels.@get(m)).Equals(preferredLabels.@get(l))) {
                            occurrences++;
                        }
                    }
                    if (occurrences > 1) {
                        ErrorModel.addErrorCode("inconsistency_400-0003", localErrorHash, new StringBuilder().append(java.lang.String.instancehelper_substring(((Locator)locatorList.@get(i)).getHref(), java.lang.String.instancehelper_indexOf(((Locator)locatorList.@get(i)).getHref(), "#") + 1, ((Locator)locatorList.@get(i)).getHref().Length)).append("!!").append(((Locator)locatorList.@get(i)).getLinenumber()).ToString());
                    }
                }
            }
        }
        
        // Sets up the class logger once, before any instance is created.
        [LineNumberTable(new byte[] {
                159, 180, 42, 5})]
        static InconsistencyValidator() {
            xb = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<InconsistencyValidator>.Value);
        }
        
        // Stores the DAO, reads its schema and linkbase lists, and gets the INCONSISTENCY error
        // map from the DAO's error detail. Both validate methods rely on all three being set here.
        [LineNumberTable(new byte[] {
                0, 104, 103, 116, 108, 108, 118, 116})]
        public InconsistencyValidator(LocalDAO localDAO) {
            this.localDAO = localDAO;
            xb.log(org.apache.log4j.Level.INFO, "Entering constructor method of InconsistencyValidator.");
            this.arrSchemaDocument = localDAO.getArrSchemaDocument();
            this.arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
            this.localErrorDetail = ErrorModel.addErrorType("INCONSISTENCY", localDAO.getErrorDetail());
            xb.log(org.apache.log4j.Level.INFO, "Exiting constructor method of InconsistencyValidator.");
        }
        
        // Thread entry point; it only calls startValidation.
        [LineNumberTable(61)]
        public virtual void run() {
            this.startValidation();
        }
        
        // Runs the schema checks and then the linkbase checks against the same error map. An
        // exception that escapes the schema pass stops the linkbase pass from running.
        [LineNumberTable(new byte[] {
                25, 106, 138, 134, 134})]
        public virtual void startValidation() {
            xb.log(org.apache.log4j.Level.INFO, "Entering startValidation method of InconsistencyValidator.");
            this.validateXsdElement();
            this.validateLinkBase();
        }
        
        [LineNumberTable(new byte[] {
                38, 113, 96, 135, 135, 127, 8, 255, 34, 61, 31, 6, 245, 80})]
        private void validateArcs() {
            new ArcsValidator(this.localDAO);
            for (int i = 0; i < this.arrLinkBaseDocument.size(); i++) {
                for (int j = 0; j < ((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().size(); j++) {
                    ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getFileName()), this.localErrorDetail);
                    string localName = ((ExtendedLink)((LinkbaseDocument)this.arrLinkBaseDocument.@get(i)).getArrExtendedLink().@get(j)).getLocalName();
                    localName.Contains("definitionLink");
                }
            }
        }
    }
}
