/*
 * Checks the attributes of one linkbase arc and reports each result as an integer: 0 when the
 * check passes, and a nonzero code that tells the caller which rule failed. Most methods only read
 * the arc's own string attributes and compare them by syntax. chkPreferredLabel,
 * chkDefaultValueUsedInInstance and chkTooManyDefaultMembers also search linkbase extended links,
 * and the instance document's contexts, for locators, arcs and resources that match the arc. The
 * methods share no state except the class logger and, in chkPreferredLabel, the linkbase list read
 * from localDAO, so they can be called in any order. Each method logs its entry at INFO, and
 * several early returns skip the exit log.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using ikvm.extensions;
using java.util;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator
    {
        /// <summary>
        /// Returns 1 for an empty from label and 2 when its first character is not an ASCII letter
        /// or underscore. For example, "1abc" gives 2 and "_loc" gives 0. Only the first character
        /// is examined.
        /// </summary>
        public virtual int chkFrom(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkFrom, with arcs parameter, of ArcsValidator.");
            string fromLabel = ar.getFrom();
            if (fromLabel.Equals(""))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkFrom, with arcs parameter, from first if of ArcsValidator.");
                return 1;
            }
            // The ranges are plain ASCII, so an accented or other non-ASCII first letter fails
            // this test and gives 2.
            if ((fromLabel[0] < 'A' || fromLabel[0] > 'Z') && (fromLabel[0] < 'a' || fromLabel[0] > 'z') && !fromLabel.StartsWith("_", StringComparison.Ordinal))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkFrom, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkFrom, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Applies the same rule as chkFrom to the to label: 1 when it is empty, 2 when the first
        /// character is not an ASCII letter or underscore, otherwise 0.
        /// </summary>
        public virtual int chkTo(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkTo, with arcs parameter, of ArcsValidator.");
            string toLabel = ar.getTo();
            if (toLabel.Equals(""))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkTo, with arcs parameter, from first if of ArcsValidator.");
                return 1;
            }
            if ((toLabel[0] < 'A' || toLabel[0] > 'Z') && (toLabel[0] < 'a' || toLabel[0] > 'z') && !toLabel.StartsWith("_", StringComparison.Ordinal))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkTo, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkTo, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 2 when order is empty. A non-empty order only has to parse as a Java float, so
        /// "1.5" and "-3" are both accepted.
        /// </summary>
        public virtual int chkOrder(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkOrder, with arcs parameter, of ArcsValidator.");
            string order = ar.getOrder();
            if (!order.Equals(""))
            {
                try
                {
                    // The parsed value is thrown away. The call serves only to find out whether
                    // the text is numeric, and a parse failure is written to the log at ERROR.
                    java.lang.Float.parseFloat(order);
                }
                catch (java.lang.NumberFormatException nb)
                {
                    ArcsValidatorLogger.log(Level.ERROR, "Number format Error in chkOrder, with arcs parameter, from catch block of ArcsValidator.", nb);
                }
            }
            else
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkOrder, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }

            ArcsValidatorLogger.log(Level.INFO, "Exiting chkOrder, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 2 when a prohibited use appears on one of the listed arcroles, 1 when use holds
        /// any value other than optional or prohibited, and 0 when use is empty. All comparisons
        /// are case-sensitive.
        /// </summary>
        public virtual int chkUse(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkUse, with arcs parameter, of ArcsValidator.");
            string use = ar.getUse();
            string arcRole = ar.getArcRole();
            // The arcrole is matched by substring, so a full arcrole URI that contains, for
            // example, "concept-label" counts. This test runs first because "prohibited" would
            // otherwise pass the next check and give 0.
            if (!use.Equals("") && ((arcRole.Contains("concept-label") || arcRole.Contains("essence-alias") || arcRole.Contains("similar-tuples") || arcRole.Contains("concept-reference") || arcRole.Contains("general-special")) &&
                    use.Equals("prohibited")))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkUse, with arcs parameter, from first if of ArcsValidator.");
                return 2;
            }
            // For example, use="required" returns 1 here. Use "Optional", with a capital letter,
            // also returns 1 because the comparison is exact.
            if (!use.Equals("") && !use.Equals("optional") && !use.Equals("prohibited"))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkUse, with arcs parameter, from second if of ArcsValidator.");
                return 1;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkUse, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 only when priority contains a dot, such as "1.5". Any other value, including
        /// "abc" or an empty string, gives 0.
        /// </summary>
        public virtual int chkPriority(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkPriority, with arcs parameter, of ArcsValidator.");
            string priority = ar.getPriority();
            if (!priority.Equals("") && (priority.Contains(".")))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkPriority, with arcs parameter, from if condition of ArcsValidator.");
                return 1;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkPriority, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 as soon as a label resource is found that belongs to the concept the
        /// to-locator points at and whose role equals the arc's preferred label. Otherwise it
        /// returns 1. The search covers every linkbase document held by localDAO.
        /// </summary>
        public virtual int chkPreferredLabel(Arcs ar, LinkbaseDocument taxobj, Locator toLocator)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkPreferredLabel, with arcs and LinkBaseDocument as parameter, of ArcsValidator.");
            string preferredLabel = ar.getPreferedLabel();
            List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
            string hrefFragment = null;
            ArrayList conceptLabels = new ArrayList();
            try
            {
                // The fragment keeps its leading '#'. For example, "a.xsd#c_X" gives "#c_X", so
                // only locator hrefs that end in exactly that fragment match below.
                hrefFragment = toLocator.getHref().Substring(toLocator.getHref().IndexOf('#'));
            }
            catch (Exception exception)
            {
                exception.printStackTrace();
            }
            // Only extended links whose local name contains "labelLink" are searched.
            for (int i = 0; i < arrLinkbaseDocument.size(); i++)
            {
                for (int j = 0; j < ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().size(); j++)
                {
                    if (((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("labelLink"))
                    {
                        ArrayList arrLocators = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j)).getArrLocators();
                        for (int k = 0; k < arrLocators.size(); k++)
                        {
                            if (((Locator)arrLocators.get(k)).getHref().EndsWith(hrefFragment, StringComparison.Ordinal))
                            {
                                conceptLabels.add(((Locator)arrLocators.get(k)).getLabel());
                            }
                        }
                        if (conceptLabels.size() > 0)
                        {
                            // Once any concept locator labels have been collected, getLabelList
                            // receives them together with this link's arcs, and the labels it
                            // returns are used to filter the link's resources.
                            List resourceLabels = getLabelList(conceptLabels, ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j)).getArrArcs());
                            ArrayList arrResources = ((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink().get(j)).getArrResources();
                            for (int l = 0; l < arrResources.size(); l++)
                            {
                                // The role must equal the preferred label exactly. The early
                                // return skips the exit log.
                                if (resourceLabels.contains(((Resources)arrResources.get(l)).getLabel()) && ((Resources)arrResources.get(l)).getRole().Equals(preferredLabel))
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                }
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkPreferredLabel, with arcs and LinkBaseDocument as parameter, of ArcsValidator.");
            return 1;
        }

        /// <summary>
        /// Returns 1 for an empty weight and 2 for a weight that is zero or does not parse as a
        /// double. Any other number gives 0, so "-1" and "0.5" pass.
        /// </summary>
        public virtual int chkWeight(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkWeight, with arcs parameter, of ArcsValidator.");
            string weight = ar.getWeight();
            if (weight.Equals(""))
                return 1;

            try
            {
                double d = java.lang.Double.parseDouble(ar.getWeight());
                // The value -0.0 also compares equal to 0.0, so "-0" returns 2.
                if (d == 0.0D)
                    return 2;
            }
            catch (Exception exception)
            {
                ArcsValidatorLogger.log(Level.ERROR, "Exiting chkWeight, with arcs parameter, from catch block of ArcsValidator.", exception);
                return 2;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkWeight, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when usable is non-empty and is neither "true" nor "false" in any letter case.
        /// For example, "TRUE" gives 0 and "yes" gives 1.
        /// </summary>
        public virtual int chkUsable(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkUsable, with arcs parameter, of ArcsValidator.");
            string usable = ar.getUsable();
            if (!usable.Equals("") && !string.Equals(usable, "true", StringComparison.OrdinalIgnoreCase) && !string.Equals(usable, "false", StringComparison.OrdinalIgnoreCase))
            {
                return 1;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkUsable, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 and records the error code dim_arc_20 when the concept that the arc's to label
        /// points at appears as a dimension member in any context of the instance. Without an
        /// instance document the method returns 0.
        /// </summary>
        public virtual int chkDefaultValueUsedInInstance(Arcs ar, LinkbaseDocument taxobj, InstanceDocument insobj, TreeMap localErrorHash)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkDefaultValueUsedInInstance, with arcs, LinkBaseDocument and InstanceDocument parameter, of ArcsValidator.");
            Locator ls = new Locator(ar.getTo());
            if (insobj != null)
            {
                string href = "";
                for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
                {
                    // The search relies on how Locator defines equality. The first extended link
                    // that holds a matching locator supplies the href, and if no link holds one,
                    // href stays "".
                    int j = ((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().indexOf(ls);
                    if (j != -1)
                    {
                        Locator l = (Locator)((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators().get(j);
                        href = l.getHref();
                        break;
                    }
                }
                List arrContext = insobj.getArrContext();
                // Everything after '#' is kept. With no '#', IndexOf gives -1, and -1 + 1 = 0
                // keeps the whole href.
                string hrefFragment = href.Substring(href.IndexOf('#') + 1);
                for (int i = 0; i < arrContext.size(); i++)
                {
                    List dimensionMembers = ((Context)arrContext.get(i)).getDimensiontextContent(((Context)arrContext.get(i)).getSegm(), ((Context)arrContext.get(i)).getEntity());
                    // Every underscore becomes a colon. For example, "ns_Member" becomes
                    // "ns:Member", and "ns_My_Item" becomes "ns:My:Item".
                    if (dimensionMembers.contains(hrefFragment.Replace("_", ":")))
                    {
                        // The error key joins the context id and its line number with "!!". Only
                        // the first matching context is reported before the method returns.
                        ErrorModel.addErrorCode("dim_arc_20", localErrorHash, ((Context)arrContext.get(i)).getId() + "!!" + ((Context)arrContext.get(i)).getLinenumber());
                        return 1;
                    }
                }
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkDefaultValueUsedInInstance, with arcs, LinkBaseDocument and InstanceDocument parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the dimension whose href equals fromElement, compared without regard to
        /// case, has more than one distinct default member across all extended links of taxobj. It
        /// also returns 1 when there is a single default member but the arc's to label resolves to
        /// more than one href.
        /// </summary>
        public virtual int chkTooManyDefaultMembers(string fromElement, Arcs ar, LinkbaseDocument taxobj)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int i = 0;
            // The i counter counts each default member that is added, while this set removes
            // duplicate hrefs.
            HashSet defaultMemberHrefs = new HashSet();
            ArrayList pooledLocators = new ArrayList();
            ArrayList pooledArcs = new ArrayList();
            // Locators are matched here by label, so two locators with the same label and
            // different hrefs leave 2 entries in this set.
            HashSet toHrefs = new HashSet();
            Locator ls = new Locator();
            Locator l = new Locator();
            for (int j = 0; j < taxobj.getArrExtendedLink().size(); j++)
            {
                pooledLocators.addAll(((ExtendedLink)taxobj.getArrExtendedLink().get(j)).getArrLocators());
                pooledArcs.addAll(((ExtendedLink)taxobj.getArrExtendedLink().get(j)).getArrArcs());
            }

            // Locators and arcs from every extended link are pooled first, so an arc's from and to
            // labels are resolved against all links together.
            for (int k = 0; k < pooledLocators.size(); k++)
            {
                if (((Locator)pooledLocators.get(k)).getLabel().Equals(ar.getTo()))
                {
                    toHrefs.add(((Locator)pooledLocators.get(k)).getHref());
                }
            }
            for (int k = 0; k < pooledArcs.size(); k++)
            {
                if (((Arcs)pooledArcs.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
                {
                    ls.setLabel(((Arcs)pooledArcs.get(k)).getTo());
                    l.setLabel(((Arcs)pooledArcs.get(k)).getFrom());
                    // The reused probe locators ls and l carry only a label, and indexOf finds the
                    // pooled locator that is equal to each one under Locator's equality.
                    if (fromElement.Equals(((Locator)pooledLocators.get(pooledLocators.indexOf(l))).getHref(), StringComparison.OrdinalIgnoreCase) && !defaultMemberHrefs.contains(((Arcs)pooledArcs.get(k)).getTo()))
                    {
                        defaultMemberHrefs.add(((Locator)pooledLocators.get(pooledLocators.indexOf(ls))).getHref());
                        i++;
                    }
                    // For example, two default arcs from the same dimension to hrefs A and B make
                    // i=2 and the set size 2, so the method returns 1. If both arcs lead to A, the
                    // set size stays 1 and the loop continues.
                    if (i > 1 && defaultMemberHrefs.size() > 1)
                    {
                        ArcsValidatorLogger.log(Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, from if condition of ArcsValidator.");
                        return 1;
                    }
                }
            }
            // This check runs only after all arcs have been examined, and it needs exactly one
            // default member to have been counted.
            if (i == 1 && toHrefs.size() > 1)
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, from if condition of ArcsValidator.");
                return 1;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }
    }
}
