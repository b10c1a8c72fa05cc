/*
 * Checks one schema element against the linkbase documents loaded for a filing. The checks cover
 * whether its English standard label carries a text-block marker, whether an abstract concept is
 * tied to a reference arc, whether it appears in presentation or calculation links, and whether
 * duplicate locators in one extended link share a preferred label. Each method walks the same
 * nesting (linkbase document, then extended link, then locators, arcs or resources) and picks
 * links by the substring of their local name. The methods share no state and read only their
 * arguments. They report through an int result, whose meaning differs per method, and some also
 * record error codes through ErrorModel.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{

using Arcs = com.brarozo.xbrl.validator.dao.Arcs;
using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;
using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
using Locator = com.brarozo.xbrl.validator.dao.Locator;
using Resources = com.brarozo.xbrl.validator.dao.Resources;
using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;
using ErrorModel = com.brarozo.xbrl.validator.datamodel.ErrorModel;
using StringEscapeUtils = org.apache.commons.lang.StringEscapeUtils;
using java.util;

public partial class XsdElementValidator : java.lang.Object
{

    /// <summary>
    /// Returns 1 when the element's locator is found in a label link and a matching standard-role
    /// English label does not end in "[Text Block]" or "[text block]", recording error
    /// "inconsistency_200-0026" for that label file. Otherwise it returns 0, and it also returns 0
    /// when any exception occurs, because the exception is swallowed.
    /// </summary>
    public virtual int chkLabelFornonnumTextBlock(LocalDAO localDAO, XsdElement xsdElement, TreeMap localErrorHash, HashMap localErrorDetail)
    {
        Locator loc = new Locator();

        loc.setConcept(xsdElement);
        // The href is the bare element id with no file part, so a label locator matches only if
        // Locator's equality accepts it in that form.
        loc.setHref(xsdElement.getId());

        try
        {
            List extLinks = localDAO.getArrLinkbaseDocument();
            for (int i = 0; i < extLinks.size(); i++)
            {

                for (int j = 0; j < ((LinkbaseDocument)extLinks.get(i)).getArrExtendedLink().size(); j++)
                {

                    if (((ExtendedLink)((LinkbaseDocument)extLinks.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("labelLink"))
                    {

                        // addFile runs for every label link, before the locator test, so an entry
                        // for the file is requested even when the element is not in that link.
                        TreeMap prepareErrorHash = com.brarozo.xbrl.validator.datamodel.ErrorModel.addFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(((LinkbaseDocument)extLinks.get(i)).getFileName()), localErrorDetail);

                        ArrayList extL = ((ExtendedLink)((LinkbaseDocument)extLinks.get(i)).getArrExtendedLink().get(j)).getArrLocators();
                        ArrayList extR = ((ExtendedLink)((LinkbaseDocument)extLinks.get(i)).getArrExtendedLink().get(j)).getArrResources();

                        if (extL.contains(loc))
                        {
                            // Only the first matching locator is used; further locators for the
                            // same concept in this link are not checked.
                            int index = extL.indexOf(loc);

                            for (int k = 0; k < extR.size(); k++)
                            {
                                // The resource label is cut after its first underscore, so
                                // "lab_Revenue" becomes "Revenue" and is compared with the locator
                                // label. A resource label with no underscore gives indexOf -1, +1
                                // = 0, so the whole label is compared.
                                if (java.lang.String.instancehelper_equals(((Locator)extL.get(index)).getLabel(), java.lang.String.instancehelper_substring(((Resources)extR.get(k)).getLabel(), java.lang.String.instancehelper_indexOf(((Resources)extR.get(k)).getLabel(), "_") + 1)) && java.lang.String.instancehelper_equals(((Resources)extR.get(k)).getRole(), "http://www.xbrl.org/2003/role/label") && java.lang.String.instancehelper_equalsIgnoreCase(((Resources)extR.get(k)).getLang(), "en"))
                                {
                                    if (!java.lang.String.instancehelper_endsWith(((Resources)extR.get(k)).getTextcontent(), "[Text Block]") && !java.lang.String.instancehelper_endsWith(((Resources)extR.get(k)).getTextcontent(), "[text block]"))
                                    {
                                        // The error detail is the escaped label text and its line
                                        // number joined by "!!". The method returns at the first
                                        // failing label, so at most one error is recorded per
                                        // call.
                                        com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("inconsistency_200-0026", prepareErrorHash, StringEscapeUtils.escapeXml(((Resources)extR.get(k)).getTextcontent()) + "!!" + ((Resources)extR.get(k)).getLinenumber());
                                        return 1;
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }
        catch (System.Exception)
        {
        }
        return 0;
    }


    /// <summary>
    /// Returns 0 on every path.
    /// </summary>
    private int chkstndardlabelLcator(List locators, LinkbaseDocument linkbase, string textcontent, string label, List lstLabels, List lstResources)
    {
        Locator currentlable = new Locator();

        for (int i = 0; i < locators.size(); i++)
        {
            string[] id = java.lang.String.instancehelper_split(((Locator)locators.get(i)).getHref(), "#");

            if (java.lang.String.instancehelper_equals(id[1], label))
            {
                currentlable = (Locator)locators.get(i);

                for (int j = 0; j < locators.size(); j++)
                {
                    java.lang.String.instancehelper_equals(currentlable.getHref(), ((Locator)locators.get(j)).getHref());
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns 1 only for an abstract concept, other than a hypercube, dimension or domain item,
    /// whose locator is the from or to end of some reference arc. All other cases return 0,
    /// including exceptions, which are printed.
    /// </summary>
    public virtual int chkreferenceforAbstractconcept(XsdElement xsdElement, string filename, List arrLinkBaseDocument)
    {
        ArrayList fromlables = new ArrayList();
        ArrayList locators = new ArrayList();

        if(java.lang.String.instancehelper_equals(xsdElement.getAbstrct(), "true") && (xsdElement.getSubstitutionGroup().Contains("hypercubeItem") || xsdElement.getSubstitutionGroup().Contains("dimension") || xsdElement.getType().Contains("domainItem")))
        {
             return 0;
        }

        // With the earlier test, this lets through any abstract value other than "", "false" or an
        // excluded "true" kind; for example, "1" passes.
        if(java.lang.String.instancehelper_equals(xsdElement.getAbstrct(), "") || java.lang.String.instancehelper_equals(xsdElement.getAbstrct(), "false"))
        {
            return 0;
        }

        Locator loc = new Locator();
        loc.setConcept(xsdElement);
        // Unlike the label check, this href is "file#id", so it must match locators written with
        // that file name.
        loc.setHref(filename + "#" + xsdElement.getId());

        try
        {
            for (int i = 0; i < arrLinkBaseDocument.size(); i++)
            {

                for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
                {

                    if (((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("referenceLink"))
                    {

                        // Arcs and locators from every reference link in every document are pooled
                        // into two flat lists. Labels are then compared across the pool, not
                        // within the locator's own link.
                        fromlables.addAll(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs());

                        locators.addAll(((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrLocators());

                    }
                }
            }

            if (locators.contains(loc))
            {
                // Only the first matching locator's label is tested against the pooled arcs.
                int locindex = locators.indexOf(loc);
                for (int j = 0; j < fromlables.size(); j++)
                {
                    if (java.lang.String.instancehelper_equals(((Locator)locators.get(locindex)).getLabel(), ((Arcs)fromlables.get(j)).getFrom()) || java.lang.String.instancehelper_equals(((Locator)locators.get(locindex)).getLabel(), ((Arcs)fromlables.get(j)).getTo()))
                    {
                        return 1;
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            java.lang.Throwable.instancehelper_printStackTrace(e);
        }
        return 0;

    }

    /// <summary>
    /// Returns 0 as soon as any presentation arc has a from or to locator whose href fragment
    /// equals the id, and 1 if none does. It also returns 1 after an exception, which is printed.
    /// </summary>
    public virtual int chkelement_PresenceIn_presentation(string id, List arrLinkBaseDocument)
    {
        try
        {
            for (int i = 0; i < arrLinkBaseDocument.size(); i++)
            {

                for (int j = 0; j < ((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().size(); j++)
                {

                    if (((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("presentationLink"))
                    {

                        ArrayList arrArcs = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs();
                        for (int k = 0; k < arrArcs.size(); k++)
                        {

                            // The fragment is the text after the first "#". An href with no "#"
                            // gives index 0, so the whole href is compared with the id. Arcs with
                            // an unresolved (null) locator are skipped.
                            if (((Arcs)arrArcs.get(k)).getFromLocator() != null && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(((Arcs)arrArcs.get(k)).getFromLocator().getHref(), java.lang.String.instancehelper_indexOf(((Arcs)arrArcs.get(k)).getFromLocator().getHref(), "#") + 1), id))
                            {
                                return 0;
                            }
                            if (((Arcs)arrArcs.get(k)).getToLocator() != null && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(((Arcs)arrArcs.get(k)).getToLocator().getHref(), java.lang.String.instancehelper_indexOf(((Arcs)arrArcs.get(k)).getToLocator().getHref(), "#") + 1), id))
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            java.lang.Throwable.instancehelper_printStackTrace(e);
        }
        return 1;
    }


    /// <summary>
    /// Returns 0 if any calculation link locator equals a Locator built from the id, and 1
    /// otherwise. The match depends on Locator's equality.
    /// </summary>
    public virtual int chkElementinCalculation(string id, LocalDAO localDAO)
    {
        Locator tempLC = new Locator(id);
        for (int j = 0; j < localDAO.getArrLinkbaseDocument().size(); j++)
        {
            try
            {
                // A document is skipped when its flag is set. Only its first extended link's name
                // decides whether it is a calculation linkbase.
                if (!((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(j)).isFlag() && ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(j)).getArrExtendedLink().get(0)).getLocalName().Contains("calculationLink"))
                {
                    ArrayList temp = ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(j)).getArrExtendedLink();
                    for (int i = 0; i < temp.size(); ++i)
                    {
                        int isPresent = ((ExtendedLink)temp.get(i)).getArrLocators().indexOf(tempLC);
                        if (isPresent != -1)
                        {
                            return 0;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        return 1;
    }

    /// <summary>
    /// Reports "inconsistency_20" into localErrorHash for each pair of arcs that point to locators
    /// of the same concept and carry equal preferred labels. Any exception, such as an href without
    /// "#" making id[1] fail, is printed and ends the scan of the whole link.
    /// </summary>
    public virtual void chkpreffered_label(ExtendedLink extendedLink, TreeMap localErrorHash)
    {
        ArrayList locator = extendedLink.getArrLocators();
        ArrayList fromlable = extendedLink.getArrArcs();

        try
        {
            for (int i = 0; i < locator.size(); i++)
            {
                string[] id = java.lang.String.instancehelper_split(((Locator)locator.get(i)).getHref(), "#");

                ArrayList locatorid = new ArrayList();
                // Collection starts at i, so the current locator is always included. For one
                // concept at positions 0, 2 and 5, the group is {0,2,5} at i=0, {2,5} at i=2, and
                // {5} alone at i=5, which is skipped. This means a pair can be reported again on a
                // later pass.
                for (int l = i; l < locator.size(); l++)
                {
                    if (java.lang.String.instancehelper_equals(id[1], java.lang.String.instancehelper_substring(((Locator)locator.get(l)).getHref(), java.lang.String.instancehelper_indexOf(((Locator)locator.get(l)).getHref(), "#") + 1)))
                    {
                        locatorid.add((Locator)locator.get(l));
                    }
                    // A group is processed only once its scan has reached the last locator, so it
                    // is complete.
                    if (locatorid.size() > 1 && l == locator.size() - 1)
                    {
                        ArrayList lablearcs = new ArrayList();
                        for (int j = 0; j < locatorid.size(); j++)
                        {
                            for (int m = 0; m < fromlable.size(); m++)
                            {
                                // Only the arc's to side is matched, so the arcs gathered are
                                // those that lead to one of the duplicate locators.
                                if (java.lang.String.instancehelper_equals(((Locator)locatorid.get(j)).getLabel(), ((Arcs)fromlable.get(m)).getTo()))
                                {
                                    lablearcs.add((Arcs)fromlable.get(m));
                                }
                                // Acts only after every arc has been scanned for every duplicate
                                // locator. Each arc that leads to one of the duplicate locators
                                // is paired with every other such arc. Each pair with an equal
                                // preferred label is reported.
                                if (lablearcs.size() > 1 && j == locatorid.size() - 1 && m == fromlable.size() - 1)
                                {
                                    for (int k = 0; k < lablearcs.size(); k++)
                                    {
                                        for (int h = k + 1; h < lablearcs.size(); h++)
                                        {
                                            // Comparing k with h > k checks each unordered pair
                                            // once per group. Three arcs with the same preferred
                                            // label give three reports.
                                            if (java.lang.String.instancehelper_equals(((Arcs)lablearcs.get(k)).getPreferedLabel(), ((Arcs)lablearcs.get(h)).getPreferedLabel()))
                                            {
                                                // The detail is the preferred label and the first
                                                // arc's line number joined by "!!".
                                                com.brarozo.xbrl.validator.datamodel.ErrorModel.addErrorCode("inconsistency_20", localErrorHash, ((Arcs)lablearcs.get(k)).getPreferedLabel() + "!!" + ((Arcs)lablearcs.get(k)).getLinenumber());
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
        catch (System.Exception e)
        {
            java.lang.Throwable.instancehelper_printStackTrace(e);
        }
    }

}
}
