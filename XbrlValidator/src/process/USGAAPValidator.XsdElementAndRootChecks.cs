/*
 * Runs the US-GAAP checks on a filing's schema documents and records each failure as an error code
 * in per-file maps. xsdElementValidation first gathers the locators of every presentation link
 * across all linkbase documents. It then walks each schema document in schemaDoc, testing the
 * include and base flags, the root targetNamespace, every declared element, the embedded list and
 * the version date, and writes each hit into localErrorDetail or, for quality checks,
 * qualityCheckErrorDetail. rootElementValidation repeats the same file walk and skip rule with one
 * root-level namespace check. Both methods read shared class state (localDAO, schemaDoc and the
 * two error maps) and return nothing, so their results exist only as entries in those maps.
 */
using System.Reflection;
namespace com.brarozo.xbrl.validator.process
{
    public partial class USGAAPValidator : global::java.lang.Object, global::java.lang.Runnable
    {
        /// <summary>
        /// Reports through error codes rather than a return value or a thrown exception. Exceptions
        /// inside the per-file loop are caught once at the outer level, so one failure stops the
        /// remaining files from being checked, while the exit log line is still written.
        /// </summary>
        public virtual void xsdElementValidation()
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering xsdElementValidation method ");
            global::com.brarozo.xbrl.validator.ElementValidators.XsdElementValidator.sm();
            // The validators are built once over localDAO and reused for every file and element
            // below.
            global::com.brarozo.xbrl.validator.ElementValidators.XsdElementValidator ele = new global::com.brarozo.xbrl.validator.ElementValidators.XsdElementValidator(localDAO);
            global::com.brarozo.xbrl.validator.ElementValidators.SchemaDocumentValidator SchemaVal = new global::com.brarozo.xbrl.validator.ElementValidators.SchemaDocumentValidator(localDAO);
            global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator.tk();
            global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator insva = new global::com.brarozo.xbrl.validator.ElementValidators.InsElementValidator(localDAO);
            // Built only for the schemaDoc.contains test at the domainAbstract check. That test
            // relies on how SchemaDocument compares for equality, and the only state set on this
            // object is the file name.
            global::com.brarozo.xbrl.validator.dao.SchemaDocument usgaap_schema_doc = new global::com.brarozo.xbrl.validator.dao.SchemaDocument();
            usgaap_schema_doc.setFileName("us-gaap-2009-01-31.xsd");
            // Locators from every presentation link of every linkbase, gathered once before the
            // file loop so the PresentationCoverage check can look up each element's id without
            // re-walking the linkbases per element. The list spans all linkbases, not just those
            // tied to the current schema file.
            global::java.util.ArrayList presentationLink_list = new global::java.util.ArrayList();
            {
                // This gathering runs outside the try, so an exception here leaves the method
                // before any file is checked and without the exit log line.
                for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
                {
                    {
                        for (int j = 0; j < ((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().size(); j++)
                        {
                            {
                                global::System.String link_localnameObj = ((global::com.brarozo.xbrl.validator.dao.ExtendedLink) ((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument) localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getLocalName();
                                global::System.String temp_Objj = "presentationLink";
                                // Contains is a substring match, so any local name holding
                                // "presentationLink", prefixed or not (e.g.
                                // "link:presentationLink"), qualifies, while names such as
                                // "calculationLink" or "definitionLink" are passed over.
                                if (link_localnameObj.Contains(temp_Objj))
                                {
                                    // addAll appends every locator of the matching link, so a
                                    // locator that appears in two presentation links is held
                                    // twice.
                                    presentationLink_list.addAll(((global::com.brarozo.xbrl.validator.dao.ExtendedLink)((global::com.brarozo.xbrl.validator.dao.LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getArrLocators());
                                }
                            }
                        }
                    }
                }
            }
            try
            {
                // Each pass handles one schema document, and the maps returned by addFile collect
                // every code found for it.
                for (int file_list_count = 0; file_list_count < schemaDoc.size(); file_list_count++)
                {
                    {
                        // Flagged documents are skipped unless the DAO is in IMPORT mode. A
                        // document with flag true and IMPORT false is skipped, while flag true
                        // with IMPORT true, or flag false, is checked. rootElementValidation
                        // applies the same rule, so both methods cover the same files.
                        if (((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).isFlag() && !localDAO.isIMPORT())
                        {
                            continue;
                        }
                        // Two maps per file: errors goes into localErrorDetail, qcErrors into
                        // qualityCheckErrorDetail. Both are keyed by the HTML-escaped file name,
                        // e.g. "a&b.xsd" becomes "a&amp;b.xsd"; rootElementValidation builds the
                        // key the same way.
                        global::java.util.TreeMap errors = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getFileName()), localErrorDetail);
                        global::java.util.TreeMap qcErrors = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getFileName()), qualityCheckErrorDetail);
                        if (((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).isIncludeFlag())
                        {
                            // The include flag yields 60701 with an empty detail. The
                            // base-attribute test below is independent, so one file can get both
                            // 60701 and 60311.
                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60701", errors, "");
                        }
                        if (((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).isBaseAttribute())
                        {
                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60311", errors, "");
                        }
                        global::java.util.ArrayList attribute_list = ((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getRootObj().getArrAttributeName();
                        // Attribute names and values are parallel lists, so the name's index
                        // locates the value. idxxB stays in scope for the version-date checks
                        // further down, where -1 means the root has no targetNamespace attribute.
                        int idxxB = attribute_list.indexOf("targetNamespace");
                        if (idxxB != -1)
                        {
                            global::System.String targetNamespace = (global::System.String) ((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getRootObj().getArrAttributeValue().get(idxxB);
                            // Length and form are tested separately, so a 300-character namespace
                            // that also fails chkTargetNamespace records both 607030 and 60703,
                            // each with the namespace as detail.
                            if (targetNamespace.Length > 255)
                            {
                                global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("607030", errors, targetNamespace);
                            }
                            if (chkTargetNamespace(targetNamespace) == 1)
                            {
                                global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60703", errors, targetNamespace);
                            }
                        }
                        global::java.util.List xsdElementObj = ((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getArrXsdElement();
                        {
                            for (int i1 = 0; i1 < xsdElementObj.size(); i1++)
                            {
                                {
                                    // The date, duration and period string checks run only when an
                                    // instance document was loaded. After chkUSGAAPTypeDateString
                                    // returns 1, the element's exact type string picks the code:
                                    // 60636, 60637 or 60638. A type outside those three records
                                    // nothing, even though the check returned 1.
                                    if (localDAO.getInstanceDocument() != null && insva.chkUSGAAPTypeDateString((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1), localDAO.getInstanceDocument().getArrElement()) == 1)
                                    {
                                        if (((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getType().Equals("us-types:dateString"))
                                        {
                                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60636", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                        }
                                        if (((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getType().Equals("us-types:durationString"))
                                        {
                                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60637", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                        }
                                        if (((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getType().Equals("us-types:periodString"))
                                        {
                                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60638", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                        }
                                    }
                                    // This check and the ones below through chkUSGAAPReference
                                    // each take the whole element and signal a hit with 1, some
                                    // also using 2 for a second variant.
                                    if (ele.chkEDGARBalance((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60811", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    // The coverage hit goes to qcErrors, not errors, so it lands
                                    // in qualityCheckErrorDetail. The element id is looked up in
                                    // the locator list gathered before the loop.
                                    if (ele.chkUSGAAPExtendedElementinPresentation(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId(), presentationLink_list) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("PresentationCoverage", qcErrors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    if (ele.USGAAPchkTypedSubstitutionalGroup((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60719", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    if (ele.USGAAPchktypeDomainRef((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60720", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    // The result is three-way: 1 records 60724, 2 records 60724a,
                                    // and anything else records nothing. The else branch calls the
                                    // check a second time rather than reusing the first result, so
                                    // the check must give the same answer for the same element.
                                    if (ele.USGAAPchkEndsWithTable((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60724", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    else 
                                    {
                                        if (ele.USGAAPchkEndsWithTable((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 2)
                                        {
                                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60724a", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                        }
                                    }
                                    if (ele.USGAAPchkEndsWithDomainMember((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60727", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    if (ele.USGAAPchkEndsWithLineItem((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60726", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    if (ele.USGAAPchkPeriodType((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60721", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    if (ele.USGAAPchkPeriodTypeDuration((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60728", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    // This follows the same three-way pattern as the table check:
                                    // 1 gives 60723, 2 gives 60723a, and the check is evaluated
                                    // twice on the else path.
                                    if (ele.USGAAPchkSubstitutionalGrpDimensionItem((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60723", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    else 
                                    {
                                        if (ele.USGAAPchkSubstitutionalGrpDimensionItem((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 2)
                                        {
                                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60723a", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                        }
                                    }
                                    if (ele.USGAAPSubstitutionGroup((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60725", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    // This detail uses the element's name, not its id, so 60716
                                    // entries read name!!line while the others read id!!line.
                                    if (ele.chkUSGAAPelementBaseTaxonomy((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60716", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getName()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    if (ele.chkUSGAAPReference((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("61801", errors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                    // The domainAbstract check runs only when no document in
                                    // schemaDoc equals usgaap_schema_doc, and a hit goes to
                                    // qcErrors. The contains test is re-run for each element,
                                    // though its answer cannot change within this method.
                                    if (!schemaDoc.contains(usgaap_schema_doc) && ele.chkDomainitemTypeAbstract((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)) == 1)
                                    {
                                        global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("domainAbstract", qcErrors, new global::java.lang.StringBuilder().append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getId()).append("!!").append(((global::com.brarozo.xbrl.validator.dao.XsdElement) xsdElementObj.get(i1)).getLinenumber()).toString());
                                    }
                                }
                            }
                        }
                        // On a hit, the detail is the string form of the document's whole embedded
                        // list.
                        if (SchemaVal.chkEmbeddedList((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)) == 1)
                        {
                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60708", errors, ((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getEmbedded_list().ToString());
                        }
                        // The detail is the targetNamespace value found earlier through idxxB. If
                        // that lookup fails, for example because idxxB is -1 when the root has no
                        // targetNamespace, the catch records both 60706 and 60704 with
                        // "targetNamespace not Found". This keeps the error from reaching the
                        // outer catch and ending the file loop.
                        if (ele.chkUSGAAPversiondatefortargetNameSpace(((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getRootObj()) == 1)
                        {
                            try
                            {
                                global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60706", errors, (global::System.String) ((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getRootObj().getArrAttributeValue().get(idxxB));
                            }
                            catch (global::System.Exception e)
                            {
                                {
                                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60706", errors, "targetNamespace not Found");
                                    global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60704", errors, "targetNamespace not Found");
                                }
                            }
                        }
                        // Here a result of 2, not 1, triggers 60704 with the namespace as detail.
                        // If the lookup fails, the empty catch drops the code, so a missing
                        // namespace gets 60704 only through the catch above, and only when that
                        // check returned 1.
                        if (ele.chkUSGAAPversiondate(((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getRootObj()) == 2)
                        {
                            try
                            {
                                global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60704", errors, (global::System.String) ((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(file_list_count)).getRootObj().getArrAttributeValue().get(idxxB));
                            }
                            catch (global::System.Exception e)
                            {
                            }
                        }
                    }
                }
            }
            catch (global::System.Exception e)
            {
                {
                    // This catches anything thrown in the file loop. The stack trace is printed,
                    // no code is recorded for the failing file, and the files after it are not
                    // checked.
                    global::java.lang.Throwable.instancehelper_printStackTrace(e);
                }
            }
            // This line is reached after both normal completion and a caught exception, so it
            // pairs with the entry log unless the locator gathering before the try throws.
            logger.log(org.apache.log4j.Level.INFO, "Exiting xsdElementValidation method ");
        }
        
        /// <summary>
        /// Applies one root check, USGAAPchkTargetNamespace, to each schema document under the same
        /// skip rule and HTML-escaped key as xsdElementValidation. A return of 1 adds 60707 with an
        /// empty detail to localErrorDetail. An exception ends the loop for the remaining files,
        /// but the exit log still runs.
        /// </summary>
        public virtual void rootElementValidation()
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering rootElementValidation method ");
            global::com.brarozo.xbrl.validator.ElementValidators.RootXsdValidator.vf();
            // The validator is built once over localDAO and reused for every document.
            global::com.brarozo.xbrl.validator.ElementValidators.RootXsdValidator taxev = new global::com.brarozo.xbrl.validator.ElementValidators.RootXsdValidator(localDAO);
            try
            {
                {
                    for (int i = 0; i < schemaDoc.size(); i++)
                    {
                        // This is the same skip rule as in xsdElementValidation: flagged documents
                        // are checked only in IMPORT mode.
                        if (((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
                        {
                            continue;
                        }
                        // Only localErrorDetail is touched here, and no quality-check map is
                        // created for the file.
                        global::java.util.TreeMap errors = global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(i)).getFileName()), localErrorDetail);
                        if (taxev.USGAAPchkTargetNamespace(((global::com.brarozo.xbrl.validator.dao.SchemaDocument) schemaDoc.get(i)).getRootObj()) == 1)
                        {
                            // Unlike the namespace codes in xsdElementValidation, 60707 carries no
                            // detail, so the entry names only the file.
                            global::com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("60707", errors, "");
                        }
                    }
                }
            }
            catch (global::System.Exception e)
            {
                {
                    // The stack trace is printed, and no code is recorded for the file whose check
                    // threw.
                    global::java.lang.Throwable.instancehelper_printStackTrace(e);
                }
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting rootElementValidation method ");
        }
    }
}
