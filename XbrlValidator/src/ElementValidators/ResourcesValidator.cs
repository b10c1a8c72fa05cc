/*
 * Runs validation rules over XBRL label and reference resources and over the extended links that
 * hold them. It compares label, presentation, calculation, definition and generic linkbases with
 * each other, and with schema elements and role types. Outside code calls each check on its own.
 * Most int methods return 0 when nothing is found to report and a non-zero code when the rule is
 * broken; the void methods and a few int ones record findings with ErrorModel.addErrorCode into
 * the caller's TreeMap as "detail!!line" text. Linkbase and schema lists come from arguments or
 * from the LocalDAO given to the constructor, and one method also reads SharedDAO label linkbases.
 * Concepts are matched by the fragment after '#' in locator hrefs. Locators are found by asking a
 * list for a probe Locator with only an href or only a label set, so those lookups depend on how
 * Locator equality treats that field.
 */
using System;
using java.util;
using org.apache.log4j;
using ikvm.extensions;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using org.apache.commons.lang;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    /// <summary>
    /// Validation class for Resources.
    /// </summary>
    public class ResourcesValidator 
    {
        /// <summary>
        /// Used for INFO-level entry and exit trace lines; no result depends on it.
        /// </summary>
        private static Logger logger = Logger.getLogger(typeof(ResourcesValidator).FullName);
        /// <summary>
        /// Supplies the full lists of linkbase and schema documents for checks that search beyond
        /// their arguments, such as chkDocumentation, chkUSGAAPDuplicateLabel and
        /// chkrefConceptInPre. It is set only in the constructor and read without null checks, so
        /// those checks need a non-null DAO.
        /// </summary>
        private LocalDAO localDAO;

        /// <summary>Intialized in constructor</summary>
        internal string localname;
        /// <summary>Intialized in constructor.
        /// Local variable to hold value of type; the type attribute is #FIXED with the value "resource".</summary>
        internal string type;
        /// <summary>Intialized in constructor.
        /// Local variable to hold value of id, which is optional.</summary>
        internal string id;
        /// <summary>Intialized in constructor.
        /// Local variable to hold value of label, the label of the resource element returned by the XLink processor.
        /// The scope of the label attribute value is the extended link.</summary>
        internal string label;
        /// <summary>Intialized in constructor.
        /// Local variable to hold value of role.</summary>
        internal string role;
        /// <summary>Intialized in constructor.
        /// Local variable to hold value of lang, which indicates the language of the resource.</summary>
        internal string lang;

        public static void tt()
        {
        }

        /// <summary>
        /// Returns the text between the third hyphen, found while walking back from the first
        /// "xsd", and the character just before that "xsd". Example: in "ab-cd-ef-gh.xsd", "xsd"
        /// starts at 12 and the walk meets hyphens at 8, 5 and 2. So start is 2, and Substring(3,
        /// 8) gives "cd-ef-gh". The name must contain "xsd" after at least one character, or the
        /// index arithmetic goes out of range.
        /// </summary>
        public static string getXsdDate(string file)
        {
            int index = file.IndexOf("xsd");
            int start = 0;
            int count = 0;
            // Index 0 is never tested because of k > 0. With fewer than three hyphens, start stays
            // 0, so the result begins at index 1 rather than 0.
            for (int k = index - 1; k > 0; k--)
            {
                if (file[k] == '-')
                {
                    count++;
                    if (count == 3)
                    {
                        start = k;
                        break;
                    }
                }
            }
            // The length index - 1 - (start + 1) stops one character short of "xsd", which drops
            // the dot in front of the extension.
            return file.Substring(start + 1, index - 1 - (start + 1));
        }

        /// <summary>
        /// Linear search for the first resource with the verboseLabel role whose xlink:label equals
        /// label; returns its text, or null. Both comparisons are ordinal and case-sensitive, and
        /// every list element must be a Resources. chkUniqueLabel calls this per resource, so a
        /// null there means that label has no verbose label in the same list.
        /// </summary>
        public virtual string getVerboseLabel(string label, List resourcesList)
        {
            for (int i = 0; i < resourcesList.size(); i++)
            {
                if (((Resources)resourcesList.get(i)).getRole().Equals("http://www.xbrl.org/2003/role/verboseLabel") && label.Equals(((Resources)resourcesList.get(i)).getLabel()))
                {
                    return ((Resources)resourcesList.get(i)).getTextcontent();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns 0 when the concept named by the fragment of src is the source or target of some
        /// arc in a presentation link, and 1 otherwise. src must contain '#', because source[1] is
        /// read before the try block. Any exception while walking the links is printed, and the
        /// method falls through to 1, so an error reads the same as absence.
        /// </summary>
        private int chkPresenceinPresentataion(string src, List arrLinkBaseDocument)
        {
            string[] source = src.Split("#".ToCharArray());
            Locator locator = new Locator();
            locator.setHref(source[1]);
            try
            {
                for (int j = 0; j < arrLinkBaseDocument.size(); j++)
                {
                    for (int k = 0; k < ((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().size(); k++)
                    {
                        com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k);
                        // Uses Contains rather than Equals, so any local name with "presentation"
                        // in it qualifies, such as presentationLink.
                        if (extendedLink.getLocalName().Contains("presentation"))
                        {
                            List arrArcs = extendedLink.getArrArcs();
                            List arrlocaters = extendedLink.getArrLocators();
                            // The probe carries only the bare fragment as its href. This gate
                            // passes only if Locator equality can match a stored locator on that
                            // value; links that fail it are skipped without looking at their arcs.
                            if (arrlocaters.contains(locator))
                            {
                                for (int l = 0; l < arrArcs.size(); l++)
                                {
                                    Arcs arc = (Arcs)arrArcs.get(l);
                                    // Each arc end is reduced to the text after its first '#';
                                    // when IndexOf returns -1, this is the whole href. Both ends
                                    // are tested, so a concept that appears only as a parent still
                                    // counts as present.
                                    if (arc.getFromLocator() != null && arc.getFromLocator().getHref().Substring(arc.getFromLocator().getHref().IndexOf("#") + 1).Equals(source[1]))
                                    {
                                        return 0;
                                    }
                                    if (arc.getToLocator() != null && arc.getToLocator().getHref().Substring(arc.getToLocator().getHref().IndexOf("#") + 1).Equals(source[1]))
                                    {
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
            return 1;
        }

        /// <summary>
        /// Decides whether a concept needs to appear in a definition linkbase and, if so, whether
        /// it does. The concept's schema element is found by id across every schema document in the
        /// DAO. Only hypercube or dimension items, and elements whose type is or resolves to
        /// nonnum:domainItemType, are tested; all others return 0.
        /// </summary>
        private int chkPresenceinDefinition(string src, List arrLinkBaseDocument)
        {
            List arrSchemaDocument = localDAO.getArrSchemaDocument();
            XsdElement element = null;
            int definitionResult = 0;
            string[] source = src.Split("#".ToCharArray());
            // There is no break, so if several schema documents declare the same id, the last one
            // in list order wins. The id must be declared somewhere, because element is
            // dereferenced below without a null test.
            for (int i = 0; i < arrSchemaDocument.size(); i++)
            {
                List elements = ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement();
                // Probe element carrying only the id; contains and indexOf rely on XsdElement
                // equality matching on it.
                XsdElement temp = new XsdElement();
                temp.setId(source[1]);
                if (elements.contains(temp))
                {
                    element = (XsdElement)elements.get(elements.indexOf(temp));
                }
            }
            string typestr1 = element.getType();
            string typestr2 = element.getSubstitutionGroup();
            // The substitution group is compared case-insensitively under the current culture, so
            // an upper-case variant of "xbrldt:hypercubeItem" is treated the same as the
            // lower-case form.
            if (typestr2.Equals("xbrldt:hypercubeItem", StringComparison.CurrentCultureIgnoreCase) || typestr2.Equals("xbrldt:dimensionItem", StringComparison.CurrentCultureIgnoreCase))
            {
                definitionResult = chkIsPresentInDefinition(source[1], arrLinkBaseDocument);
            }
            else if (typestr1.Equals("nonnum:domainItemType", StringComparison.CurrentCultureIgnoreCase))
            {
                definitionResult = chkIsPresentInDefinition(source[1], arrLinkBaseDocument);
            }
            else
            {
                // A type outside the xbrli:, num: and nonnum: prefixes is passed, with the DAO, to
                // CommonElementValidator.chkType. The returned string replaces it before the
                // domainItemType test is repeated.
                if (!typestr1.StartsWith("xbrli:") && !typestr1.StartsWith("num:") && !typestr1.StartsWith("nonnum:"))
                {
                    typestr1 = CommonElementValidator.chkType(typestr1, localDAO);
                }
                if (typestr1.Equals("nonnum:domainItemType", StringComparison.CurrentCultureIgnoreCase))
                {
                    definitionResult = chkIsPresentInDefinition(source[1], arrLinkBaseDocument);
                }
            }
            return definitionResult;
        }

        /// <summary>
        /// Uses id as a bare href and returns 0 when it matches a locator in some definition link
        /// whose xlink:label is the from or to of an arc in that same link; else 1. Unlike
        /// chkPresenceinPresentataion, arcs here are matched by label, not by resolved href.
        /// </summary>
        public virtual int chkIsPresentInDefinition(string id, List arrLinkBaseDocument)
        {
            Locator locator = new Locator();
            locator.setHref(id);
            for (int j = 0; j < arrLinkBaseDocument.size(); j++)
            {
                for (int k = 0; k < ((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().size(); k++)
                {
                    com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k);
                    if (extendedLink.getLocalName().Contains("definition"))
                    {
                        ArrayList arrLocators = extendedLink.getArrLocators();
                        ArrayList arrArcs = extendedLink.getArrArcs();
                        if (arrLocators.contains(locator))
                        {
                            // indexOf returns the first equal locator, so that locator's label
                            // alone stands for the concept in this link. A second locator for the
                            // same concept with another label is not consulted.
                            int equal = arrLocators.indexOf(locator);
                            string label = ((Locator)arrLocators.get(equal)).getLabel();
                            for (int l = 0; l < arrArcs.size(); l++)
                            {
                                if (((Arcs)arrArcs.get(l)).getFrom().Equals(label) || ((Arcs)arrArcs.get(l)).getTo().Equals(label))
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns 0 when id equals the fragment of the from or to locator href of any arc in
        /// arrArcs, else 1. Every arc needs both locators resolved: a null locator throws, the
        /// catch prints it, and the result is 1 even if a later arc would have matched.
        /// chkCalPresArcs calls this for each end of each calculation arc.
        /// </summary>
        private int chkCalculationArcPresenceInPresentation(string id, List arrArcs)
        {
            try
            {
                for (int j = 0; j < arrArcs.size(); j++)
                {
                    Arcs arc = (Arcs)arrArcs.get(j);
                    if (id.Equals(arc.getFromLocator().getHref().Substring(arc.getFromLocator().getHref().IndexOf("#") + 1)) || id.Equals(arc.getToLocator().getHref().Substring(arc.getToLocator().getHref().IndexOf("#") + 1)))
                    {
                        return 0;
                    }
                }
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
            return 1;
        }

        /// <summary>
        /// Returns 0 when some presentation arc joins the same two concepts, in the same direction
        /// as defArcs, comparing href fragments. Example: a definition arc A to B matches a
        /// presentation arc A to B but not B to A. A definition arc lacking either resolved locator
        /// gets 0 and so is never reported; presentation arcs lacking one are skipped. Exceptions
        /// are swallowed and give 1.
        /// </summary>
        private int chkdefArcsInpre(Arcs defArcs, List arrArcs)
        {
            if (defArcs.getFromLocator() == null || defArcs.getToLocator() == null)
                return 0;
            try
            {
                for (int i = 0; i < arrArcs.size(); i++)
                {
                    Arcs arc = (Arcs)arrArcs.get(i);
                    if (arc.getFromLocator() != null && arc.getToLocator() != null)
                    {
                        if (defArcs.getFromLocator().getHref().Substring(defArcs.getFromLocator().getHref().IndexOf("#") + 1).Equals(arc.getFromLocator().getHref().Substring(arc.getFromLocator().getHref().IndexOf("#") + 1)) && defArcs.getToLocator().getHref().Substring(defArcs.getToLocator().getHref().IndexOf("#") + 1).Equals(arc.getToLocator().getHref().Substring(arc.getToLocator().getHref().IndexOf("#") + 1)))
                        {
                            return 0;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return 1;
        }

        /// <summary>
        /// Returns 0 when the source concept of the all-arcs is abstract and, among the labels of
        /// the arcs' targets, a "[Table]" label and a "[Line Items]" label carry the same name.
        /// That name must also equal the name in a label of the source concept; otherwise 1. A name
        /// is the text before the last '[', so "Sales [Table]" gives "Sales " with its trailing
        /// space.
        /// </summary>
        private int chkHypercubeChildInLabelLinkbase(List hypercubeArcs, List linkBaseDocumentList)
        {
            Locator dummyLocator = new Locator();
            int hasTableLabel = 0;
            int hasLineItemsLabel = 0;
            int caseFlag = 0;
            Locator tablelocator = new Locator();
            string tableName = null;
            string lineItemsName = null;
            string key = null;
            for (int i = 0; i < linkBaseDocumentList.size(); i++)
            {
                for (int j = 0; j < ((LinkbaseDocument)linkBaseDocumentList.get(i)).getArrExtendedLink().size(); j++)
                {
                    com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)linkBaseDocumentList.get(i)).getArrExtendedLink().get(j);
                    if (extendedLink.getLocalName().Contains("labelLink"))
                    {
                        List locators = extendedLink.getArrLocators();
                        List labels = extendedLink.getArrResources();
                        for (int l = 0; l < hypercubeArcs.size(); l++)
                        {
                            string fromLabel = ((Arcs)hypercubeArcs.get(l)).getFrom();
                            // The probe is reused. After the first hit, caseFlag stops further
                            // lookups, and tablelocator stays the resolved source locator for all
                            // remaining arcs and label links.
                            tablelocator.setLabel(fromLabel);
                            if (caseFlag == 0 && locators.contains(tablelocator))
                            {
                                tablelocator = (Locator)locators.get(locators.indexOf(tablelocator));
                                caseFlag = 1;
                            }
                            // Target labels are examined only when the source concept's abstract
                            // attribute text is exactly "true".
                            if (tablelocator != null && tablelocator.getConcept().getAbstrct().Equals("true"))
                            {
                                dummyLocator.setHref(((Arcs)hypercubeArcs.get(l)).getToLocator().getHref());
                                if (locators.contains(dummyLocator))
                                {
                                    string arcfrom = ((Locator)locators.get(locators.indexOf(dummyLocator))).getLabel();
                                    for (int m = 0; m < labels.size(); m++)
                                    {
                                        Resources resource = (Resources)labels.get(m);
                                        // Resource labels are compared after dropping everything
                                        // up to the first '_', so a resource labelled "label_Foo"
                                        // is tied to the locator labelled "Foo". With no '_',
                                        // IndexOf gives -1 and the whole label is used.
                                        if (arcfrom.Equals(resource.getLabel().Substring(resource.getLabel().IndexOf("_") + 1)))
                                        {
                                            if (resource.getTextcontent().EndsWith("[Table]"))
                                            {
                                                hasTableLabel = 1;
                                                tableName = resource.getTextcontent().Substring(0, resource.getTextcontent().LastIndexOf("["));
                                            }
                                            if (resource.getTextcontent().EndsWith("[Line Items]"))
                                            {
                                                hasLineItemsLabel = 1;
                                                lineItemsName = resource.getTextcontent().Substring(0, resource.getTextcontent().LastIndexOf("["));
                                            }
                                        }
                                        if (tablelocator.getLabel().Equals(resource.getLabel().Substring(resource.getLabel().IndexOf("_") + 1)) && resource.getTextcontent().LastIndexOf("[") >= 0)
                                        {
                                            // key takes the name part of a label of the source
                                            // concept, provided its text has a '['. key can still
                                            // be null at the final test, in which case Equals
                                            // gives false and the scan goes on.
                                            key = resource.getTextcontent().Substring(0, resource.getTextcontent().LastIndexOf("["));
                                        }
                                        // tableName cannot be null here, because hasTableLabel is
                                        // set only together with it. All three names must be equal
                                        // for success.
                                        if (hasTableLabel != 0 && hasLineItemsLabel != 0 && tableName.Equals(lineItemsName) && lineItemsName.Equals(key))
                                        {
                                            return 0;
                                        }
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
        /// Looks up a roleType definition from an href of the form file#id. The file part must
        /// equal a schema document's stored file name exactly, and the id must equal a roleType id
        /// in that document. Returns the first definition found, or null. The href must contain
        /// '#', because Substring(0, -1) would throw.
        /// </summary>
        private string getRoleTypeValue(string href, List arrSchemaDocument)
        {
            string fileName = href.Substring(0, href.IndexOf("#"));
            string roleId = href.Substring(href.IndexOf("#") + 1);
            for (int i = 0; i < arrSchemaDocument.size(); i++)
            {
                SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(i);
                if (schemaDocument.getFileName().Equals(fileName))
                {
                    for (int j = 0; j < schemaDocument.getArrRoleType().size(); j++)
                    {
                        RoleType roleType = (RoleType)schemaDocument.getArrRoleType().get(j);
                        if (roleType.getId().Equals(roleId))
                        {
                            return roleType.getDefinition();
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Stores the DAO used by the broader checks and sets the six attribute fields to empty
        /// strings rather than null.
        /// </summary>
        public ResourcesValidator(LocalDAO localDAO)
        {
            logger.log(Level.INFO, "Entering constructor method of ResourcesValidator");
            this.localDAO = localDAO;
            localname = "";
            type = "";
            id = "";
            label = "";
            role = "";
            lang = "";
            logger.log(Level.INFO, "Exiting constructor method of ResourcesValidator");
        }

        /// <summary>
        /// Returns 0 for a resource with an empty local name, without looking at its type.
        /// Otherwise an empty type gives 1, and any type other than exactly "resource"
        /// (case-sensitive) gives 2, so "Resource" is rejected with 2.
        /// </summary>
        public virtual int chkType(Resources r)
        {
            logger.log(Level.INFO, "Entering chkType method,which takes Resource as parameter, of ResourcesValidator");

            if (!r.getLocalName().Equals(""))
            {
                if (r.getType().Equals(""))
                {
                    logger.log(Level.INFO, "Exiting for if statement chkType method of ResourcesValidator,return 1");
                    return 1;
                }
                else if (!r.getType().Equals("resource"))
                {
                    logger.log(Level.INFO, "Exiting for if statement chkType method of ResourcesValidator,return 2");
                    return 2;
                }
                logger.log(Level.INFO, "Exiting for if statement chkType method of ResourcesValidator,return 0");
            }

            return 0;
        }

        /// <summary>
        /// Accepts an empty label, or one whose first character is an ASCII letter or an underscore
        /// (65 to 90 is A to Z, 97 to 122 is a to z); anything else gives 1. Example: "1abc" starts
        /// with '1' (49), which is outside both ranges and not '_', so 1. Letters outside ASCII are
        /// rejected too.
        /// </summary>
        public virtual int chkLabel(Resources r)
        {
            logger.log(Level.INFO, "Entering chkLabel method,which takes Resource as parameter, of ResourcesValidator");
            string labelValue = r.getLabel();
            if (!labelValue.Equals(""))
            {
                if (labelValue[0] < 65 || labelValue[0] > 90)
                {
                    if (labelValue[0] < 97 || labelValue[0] > 122)
                    {
                        if (!labelValue.StartsWith("_"))
                        {

                            logger.log(Level.INFO, "Exiting for if statement chkLabel method of ResourcesValidator,return 1");
                            return 1;
                        }
                    }
                }
            }

            logger.log(Level.INFO, "Exiting for if statement chkLabel method of ResourcesValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Within each extended link, the first resource's language is the reference. Any later
        /// resource with a non-empty lang that differs from it, ignoring case, makes the whole
        /// document fail with 1. Example: "en" then "EN" passes, but "en" then "de" fails. A link
        /// whose first resource has an empty lang is not checked, and resources with an empty lang
        /// never fail it.
        /// </summary>
        public virtual int chkFRTALang(LinkbaseDocument tdobj)
        {
            logger.log(Level.INFO, "Entering chkfrtalang method,which takes LinkBaseDocument as parameter, of ResourcesValidator");

            for (int i = 0; i < tdobj.getArrExtendedLink().size(); i++)
            {
                ArrayList resourcesList = ((com.brarozo.xbrl.validator.dao.ExtendedLink)tdobj.getArrExtendedLink().get(i)).getArrResources();
                if (resourcesList.size() > 0)
                {
                    if (!((Resources)resourcesList.get(0)).getLang().Equals(""))
                    {
                        string lang = ((Resources)resourcesList.get(0)).getLang();
                        for (int j = 1; j < resourcesList.size(); j++)
                        {
                            if (!lang.Equals(((Resources)resourcesList.get(j)).getLang(), StringComparison.CurrentCultureIgnoreCase) && !((Resources)resourcesList.get(j)).getLang().Equals(""))
                            {
                                logger.log(Level.INFO, "Exiting for if statement chkfrtalang method of ResourcesValidator,return 1");
                                return 1;
                            }
                        }
                    }
                }
            }
            logger.log(Level.INFO, "Exiting for if statement chkfrtalang method of ResourcesValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Finds pairs of resources that have different xlink:labels but the same text (ignoring
        /// case), both in the standard label role, and records frta_2.1.11a with the HTML-escaped
        /// text for each pair. For every such pair, it then walks all resource pairs k &lt; m
        /// through getVerboseLabel and records frta_resource_1 entries. The return value is always
        /// 0; findings reach the caller only through localErrorHash.
        /// </summary>
        public virtual int chkUniqueLabel(List resourcesList, TreeMap localErrorHash)
        {
            logger.log(Level.INFO, "Entering chkuniqlabel method,which takes LinkBaseDocument and Resources as parameter, of ResourcesValidator");
            for (int i = 0; i < resourcesList.size(); i++)
            {
                for (int j = i + 1; j < resourcesList.size(); j++)
                {
                    Resources first = (Resources)resourcesList.get(i);
                    Resources second = (Resources)resourcesList.get(j);
                    if (!second.getLabel().Equals(first.getLabel()) && second.getTextcontent().Equals(first.getTextcontent(), StringComparison.CurrentCultureIgnoreCase) && second.getRole().Equals("http://www.xbrl.org/2003/role/label") && first.getRole().Equals("http://www.xbrl.org/2003/role/label"))
                    {
                        // The trailing "!!" keeps the "detail!!line" shape used by the other
                        // checks, with the line part left empty.
                        ErrorModel.addErrorCode("frta_2.1.11a", localErrorHash, StringEscapeUtils.escapeHtml(first.getTextcontent()) + "!!");
                        for (int k = 0; k < resourcesList.size(); k++)
                        {
                            string labelK = getVerboseLabel(((Resources)resourcesList.get(k)).getLabel(), resourcesList);
                            // Resource k has no verbose label in the list.
                            if (labelK == null)
                                ErrorModel.addErrorCode("frta_resource_1", localErrorHash, StringEscapeUtils.escapeHtml(((Resources)resourcesList.get(k)).getLabel()) + "!!");
                            for (int m = k + 1; m < resourcesList.size(); m++)
                            {
                                string labelM = getVerboseLabel(((Resources)resourcesList.get(m)).getLabel(), resourcesList);
                                if (labelM == null)
                                {
                                    ErrorModel.addErrorCode("frta_resource_1", localErrorHash, StringEscapeUtils.escapeHtml(((Resources)resourcesList.get(k)).getLabel()) + "!!");
                                }
                                else if (!second.getLabel().Equals(((Resources)resourcesList.get(k)).getLabel()) && labelM.Equals(labelK))
                                {
                                    ErrorModel.addErrorCode("frta_resource_1", localErrorHash, StringEscapeUtils.escapeHtml(((Resources)resourcesList.get(k)).getLabel()) + "!!");
                                }
                            }
                        }
                    }
                }
            }

            logger.log(Level.INFO, "Exiting for if statement chkuniqlabel method of ResourcesValidator,return 0");
            return 0;
        }

        /// <summary>
        /// For each locator in the link, gathers the resource labels tied to it through
        /// XsdElementValidator.getArcLabelConcept and compares its standard label with its total
        /// label. After a leading "Total ", "Aggregated " or "Aggregate " is removed from the total
        /// label, the rest must equal the standard label ignoring case, or inconsistency_200-0003
        /// is recorded with the total label text. Example: "Total Revenues" with the label
        /// "revenues" passes; "Total Net Sales" with "Sales" is reported.
        /// </summary>
        public virtual void chktotalLabeltextContain(com.brarozo.xbrl.validator.dao.ExtendedLink tempextendedLink, TreeMap localErrorHash)
        {
            // Built with a null argument and used only for getArcLabelConcept.
            XsdElementValidator xsdelementValidator = new XsdElementValidator(null);

            ArrayList locators = tempextendedLink.getArrLocators();
            tempextendedLink.getArrArcs();
            ArrayList resources = tempextendedLink.getArrResources();
            string stripped = null, l1 = null, l2 = null;
            for (int i = 0; i < locators.size(); i++)
            {
                ArrayList concept = xsdelementValidator.getArcLabelConcept(tempextendedLink, ((Locator)locators.get(i)).getLabel());
                // t and q mark that a standard label and a total label have been seen. They are
                // cleared after each comparison but not when j advances, so the two texts may come
                // from different entries of concept.
                int t = 0;
                int q = 0;
                for (int j = 0; j < concept.size(); j++)
                {
                    for (int k = 0; k < resources.size(); k++)
                    {
                        Resources resource = (Resources)resources.get(k);
                        if (((string)concept.get(j)).Equals(resource.getLabel()) && resource.getRole().EndsWith("/label"))
                        {
                            t = 1;
                            l1 = resource.getTextcontent();
                        }
                        if (((string)concept.get(j)).Equals(resource.getLabel()) && resource.getRole().EndsWith("/totalLabel"))
                        {
                            q = 1;
                            l2 = resource.getTextcontent();
                        }

                        // Compares once both texts have been seen, then resets the flags so a
                        // further pair can be compared.
                        if (t != 0 && q != 0)
                        {
                            stripped = null;
                            if (l2.StartsWith("Total"))
                            {
                                // The offsets +6, +11 and +10 skip the word plus one following
                                // character, normally a space. "Aggregated" is tested before
                                // "Aggregate" because "Aggregated" also starts with "Aggregate".
                                stripped = l2.Substring(l2.IndexOf("Total") + 6);
                            }
                            if (l2.StartsWith("Aggregated"))
                            {
                                stripped = l2.Substring(l2.IndexOf("Aggregated") + 11);
                            }
                            else if (l2.StartsWith("Aggregate"))
                            {
                                stripped = l2.Substring(l2.IndexOf("Aggregate") + 10);
                            }
                            // Nothing is reported when the total label has none of the three
                            // prefixes, because stripped stays null.
                            if (stripped != null && !stripped.Equals(l1, StringComparison.CurrentCultureIgnoreCase))
                            {
                                ErrorModel.addErrorCode("inconsistency_200-0003", localErrorHash, l2);
                            }
                            t = 0;
                            q = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts resources across all extended links of tdobj whose id equals r's id, using an
        /// ordinal, case-sensitive comparison. r itself is counted when it belongs to tdobj, which
        /// is why only a count above 1 gives 1. An empty id is never counted and passes with 0.
        /// </summary>
        public virtual int chkUniqueId(Resources r, LinkbaseDocument tdobj)
        {
            logger.log(Level.INFO, "Entering chkUniqueId method,which takes LinkBaseDocument and Resources as parameter, of ResourcesValidator");

            int count = 0;
            for (int i = 0; i < tdobj.getArrExtendedLink().size(); i++)
            {
                ArrayList resourcesList = ((com.brarozo.xbrl.validator.dao.ExtendedLink)tdobj.getArrExtendedLink().get(i)).getArrResources();
                for (int j = 0; j < resourcesList.size(); j++)
                {
                    if (!r.getId().Equals(""))
                    {
                        if (r.getId().Equals(((Resources)resourcesList.get(j)).getId()))
                        {
                            count = count + 1;
                        }
                    }
                }
            }
            if (count > 1)
            {
                logger.log(Level.INFO, "Exiting for if statement chkUniqueId method of ResourcesValidator,return 1");
                return 1;
            }
            else
            {
                logger.log(Level.INFO, "Exiting for if statement chkUniqueId method of ResourcesValidator,return 0");
                return 0;
            }
        }

        /// <summary>
        /// Returns 1 when the resource has no language, 2 when its lang matches none of the keys of
        /// ldobj, and 0 when it matches one. Matching is ordinal and ignores case, so "EN-us"
        /// matches the key "en-US". Only the keys are read, and each must be a string.
        /// </summary>
        public virtual int chkLanguage(Resources r, HashMap ldobj)
        {
            logger.log(Level.INFO, "Entering chkLanguage method,which takes LinkBaseDocument and Resources as parameter, of ResourcesValidator");
            int cnt = 0;
            if (r.getLang().Equals(""))
            {
                logger.log(Level.INFO, "Exiting for if statement chkLanguage method of ResourcesValidator,return 1");
                return 1;
            }
            Iterator itr = ldobj.keySet().iterator();
            while (itr.hasNext())
            {
                string s1 = (string)itr.next();
                int e = string.Compare(r.getLang(), s1, StringComparison.OrdinalIgnoreCase);
                if (e == 0)
                {
                    cnt = 1;
                    break;
                }
            }
            if (cnt == 0)
            {
                logger.log(Level.INFO, "Exiting for if statement chkLanguage method of ResourcesValidator,return 2");
                return 2;
            }
            else
            {
                logger.log(Level.INFO, "Exiting for if statement chkLanguage method of ResourcesValidator,return 0");
                return 0;
            }
        }

        /// <summary>
        /// A documentation resource passes at once. Any other resource passes only if some resource
        /// in any linkbase of the DAO has the same xlink:label and the documentation role;
        /// otherwise 1. Labels are compared across all linkbases, so a documentation resource with
        /// the same label in a different link also satisfies the check.
        /// </summary>
        public virtual int chkDocumentation(Resources r)
        {
            logger.log(Level.INFO, "Entering chkdocumentation method,which takes Resources as parameter, of ResourcesValidator");

            if (!r.getRole().Equals("http://www.xbrl.org/2003/role/documentation"))
            {
                List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
                for (int i = 0; i < arrLinkbaseDocument.size(); i++)
                {
                    for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().size(); j++)
                    {
                        com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j);
                        // Links without a resource list are skipped.
                        if (extendedLink.getArrResources() != null)
                        {
                            List lablist = extendedLink.getArrResources();
                            for (int k = 0; k < lablist.size(); k++)
                            {
                                if (r.getLabel().Equals(((Resources)lablist.get(k)).getLabel()) && ((Resources)lablist.get(k)).getRole().Equals("http://www.xbrl.org/2003/role/documentation"))
                                {
                                    logger.log(Level.INFO, "Exiting for if statement chkdocumentation method of ResourcesValidator,return 0");
                                    return 0;
                                }
                            }
                        }
                    }
                }
                logger.log(Level.INFO, "Exiting for if statement chkdocumentation method of ResourcesValidator,return 1");
                return 1;
            }
            else
            {
                logger.log(Level.INFO, "Exiting for if statement chkdocumentation method of ResourcesValidator,return 0");
                return 0;
            }
        }

        /// <summary>
        /// Exact, case-sensitive test: "en-US" passes, while "en-us" and "en" give 1.
        /// </summary>
        public virtual int USGAAPLanguage(Resources r)
        {
            logger.log(Level.INFO, "Entering USGAAPLanguage method,which takes Resources as parameter, of ResourcesValidator");
            if (r.getLang().Equals("en-US"))
            {
                logger.log(Level.INFO, "Exiting for if statement USGAAPLanguage method of ResourcesValidator,return 0");
                return 0;
            }
            else
            {
                logger.log(Level.INFO, "Exiting for if statement USGAAPLanguage method of ResourcesValidator,return 1");
                return 1;
            }
        }

        /// <summary>
        /// An empty role gives 1; any non-empty role passes.
        /// </summary>
        public virtual int chkEDGAARresourcetype(Resources r)
        {
            if (r.getRole().Equals(""))
                return 1;
            return 0;
        }

        /// <summary>
        /// Merges the resources and arcs of all extended links in the document. For each resource,
        /// it finds the arcs pointing to its label and counts how many arcs join the same source
        /// label to that resource. Two or more identical from/to pairs give 1. Example: two arcs
        /// from "c1" to "lab1", even in different extended links, give a count of 2 and so 1.
        /// </summary>
        public virtual int chkEDGAARlabel(LinkbaseDocument lobj)
        {
            ArrayList concept_labels = new ArrayList();
            ArrayList arcs_list = new ArrayList();
            int count = 0;
            for (; count < lobj.getArrExtendedLink().size(); count++)
            {
                concept_labels.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink)lobj.getArrExtendedLink().get(count)).getArrResources());
                arcs_list.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink)lobj.getArrExtendedLink().get(count)).getArrArcs());
            }
            count = 0;
            for (int i = 0; i < concept_labels.size(); i++)
            {
                string label = ((Resources)concept_labels.get(i)).getLabel();
                for (int j = 0; j < arcs_list.size(); j++)
                {
                    if (((Arcs)arcs_list.get(j)).getTo().Equals(label))
                    {
                        string concept = ((Arcs)arcs_list.get(j)).getFrom();
                        // count is reset before each recount, so the tally for one arc does not
                        // carry into the next.
                        count = 0;
                        for (int k = 0; k < arcs_list.size(); k++)
                        {
                            if (concept.Equals(((Arcs)arcs_list.get(k)).getFrom()) && label.Equals(((Arcs)arcs_list.get(k)).getTo()))
                                count = count + 1;
                        }
                        if (count > 1)
                            return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Only documentation resources are tested; an '&amp;' anywhere in their text gives 1.
        /// </summary>
        public virtual int chkEDGAARresourcesRole(Resources r)
        {
            if (r.getRole().Equals("http://www.xbrl.org/2003/role/documentation"))
            {
                string textContent = r.getTextcontent();
                if (textContent.Contains("&"))
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// A missing role, either empty or the literal text "NULL", gives 1.
        /// </summary>
        public virtual int chkEDGAARextendedlinkrole(string role)
        {
            if (role.Equals("") || role.Equals("NULL"))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// A leading or trailing newline, tab or space gives 1. Other whitespace, such as a
        /// carriage return, is not tested.
        /// </summary>
        public virtual int chkEGDAARwhitespaces(Resources r)
        {
            if (r.getTextcontent().StartsWith("\n") || r.getTextcontent().EndsWith("\n") || r.getTextcontent().StartsWith("\t") || r.getTextcontent().EndsWith("\t") || r.getTextcontent().StartsWith(" ") || r.getTextcontent().EndsWith(" "))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Tests the xlink:label, not the text content, for '&amp;'.
        /// </summary>
        public virtual int chkUSGAAPError(Resources r)
        {
            string labelValue = r.getLabel();

            if (labelValue.Contains("&"))
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// The allowed list is rebuilt on every call. The role is trimmed and must then equal an
        /// entry exactly, case included. An empty role is not in the list and gives 1, unlike
        /// chkFRTARole, where an empty role is allowed for labels.
        /// </summary>
        public virtual int chkUSGAAPRole(Resources r)
        {
            ArrayList allowedRoles = new ArrayList();
            allowedRoles.add("http://www.xbrl.org/2003/role/label");
            allowedRoles.add("http://www.xbrl.org/2003/role/terseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/verboseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/positiveLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/positiveTerseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/positiveVerboseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/negativeLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/negativeTerseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/negativeVerboseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/zeroLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/zeroTerseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/zeroVerboseLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/totalLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/periodStartLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/periodEndLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/documentationLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/documentation");
            allowedRoles.add("http://www.xbrl.org/2003/role/definitionGuidanceLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/disclosureGuidanceLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/presentationGuidanceLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/measurementGuidanceLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/commentaryGuidanceLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/exampleGuidanceLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/reference");
            allowedRoles.add("http://www.xbrl.org/2003/role/definitionRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/disclosureRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/mandatoryDisclosureRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/recommendedDisclosureRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/unspecifiedDisclosureGuidanceLabel");
            allowedRoles.add("http://www.xbrl.org/2003/role/presentationRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/measurementRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/commentaryRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/exampleRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/link");
            allowedRoles.add("http://xbrl.us/us-gaap/role/label/negated");
            allowedRoles.add("http://xbrl.us/us-gaap/role/label/negatedTotal");
            allowedRoles.add("http://www.xbrl.org/2006/role/restatedLabel");
            allowedRoles.add("http://xbrl.us/us-gaap/role/label/negatedPeriodEnd");
            allowedRoles.add("http://xbrl.us/us-gaap/role/label/negatedPeriodStart");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodStartNegativeLabel");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodEndNegativeLabel");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/positiveOrNegativeLabel");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodStartPositiveOrNegativeLabel");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodEndPositiveOrNegativeLabel");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumber");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumberPeriodStart");
            allowedRoles.add("http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumberPeriodEnd");
            allowedRoles.add("http://www.xbrl.org/2009/role/negatedPeriodEndLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negatedLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negatedPeriodStartLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negatedTotalLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negatedNetLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negatedTerseLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negativePeriodStartLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negativePeriodEndLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negativePeriodStartTotalLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/negativePeriodEndTotalLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/positivePeriodStartLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/positivePeriodEndLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/positivePeriodStartTotalLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/positivePeriodEndTotalLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/netLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/deprecatedLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/deprecatedDateLabel");
            allowedRoles.add("http://www.xbrl.org/2009/role/commonPracticeRef");
            allowedRoles.add("http://www.xbrl.org/2009/role/nonauthoritativeLiteratureRef");
            allowedRoles.add("http://www.xbrl.org/2009/role/recognitionRef");
            allowedRoles.add("http://www.xbrl.org/2003/role/definitionGuidance");

            if (allowedRoles.contains(r.getRole().Trim())) return 0;

            return 1;
        }

        /// <summary>
        /// A resource passes when its local name contains "label" and its trimmed role is in the
        /// label list, or contains "reference" and its role is in the reference list. Anything else
        /// gives 1, including a local name with neither word. The label list includes "", so a
        /// label with no role passes, while a reference with no role fails.
        /// </summary>
        public virtual int chkFRTARole(Resources resources)
        {
            ArrayList labelRoleValues = new ArrayList();
            ArrayList referenceRoleValues = new ArrayList();
            labelRoleValues.add("");
            labelRoleValues.add("http://www.xbrl.org/2003/role/label");
            labelRoleValues.add("http://www.xbrl.org/2003/role/terseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/verboseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/positiveLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/positiveTerseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/positiveVerboseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/negativeLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/negativeTerseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/negativeVerboseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/zeroLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/zeroTerseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/zeroVerboseLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/totalLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/periodStartLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/periodEndLabel");
            labelRoleValues.add("http://www.xbrl.org/2003/role/documentation");
            labelRoleValues.add("http://www.xbrl.org/2003/role/definitionGuidance");
            labelRoleValues.add("http://www.xbrl.org/2003/role/disclosureGuidance");
            labelRoleValues.add("http://www.xbrl.org/2003/role/presentationGuidance");
            labelRoleValues.add("http://www.xbrl.org/2003/role/measurementGuidance");
            labelRoleValues.add("http://www.xbrl.org/2003/role/commentaryGuidance");
            labelRoleValues.add("http://www.xbrl.org/2003/role/exampleGuidance");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/reference");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/definitionRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/disclosureRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/mandatoryDisclosureRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/recommendedDisclosureRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/unspecifiedDisclosureRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/presentationRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/measurementRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/commentaryRef");
            referenceRoleValues.add("http://www.xbrl.org/2003/role/exampleRef");
            referenceRoleValues.add("http://www.xbrl.org/2009/role/commonPracticeRef");
            referenceRoleValues.add("http://www.xbrl.org/2009/role/recognitionRef");
            referenceRoleValues.add("http://www.xbrl.org/2009/role/nonauthoritativeLiteratureRef");

            if (resources.getLocalName().Contains("label") && labelRoleValues.contains(resources.getRole().Trim()))
            {
                return 0;
            }
            if (resources.getLocalName().Contains("reference") && referenceRoleValues.contains(resources.getRole().Trim()))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Documentation resources are skipped. Other text fails with 1 when it is 511 characters
        /// or longer, or when it contains "&lt;" or the escaped "&amp;lt;", starts with a space, or
        /// has two spaces in a row. Example: "Net  income" fails on the double space, while a
        /// 510-character text with none of these passes.
        /// </summary>
        public virtual int chkUSGAAPnormalizedstring(Resources r)
        {
            if (!r.getRole().Trim().Equals("http://www.xbrl.org/2003/role/documentation"))
            {
                string c = r.getTextcontent();
                if (c.Length < 511)
                {
                    // The test inside does not depend on j, so the first pass decides the result.
                    // An empty text runs no pass and returns 0.
                    for (int j = 0; j < c.Length; j++)
                    {
                        if (c.Contains("&lt;") || c.Contains("<") || c.StartsWith(" ") || c.Contains("  "))
                        {
                            return 1;
                        }
                    }
                }
                else if (c.Length >= 511)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Collects every resource, locator and arc from the label links of all linkbases in the
        /// DAO, then counts en-US standard labels whose trimmed text equals that of resources,
        /// ignoring case. With more than one match, it follows arcs to those labels back to concept
        /// locators. Once two or more distinct hrefs are reached, it records 61004 with the label
        /// set and returns 1. Example: labels lab_A and lab_B, both "Revenue", reached from x.xsd#A
        /// and x.xsd#B, give two hrefs and an error.
        /// </summary>
        public virtual int chkUSGAAPDuplicateLabel(Resources resources, LinkbaseDocument linkbaseDocument, TreeMap localErrorHash)
        {
            int count = 0;
            HashSet labelSet = new HashSet();
            ArrayList resourcelist = new ArrayList();
            ArrayList arcslist = new ArrayList();
            ArrayList locatorlist = new ArrayList();
            Locator locator = new Locator();
            int i = 0;
            LinkbaseDocument linkbase;
            int j;
            for (; i < localDAO.getArrLinkbaseDocument().size(); i++)
            {
                linkbase = (LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i);
                j = 0;
                for (; j < linkbase.getArrExtendedLink().size(); j++)
                {
                    com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)linkbase.getArrExtendedLink().get(j);
                    if (extendedLink.getLocalName().Contains("labelLink"))
                    {
                        resourcelist.addAll(extendedLink.getArrResources());
                        locatorlist.addAll(extendedLink.getArrLocators());
                        arcslist.addAll(extendedLink.getArrArcs());
                    }
                }
            }
            i = 0;
            for (; i < resourcelist.size(); i++)
            {
                Resources candidate = (Resources)resourcelist.get(i);
                // The en-US test on resources does not change inside the loop, so a resource in
                // another language matches nothing and the method returns 0.
                if (resources.getTextcontent().Trim().Equals(candidate.getTextcontent().Trim(), StringComparison.CurrentCultureIgnoreCase) && candidate.getRole().Equals("http://www.xbrl.org/2003/role/label", StringComparison.CurrentCultureIgnoreCase) && resources.getLang().Equals("en-US", StringComparison.CurrentCultureIgnoreCase) && candidate.getLang().Equals("en-US", StringComparison.CurrentCultureIgnoreCase))
                {
                    // resources itself is counted when it lies in these links, which is why more
                    // than one match is needed.
                    labelSet.add(candidate.getLabel());
                    count++;
                }
            }
            if (count > 1)
            {
                HashSet fileLocatorLabel = new HashSet();
                j = 0;
                for (; j < arcslist.size(); j++)
                {
                    if (labelSet.contains(((Arcs)arcslist.get(j)).getTo()))
                    {
                        locator.setLabel(((Arcs)arcslist.get(j)).getFrom());
                        // Probe by label only; an arc whose source has no matching locator adds no
                        // href.
                        if (locatorlist.contains(locator))
                        {
                            fileLocatorLabel.add(((Locator)locatorlist.get(locatorlist.indexOf(locator))).getHref());
                        }
                        if (fileLocatorLabel.size() > 1)
                        {
                            ErrorModel.addErrorCode("61004", localErrorHash, labelSet.toString() + "!!");
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same test as chkUSGAAPDuplicateLabel, but on the lists the caller passes and without
        /// recording an error. Returns 1 when labels with the same en-US standard text are reached
        /// from two or more distinct locator hrefs, else 0.
        /// </summary>
        public virtual int chkInconsistencyDuplicateLabel(Resources resource, List locators, List resourcesList, List arcsList)
        {
            int count = 0;
            HashSet labelSets = new HashSet();
            Locator dummyLocator = new Locator();
            for (int i = 0; i < resourcesList.size(); i++)
            {
                Resources candidate = (Resources)resourcesList.get(i);
                if (resource.getTextcontent().Trim().Equals(candidate.getTextcontent().Trim(), StringComparison.CurrentCultureIgnoreCase) && candidate.getRole().Equals("http://www.xbrl.org/2003/role/label", StringComparison.CurrentCultureIgnoreCase) && resource.getLang().Equals("en-US", StringComparison.CurrentCultureIgnoreCase) && candidate.getLang().Equals("en-US", StringComparison.CurrentCultureIgnoreCase))
                {
                    labelSets.add(candidate.getLabel());
                    count++;
                }
            }
            if (count > 1)
            {
                HashSet fileLocatorLabel = new HashSet();
                for (int i = 0; i < arcsList.size(); i++)
                {
                    if (labelSets.contains(((Arcs)arcsList.get(i)).getTo()))
                    {
                        dummyLocator.setLabel(((Arcs)arcsList.get(i)).getFrom());
                        if (locators.contains(dummyLocator))
                        {
                            fileLocatorLabel.add(((Locator)locators.get(locators.indexOf(dummyLocator))).getHref());
                        }
                        if (fileLocatorLabel.size() > 1)
                        {
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when an arc to the resource's label comes from a concept whose locator href
        /// points into a schema document whose toString() equals the file name and whose isFlag()
        /// is true; otherwise 0. The file name is the part before '#' with any directory removed.
        /// Example: "../dir/abc.xsd#x" gives "abc.xsd".
        /// </summary>
        public virtual int chkDefinitionforStanderdTaxonomyElement(Resources resource, LinkbaseDocument linkbaseDocument)
        {
            ArrayList arcslist = new ArrayList();
            ArrayList concepLolcatorLabels = new ArrayList();
            int i = 0;
            for (; i < linkbaseDocument.getArrExtendedLink().size(); i++)
            {
                arcslist.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink)linkbaseDocument.getArrExtendedLink().get(i)).getArrArcs());
                concepLolcatorLabels.addAll(((com.brarozo.xbrl.validator.dao.ExtendedLink)linkbaseDocument.getArrExtendedLink().get(i)).getArrLocators());
            }
            i = 0;
            for (; i < arcslist.size(); i++)
            {
                if (resource.getLabel().Equals(((Arcs)arcslist.get(i)).getTo()))
                {
                    for (int j = 0; j < concepLolcatorLabels.size(); j++)
                    {
                        if (((Arcs)arcslist.get(i)).getFrom().Equals(((Locator)concepLolcatorLabels.get(j)).getLabel()))
                        {
                            string href = ((Locator)concepLolcatorLabels.get(j)).getHref();
                            string src = href.Substring(0, href.IndexOf('#'));
                            string fileName;
                            // A backslash is looked for first, so in a/b\c.xsd the name is
                            // "c.xsd". Every href reached here must contain '#', or Substring with
                            // length -1 throws.
                            if (src.Contains("\\"))
                            {
                                fileName = src.Substring(src.LastIndexOf('\\') + 1);
                            }
                            else if (src.Contains("/"))
                            {
                                fileName = src.Substring(src.LastIndexOf('/') + 1);
                            }
                            else
                            {
                                fileName = src;
                            }
                            for (int k = 0; k < localDAO.getArrSchemaDocument().size(); k++)
                            {
                                SchemaDocument schemaDocument = (SchemaDocument)localDAO.getArrSchemaDocument().get(k);
                                // Matches on toString() rather than getFileName(), unlike the
                                // other schema lookups in this class.
                                if (schemaDocument.toString().Equals(fileName) && schemaDocument.isFlag())
                                {
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Compares the labels a filing gives a concept with those in the shared label linkbases
        /// for the same prefix. Role-to-text maps are built twice. The local map comes from
        /// locators with the same href, arcs from their labels, and resources at the arc targets.
        /// The shared map comes from the first extended link of every SharedDAO label linkbase
        /// whose file name starts with the prefix. Each local role other than terse and verbose
        /// labels whose shared text differs is recorded as labelOverride.
        /// </summary>
        public virtual void edgarLabelOverride(Locator locator, List localLocatorsList, List localArcsList, List localResourcesList, TreeMap localErrorHash)
        {
            ArrayList locator_labels = new ArrayList();
            HashMap da_role_text = new HashMap();
            HashMap file_role_text = new HashMap();
            for (int i = 0; i < localLocatorsList.size(); i++)
            {
                if (((Locator)localLocatorsList.get(i)).getHref().Equals(locator.getHref()))
                {
                    locator_labels.add(((Locator)localLocatorsList.get(i)).getLabel());
                }
            }
            for (int i = 0; i < localArcsList.size(); i++)
            {
                if (locator_labels.contains(((Arcs)localArcsList.get(i)).getFrom()))
                {
                    for (int j = 0; j < localResourcesList.size(); j++)
                    {
                        if (((Resources)localResourcesList.get(j)).getLabel().Equals(((Arcs)localArcsList.get(i)).getTo()))
                        {
                            // The map is keyed by role, so when one concept has two labels in the
                            // same role, the later one overwrites the earlier.
                            file_role_text.put(((Resources)localResourcesList.get(j)).getRole(), ((Resources)localResourcesList.get(j)).getTextcontent());
                        }
                    }
                }
            }
            locator_labels.clear();
            int keyStart = locator.getHref().IndexOf("#") + 1;
            // The prefix runs from after '#' to the first '_' in the whole href. Example:
            // "dir/pre.xsd#pre_Cash" has '#' at 11 and '_' at 15, so key is "pre". The first '_'
            // must come after '#', or the length is negative and Substring throws.
            string key = locator.getHref().Substring(keyStart, locator.getHref().IndexOf("_") - keyStart);
            for (int i = 0; i < SharedDAO.getLabelLinkbaseDocuments().size(); i++)
            {
                LinkbaseDocument labelLinkbase = (LinkbaseDocument)SharedDAO.getLabelLinkbaseDocuments().get(i);
                if (labelLinkbase.getFileName().StartsWith(key))
                {
                    // Only the first extended link of a matching shared linkbase is read, so that
                    // linkbase must have at least one.
                    com.brarozo.xbrl.validator.dao.ExtendedLink firstLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)labelLinkbase.getArrExtendedLink().get(0);
                    ArrayList locatorsList = firstLink.getArrLocators();
                    ArrayList arcsList = firstLink.getArrArcs();
                    ArrayList resourcesList = firstLink.getArrResources();
                    for (int j = 0; j < locatorsList.size(); j++)
                    {
                        // EndsWith lets the shared href be a shorter tail of the local href, for
                        // example the file and fragment without a directory.
                        if (locator.getHref().EndsWith(((Locator)locatorsList.get(j)).getHref()))
                        {
                            locator_labels.add(((Locator)locatorsList.get(j)).getLabel());
                        }
                    }
                    for (int j = 0; j < arcsList.size(); j++)
                    {
                        if (locator_labels.contains(((Arcs)arcsList.get(j)).getFrom()))
                        {
                            for (int k = 0; k < resourcesList.size(); k++)
                            {
                                if (((Resources)resourcesList.get(k)).getLabel().Equals(((Arcs)arcsList.get(j)).getTo()))
                                {
                                    da_role_text.put(((Resources)resourcesList.get(k)).getRole(), ((Resources)resourcesList.get(k)).getTextcontent());
                                }
                            }
                        }
                    }
                    // Cleared so that labels from one shared linkbase do not match arcs in the
                    // next.
                    locator_labels.clear();
                }
            }
            Iterator itr = file_role_text.keySet().iterator();
            while (itr.hasNext())
            {
                string temp = (string)itr.next();
                try
                {
                    // A role absent from the shared map yields null, and .Equals on it throws. The
                    // empty catch skips that role, so only roles present in both maps can be
                    // reported.
                    if (!temp.EndsWith("terseLabel") && !temp.EndsWith("verboseLabel") && !((string)da_role_text.get(temp)).Equals(file_role_text.get(temp)))
                    {
                        // The detail is the concept id after '#', then " role: " and the text
                        // after the role URI's last '/', such as "pre_Cash role: label"; the
                        // locator's line number follows "!!".
                        ErrorModel.addErrorCode("labelOverride", localErrorHash, locator.getHref().Split("#".ToCharArray())[1] + " role: " + temp.Substring(temp.LastIndexOf("/") + 1) + "!!" + locator.getLinenumber());
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /*condition2000055 with the use of parentchildorderValidator.chkrefConceptInPre()
         * Condition:  <reference> element attribute value must not be the value of the "to" attribute  in the presentation arc for the same role.
         */
        public virtual void chkrefConceptInPre(com.brarozo.xbrl.validator.dao.ExtendedLink tempextendedLink, TreeMap localErrorHash)
        {
            // Each locator of the link whose concept appears in no presentation arc is recorded as
            // inconsistency_400-0005, with the concept id and the locator's line number. The try
            // wraps the loop, so one exception ends the check for all remaining locators after
            // printing.
            List arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
            ArrayList locators = tempextendedLink.getArrLocators();
            try
            {
                for (int i = 0; i < locators.size(); i++)
                {
                    int presentationResult = chkPresenceinPresentataion(((Locator)locators.get(i)).getHref(), arrLinkBaseDocument);
                    if (presentationResult == 1)
                    {
                        // The href is split again to report the fragment;
                        // chkPresenceinPresentataion has already read source[1], so the '#' is
                        // there.
                        string[] source = ((Locator)locators.get(i)).getHref().Split("#".ToCharArray());
                        ErrorModel.addErrorCode("inconsistency_400-0005", localErrorHash, source[1] + "!!" + ((Locator)locators.get(i)).getLinenumber());
                    }

                }
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }

        }

        /*condition2000056 is placed  with condition2000013;
         * Condition: <reference> element attribute value must not be the value of the "from" attribute  or the "to" attribute in the definition arc for the same role.
         */
        public virtual void chkrefConceptIndefination(com.brarozo.xbrl.validator.dao.ExtendedLink tempextendedLink, TreeMap localErrorHash)
        {
            // Records inconsistency_600-0014 for each locator that chkPresenceinDefinition finds
            // needing a definition appearance and lacking one. Concepts outside the dimension and
            // domain categories yield 0 there and are not reported. One exception, such as for a
            // concept absent from every schema, ends the loop for the rest.
            List arrLinkBaseDocument = localDAO.getArrLinkbaseDocument();
            ArrayList locators = tempextendedLink.getArrLocators();
            try
            {
                for (int i = 0; i < locators.size(); i++)
                {
                    int definitionResult = chkPresenceinDefinition(((Locator)locators.get(i)).getHref(), arrLinkBaseDocument);
                    if (definitionResult == 1)
                    {
                        string[] source = ((Locator)locators.get(i)).getHref().Split("#".ToCharArray());
                        ErrorModel.addErrorCode("inconsistency_600-0014", localErrorHash, source[1] + "!!" + ((Locator)locators.get(i)).getLinenumber());
                    }

                }
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
        }

        /* condition2000014 condition2000013 is placed with condition2000011
         * Condition: label of the concept used in the <label></label> arcs in a  standard label link base must have the "(article [a/an/the] + space)"
         */
        public virtual int chkLabelArtical(string artical, List resourcesList)
        {
            // Returns 1 when any space-separated word of artical equals "a", "an" or "the"
            // ignoring case, else 0. Words are split on single spaces only, so "the," with a comma
            // does not match. Example: "Cost of a Sale" gives 1. A null artical throws inside the
            // try and gives 0.
            string[] wordSplit;
            try
            {
                wordSplit = artical.Split(" ".ToCharArray());
                for (int i = 0; i < wordSplit.Length; i++)
                {
                    if (wordSplit[i].Equals("an", StringComparison.CurrentCultureIgnoreCase) || wordSplit[i].Equals("the", StringComparison.CurrentCultureIgnoreCase) || wordSplit[i].Equals("a", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return 1;
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /* Condition2000018,condition2000019, condition20000020,condition2000021 is placed with condition2000015;
         * Condition1:  <reference> element @xlink:role must be associated with @xlink:arcrole="http://www.xbrl.org/2003/arcrole/concept-reference"
         */
        public virtual int chkMultiLanguageLabel(com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink, com.brarozo.xbrl.validator.dao.Locator locator, List resourcesList)
        {
            // Groups the roles of a concept's labels by language and returns 1 when the languages
            // differ in their role sets. Each language's list must have the same size as the first
            // key's list and be contained in it. Example: en with label and terseLabel, and de
            // with only label, give sizes 2 and 1, so 1. With no labels the map is empty, next()
            // throws inside the try, and the result is 0. The first key follows HashMap order,
            // which is not fixed.
            HashMap langRoles = new HashMap();
            ArrayList conceptResources = new ArrayList();
            XsdElementValidator xsdElementValidator = new XsdElementValidator();
            ArrayList concept = xsdElementValidator.getArcLabelConcept(extendedLink, locator.getLabel());
            int i = 0;
            for (; i < resourcesList.size(); i++)
            {
                if (concept.contains(((Resources)resourcesList.get(i)).getLabel()))
                {
                    conceptResources.add((Resources)resourcesList.get(i));
                }
            }
            i = 0;

            List roles;
            for (; i < conceptResources.size(); i++)
            {
                roles = new ArrayList();
                // An existing list is fetched and appended in place, and the put below stores the
                // same list again. Resources with a null lang are left out of the map.
                if (langRoles.containsKey(((Resources)conceptResources.get(i)).getLang()))
                {
                    roles = (List)langRoles.get(((Resources)conceptResources.get(i)).getLang());
                    roles.add(((Resources)conceptResources.get(i)).getRole());
                }
                else
                {
                    roles.add(((Resources)conceptResources.get(i)).getRole());
                }
                if (((Resources)conceptResources.get(i)).getLang() != null && roles != null)
                {
                    langRoles.put(((Resources)conceptResources.get(i)).getLang(), roles);
                }
            }
            try
            {
                Iterator iterator = langRoles.keySet().iterator();
                string key = (string)iterator.next();
                int firstCount = ((List)langRoles.get(key)).size();
                Iterator iterator2 = langRoles.keySet().iterator();
                for (; iterator2.hasNext(); )
                {
                    string key2 = (string)iterator2.next();
                    int otherCount = ((List)langRoles.get(key2)).size();
                    if (firstCount != otherCount)
                    {
                        return 1;
                    }
                    if (!((List)langRoles.get(key)).containsAll((Collection)langRoles.get(key2)))
                    {
                        return 1;
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public virtual void chkContextElement(List arcsList, TreeMap localErrorHash)
        {
            // Checks each arc. A notAll arcrole gives inconsistency_600-0004, a non-empty
            // targetRole gives 600-0005, and a non-empty usable gives 600-0017. An all arcrole
            // whose contextElement is not exactly "scenario" gives 600-0003. One arc can add
            // several entries. The try wraps the whole loop, so an exception stops the check for
            // the remaining arcs.
            try
            {
                for (int i = 0; i < arcsList.size(); i++)
                {
                    Arcs arc = (Arcs)arcsList.get(i);
                    if (arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll"))
                    {
                        ErrorModel.addErrorCode("inconsistency_600-0004", localErrorHash, arc.getFrom() + "!!" + arc.getLinenumber());
                    }
                    // For strings, != compares values, so any non-empty targetRole is recorded.
                    if (arc.getTargetRole() != "")
                    {
                        ErrorModel.addErrorCode("inconsistency_600-0005", localErrorHash, arc.getFrom() + "!!" + arc.getLinenumber());
                    }
                    if (arc.getUsable() != "")
                    {
                        ErrorModel.addErrorCode("inconsistency_600-0017", localErrorHash, arc.getFrom() + "!!" + arc.getLinenumber());
                    }
                    // The comparison is exact and case-sensitive, so "Scenario" is recorded as
                    // well.
                    if (arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all") && !arc.getContextElement().Equals("scenario"))
                    {
                        ErrorModel.addErrorCode("inconsistency_600-0003", localErrorHash, arc.getFrom() + "!!" + arc.getLinenumber());
                    }
                }
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
        }

        public virtual void chkDomainMember(List arcsList, List locatorsList, List arrSchemaDocument, TreeMap localErrorHash)
        {
            // Collects the labels joined directly, in either direction, by a domain-member arc to
            // the target of any dimension-domain arc. The schema element behind each must be an
            // abstract xbrli:item of type nonnum:domainItemType with a duration period type; an
            // element failing any of the four is recorded as inconsistency_100-0007. Only one
            // level is followed, so members of members are not checked. Any exception silently
            // ends the whole check.
            Locator dummyLocator = new Locator();
            XsdElement dummyElement = new XsdElement();
            HashSet domainMembers = new HashSet();
            try
            {
                for (int i = 0; i < arcsList.size(); i++)
                {
                    if (((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
                    {
                        string domain = ((Arcs)arcsList.get(i)).getTo();
                        for (int j = 0; j < arcsList.size(); j++)
                        {
                            Arcs arc = (Arcs)arcsList.get(j);
                            if (arc.getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
                            {
                                if (arc.getFrom().Equals(domain))
                                {
                                    // The HashSet keeps each member once, even when several
                                    // domains or arcs reach it.
                                    domainMembers.add(arc.getTo());
                                }
                                if (arc.getTo().Equals(domain))
                                {
                                    domainMembers.add(arc.getFrom());
                                }
                            }
                        }
                    }
                }
                Iterator iterator = domainMembers.iterator();
                while (iterator.hasNext())
                {
                    dummyLocator.setLabel((string)iterator.next());
                    if (locatorsList.contains(dummyLocator))
                    {
                        string[] hrefParts = ((Locator)locatorsList.get(locatorsList.indexOf(dummyLocator))).getHref().Split("#".ToCharArray());
                        string fileName = hrefParts[0];
                        // The directory is removed by keeping the text after the last '/'; with no
                        // '/', the whole file part is kept.
                        fileName = fileName.Substring(fileName.LastIndexOf("/") + 1);
                        dummyElement.setId(hrefParts[1]);
                        for (int i = 0; i < arrSchemaDocument.size(); i++)
                        {
                            SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(i);
                            if (schemaDocument.getFileName().Equals(fileName) && schemaDocument.getArrXsdElement().contains(dummyElement))
                            {
                                XsdElement element = (XsdElement)schemaDocument.getArrXsdElement().get(schemaDocument.getArrXsdElement().indexOf(dummyElement));
                                if (!element.getSubstitutionGroup().Equals("xbrli:item") || !element.getAbstrct().Equals("true") || !element.getType().Equals("nonnum:domainItemType") || !element.getPeriodType().Equals("duration"))
                                {
                                    ErrorModel.addErrorCode("inconsistency_100-0007", localErrorHash, element.getId() + "!!" + element.getLinenumber());
                                }
                                // Stops at the first schema document that holds the element.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public virtual void condition2000025(List locatorsList, List tempresourceslist, List arrSchemaDocument, TreeMap localErrorHash)
        {
            // For each resource whose text ends with "[Text Block]", finds the concept locator
            // whose label is the resource label after its first '_'. The schema element behind
            // that locator must have type nonnum:textBlockItemType, else inconsistency_200-0025 is
            // recorded. Nothing is caught here, so an exception reaches the caller.
            Locator dummyLocator = new Locator();
            XsdElement dummyElement = new XsdElement();
            for (int i = 0; i < tempresourceslist.size(); i++)
            {
                Resources resource = (Resources)tempresourceslist.get(i);
                if (resource.getTextcontent().EndsWith("[Text Block]"))
                {
                    dummyLocator.setLabel(resource.getLabel().Substring(resource.getLabel().IndexOf("_") + 1));
                    if (locatorsList.contains(dummyLocator))
                    {
                        string[] hrefParts = ((Locator)locatorsList.get(locatorsList.indexOf(dummyLocator))).getHref().Split("#".ToCharArray());
                        string fileName = hrefParts[0].Substring(hrefParts[0].LastIndexOf("/") + 1);
                        dummyElement.setId(hrefParts[1]);
                        for (int j = 0; j < arrSchemaDocument.size(); j++)
                        {
                            SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(j);
                            if (schemaDocument.getFileName().Equals(fileName) && schemaDocument.getArrXsdElement().contains(dummyElement))
                            {
                                XsdElement element = (XsdElement)schemaDocument.getArrXsdElement().get(schemaDocument.getArrXsdElement().indexOf(dummyElement));
                                if (!element.getType().Equals("nonnum:textBlockItemType"))
                                {
                                    ErrorModel.addErrorCode("inconsistency_200-0025", localErrorHash, element.getId() + "!!" + element.getLinenumber());
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        private string getXsdElementName(string label, List locatorsList)
        {
            // Returns the fragment after '#' of the first locator with the given label, or null
            // when no locator has it.
            for (int i = 0; i < locatorsList.size(); i++)
            {
                Locator locator = (Locator)locatorsList.get(i);
                if (label.Equals(locator.getLabel()))
                {
                    return locator.getHref().Substring(locator.getHref().IndexOf("#") + 1);
                }
            }
            return null;
        }

        public virtual void chkCalPresArcs(List arrLinkBaseDocument, com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink, TreeMap localErrorHash)
        {
            // For each presentation link with the same role as the calculation link, checks that
            // the source and target concepts of every calculation arc appear at either end of some
            // arc in that presentation link. Each missing end is recorded as
            // inconsistency_500-0005. A concept only needs to be present; it need not be joined to
            // the same partner. If several presentation links share the role, each is checked
            // separately. Exceptions silently end the check.
            try
            {
                ArrayList calculationArcs = extendedLink.getArrArcs();
                for (int i = 0; i < arrLinkBaseDocument.size(); i++)
                {
                    for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
                    {
                        com.brarozo.xbrl.validator.dao.ExtendedLink presentationLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j);
                        if (presentationLink.getLocalName().Contains("presentationLink") && presentationLink.getRole().Equals(extendedLink.getRole()))
                        {
                            ArrayList presentationArcs = presentationLink.getArrArcs();
                            for (int k = 0; k < calculationArcs.size(); k++)
                            {
                                Arcs arc = (Arcs)calculationArcs.get(k);
                                int presentationResult = chkCalculationArcPresenceInPresentation(arc.getFromLocator().getHref().Substring(arc.getFromLocator().getHref().IndexOf("#") + 1), presentationArcs);
                                if (presentationResult == 1)
                                {
                                    // The text after "From : " is the arc's xlink:from label, not
                                    // the concept id. The line number is that of the calculation
                                    // link, not of the arc.
                                    ErrorModel.addErrorCode("inconsistency_500-0005", localErrorHash, "Extended link : " + extendedLink.getRole() + "  From : " + arc.getFrom() + "!!" + extendedLink.getLinenumber());
                                }
                                presentationResult = chkCalculationArcPresenceInPresentation(arc.getToLocator().getHref().Substring(arc.getToLocator().getHref().IndexOf("#") + 1), presentationArcs);
                                if (presentationResult == 1)
                                {
                                    ErrorModel.addErrorCode("inconsistency_500-0005", localErrorHash, "Extended link : " + extendedLink.getRole() + "  To : " + arc.getTo() + "!!" + extendedLink.getLinenumber());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public virtual void chkDefinitionLinkbaseWithPresentationLinkbase(List arrLinkBaseDocument, com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink, TreeMap localErrorHash)
        {
            // Like chkCalPresArcs, but each definition arc needs a presentation arc with the same
            // source and target in the same direction, as decided by chkdefArcsInpre. A miss is
            // recorded as inconsistency_600-0002 with the arc's from label.
            try
            {
                ArrayList definitionArcs = extendedLink.getArrArcs();
                for (int i = 0; i < arrLinkBaseDocument.size(); i++)
                {
                    for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
                    {
                        com.brarozo.xbrl.validator.dao.ExtendedLink presentationLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j);
                        if (presentationLink.getLocalName().Contains("presentationLink") && presentationLink.getRole().Equals(extendedLink.getRole()))
                        {
                            ArrayList presentationArcs = presentationLink.getArrArcs();
                            for (int k = 0; k < definitionArcs.size(); k++)
                            {
                                int presentationResult = chkdefArcsInpre((Arcs)definitionArcs.get(k), presentationArcs);
                                if (presentationResult == 1)
                                {
                                    ErrorModel.addErrorCode("inconsistency_600-0002", localErrorHash, "Extended link : " + extendedLink.getRole() + "  From : " + ((Arcs)definitionArcs.get(k)).getFrom() + "!!" + extendedLink.getLinenumber());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
        }

        public virtual void condition1000009(List tempresourceslist, List locatorsList, List arrSchemaDocument, TreeMap localErrorHash)
        {
            // For each resource whose text ends with "Abstract]", such as "Assets [Abstract]", the
            // schema element behind the concept locator must have abstract set to "true";
            // otherwise inconsistency_100-0009 is recorded. The locator is found as in
            // condition2000025, by the resource label after its first '_'.
            Locator dummyLocator = new Locator();
            XsdElement dummyElement = new XsdElement();
            int found = 0;
            for (int i = 0; i < tempresourceslist.size(); i++)
            {
                Resources resource = (Resources)tempresourceslist.get(i);
                if (resource.getTextcontent().EndsWith("Abstract]"))
                {
                    dummyLocator.setLabel(resource.getLabel().Substring(resource.getLabel().IndexOf("_") + 1));
                    if (locatorsList.contains(dummyLocator))
                    {
                        string href = ((Locator)locatorsList.get(locatorsList.indexOf(dummyLocator))).getHref();
                        string fileName = href.Substring(0, href.IndexOf("#"));
                        fileName = fileName.Substring(fileName.LastIndexOf("/") + 1);
                        dummyElement.setId(href.Substring(href.IndexOf("#") + 1));
                        for (int j = 0; j < arrSchemaDocument.size(); j++)
                        {
                            found = 0;
                            SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(j);
                            if (schemaDocument.getFileName().Equals(fileName) && schemaDocument.getArrXsdElement().contains(dummyElement))
                            {
                                found = 1;
                                XsdElement element = (XsdElement)schemaDocument.getArrXsdElement().get(schemaDocument.getArrXsdElement().indexOf(dummyElement));
                                if (!element.getAbstrct().Equals("true"))
                                {
                                    ErrorModel.addErrorCode("inconsistency_100-0009", localErrorHash, element.getId() + "!!" + element.getLinenumber());
                                }
                                break;
                            }
                        }
                        if (found != 0)
                        {
                            continue;
                        }
                    }
                }
            }
        }

        public virtual void chkEnglishStdlabel(Resources resources2, TreeMap localErrorHash)
        {
            // Applies to en-US standard labels whose first word is not in the allowed list. Every
            // space-separated word must then be one upper-case A to Z letter followed only by
            // lower-case a to z. Example: "Cash And Equivalents" passes, "Cash and equivalents"
            // fails on 'a', and "Non-current Assets" fails on '-'. Every failing character makes
            // another inconsistency_200-0016 call with the same message.
            ArrayList allowedFirstWords = new ArrayList();
            allowedFirstWords.add("IFRS for SMEs");
            allowedFirstWords.add("IFRS");
            allowedFirstWords.add("IAS");
            allowedFirstWords.add("IFRIC");
            allowedFirstWords.add("SIC");
            allowedFirstWords.add("XBRL");
            allowedFirstWords.add("IFRSs");
            allowedFirstWords.add("GAAP");
            allowedFirstWords.add("Level 1");
            allowedFirstWords.add("Level 2");
            allowedFirstWords.add("Level 3");
            allowedFirstWords.add("January");
            allowedFirstWords.add("February");
            allowedFirstWords.add("March");
            allowedFirstWords.add("April");
            allowedFirstWords.add("Mai");
            allowedFirstWords.add("June");
            allowedFirstWords.add("July");
            allowedFirstWords.add("August");
            allowedFirstWords.add("October");
            allowedFirstWords.add("November");
            allowedFirstWords.add("December");
            try
            {
                if (resources2.getLang().Equals("en-US") && resources2.getRole().Equals("http://www.xbrl.org/2003/role/label"))
                {
                    string[] words = resources2.getTextcontent().Split(" ".ToCharArray());
                    // The first word is compared with the allowed entries exactly, case included.
                    if (!allowedFirstWords.contains(words[0]))
                    {
                        string message = StringEscapeUtils.escapeXml(resources2.getTextcontent()) + "!!" + resources2.getLinenumber();
                        string word = words[0];
                        // A doubled space produces an empty word, and word[0] throws on it; the
                        // empty catch then ends the check for this label.
                        if (word[0] < 'A' || word[0] > 'Z')
                        {
                            ErrorModel.addErrorCode("inconsistency_200-0016", localErrorHash, message);
                        }
                        for (int i = 1; i < word.Length; i++)
                        {
                            if (word[i] < 'a' || word[i] > 'z')
                            {
                                ErrorModel.addErrorCode("inconsistency_200-0016", localErrorHash, message);
                            }
                        }
                        // Words after the first get the same test; the first word was checked just
                        // above.
                        for (int i = 1; i < words.Length; i++)
                        {
                            word = words[i];
                            if (word[0] < 'A' || word[0] > 'Z')
                            {
                                ErrorModel.addErrorCode("inconsistency_200-0016", localErrorHash, message);
                            }
                            for (int j = 1; j < word.Length; j++)
                            {
                                if (word[j] < 'a' || word[j] > 'z')
                                {
                                    ErrorModel.addErrorCode("inconsistency_200-0016", localErrorHash, message);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public virtual int chkPrefferdLabelinPresentation(List locatorsList, List labelarcslist, Resources tempresources, string role, List arrLinkBaseDocument, TreeMap localErrorHash)
        {
            // Returns 0 when some presentation arc in any linkbase targets the concept labelled by
            // tempresources, with a preferredLabel equal to that resource's role; else 1. The
            // concept comes from the label arc pointing to the resource (the last such arc wins)
            // and then from its locator. Only arc targets are tested, so a concept that is only
            // ever a parent never matches.
            string conceptLabel = null;
            for (int i = 0; i < labelarcslist.size(); i++)
            {
                if (((Arcs)labelarcslist.get(i)).getTo().Equals(tempresources.getLabel()))
                {
                    conceptLabel = ((Arcs)labelarcslist.get(i)).getFrom();
                }
            }
            Locator conceptLocator = new Locator();
            conceptLocator.setLabel(conceptLabel);
            if (locatorsList.contains(conceptLocator))
            {
                conceptLocator = (Locator)locatorsList.get(locatorsList.indexOf(conceptLocator));
            }
            for (int i = 0; i < arrLinkBaseDocument.size(); i++)
            {
                for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
                {
                    com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j);
                    if (extendedLink.getLocalName().Contains("presentationLink"))
                    {
                        ArrayList arcs = extendedLink.getArrArcs();
                        for (int k = 0; k < arcs.size(); k++)
                        {
                            Arcs arc = (Arcs)arcs.get(k);
                            if (arc.getToLocator() != null && arc.getToLocator().getHref().Substring(arc.getToLocator().getHref().IndexOf("#") + 1).Equals(conceptLocator.getHref().Substring(conceptLocator.getHref().IndexOf("#") + 1)) && arc.getPreferedLabel().Equals(tempresources.getRole()))
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
            return 1;
        }

        public virtual List chkPresentationExtendedLinkRoot(List arcsList)
        {
            // Returns the arcs whose source label is never the target of any arc in the list, that
            // is, the arcs leaving root nodes. count reaches the list size only when no arc
            // targets this arc's source. Example: for arcs A to B and B to C, A is never a target,
            // so only A to B is returned. Several arcs from one root are all included, and an
            // exception returns what was found so far.
            ArrayList rootArcs = new ArrayList();
            int count = 0;
            try
            {
                for (int i = 0; i < arcsList.size(); i++)
                {
                    Arcs arc = (Arcs)arcsList.get(i);
                    count = 0;
                    for (int j = 0; j < arcsList.size(); j++)
                    {
                        if (!((Arcs)arcsList.get(i)).getFrom().Equals(((Arcs)arcsList.get(j)).getTo()))
                        {
                            count++;
                        }
                    }
                    if (count == arcsList.size())
                    {
                        rootArcs.add(arc);
                    }
                }
            }
            catch (Exception)
            {
            }
            return rootArcs;
        }

        public virtual int chkTerseLabelInPresentation(Locator locator, List arrLinkBaseDocument)
        {
            // Returns 0 when any presentation arc has the locator's concept at either end and a
            // preferredLabel of terseLabel, else 1. Concepts are compared by href fragment. An arc
            // without a resolved locator throws, and the empty catch turns that into 1 for the
            // whole search.
            try
            {
                for (int i = 0; i < arrLinkBaseDocument.size(); i++)
                {
                    for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
                    {
                        com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j);
                        if (extendedLink.getLocalName().Contains("presentationLink"))
                        {
                            ArrayList arcs = extendedLink.getArrArcs();
                            for (int k = 0; k < arcs.size(); k++)
                            {
                                Arcs arc = (Arcs)arcs.get(k);
                                string conceptId = locator.getHref().Substring(locator.getHref().IndexOf("#") + 1);
                                if ((arc.getFromLocator().getHref().Substring(arc.getFromLocator().getHref().IndexOf("#") + 1).Equals(conceptId) || arc.getToLocator().getHref().Substring(arc.getToLocator().getHref().IndexOf("#") + 1).Equals(conceptId)) && arc.getPreferedLabel().Equals("http://www.xbrl.org/2003/role/terseLabel"))
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return 1;
        }

        public virtual void chkHyperCubeChildern(List arcsList, List arrLinkBaseDocument, TreeMap localErrorHash)
        {
            // For each all-arc, gathers the later all-arcs with the same source, excluding the
            // current one. When at least two are gathered it runs
            // chkHypercubeChildInLabelLinkbase, and a result of 1 is recorded as
            // inconsistency_600-0009. Example: all-arcs from X at positions 0, 2 and 5 are checked
            // once, at position 0 with arcs 2 and 5. A source with exactly two all-arcs gathers
            // only one and is not checked.
            ArrayList hypercubeArcs = new ArrayList();
            for (int i = 0; i < arcsList.size(); i++)
            {
                if (((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all"))
                {
                    // hypercubeArcs is reused for each starting arc, so it is cleared first.
                    hypercubeArcs.clear();
                    for (int j = i + 1; j < arcsList.size(); j++)
                    {
                        if (((Arcs)arcsList.get(j)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all") && ((Arcs)arcsList.get(j)).getFrom().Equals(((Arcs)arcsList.get(i)).getFrom()))
                        {
                            hypercubeArcs.add((Arcs)arcsList.get(j));
                        }
                    }
                    if (!hypercubeArcs.isEmpty() && hypercubeArcs.size() > 1)
                    {
                        int labelResult = chkHypercubeChildInLabelLinkbase(hypercubeArcs, arrLinkBaseDocument);
                        if (labelResult == 1)
                        {
                            ErrorModel.addErrorCode("inconsistency_600-0009", localErrorHash, ((Arcs)hypercubeArcs.get(0)).getFrom() + "!!" + ((Arcs)hypercubeArcs.get(0)).getLinenumber());
                        }
                    }
                }
            }
        }

        public virtual int chkGenericLabelForElement(List arrSchemaDocument, Locator locator, List locatorsList, List arcsList, List tempresourceslist)
        {
            // Returns 1 when the locator's href appears on more than one locator in locatorsList.
            // It also returns 1 when the resource reached by the first arc from the locator's
            // label lacks text equal to the roleType definition that getRoleTypeValue finds for
            // that href; otherwise 0. The count works on a copy, so removing matches leaves the
            // caller's list unchanged.
            Locator dummyLocator = new Locator();
            dummyLocator.setHref(locator.getHref());
            ArrayList remaining = new ArrayList();
            remaining.addAll(locatorsList);
            int count = 0;
            string labelTo = null;
            // Removes one equal locator per pass until none is left. The locator counts itself
            // when present, so two or more means a repeated href.
            while (remaining.contains(dummyLocator))
            {
                count++;
                remaining.remove(remaining.indexOf(dummyLocator));
            }
            if (count > 1)
            {
                return 1;
            }
            for (int i = 0; i < arcsList.size(); i++)
            {
                if (((Arcs)arcsList.get(i)).getFrom().Equals(locator.getLabel()))
                {
                    labelTo = ((Arcs)arcsList.get(i)).getTo();
                    break;
                }
            }
            for (int i = 0; i < tempresourceslist.size(); i++)
            {
                Resources resource = (Resources)tempresourceslist.get(i);
                if (resource.getLabel().Equals(labelTo) && resource.getTextcontent().Equals(getRoleTypeValue(locator.getHref(), arrSchemaDocument)))
                {
                    return 0;
                }
            }
            return 1;
        }

        public virtual int chkGenericRefenceForELR(string role2, List arrSchemaDocument, List arrLinkBaseDocument)
        {
            // Finds the id of the first roleType, in schema order, whose roleURI equals role2. It
            // then searches generic links (local name containing "gen") that have references for a
            // locator with that id as href, the first arc leaving it, and the reference at that
            // arc's target. That reference gives 1 when its name or issue date is empty, and 0
            // otherwise. If no reference is reached, the result is 0.
            int found = 0;
            string roleTypeId = null;
            for (int i = 0; i < arrSchemaDocument.size(); i++)
            {
                SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(i);
                for (int j = 0; j < schemaDocument.getArrRoleType().size(); j++)
                {
                    RoleType roleType = (RoleType)schemaDocument.getArrRoleType().get(j);
                    if (role2.Equals(roleType.getRoleURI()))
                    {
                        roleTypeId = roleType.getId();
                        found = 1;
                        break;
                    }
                }
                if (found != 0)
                {
                    break;
                }
            }
            Arcs referenceArc = new Arcs();
            Locator roleLocator = new Locator();
            roleLocator.setHref(roleTypeId);
            for (int i = 0; i < arrLinkBaseDocument.size(); i++)
            {
                for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
                {
                    com.brarozo.xbrl.validator.dao.ExtendedLink extendedLink = (com.brarozo.xbrl.validator.dao.ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j);
                    if (extendedLink.getLocalName().Contains("gen"))
                    {
                        ArrayList references = extendedLink.getArrReference();
                        if (!references.isEmpty())
                        {
                            ArrayList arcs = extendedLink.getArrArcs();
                            ArrayList locators = extendedLink.getArrLocators();
                            if (locators.contains(roleLocator))
                            {
                                // Once resolved, roleLocator stays the stored locator, so later
                                // links are probed with it rather than with the id-only probe.
                                roleLocator = (Locator)locators.get(locators.indexOf(roleLocator));
                            }
                            for (int k = 0; k < arcs.size(); k++)
                            {
                                if (((Arcs)arcs.get(k)).getFrom().Equals(roleLocator.getLabel()))
                                {
                                    referenceArc = (Arcs)arcs.get(k);
                                    break;
                                }
                            }
                            for (int k = 0; k < references.size(); k++)
                            {
                                Reference reference = (Reference)references.get(k);
                                if (reference.getLabel().Equals(referenceArc.getTo()))
                                {
                                    if (reference.getRefName().Length == 0 || reference.getRefIssueDate().Length == 0)
                                    {
                                        return 1;
                                    }
                                    return 0;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }

        public virtual int chkConceptForLabel(Resources resources, List arcsList, List locatorsList, List arrSchemaDocument, TreeMap localErrorHash)
        {
            // Returns 0 when any arc to the resource's label comes from a locator whose href names
            // a schema document by file, and an element id that document declares; otherwise 1.
            // The file name is the text between the last '/' and '#'. Example: "../a/b.xsd#c"
            // gives the file "b.xsd" and the id "c"; with no '/', the whole part before '#' is
            // used.
            Locator dummyLocator = new Locator();
            XsdElement dummyElement = new XsdElement();
            for (int i = 0; i < arcsList.size(); i++)
            {
                if (resources.getLabel().Equals(((Arcs)arcsList.get(i)).getTo()))
                {
                    dummyLocator.setLabel(((Arcs)arcsList.get(i)).getFrom());
                    if (locatorsList.contains(dummyLocator))
                    {
                        string href = ((Locator)locatorsList.get(locatorsList.indexOf(dummyLocator))).getHref();
                        dummyElement.setId(href.Substring(href.IndexOf("#") + 1));
                        int fileStart = href.LastIndexOf("/") + 1;
                        string fileName = href.Substring(fileStart, href.IndexOf("#") - fileStart);
                        for (int j = 0; j < arrSchemaDocument.size(); j++)
                        {
                            SchemaDocument schemaDocument = (SchemaDocument)arrSchemaDocument.get(j);
                            if (schemaDocument.getFileName().Equals(fileName) && schemaDocument.getArrXsdElement().contains(dummyElement))
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
            return 1;
        }
    }
}
