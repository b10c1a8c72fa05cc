/*
 * Checks every fact of the loaded instance document against a set of US GAAP filing rules and
 * records each finding as an error code under the instance file's name. It first picks a
 * definition linkbase from the DAO, then walks the facts once, running per-name checks on the
 * first fact seen for each local name and per-fact checks on every fact. After that loop it runs
 * document-level checks on the dei cover elements, where the reported document type decides which
 * elements are required. Findings go to two maps, localErrorDetail and qualityCheckErrorDetail,
 * which other members of this partial class also hold.
 */
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.process
{
    public partial class USGAAPValidator : java.lang.Object, java.lang.Runnable
    {
        /// <summary>
        /// Every check reads results from InsElementValidator and treats a return of 1 as a
        /// finding; the detail text is usually the local name, then "!!", then the fact's line
        /// number. Any exception stops the rest of the checks, but error codes already added stay
        /// in the maps.
        /// </summary>
        public virtual void insElementValidation()
        {
            logger.log(Level.INFO, "Entering insElementValidation method ");
            java.util.List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
            java.util.List arrSchemaDocument = localDAO.getArrSchemaDocument();
            LinkbaseDocument linkbaseDocument = null;
            // Chooses the first linkbase whose first extended link has a local name containing
            // "definitionLink". If none matches, linkbaseDocument stays null and is passed on as
            // null to the hypercube calls below.
            for (int i = 0; i < arrLinkbaseDocument.size(); i++)
            {
                // Only the extended link at index 0 of each linkbase is inspected, so a linkbase
                // whose definition link is not first is not chosen.
                string localName = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().get(0)).getLocalName();
                if (localName.Contains("definitionLink"))
                {
                    linkbaseDocument = (LinkbaseDocument)arrLinkbaseDocument.get(i);
                    break;
                }
            }
            try
            {
                InsElementValidator insElementValidator = new InsElementValidator(localDAO);
                java.util.List arrElement = instanceDocument.getArrElement();
                // Holds local names already checked, so the name-level checks run once per
                // distinct name and report the line number of that name's first fact.
                HashSet checkedLocalNames = new HashSet();
                // Both maps are keyed by the HTML-escaped file name; errorFor takes local errors
                // and errorFor2 takes quality-check findings.
                TreeMap errorFor = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
                TreeMap errorFor2 = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), qualityCheckErrorDetail);
                if (instanceDocument.isBaseAttribute())
                {
                    // A base attribute on the instance is reported with an empty detail, since it
                    // is not tied to any fact.
                    ErrorModel.addErrorCode("60311", errorFor, "");
                }
                // Called once with the chosen definition linkbase, before any fact is checked.
                getopenHypercubeElement(linkbaseDocument);
                for (int i2 = 0; i2 < arrElement.size(); i2++)
                {
                    // The ASCII test is skipped for facts with an empty report value; any
                    // non-ASCII character found gives one 5020101 entry for the fact.
                    if (!((InsElement)arrElement.get(i2)).getReportValue().Equals(""))
                    {
                        HashSet nonAscii = CommonValidator.isValidateASCII(((InsElement)arrElement.get(i2)).getReportValue());
                        if (nonAscii.size() > 0)
                        {
                            ErrorModel.addErrorCode("5020101", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                    }
                    if (!checkedLocalNames.contains(((InsElement)arrElement.get(i2)).getLocalName()))
                    {
                        checkedLocalNames.add(((InsElement)arrElement.get(i2)).getLocalName());
                        if (insElementValidator.chkDepricated(((InsElement)arrElement.get(i2)).getLocalName()) == 1)
                        {
                            string localName2 = ((InsElement)arrElement.get(i2)).getLocalName();
                            // Deprecation is reported only when the name contains one of these
                            // prefixes anywhere in it, so names from other namespaces are never
                            // reported as deprecated.
                            if (localName2.Contains("us-gaap:") || localName2.Contains("dei:") || localName2.Contains("invest:") || localName2.Contains("country:") || localName2.Contains("currency:") || localName2.Contains("exch:") || localName2.Contains("naics:") || localName2.Contains("sic:") || localName2.Contains("stpr:") || localName2.Contains("rr:") || localName2.Contains("soi:"))
                            {
                                ErrorModel.addErrorCode("deprecated", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                            }
                        }
                        if (insElementValidator.USGAAPinsElementType((InsElement)arrElement.get(i2)) == 1)
                        {
                            ErrorModel.addErrorCode("60525", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                        if (insElementValidator.chkUSGAAPfactLabel(((InsElement)arrElement.get(i2)).getLocalName()) == 1)
                        {
                            ErrorModel.addErrorCode("61002", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                        insElementValidator.chkUSGAAPfactEnglishLabel(((InsElement)arrElement.get(i2)).getLocalName(), errorFor, ((InsElement)arrElement.get(i2)).getLinenumber());
                        if (insElementValidator.USGAAPchkElementinPresentation(((InsElement)instanceDocument.getArrElement().get(i2)).getLocalName()) == 1)
                        {
                            ErrorModel.addErrorCode("61203", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                    }
                    // From here on, every check runs for each fact, including repeated facts with
                    // the same local name.
                    if (insElementValidator.chknilValue((InsElement)arrElement.get(i2), instanceDocument) == 1)
                    {
                        ErrorModel.addErrorCode("usgaap_nill", errorFor2, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                    }
                    // The decimals check is skipped when decimals is null, empty or "INF".
                    if (((InsElement)arrElement.get(i2)).getDecimals() != null && !((InsElement)arrElement.get(i2)).getDecimals().Equals("") && !((InsElement)arrElement.get(i2)).getDecimals().Equals("INF") && insElementValidator.chkDecimalAppropriate((InsElement)arrElement.get(i2)) == 1)
                    {
                        ErrorModel.addErrorCode("usgaap_decimal_appropriate", errorFor2, ((InsElement)arrElement.get(i2)).getLocalName() + " value : " + ((InsElement)arrElement.get(i2)).getReportValue() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                    }
                    if (insElementValidator.chkUSGAAPexplicitmember(((InsElement)arrElement.get(i2)).getLocalName()) == 1)
                    {
                        // Unlike the other findings, this detail has no line number, only the name
                        // followed by "!!".
                        ErrorModel.addErrorCode("61001", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!");
                    }
                    if (insElementValidator.chkUSGAAPPreferredlabel(((InsElement)instanceDocument.getArrElement().get(i2)).getLocalName()) == 1)
                    {
                        ErrorModel.addErrorCode("61205", errorFor, ((InsElement)instanceDocument.getArrElement().get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                    }
                    if (insElementValidator.USGAAPChkPrecision(((InsElement)arrElement.get(i2)).getDecimalsAttributeName()) == 1)
                    {
                        // A precision finding is logged as 60517; when decimals is exactly "0" a
                        // second entry, 60517a, also goes to the quality-check map.
                        ErrorModel.addErrorCode("60517", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        if (((InsElement)arrElement.get(i2)).getDecimals().Equals("0"))
                        {
                            ErrorModel.addErrorCode("60517a", errorFor2, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                    }
                    if (insElementValidator.chkUSGAAPXmllang((InsElement)arrElement.get(i2), instanceDocument) == 1)
                    {
                        ErrorModel.addErrorCode("60514", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                    }
                    // Applies only to names ending in "TextBlock" (ordinal match), and only when
                    // the body check returns a non-empty string.
                    if (((InsElement)arrElement.get(i2)).getLocalName().EndsWith("TextBlock", System.StringComparison.Ordinal) && !insElementValidator.chkUSGAAPfactTextBlockBody(((InsElement)arrElement.get(i2)).getReportValue()).Equals(""))
                    {
                        string textBlockFinding = insElementValidator.chkUSGAAPfactTextBlockBody(((InsElement)arrElement.get(i2)).getReportValue());
                        // The detail keeps the finding from index 1 up to just before its last
                        // '>'. For example "<table>" has its last '>' at 6, so Substring(1, 5)
                        // gives "table" and the detail becomes "Name-table!!line".
                        ErrorModel.addErrorCode("60516", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "-" + textBlockFinding.Substring(1, textBlockFinding.LastIndexOf('>') - 1) + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                    }
                    // Facts with an empty id are skipped; otherwise the id is looked up against
                    // the footnote links.
                    if (!((InsElement)instanceDocument.getArrElement().get(i2)).getId().Equals("") && insElementValidator.chkUSGAAPFactIdinLocator(((InsElement)instanceDocument.getArrElement().get(i2)).getId(), instanceDocument.getArrFootNoteLink()) == 1)
                    {
                        ErrorModel.addErrorCode("60518", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                    }
                    if (insElementValidator.chkItemDimencsionHypecube((InsElement)arrElement.get(i2), instanceDocument, linkbaseDocument, arrSchemaDocument) == 1)
                    {
                        ErrorModel.addErrorCode("itemDimesnionHypercube", errorFor2, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                    }
                    // The prefix is dropped before the schema lookup: "us-gaap:Revenues" has ':'
                    // at 7, so Substring(8) gives "Revenues". A name with no colon gives IndexOf
                    // -1 and Substring(0), the whole name.
                    XsdElement element = getElement(((InsElement)arrElement.get(i2)).getLocalName().Substring(((InsElement)arrElement.get(i2)).getLocalName().IndexOf(':') + 1), arrSchemaDocument);
                    string type = element.getType();
                    // For these three schema types the text check runs here and type is left
                    // unchanged, so the next test also matches them and runs the check again.
                    if (type.Equals("nonnum:escapedItemType") || type.Equals("nonnum:textBlockItemType") || type.Equals("us-types:textBlockItemType"))
                    {
                        if (!CommonValidator.checkUsgaap60515(((InsElement)arrElement.get(i2)).getReportValue()))
                        {
                            ErrorModel.addErrorCode("60515", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                    }
                    else
                    {
                        // Any other type is replaced by the type from chkTypeDomain, which the two
                        // tests below then compare.
                        type = CommonElementValidator.chkTypeDomain(element.getType(), localDAO);
                    }
                    // nonnum:xmlNodesItemType is in this list only, so it reaches the 60515 check
                    // only through the type from chkTypeDomain.
                    if (type.Equals("nonnum:escapedItemType") || type.Equals("nonnum:textBlockItemType") || type.Equals("nonnum:xmlNodesItemType") || type.Equals("us-types:textBlockItemType"))
                    {
                        if (!CommonValidator.checkUsgaap60515(((InsElement)arrElement.get(i2)).getReportValue()))
                        {
                            ErrorModel.addErrorCode("60515", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                    }
                    // Only text block types, raw or from chkTypeDomain, must parse as XML; a
                    // failure gives 60616.
                    if (type.Equals("nonnum:textBlockItemType") || type.Equals("us-types:textBlockItemType"))
                    {
                        if (!CommonValidator.isValidStringAsXML(((InsElement)arrElement.get(i2)).getReportValue()))
                        {
                            ErrorModel.addErrorCode("60616", errorFor, ((InsElement)arrElement.get(i2)).getLocalName() + "!!" + ((InsElement)arrElement.get(i2)).getLinenumber());
                        }
                    }
                }
                // Clears the per-name set once every fact has been checked.
                checkedLocalNames.clear();
                // This overload also receives errorFor, and a return of 1 adds 60520 for
                // dei:DocumentType.
                if (insElementValidator.USGAAPchkElement("dei:DocumentType", arrElement, errorFor) == 1)
                {
                    ErrorModel.addErrorCode("60520", errorFor, "dei:DocumentType");
                }
                string documentTypeResult = insElementValidator.USGAAPchkDocumentTypeElement("dei:DocumentType", arrElement);
                // The result is a one-character flag followed by the value. For example "010-K"
                // gives flag '0' and document type "10-K"; a flag of '1' adds 60520 again for
                // dei:DocumentType.
                string documentType = documentTypeResult.Substring(1).Trim();
                // An empty result would fail on this index, which is caught by the handler below.
                if (documentTypeResult[0] == '1')
                {
                    ErrorModel.addErrorCode("60520", errorFor, "dei:DocumentType");
                }
                else
                {
                    // For these document types the entity's central index key and registrant name
                    // are required.
                    if (documentType.Equals("10-K") || documentType.Equals("10-Q") || documentType.Equals("20-F") || documentType.Equals("40-F") || documentType.Equals("6-K") || documentType.Equals("N-CSR") || documentType.Equals("NCSR") || documentType.Equals("N-Q") || documentType.Equals("NCSRS") || documentType.Equals("10") || documentType.Equals("S-1") || documentType.Equals("S-3") || documentType.Equals("S-4") || documentType.Equals("S-11") || documentType.Equals("8-K") || documentType.Equals("F-1") || documentType.Equals("F-3") || documentType.Equals("F-10") || documentType.Equals("497") || documentType.Equals("485BPOS"))
                    {
                        // A 1 means the key element is missing; a 0 means it is present and its
                        // value is then checked against the instance contexts.
                        if (insElementValidator.USGAAPchkElement("dei:EntityCentralIndexKey", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:EntityCentralIndexKey");
                        }
                        else if (insElementValidator.USGAAPchkElement("dei:EntityCentralIndexKey", arrElement) == 0)
                        {
                            // The value comes back as two parts joined by '~' and is split at the
                            // first '~'. For example, "a~b" gives contextRef "a" and centralIndexKey "b". Note
                            // that centralIndexKey is passed first.
                            string reportValue = insElementValidator.getReportValue("dei:EntityCentralIndexKey", arrElement);
                            string contextRef = reportValue.Substring(0, reportValue.IndexOf('~'));
                            string centralIndexKey = reportValue.Substring(reportValue.IndexOf('~') + 1);
                            // A 1 reports 60523 with the context and the key value, not a line
                            // number.
                            if (insElementValidator.USGAAPchkEntityCentralIndexKey(centralIndexKey, contextRef, instanceDocument.getArrContext()) == 1)
                            {
                                ErrorModel.addErrorCode("60523", errorFor, contextRef + " value: " + centralIndexKey);
                            }
                        }
                        if (insElementValidator.USGAAPchkElement("dei:EntityRegistrantName", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:EntityRegistrantName");
                        }
                    }
                    // Each block below adds 60521 with the missing element's name when the
                    // document type requires that element.
                    if (documentType.Equals("10-K") || documentType.Equals("20-F") || documentType.Equals("40-F"))
                    {
                        if (insElementValidator.USGAAPchkElement("dei:EntityCurrentReportingStatus", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:EntityCurrentReportingStatus");
                        }
                    }
                    if (documentType.Equals("10-K") || documentType.Equals("10-Q") || documentType.Equals("20-F") || documentType.Equals("40-F") || documentType.Equals("6-K") || documentType.Equals("N-CSR") || documentType.Equals("NCSR") || documentType.Equals("N-Q") || documentType.Equals("NCSRS"))
                    {
                        if (insElementValidator.USGAAPchkElement("dei:CurrentFiscalYearEndDate", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:CurrentFiscalYearEndDate");
                        }
                    }
                    if (documentType.Equals("10-K") || documentType.Equals("10-Q") || documentType.Equals("20-F") || documentType.Equals("10") || documentType.Equals("S-1") || documentType.Equals("S-3") || documentType.Equals("S-4") || documentType.Equals("S-11"))
                    {
                        if (insElementValidator.USGAAPchkElement("dei:EntityFilerCategory", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:EntityFilerCategory");
                        }
                    }
                    if (documentType.Equals("10-K") || documentType.Equals("20-F"))
                    {
                        if (insElementValidator.USGAAPchkElement("dei:EntityWellKnownSeasonedIssuer", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:EntityWellKnownSeasonedIssuer");
                        }
                    }
                    if (documentType.Equals("10-K") || documentType.Equals("10-Q") || documentType.Equals("20-F") || documentType.Equals("40-F") || documentType.Equals("6-K") || documentType.Equals("N-CSR") || documentType.Equals("N-Q") || documentType.Equals("NCSRS") || documentType.Equals("NCSR"))
                    {
                        if (insElementValidator.USGAAPchkElement("dei:DocumentFiscalYearFocus", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:DocumentFiscalYearFocus");
                        }
                        if (insElementValidator.USGAAPchkElement("dei:DocumentFiscalPeriodFocus", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:DocumentFiscalPeriodFocus");
                        }
                    }
                    // Public float and voluntary filer status are required only for "10-K".
                    if (documentType.Equals("10-K"))
                    {
                        if (insElementValidator.USGAAPchkElement("dei:EntityPublicFloat", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:EntityPublicFloat ");
                        }
                        if (insElementValidator.USGAAPchkElement("dei:EntityVoluntaryFilers", arrElement) == 1)
                        {
                            ErrorModel.addErrorCode("60521", errorFor, "dei:EntityVoluntaryFilers");
                        }
                    }
                }
                // The period end date is checked for every document type, including when the type
                // lookup reported 60520.
                if (insElementValidator.USGAAPchkElementPeriod("dei:DocumentPeriodEndDate", arrElement, errorFor) == 1)
                {
                    ErrorModel.addErrorCode("60520", errorFor, "dei:DocumentPeriodEndDate");
                }
                // A missing AmendmentFlag gives 60520. If present and the flag check returns 1,
                // AmendmentDescription must be present (60520b if missing). If the flag check
                // returns 0 and AmendmentDescription is missing, 60520 is reported for it.
                if (insElementValidator.USGAAPchkElement("dei:AmendmentFlag", arrElement) == 1)
                {
                    ErrorModel.addErrorCode("60520", errorFor, "dei:AmendmentFlag");
                }
                else if (insElementValidator.USGAAPchkAmendmentFlag("dei:AmendmentFlag", arrElement) == 1)
                {
                    if (insElementValidator.USGAAPchkElement("dei:AmendmentDescription", arrElement) == 0)
                    {
                        ErrorModel.addErrorCode("60520b", errorFor, "dei:AmendmentDescription");
                    }
                }
                else if (insElementValidator.USGAAPchkAmendmentFlag("dei:AmendmentFlag", arrElement) == 0 && insElementValidator.USGAAPchkElement("dei:AmendmentDescription", arrElement) == 1)
                {
                    ErrorModel.addErrorCode("60520", errorFor, "dei:AmendmentDescription");
                }
            }
            catch (System.Exception ex)
            {
                // The stack trace is printed and the method returns normally, so the caller cannot
                // tell that checks were skipped.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            // Logged on both the normal path and the exception path.
            logger.log(Level.INFO, "Exiting insElementValidation method ");
        }
    }
}
