/*
 * Runs four checks of USGAAPValidator over the filing's parsed documents. Each finding is recorded
 * as an error code in a per-file TreeMap, which ErrorModel.addFile returns for the HTML-escaped
 * file name and localErrorDetail. extendedlinkValidation walks the locators of each linkbase
 * document, while linkbaseRefValidation, roleTypeValidation and importValidation walk the
 * linkbaseRef, roleType and import entries of each schema document. All four skip a document whose
 * flag is set unless localDAO reports IMPORT mode. Most error details are the offending value,
 * then "!!", then its line number, and an exception inside a method's loop ends that method's pass
 * while keeping the codes already added.
 */
using System;
using java.util;
using com.brarozo.xbrl.validator;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.ElementValidators;
using org.apache.commons.lang;
using org.apache.log4j;
namespace com.brarozo.xbrl.validator.process
{
    public partial class USGAAPValidator : java.lang.Object, java.lang.Runnable
    {
        /// <summary>
        /// Reports 60306 when chkUSGAAPhref returns 1 for a locator href, and 60309 when the
        /// document part of an href cannot be matched against SharedDAO.getHrefList().
        /// </summary>
        public virtual void extendedlinkValidation()
        {
            new ExtendedLinkValidator(localDAO);
            new InsElementValidator(localDAO);
            HashSet locatorDocuments = new HashSet();
            try
            {
                for (int i = 0; i < linkBaseDocument.size(); i++)
                {
                    if (((LinkbaseDocument)linkBaseDocument.get(i)).isFlag() && !localDAO.isIMPORT())
                    {
                        continue;
                    }
                    TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((LinkbaseDocument)linkBaseDocument.get(i)).getFileName()), localErrorDetail);
                    ArrayList arrExtendedLink = ((LinkbaseDocument)linkBaseDocument.get(i)).getArrExtendedLink();
                    for (int j = 0; j < arrExtendedLink.size(); j++)
                    {
                        ArrayList arrLocators = ((ExtendedLink)arrExtendedLink.get(j)).getArrLocators();
                        for (int k = 0; k < arrLocators.size(); k++)
                        {
                            // An href without '#' makes IndexOf return -1, so such an href is
                            // not added here. The kept part is the
                            // document name, e.g. "a.xsd#b" gives "a.xsd".
                            if (((Locator)arrLocators.get(k)).getHref().IndexOf('#') >= 0)
                            {
                                locatorDocuments.add(((Locator)arrLocators.get(k)).getHref().Substring(0, ((Locator)arrLocators.get(k)).getHref().IndexOf('#')));
                            }
                            // This check runs for every locator, including hrefs without '#' that
                            // the checks below skip.
                            if (chkUSGAAPhref(((Locator)arrLocators.get(k)).getHref()) == 1)
                            {
                                ErrorModel.addErrorCode("60306", treeMap, new java.lang.StringBuilder().append((object)((Locator)arrLocators.get(k)).getHref()).append((object)"!!").append((object)((Locator)arrLocators.get(k)).getLinenumber()).toString());
                            }
                            // Substring(0, IndexOf('#')) throws ArgumentOutOfRangeException when
                            // the href has no '#', because IndexOf gives -1. The empty catch
                            // swallows it, so such an href gets no 60309 check and the loop moves
                            // on to the next locator.
                            try
                            {
                                string hrefDocument = ((Locator)arrLocators.get(k)).getHref().Substring(0, ((Locator)arrLocators.get(k)).getHref().IndexOf('#'));
                                // Any href containing "http" counts as remote, and its text before
                                // '#' must equal an entry of the shared href list exactly; a
                                // partial match is not enough.
                                if (((Locator)arrLocators.get(k)).getHref().Contains("http"))
                                {
                                    if (!SharedDAO.getHrefList().contains(((Locator)arrLocators.get(k)).getHref().Substring(0, ((Locator)arrLocators.get(k)).getHref().IndexOf('#'))))
                                    {
                                        ErrorModel.addErrorCode("60309", treeMap, ((Locator)arrLocators.get(k)).getHref().Substring(0, ((Locator)arrLocators.get(k)).getHref().IndexOf('#')));
                                    }
                                }
                                else if (hrefDocument.EndsWith(".xml", StringComparison.Ordinal))
                                {
                                    // A local .xml document only needs some list entry ending with
                                    // the same text, compared ordinally and so case-sensitively.
                                    // For "a-pre.xml#loc", hrefDocument is "a-pre.xml", so
                                    // "dir/a-pre.xml" matches but "dir/A-PRE.XML" does not. Local
                                    // hrefs with other endings, such as ".xsd", get no 60309
                                    // check.
                                    int foundInHrefList = 0;
                                    for (int l = 0; l < SharedDAO.getHrefList().size(); l++)
                                    {
                                        if (((string)SharedDAO.getHrefList().get(l)).EndsWith(hrefDocument, StringComparison.Ordinal))
                                        {
                                            foundInHrefList = 1;
                                            break;
                                        }
                                    }
                                    // foundInHrefList stays 0 only when the loop ran to the end
                                    // without a suffix match, which includes an empty href list.
                                    if (foundInHrefList == 0)
                                    {
                                        ErrorModel.addErrorCode("60309", treeMap, ((Locator)arrLocators.get(k)).getHref().Substring(0, ((Locator)arrLocators.get(k)).getHref().IndexOf('#')));
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                // Reached on any exception outside the inner try, such as one from a null href;
                // the remaining locators and documents are then not checked.
                java.lang.Throwable.instancehelper_printStackTrace(x);
            }
        }

        /// <summary>
        /// Reports 60306 for linkbaseRef hrefs that chkUSGAAPhref rejects. Reports 60303 when
        /// chkfileName, given the instance document's file-name prefix, rejects a linkbaseRef href
        /// or a schema file name.
        /// </summary>
        public virtual void linkbaseRefValidation()
        {
            logger.log(Level.INFO, "Entering linkbaseRefValidation method ");
            new LinkBaseRefValidator();
            // The prefix is the instance file name up to its first '-', so "abc-ins.xml" gives
            // "abc". A name without '-' makes Substring throw, and since this line sits before the
            // try, that exception leaves the method uncaught.
            string prefix = localDAO.getInstanceDocument().getFileName().Substring(0, localDAO.getInstanceDocument().getFileName().IndexOf('-'));
            try
            {
                for (int i = 0; i < schemaDoc.size(); i++)
                {
                    if (((SchemaDocument)schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
                    {
                        continue;
                    }
                    TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)schemaDoc.get(i)).getFileName()), localErrorDetail);
                    List arrlinkBaseRef = ((SchemaDocument)schemaDoc.get(i)).getArrlinkBaseRef();
                    for (int j = 0; j < arrlinkBaseRef.size(); j++)
                    {
                        if (chkUSGAAPhref(((LinkBaseRef)arrlinkBaseRef.get(j)).getHref()) == 1)
                        {
                            ErrorModel.addErrorCode("60306", treeMap, new java.lang.StringBuilder().append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getHref()).append((object)"!!").append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber()).toString());
                        }
                        // Roles are matched by substring and the four role tests are independent.
                        // A role whose text holds more than one of these words is checked against
                        // each matching suffix, and each failing check adds its own 60303.
                        if (((LinkBaseRef)arrlinkBaseRef.get(j)).getRole().Contains("presentation") && chkfileName(((LinkBaseRef)arrlinkBaseRef.get(j)).getHref(), "pre", prefix) == 1)
                        {
                            ErrorModel.addErrorCode("60303", treeMap, new java.lang.StringBuilder().append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getHref()).append((object)"!!").append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber()).toString());
                        }
                        if (((LinkBaseRef)arrlinkBaseRef.get(j)).getRole().Contains("calculation") && chkfileName(((LinkBaseRef)arrlinkBaseRef.get(j)).getHref(), "cal", prefix) == 1)
                        {
                            ErrorModel.addErrorCode("60303", treeMap, new java.lang.StringBuilder().append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getHref()).append((object)"!!").append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber()).toString());
                        }
                        if (((LinkBaseRef)arrlinkBaseRef.get(j)).getRole().Contains("definition") && chkfileName(((LinkBaseRef)arrlinkBaseRef.get(j)).getHref(), "def", prefix) == 1)
                        {
                            ErrorModel.addErrorCode("60303", treeMap, new java.lang.StringBuilder().append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getHref()).append((object)"!!").append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber()).toString());
                        }
                        if (((LinkBaseRef)arrlinkBaseRef.get(j)).getRole().Contains("label") && chkfileName(((LinkBaseRef)arrlinkBaseRef.get(j)).getHref(), "lab", prefix) == 1)
                        {
                            ErrorModel.addErrorCode("60303", treeMap, new java.lang.StringBuilder().append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getHref()).append((object)"!!").append((object)((LinkBaseRef)arrlinkBaseRef.get(j)).getLinenumber()).toString());
                        }
                    }
                    // The schema file itself is checked with an empty second argument after all
                    // its linkbaseRefs. Its 60303 detail is the bare file name, with no line
                    // number.
                    if (chkfileName(((SchemaDocument)schemaDoc.get(i)).getFileName(), "", prefix) == 1)
                    {
                        ErrorModel.addErrorCode("60303", treeMap, ((SchemaDocument)schemaDoc.get(i)).getFileName());
                    }
                }
            }
            catch (System.Exception x)
            {
                java.lang.Throwable.instancehelper_printStackTrace(x);
            }
            logger.log(Level.INFO, "Exiting linkbaseRefValidation method ");
        }

        /// <summary>
        /// Runs the RoleTypeValidator checks on each roleType of each schema document, using one
        /// validator instance for the whole pass. It reports 60710, 60711, 60712, 60712b, 5020101
        /// and 607030.
        /// </summary>
        public virtual void roleTypeValidation()
        {
            logger.log(Level.INFO, "Entering roleTypeValidation method ");
            RoleTypeValidator roleTypeValidator = new RoleTypeValidator(localDAO);
            try
            {
                for (int i = 0; i < schemaDoc.size(); i++)
                {
                    if (((SchemaDocument)schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
                    {
                        continue;
                    }
                    TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)schemaDoc.get(i)).getFileName()), localErrorDetail);
                    List arrRoleType = ((SchemaDocument)schemaDoc.get(i)).getArrRoleType();
                    for (int j = 0; j < arrRoleType.size(); j++)
                    {
                        // chkUSGAAPRoleType receives the owning SchemaDocument as well as the
                        // roleType; only a result of 1 is reported.
                        if (roleTypeValidator.chkUSGAAPRoleType((RoleType)arrRoleType.get(j), (SchemaDocument)schemaDoc.get(i)) == 1)
                        {
                            ErrorModel.addErrorCode("60710", treeMap, new java.lang.StringBuilder().append((object)((RoleType)arrRoleType.get(j)).getId()).append((object)"!!").append((object)((RoleType)arrRoleType.get(j)).getLinenumber()).toString());
                        }
                        // The sort-code check on the definition runs only when chkDefinition
                        // returns 0. chkUSGAAPsortCodeforDefinition is called once per tested
                        // result, so a result of 1 gives 60712 and 2 gives 60712b.
                        if (roleTypeValidator.chkDefinition((RoleType)arrRoleType.get(j)) == 0)
                        {
                            if (roleTypeValidator.chkUSGAAPsortCodeforDefinition(((RoleType)arrRoleType.get(j)).getDefinition()) == 1)
                            {
                                ErrorModel.addErrorCode("60712", treeMap, new java.lang.StringBuilder().append((object)((RoleType)arrRoleType.get(j)).getId()).append((object)"!!").append((object)((RoleType)arrRoleType.get(j)).getLinenumber()).toString());
                            }
                            if (roleTypeValidator.chkUSGAAPsortCodeforDefinition(((RoleType)arrRoleType.get(j)).getDefinition()) == 2)
                            {
                                ErrorModel.addErrorCode("60712b", treeMap, new java.lang.StringBuilder().append((object)((RoleType)arrRoleType.get(j)).getId()).append((object)"!!").append((object)((RoleType)arrRoleType.get(j)).getLinenumber()).toString());
                            }
                        }
                        // This runs whatever the branch above decided, so one roleType can get
                        // 60712b twice: once from the sort-code check and once here.
                        if (roleTypeValidator.chkBestPracticeCondition9and12((RoleType)arrRoleType.get(j)) == 2)
                        {
                            ErrorModel.addErrorCode("60712b", treeMap, new java.lang.StringBuilder().append((object)((RoleType)arrRoleType.get(j)).getId()).append((object)"!!").append((object)((RoleType)arrRoleType.get(j)).getLinenumber()).toString());
                        }
                        if (roleTypeValidator.USGAAPchkUsedon((RoleType)arrRoleType.get(j)) == 1)
                        {
                            ErrorModel.addErrorCode("60711", treeMap, new java.lang.StringBuilder().append((object)((RoleType)arrRoleType.get(j)).getId()).append((object)"!!").append((object)((RoleType)arrRoleType.get(j)).getLinenumber()).toString());
                        }
                        // An empty definition skips the ASCII check. A non-empty result set gives
                        // one 5020101 whose detail is the whole definition, not the characters
                        // found. A null definition throws on Equals and ends the pass through the
                        // outer catch.
                        if (!((RoleType)arrRoleType.get(j)).getDefinition().Equals(""))
                        {
                            HashSet nonAscii = CommonValidator.isValidateASCII(((RoleType)arrRoleType.get(j)).getDefinition());
                            if (nonAscii.size() > 0)
                            {
                                ErrorModel.addErrorCode("5020101", treeMap, new java.lang.StringBuilder().append((object)((RoleType)arrRoleType.get(j)).getDefinition()).append((object)"!!").append((object)((RoleType)arrRoleType.get(j)).getLinenumber()).toString());
                            }
                        }
                        // The limit is inclusive: a roleURI of 255 characters passes, while 256
                        // characters gives 607030.
                        if (((RoleType)arrRoleType.get(j)).getRoleURI().Length > 255)
                        {
                            ErrorModel.addErrorCode("607030", treeMap, new java.lang.StringBuilder().append((object)((RoleType)arrRoleType.get(j)).getDefinition()).append((object)"!!").append((object)((RoleType)arrRoleType.get(j)).getLinenumber()).toString());
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                java.lang.Throwable.instancehelper_printStackTrace(x);
            }
            logger.log(Level.INFO, "Exiting roleTypeValidation method ");
        }

        /// <summary>
        /// Reports 60306 for each import of each schema document whose schemaLocation is missing or
        /// rejected by chkUSGAAPhref.
        /// </summary>
        public virtual void importValidation()
        {
            logger.log(Level.INFO, "Entering importValidation method ");
            new ImportValidator(localDAO);
            try
            {
                for (int i = 0; i < schemaDoc.size(); i++)
                {
                    if (((SchemaDocument)schemaDoc.get(i)).isFlag() && !localDAO.isIMPORT())
                    {
                        continue;
                    }
                    TreeMap treeMap = ErrorModel.addFile(StringEscapeUtils.escapeHtml(((SchemaDocument)schemaDoc.get(i)).getFileName()), localErrorDetail);
                    for (int j = 0; j < ((SchemaDocument)schemaDoc.get(i)).getArrImport().size(); j++)
                    {
                        // The null test comes first, so chkUSGAAPhref never receives a null
                        // location. The detail then appends the null reference, which the Java
                        // StringBuilder writes as "null", for example "null!!12".
                        if (((Import)((SchemaDocument)schemaDoc.get(i)).getArrImport().get(j)).getSchemaLocation() == null)
                        {
                            ErrorModel.addErrorCode("60306", treeMap, new java.lang.StringBuilder().append((object)((Import)((SchemaDocument)schemaDoc.get(i)).getArrImport().get(j)).getSchemaLocation()).append((object)"!!").append((object)((Import)((SchemaDocument)schemaDoc.get(i)).getArrImport().get(j)).getLinenumber()).toString());
                        }
                        else if (chkUSGAAPhref(((Import)((SchemaDocument)schemaDoc.get(i)).getArrImport().get(j)).getSchemaLocation()) == 1)
                        {
                            ErrorModel.addErrorCode("60306", treeMap, new java.lang.StringBuilder().append((object)((Import)((SchemaDocument)schemaDoc.get(i)).getArrImport().get(j)).getSchemaLocation()).append((object)"!!").append((object)((Import)((SchemaDocument)schemaDoc.get(i)).getArrImport().get(j)).getLinenumber()).toString());
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                java.lang.Throwable.instancehelper_printStackTrace(x);
            }
            logger.log(Level.INFO, "Exiting importValidation method ");
        }
    }
}
