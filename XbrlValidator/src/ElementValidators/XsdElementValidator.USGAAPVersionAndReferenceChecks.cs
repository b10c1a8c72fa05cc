/*
 * Runs rule checks on a taxonomy's schema root, schema elements and linkbase documents, and
 * returns an int code from each. The two namespace date checks read the targetNamespace attribute
 * of a RootXsd and return 0 to pass, 1 to fail and 2 to warn. The other checks search the schema
 * and linkbase documents that localDAO holds, or that a caller passes in. They keep documents
 * apart by their isFlag value. The meaning of 1 and 0 differs per method, so each caller must read
 * that method's rule. All collections are java.util lists, and every item is cast to its expected
 * dao type when read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    using LocalDAO = com.brarozo.xbrl.validator.dao.LocalDAO;
    using ArrayList = java.util.ArrayList;
    using LinkbaseDocument = com.brarozo.xbrl.validator.dao.LinkbaseDocument;
    using SchemaDocument = com.brarozo.xbrl.validator.dao.SchemaDocument;
    using ExtendedLink = com.brarozo.xbrl.validator.dao.ExtendedLink;
    using Locator = com.brarozo.xbrl.validator.dao.Locator;
    using Arcs = com.brarozo.xbrl.validator.dao.Arcs;
    using com.brarozo.xbrl.validator.dao;
    using XsdElement = com.brarozo.xbrl.validator.dao.XsdElement;

    public partial class XsdElementValidator
    {
        /// <summary>
        /// Checks that the targetNamespace ends in one path segment holding an undashed yyyyMMdd
        /// date. It returns 0 on a valid date, 1 on a bad or dashed date or a missing attribute,
        /// and 2 when the namespace shape itself is off.
        /// </summary>
        public virtual int chkUSGAAPversiondatefortargetNameSpace(com.brarozo.xbrl.validator.dao.RootXsd rootxsd)
        {
            for (int i = 0; i < rootxsd.getArrAttributeName().size(); i++)
            {
                // Attribute names and values are parallel lists, so index i of the name list
                // selects the value at index i of the value list. Only the first targetnamespace
                // match, in any letter case, is examined.
                if (string.Equals((string)rootxsd.getArrAttributeName().get(i), "targetnamespace", StringComparison.OrdinalIgnoreCase))
                {
                    string targetValues = (string)rootxsd.getArrAttributeValue().get(i);
                    // Takes the text after the first "//". If there is no "//", IndexOf gives -1
                    // and the substring starts at index 1.
                    string targtvalue = targetValues.Substring(targetValues.IndexOf("//") + 2);
                    if (targtvalue.Contains("/"))
                    {
                        // Drops the host part, leaving everything after the first slash.
                        targtvalue = targtvalue.Substring(targtvalue.IndexOf("/") + 1);
                        if (targtvalue.Contains("/"))
                        {
                            // A second slash means more than one path segment, which is reported
                            // as a warning rather than a failure.
                            return 2;

                        }
                        if (!targetValues.StartsWith("http://"))
                        {
                            return 2;
                        }
                        if (targtvalue.Contains("/"))
                        {
                            targtvalue = targtvalue.Substring(0, targtvalue.IndexOf("/"));
                        }
                        // An empty segment, as with a namespace ending in the host followed by a
                        // slash, falls through to the warning return 2.
                        if (!targtvalue.Equals(""))
                        {
                            try
                            {
                                // Dashed dates such as 2010-03-31 fail here, because this variant
                                // accepts only the compact form.
                                if (targtvalue.Contains("-"))
                                {
                                    return 1;

                                }
                                else
                                {
                                    // ParseExact throws on any text that is not an exact
                                    // eight-digit real date, which lands in the catch and returns
                                    // 1. A segment of 20100331 parses, its month is "03" and the
                                    // method returns 0.
                                    DateTime.ParseExact(targtvalue, "yyyyMMdd", CultureInfo.InvariantCulture);
                                    string month = targtvalue.Substring(4, 2);
                                    // For February dates, the result also depends on chk_leapyear:
                                    // a return of 1 from it turns a parsed date into a failure.
                                    if (month.Equals("02") && (chk_leapyear(targtvalue)).Equals(1))
                                    {
                                        return 1;
                                    }
                                   
                                }
                            }
                            catch (Exception e)
                            {
                                // Any parse or substring exception counts as a failed date.
                                return 1;//fail
                            }
                            return 0;//pass
                        }
                        return 2;
                    }
                    // No slash after the host means there is no date segment at all, which is
                    // treated as a warning.
                    return 2;//warning

                }
            }
            // Reached only when no attribute is named targetnamespace.
            return 1;//fail	
        }
        /// <summary>
        /// Same shape rules and return codes as chkUSGAAPversiondatefortargetNameSpace. The
        /// difference is that both yyyy-MM-dd and yyyyMMdd are accepted, with the dashed form tried
        /// first.
        /// </summary>
        public virtual int chkUSGAAPversiondate(com.brarozo.xbrl.validator.dao.RootXsd rootxsd)
        {

            for (int i = 0; i < rootxsd.getArrAttributeName().size(); i++)
            {
                if (string.Equals((string)rootxsd.getArrAttributeName().get(i), "targetnamespace", StringComparison.OrdinalIgnoreCase))
                {
                    string targetValues = (string)rootxsd.getArrAttributeValue().get(i);
                    string targtvalue = targetValues.Substring(targetValues.IndexOf("//") + 2);
                    if (targtvalue.Contains("/"))
                    {
                        targtvalue = targtvalue.Substring(targtvalue.IndexOf("/") + 1);
                        if (targtvalue.Contains("/"))
                        {
                            return 2;

                        }
                        if (!targetValues.StartsWith("http://"))
                        {
                            return 2;
                        }
                        if (targtvalue.Contains("/"))
                        {
                            targtvalue = targtvalue.Substring(0, targtvalue.IndexOf("/"));
                        }
                        if (!targtvalue.Equals(""))
                        {
                            try
                            {
                                // In the dashed form the month sits at characters 5–6, for example
                                // "02" in 2012-02-29. That date then goes to chk_leapyear.
                                DateTime.ParseExact(targtvalue, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                                string month = targtvalue.Substring(5, 2);
                                if (month.Equals("02") && (chk_leapyear(targtvalue)).Equals(1))
                                {
                                    return 1;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                            catch (Exception e)
                            {
                                try
                                {
                                    // Reached only when the dashed parse or its follow-up throws.
                                    // The compact form has the month at characters 4–5.
                                    DateTime.ParseExact(targtvalue, "yyyyMMdd", CultureInfo.InvariantCulture);
                                    string month = targtvalue.Substring(4, 2);
                                    if (month.Equals("02") && (chk_leapyear(targtvalue)).Equals(1))
                                    {
                                        return 1;
                                    }
                                    else
                                    {
                                        return 0;
                                    }
                                }
                                catch (Exception q)
                                {
                                    // The text fits neither date format.
                                    return 1;
                                }
                            }
                        }
                        return 2;
                    }
                    return 2;//warning
                }
            }
            return 1;//fail	
        }
        /// <summary>
        /// Returns 1 when an equal element exists in any schema document whose isFlag is true,
        /// otherwise 0. Equality is judged by comparing the toString() output of the two elements.
        /// </summary>
        public virtual int chkUSGAAPelementBaseTaxonomy(com.brarozo.xbrl.validator.dao.XsdElement element)
        {
            java.util.List lobj = localDAO.getArrSchemaDocument();
            int j;
            for (int i = 0; i < lobj.size(); i++)
            {
                if (((SchemaDocument)(lobj.get(i))).isFlag())
                {
                    java.util.List arrXsdElement = ((SchemaDocument)lobj.get(i)).getArrXsdElement();
                    for (j = 0; j < arrXsdElement.size(); j++)
                    {
                        if (element.toString().Equals(((XsdElement)arrXsdElement.get(j)).toString()))
                        {
                            return 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns 1 when the first en-US standard label found for the named fact or explicit
        /// member shares its label, role and language with another label resource. Label links are
        /// pooled from every unflagged linkbase in lobj.
        /// </summary>
        public virtual int chkUSGAAPDulicateLabelforFact(java.util.List lobj, string xsdelement, InstanceDocument instanceDocument)
{
		java.util.List locArr = new ArrayList();
		java.util.List resourceArr = new ArrayList();
		java.util.List arcsArr = new ArrayList();
		// Every underscore becomes a colon to form the prefixed name that isFact and isExplicit
		// match against. Every colon is then turned back to an underscore to match locator href
		// fragments.
		xsdelement = xsdelement.Replace('_', ':');
		if (isFact(xsdelement, instanceDocument.getArrElement()) || isExplicit(xsdelement, instanceDocument.getArrContext()))
		{
			xsdelement = xsdelement.Replace(':', '_');
			for (int i = 0; i < lobj.size(); i++)
			{
				// Locators, resources and arcs from all qualifying label links are merged into
				// single lists. A duplicate in a different document or link therefore still
				// counts.
				if (!((LinkbaseDocument)lobj.get(i)).isFlag())
				{
					for (int j = 0; j < ((LinkbaseDocument)lobj.get(i)).getArrExtendedLink().size(); j++)
					{
						if (((ExtendedLink) ((LinkbaseDocument)lobj.get(i)).getArrExtendedLink().get(j)).getLocalName().Contains("labelLink"))
						{
							locArr.addAll(((ExtendedLink) ((LinkbaseDocument)lobj.get(i)).getArrExtendedLink().get(j)).getArrLocators());
							resourceArr.addAll(((ExtendedLink) ((LinkbaseDocument)lobj.get(i)).getArrExtendedLink().get(j)).getArrResources());
							arcsArr.addAll(((ExtendedLink) ((LinkbaseDocument)lobj.get(i)).getArrExtendedLink().get(j)).getArrArcs());
						}
					}
				}
			}
			for (int i = 0; i < locArr.size(); i++)
			{
				// Compares the element with the href text after '#'. If the href has no '#',
				// IndexOf gives -1 and the whole href is compared.
				if (xsdelement.Equals(((Locator) locArr.get(i)).getHref().Substring(((Locator) locArr.get(i)).getHref().IndexOf("#") + 1)))
				{
					string label = ((Locator) locArr.get(i)).getLabel();
					for (int j = 0; j < arcsArr.size(); j++)
					{
						if (label.Equals(((Arcs) arcsArr.get(j)).getFrom()))
						{
							string to = ((Arcs) arcsArr.get(j)).getTo();
							for (int k = 0; k < resourceArr.size(); k++)
							{
								// The standard label role plus the exact language "en-US" must
								// both match, and the resource's label must equal the arc's to
								// value.
								if (((Resources) resourceArr.get(k)).getLang().Equals("en-US") && ((Resources) resourceArr.get(k)).getRole().Equals("http://www.xbrl.org/2003/role/label") && to.Equals(((Resources) resourceArr.get(k)).getLabel()))
								{
									Resources resourcetemp = (Resources) resourceArr.get(k);
									for (int l = 0; l < resourceArr.size(); l++)
									{
										// The index test l != k keeps the resource from matching
										// itself. Any other resource with the same label, role and
										// language is a duplicate.
										if (l != k && resourcetemp.getLabel().Equals(((Resources) resourceArr.get(l)).getLabel()) && resourcetemp.getRole().Equals(((Resources) resourceArr.get(l)).getRole()) && resourcetemp.getLang().Equals(((Resources) resourceArr.get(l)).getLang()))
										{
											return 1;
										}
									}
									// Only the first qualifying label is checked. Once it has no
									// duplicate, the method returns 0 without looking at later
									// locators or arcs.
									return 0;
								}
							}
						}
					}
				}
			}
		
		}
		return 0;
}
        /// <summary>
        /// Returns 1 when some referenceLink in any linkbase document, flagged or not, links a
        /// locator for the element's id to a reference through a concept-reference arc.
        /// </summary>
        public virtual int chkUSGAAPReference(com.brarozo.xbrl.validator.dao.XsdElement element)
        {
            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
            {
                java.util.List arrExtendedlink = ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                for (int j = 0; j < arrExtendedlink.size(); j++)
                {
                    if (((ExtendedLink)arrExtendedlink.get(j)).getLocalName().Contains("referenceLink"))
                    {
                        java.util.List arrArcs = ((ExtendedLink)arrExtendedlink.get(j)).getArrArcs();
                        java.util.List arrLocators = ((ExtendedLink)arrExtendedlink.get(j)).getArrLocators();
                        for (int k = 0; k < arrLocators.size(); k++)
                        {
                            string href = ((Locator)arrLocators.get(k)).getHref();
                            // Keeps the fragment after '#', so an href ending in #abc_Revenue
                            // compares as abc_Revenue against element.getId().
                            href = href.Substring(href.IndexOf('#') + 1);

                            if (element.getId().Equals(href))
                            {

                                string label = ((Locator)arrLocators.get(k)).getLabel();
                                for (int l = 0; l < arrArcs.size(); l++)
                                {
                                    // Arcs are searched only within the same extended link as the
                                    // locator, not across links.
                                    if (label.Equals(((Arcs)arrArcs.get(l)).getFrom()) && ((Arcs)arrArcs.get(l)).getArcRole().Equals("http://www.xbrl.org/2003/arcrole/concept-reference"))
                                    {
                                        return 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns 1 when a presentation link has more than one entry for the element but none of
        /// its preferred labels is a period start or period end role. Both the plain and the
        /// negated forms of those roles count.
        /// </summary>
        public virtual int chkUSGAAPstartPeriodendPeriod(string elementid)
        {

            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
            {
                java.util.List arrExtendedlink = ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                for (int j = 0; j < arrExtendedlink.size(); j++)
                {
                    if (((ExtendedLink)arrExtendedlink.get(j)).getLocalName().Contains("presentationLink"))
                    {
                        java.util.ArrayList arrLocators = ((ExtendedLink)arrExtendedlink.get(j)).getArrLocators();
                        java.util.ArrayList arrArcs = ((ExtendedLink)arrExtendedlink.get(j)).getArrArcs();

                        java.util.List labelList = getLabelList(elementid, arrLocators);

                        // With one entry or none, the link is skipped, so single use never
                        // triggers this rule.
                        if (labelList.size() > 1)
                        {
                            java.util.List preferredLabelList = getpreferredList(labelList, arrArcs);

                            // One link failing is enough to return 1. Links that pass let the
                            // search continue.
                            if (!preferredLabelList.contains("http://www.xbrl.org/2003/role/periodStartLabel") && !preferredLabelList.contains("http://www.xbrl.org/2003/role/periodEndLabel") && !preferredLabelList.contains("http://www.xbrl.org/2009/role/negatedPeriodStartLabel") && !preferredLabelList.contains("http://www.xbrl.org/2009/role/negatedPeriodEndLabel"))
                            {
                                return 1;
                            }
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns 0 once the locator for href in an unflagged label linkbase points through an arc
        /// to a documentation-role resource, and 1 otherwise.
        /// </summary>
        public virtual int chkBasePracticeCondition3(string href)
        {
            Locator locator = new Locator(href);
            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
            {
                // A document is treated as a label linkbase based on its first extended link
                // alone.
                if (!((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).isFlag() && ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(0)).getLocalName().Contains("labelLink"))
                {
                    java.util.List arrExtendedLink = ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                    for (int j = 0; j < arrExtendedLink.size(); j++)
                    {
                        // indexOf finds only the first locator that Locator's equality deems equal
                        // to one built from href. Any later matching locators in the same link are
                        // not examined.
                        int index = ((ExtendedLink)arrExtendedLink.get(j)).getArrLocators().indexOf(locator);
                        if (index != -1)
                        {
                            string label = ((Locator)((ExtendedLink)arrExtendedLink.get(j)).getArrLocators().get(index)).getLabel();
                            java.util.List arrArcs = ((ExtendedLink)arrExtendedLink.get(j)).getArrArcs();
                            for (int k = 0; k < arrArcs.size(); k++)
                            {
                                if (label.Equals(((Arcs)arrArcs.get(k)).getFrom()))
                                {
                                    // Finds the arc's target resource by Resources equality
                                    // against a probe built from the arc's to value. The role
                                    // compare ignores case.
                                    index = ((ExtendedLink)arrExtendedLink.get(j)).getArrResources().indexOf(new Resources(((Arcs)arrArcs.get(k)).getTo()));
                                    if (index != -1 && string.Equals(((Resources)((ExtendedLink)arrExtendedLink.get(j)).getArrResources().get(index)).getRole(), "http://www.xbrl.org/2003/role/documentation", StringComparison.OrdinalIgnoreCase))
                                    {
                                        return 0;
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
        /// Returns 0 when any unflagged presentation linkbase holds a locator equal to one built
        /// from id, and 1 otherwise.
        /// </summary>
        public virtual int chkElementinPresentation(string id)
        {
            Locator loc = new Locator(id);
            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
            {
                // An exception while inspecting a document is swallowed, and the search moves on
                // to the next document.
                try
                {
                    if (!((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).isFlag() && ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(0)).getLocalName().Contains("presentationLink"))
                    {
                        java.util.List arrExtendedlinks = ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                        for (int j = 0; j < arrExtendedlinks.size(); j++)
                        {
                            if (((ExtendedLink)arrExtendedlinks.get(j)).getArrLocators().indexOf(loc) != -1)
                            {
                                return 0;
                            }
                        }
                    }
                }
                catch (Exception t)
                {

                }
            }
            return 1;//fail
        }
        /// <summary>
        /// Returns 1 for an element whose type ends in ":domainItemType" but whose abstract value
        /// is not exactly "true". The comparison is case-sensitive, so "True" also returns 1.
        /// </summary>
        public virtual int chkDomainitemTypeAbstract(com.brarozo.xbrl.validator.dao.XsdElement element)
        {
            if (element.getType().EndsWith(":domainItemType") && !element.getAbstrct().Equals("true"))
            {
                return 1;
            }
            return 0;
        }

    }
}
