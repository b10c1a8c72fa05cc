/*
 * Runs inline XBRL checks over the filing held by a LocalDAO, either on its own thread via run or
 * directly through startValidation. The constructor takes the instance document from the DAO,
 * along with the schema and linkbase lists and two error maps: one for the "IXBRL" type and one
 * for the "FRIS" type. startValidation first hands the XHTML path to XHTMLValidator when the DAO
 * has one. It then runs insElementValidation over the instance document's contexts, elements and
 * schema references. Every finding is written through ErrorModel into per-file error trees that
 * are keyed under those two maps, so results stay in the DAO's shared error detail rather than
 * being returned.
 */
using System;
using System.Collections.Generic;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;
using org.apache.commons.lang;
using org.apache.log4j;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.ElementValidators;
namespace com
{
    namespace brarozo
    {
        namespace xbrl
        {
            namespace validator
            {
                namespace process
                {
                    /// <summary>
                    /// Runnable so a caller can start validation on a separate thread, with run as
                    /// the entry point.
                    /// </summary>
                    [Implements(new string[] { "java.lang.Runnable" })]
                    public class IxbrlValidator : java.lang.Object, java.lang.Runnable
                    {
                        // Shared by all instances; only insElementValidation logs through it, and
                        // setLogger replaces it for every instance at once.
                        private static org.apache.log4j.Logger logger;
                        // Map returned by ErrorModel.addErrorType for "FRIS"; validateXHTML adds a
                        // per-file error tree under it keyed by the raw instance file name.
                        private java.util.HashMap localErrorDetailFRIS;
                        // Schema document list captured from the DAO when the object is built;
                        // later changes to the DAO's list reference are not seen unless
                        // setSchemaDoc is called.
                        private java.util.List schemaDoc;
                        private java.util.List linkBaseDocument;
                        // Source of the file name, elements, contexts and schema references for
                        // every check; startValidation skips the element checks when it is null.
                        private InstanceDocument instanceDocument;
                        // Map returned by ErrorModel.addErrorType for "IXBRL"; the error trees
                        // from validateXHTML and insElementValidation both hang under it, keyed by
                        // HTML-escaped file names.
                        private java.util.HashMap localErrorDetail;
                        private LocalDAO localDAO;
                        // Starts as an empty HashMap and is exposed only through its getter and
                        // setter.
                        private java.util.HashMap uriList;
                        [LineNumberTable(new byte[] { 97, 127, 11, 144, 127, 31, 225, 70, 107, 198, 127, 11 })]
                        [MethodImpl(MethodImplOptions.NoInlining)]
                        public virtual void startValidation()
                        {
                            // The timestamp is whole seconds, because the integer division drops
                            // the milliseconds: 12345 ms prints as 12.
                            java.lang.System.@out.println(new java.lang.StringBuilder("IXBRL Validation start ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
                            // The XHTML pass runs only when the DAO carries a path, so a filing
                            // without one goes straight to the element checks.
                            if (localDAO.getXhtmlfilepath() != null)
                            {
                                try
                                {
                                    validateXHTML();
                                }
                                catch (System.Exception ex_15)
                                {
                                    // ByteCodeHelper maps the .NET exception onto
                                    // java.lang.Exception; a result of null means it is not one,
                                    // and the bare throw rethrows it unchanged.
                                    java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ex_15, ByteCodeHelper.MapFlags.NoRemapping);
                                    // A mapped exception is dropped here without printing, so the
                                    // element checks below still run after an XHTML failure.
                                    if (ex == null)
                                    {
                                        throw;
                                    }
                                }
                            }
                            // validateXHTML reads instanceDocument without checking it; this null
                            // check guards only the element pass.
                            if (instanceDocument != null)
                            {
                                insElementValidation();
                            }
                            // Printed after both passes, including when the XHTML pass threw a
                            // mapped exception and it was swallowed above.
                            java.lang.System.@out.println(new java.lang.StringBuilder("IXBRL Validation end ").append(java.lang.System.currentTimeMillis() / 1000L).toString());
                        }
                        [LineNumberTable(new byte[] {
			160, 200, 127, 46, 184, 127, 52, 130, 135
		})]
                        [MethodImpl(MethodImplOptions.NoInlining)]
                        public virtual void validateXHTML()
                        {
                            // The file name names the error trees for both error types; a null
                            // instanceDocument fails here, before anything is recorded.
                            string fileName = instanceDocument.getFileName();
                            // The IXBRL key is the instance file name with every ".xml" replaced
                            // by ".xhtml" and then HTML-escaped. For example, "accounts.xml"
                            // becomes the key "accounts.xhtml".
                            java.util.TreeMap error = ErrorModel.addFile(StringEscapeUtils.escapeHtml(fileName.Replace(".xml", ".xhtml")), localErrorDetail);
                            // The FRIS tree uses the unmodified, unescaped file name, so its key
                            // can differ from the IXBRL key for the same file.
                            java.util.TreeMap errorFRIS = ErrorModel.addFile(instanceDocument.getFileName(), localErrorDetailFRIS);
                            try
                            {
                                // XHTMLValidator receives the DAO and both error trees and writes
                                // its findings into them directly; nothing is returned to this
                                // method.
                                XHTMLValidator.startIXBRLValidation(localDAO.getXhtmlfilepath(), localDAO, error, errorFRIS);
                            }
                            catch (System.Exception ex_59)
                            {
                                java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ex_59, ByteCodeHelper.MapFlags.NoRemapping);
                                if (ex == null)
                                {
                                    throw;
                                }
                                // A mapped exception is printed and swallowed, so startValidation
                                // goes on even if XHTMLValidator stopped partway, and any errors
                                // it had already added stay in the trees.
                                ex.printStackTrace();
                            }
                        }
                        [LineNumberTable(new byte[] { 68, 232, 5, 235, 124, 103, 108, 108, 108, 118, 150 })]
                        [MethodImpl(MethodImplOptions.NoInlining)]
                        public IxbrlValidator(LocalDAO localDAO)
                        {
                            // The only field not taken from the DAO; it is created empty for each
                            // instance.
                            uriList = new java.util.HashMap();
                            this.localDAO = localDAO;
                            // The constructor copies these references once, so the DAO must
                            // already hold its instance, schema and linkbase data before the
                            // validator is built.
                            schemaDoc = localDAO.getArrSchemaDocument();
                            instanceDocument = localDAO.getInstanceDocument();
                            linkBaseDocument = localDAO.getArrLinkbaseDocument();
                            // Both error maps come from the same DAO error detail, so IXBRL and
                            // FRIS findings end up in the same shared structure under different
                            // type names.
                            localErrorDetail = ErrorModel.addErrorType("IXBRL", localDAO.getErrorDetail());
                            localErrorDetailFRIS = ErrorModel.addErrorType("FRIS", localDAO.getErrorDetail());
                        }
                        static IxbrlValidator()
                        {
                            logger = org.apache.log4j.Logger.getLogger(typeof(IxbrlValidator));
                        }
                        [LineNumberTable(new byte[] { 85, 102, 159, 37, 97, 140 })]
                        [MethodImpl(MethodImplOptions.NoInlining)]
                        public virtual void run()
                        {
                            try
                            {
                                // startValidation swallows its own mapped exceptions, so this
                                // catch sees only ones that escape it, such as a failure in the
                                // timing printouts or an exception that does not map.
                                startValidation();
                                // The edgar flag is set on the normal path and again in the catch
                                // below, so a mapped failure still leaves the flag true. An
                                // exception that does not map is rethrown before the flag is set.
                                localDAO.setEdgar(true);
                            }
                            catch (System.Exception ex_27)
                            {
                                java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ex_27, ByteCodeHelper.MapFlags.NoRemapping);
                                if (ex == null)
                                {
                                    throw;
                                }
                                localDAO.setEdgar(true);
                            }
                        }
                        [LineNumberTable(new byte[] { 116, 180, 113, 108, 108, 124, 96, 102, 96, 96, 104, 159, 12, 126, 127, 4, 141, 114, 213, 104, 127, 32, 13, 240, 52, 243, 90, 114, 144, 114, 144, 114, 144, 114, 144, 114, 240, 79, 114, 144, 114, 240, 74, 104, 127, 91, 127, 30, 114, 144, 114, 176, 127, 30, 114, 144, 114, 176, 127, 30, 127, 30, 114, 144, 114, 176, 127, 30, 114, 144, 114, 144, 114, 240, 29, 253, 105, 104, 127, 32, 16, 240, 72, 255, 56, 73, 98, 135, 148 })]
                        [MethodImpl(MethodImplOptions.NoInlining)]
                        public virtual void insElementValidation()
                        {
                            // Logs entry and exit at INFO; the exit line is written even when the
                            // body's exception is printed and swallowed.
                            logger.log(Level.INFO, "Entering insElementValidation method ");
                            InsElementValidator insElementValidator;
                            java.util.List arrElement;
                            java.util.List arrContext;
                            java.util.TreeMap error;
                            try
                            {
                                // All checks below share one InsElementValidator built on the same
                                // DAO.
                                insElementValidator = new InsElementValidator(localDAO);
                                arrElement = instanceDocument.getArrElement();
                                arrContext = instanceDocument.getArrContext();
                                // The error tree is keyed by the escaped instance file name
                                // without the ".xhtml" substitution, so it can be a different file
                                // entry from the one validateXHTML used.
                                error = ErrorModel.addFile(StringEscapeUtils.escapeHtml(instanceDocument.getFileName()), localErrorDetail);
                                // Every context is visited, so each one whose scheme matches adds
                                // its own findings, and the same code can be recorded once per
                                // matching context.
                                for (int i = 0; i < arrContext.size(); i++)
                                {
                                    // The match on the identifier scheme is exact and
                                    // case-sensitive, so a scheme with a trailing slash missing or
                                    // different casing skips these checks.
                                    if (((Context)arrContext.@get(i)).getEntity().getIdentifier().getScheme().Equals("http://www.companieshouse.gov.uk/"))
                                    {
                                        string value = ((Context)arrContext.@get(i)).getEntity().getIdentifier().getValue();
                                        // Any space in the identifier value records 3316 with that
                                        // value, whatever the later comparison finds.
                                        if (value.Contains(" "))
                                        {
                                            ErrorModel.addErrorCode("3316", error, value);
                                        }
                                        // A result of 1 records 3312 for the registered-number
                                        // element and skips the value comparison below; any other
                                        // result goes on to compare values.
                                        if (insElementValidator.iXBRLchkElement("uk-bus:UKCompaniesHouseRegisteredNumber", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-bus:UKCompaniesHouseRegisteredNumber");
                                        }
                                        else
                                        {
                                            // Each element with that exact name whose reported
                                            // value differs from the context identifier adds one
                                            // 3316 entry. For example, identifier "12 345" against
                                            // a reported "12345" gives 3316 twice: once for the
                                            // space and once for the mismatch.
                                            for (int j = 0; j < arrElement.size(); j++)
                                            {
                                                InsElement element = (InsElement)arrElement.@get(j);
                                                if (element.getLocalName().Equals("uk-bus:UKCompaniesHouseRegisteredNumber") && !element.getReportValue().Equals(value))
                                                {
                                                    ErrorModel.addErrorCode("3316", error, value);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The fixed element checks below run once per document, whatever
                                // the contexts held; each result of 1 records 3312 with the
                                // element name that was checked.
                                if (insElementValidator.iXBRLchkElement("uk-bus:EntityCurrentLegalOrRegisteredName", arrElement) == 1)
                                {
                                    ErrorModel.addErrorCode("3312", error, "uk-bus:EntityCurrentLegalOrRegisteredName");
                                }
                                if (insElementValidator.iXBRLchkElement("uk-bus:StartDateForPeriodCoveredByReport", arrElement) == 1)
                                {
                                    ErrorModel.addErrorCode("3312", error, "uk-bus:StartDateForPeriodCoveredByReport");
                                }
                                if (insElementValidator.iXBRLchkElement("uk-bus:EndDateForPeriodCoveredByReport", arrElement) == 1)
                                {
                                    ErrorModel.addErrorCode("3312", error, "uk-bus:EndDateForPeriodCoveredByReport");
                                }
                                if (insElementValidator.iXBRLchkElement("uk-bus:StartDateForPeriodCoveredByReport", arrElement) == 1)
                                {
                                    ErrorModel.addErrorCode("3312", error, "uk-bus:StartDateForPeriodCoveredByReport");
                                }
                                if (insElementValidator.iXBRLchkElement("uk-bus:BalanceSheetDate", arrElement) == 1)
                                {
                                    ErrorModel.addErrorCode("3312", error, "uk-bus:BalanceSheetDate");
                                }
                                if (insElementValidator.iXBRLchkElement("uk-bus:EntityDormant", arrElement) == 1)
                                {
                                    ErrorModel.addErrorCode("3312", error, "uk-bus:EntityDormant");
                                }
                                if (insElementValidator.iXBRLchkElement("uk-bus:EntityTrading", arrElement) == 1)
                                {
                                    ErrorModel.addErrorCode("3312", error, "uk-bus:EntityTrading");
                                }
                                // Each schema reference is tested separately by substring, so one
                                // href can trigger several of the blocks below. Two references
                                // that match the same block run its checks, and can record its
                                // codes, twice.
                                for (int i = 0; i < instanceDocument.getArrSchemaRef().size(); i++)
                                {
                                    string href = ((SchemaRef)instanceDocument.getArrSchemaRef().@get(i)).getHref();
                                    // Any of the three substrings enables the shared signing
                                    // checks. For example, an href containing "uk-banking" runs
                                    // this block and the ifrs block below, but not the gaap block.
                                    if (href.Contains("uk-gaap") || href.Contains("uk-ifrs") || href.Contains("uk-banking"))
                                    {
                                        if (insElementValidator.iXBRLchkElement("uk-direp:DateSigningDirectorsReport", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-direp:DateSigningDirectorsReport");
                                        }
                                        if (insElementValidator.iXBRLchkElement("uk-direp:DirectorSigningReport", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-direp:DirectorSigningReport");
                                        }
                                    }
                                    // An href containing "uk-gaap" has already run the block
                                    // above; this adds the two gaap-only checks.
                                    if (href.Contains("uk-gaap"))
                                    {
                                        if (insElementValidator.iXBRLchkElement("uk-gaap:DateApprovalAccounts", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-gaap:DateApprovalAccounts");
                                        }
                                        if (insElementValidator.iXBRLchkElement("uk-gaap:NameDirectorSigningAccounts", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-gaap:NameDirectorSigningAccounts");
                                        }
                                    }
                                    // Matches the same "uk-banking" hrefs as the shared block, so
                                    // banking filings get both the shared signing checks and these
                                    // two.
                                    if (href.Contains("uk-ifrs") || href.Contains("uk-banking"))
                                    {
                                        if (insElementValidator.iXBRLchkElement("uk-ifrs:DateAuthorisationFinancialStatementsForIssue", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-ifrs:DateAuthorisationFinancialStatementsForIssue");
                                        }
                                        if (insElementValidator.iXBRLchkElement("ifrs:ExplanationOfBodyOfAuthorisation", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "ifrs:ExplanationOfBodyOfAuthorisation");
                                        }
                                    }
                                    // Tested on its own, so an href containing only "uk-char" runs
                                    // just these three checks and none of the blocks above.
                                    if (href.Contains("uk-char"))
                                    {
                                        if (insElementValidator.iXBRLchkElement("uk-char:NameTrusteeSigningAccounts", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-char:NameTrusteeSigningAccounts");
                                        }
                                        if (insElementValidator.iXBRLchkElement("uk-char:DateSigningTrusteesReport", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-char:DateSigningTrusteesReport");
                                        }
                                        if (insElementValidator.iXBRLchkElement("uk-char:TrusteeSigningReport", arrElement) == 1)
                                        {
                                            ErrorModel.addErrorCode("3312", error, "uk-char:TrusteeSigningReport");
                                        }
                                    }
                                }
                                // The date check applies to every element with this exact name, so
                                // each repeated start-date element with a result of 1 from
                                // chkInsEleDate adds its own 3313 entry.
                                for (int i = 0; i < arrElement.size(); i++)
                                {
                                    InsElement element = (InsElement)arrElement.@get(i);
                                    if (element.getLocalName().Equals("uk-bus:StartDateForPeriodCoveredByReport") && insElementValidator.chkInsEleDate(element.getReportValue()) == 1)
                                    {
                                        ErrorModel.addErrorCode("3313", error, "uk-bus:StartDateForPeriodCoveredByReport");
                                    }
                                }
                                // Runs last, after the checks above, and writes into the same
                                // error tree; it gets the lists by calling the instance document's
                                // getters again.
                                insElementValidator.chkGenericDimentionMember(instanceDocument.getArrElement(), instanceDocument.getArrContext(), error);
                            }
                            catch (System.Exception ex_338)
                            {
                                java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(ex_338, ByteCodeHelper.MapFlags.NoRemapping);
                                if (ex == null)
                                {
                                    throw;
                                }
                                // A mapped exception stops the remaining checks, but entries
                                // already added to the error tree stay, and the exit log line
                                // below still runs.
                                ex.printStackTrace();
                            }
                            logger.log(Level.INFO, "Exiting insElementValidation method ");
                        }
                        public virtual java.util.HashMap getLocalErrorDetailFRIS()
                        {
                            // Returns the live map, not a copy, so changes through it land in the
                            // DAO's error detail.
                            return localErrorDetailFRIS;
                        }
                        // Replacing this map after construction has no effect on trees that
                        // validateXHTML already added under the old map.
                        public virtual void setLocalErrorDetailFRIS(java.util.HashMap localErrorDetailFRIS)
                        {
                            this.localErrorDetailFRIS = localErrorDetailFRIS;
                        }
                        public virtual java.util.List getSchemaDoc()
                        {
                            return schemaDoc;
                        }
                        public virtual void setSchemaDoc(java.util.List schemaDoc)
                        {
                            this.schemaDoc = schemaDoc;
                        }
                        public virtual java.util.List getLinkBaseDocument()
                        {
                            return linkBaseDocument;
                        }
                        public virtual void setLinkBaseDocument(java.util.List linkBaseDocument)
                        {
                            this.linkBaseDocument = linkBaseDocument;
                        }
                        public virtual InstanceDocument getInstanceDocument()
                        {
                            return instanceDocument;
                        }
                        // startValidation decides whether to run the element checks from this
                        // field, and validateXHTML reads its file name, so a replacement takes
                        // effect on the next run.
                        public virtual void setInstanceDocument(InstanceDocument instanceDocument)
                        {
                            this.instanceDocument = instanceDocument;
                        }
                        public static org.apache.log4j.Logger getLogger()
                        {
                            return logger;
                        }
                        // Static, so the new logger is used by every instance's
                        // insElementValidation from then on.
                        public static void setLogger(org.apache.log4j.Logger logger)
                        {
                            IxbrlValidator.logger = logger;
                        }
                        public virtual java.util.HashMap getLocalErrorDetail()
                        {
                            return localErrorDetail;
                        }
                        // A later validation pass adds its IXBRL file trees under the map set
                        // here.
                        public virtual void setLocalErrorDetail(java.util.HashMap localErrorDetail)
                        {
                            this.localErrorDetail = localErrorDetail;
                        }
                        public virtual LocalDAO getLocalDAO()
                        {
                            return localDAO;
                        }
                        // Only the DAO reference changes: the document, lists and error maps
                        // already copied from the old DAO stay in place, while the XHTML path,
                        // edgar flag and the element validator's DAO come from the new one.
                        public virtual void setLocalDAO(LocalDAO localDAO)
                        {
                            this.localDAO = localDAO;
                        }
                        public virtual java.util.HashMap getUriList()
                        {
                            return uriList;
                        }
                        // Swaps the map that getUriList hands out; none of the validation methods
                        // read it.
                        public virtual void setUriList(java.util.HashMap uriList)
                        {
                            this.uriList = uriList;
                        }
                    }
                }
            }
        }
    }
}
