/*
 * Validation checks over the facts and contexts of a parsed XBRL instance, mostly US-GAAP and
 * dei-style document and entity rules. Most methods scan a fact list for the first or any fact
 * with a given local name, then match that fact's contextRef against context ids and look at the
 * context's explicit members or entity identifier. Contexts come either from the instance document
 * held by localDAO or from a list the caller passes in. Results are int or string codes, and the
 * meaning of each code is set per method, not shared. No call order between the methods is
 * required.
 */
namespace com.brarozo.xbrl.validator.ElementValidators
{
    using System;
    using com.brarozo.xbrl.validator.dao;
    using java.text;
    using java.util;
    using org.apache.log4j;

    public partial class InsElementValidator : java.lang.Object
    {
        /// <summary>
        /// Returns 0 as soon as a fact named element has a contextRef matching a context whose
        /// entity segment and segm both have no explicit members, and 1 otherwise, including when
        /// the list is empty. For example, with two facts named element, the first in a context
        /// with one explicit member and the second in a context with none, the first is skipped and
        /// the second returns 0.
        /// </summary>
        public virtual int USGAAPchkElement(string element, List arrInsElement)
        {
            logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
            // Contexts are read once from the instance document held by localDAO, not from a
            // caller's list.
            List arrContext = this.localDAO.getInstanceDocument().getArrContext();
            int num = 0;
            for (int i = 0; i < arrInsElement.size(); i++)
            {
                if (element.Equals(((InsElement)arrInsElement.get(i)).getLocalName()))
                {
                    for (int j = 0; j < arrContext.size(); j++)
                    {
                        // Both member lists must be empty, so a context with members in either
                        // place does not count. If no context id matches, the search moves on to
                        // the next fact of the same name.
                        if ((((InsElement)arrInsElement.get(i)).getContextRef().Equals(((Context)arrContext.get(j)).getId()) && (((Context)arrContext.get(j)).getEntity().getSegment().getArrExplicitMember().size() == 0)) && (((Context)arrContext.get(j)).getSegm().getArrExplicitMember().size() == 0))
                        {
                            num = 1;
                            break;
                        }
                    }
                    if (num != 0)
                    {
                        return 0;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
            return 1;
        }

        /// <summary>
        /// Matches the local name ignoring case, so "documenttype" matches "DocumentType". It
        /// returns 0 on the first match without looking at contexts or values, and 1 if nothing
        /// matches.
        /// </summary>
        public virtual int iXBRLchkElement(string element, List arrInsElement)
        {
            logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
            for (int i = 0; i < arrInsElement.size(); i++)
            {
                if (element.Equals(((InsElement)arrInsElement.get(i)).getLocalName(), StringComparison.OrdinalIgnoreCase))
                {
                    return 0;
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
            return 1;
        }

        /// <summary>
        /// Returns 0 if any fact named element exists, whatever its value, and 1 otherwise. Each
        /// matching fact whose value is exactly one of the four form types triggers
        /// checkEntityCommonStockSharesOutstanding with the full fact list, the contexts and
        /// localErrorHash. Duplicate matching facts therefore trigger that check more than once.
        /// </summary>
        public virtual int USGAAPchkElement(string element, List arrInsElement, TreeMap localErrorHash)
        {
            logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
            int num = 0;
            List localList = this.localDAO.getInstanceDocument().getArrContext();
            for (int i = 0; i < arrInsElement.size(); i++)
            {
                if (element.Equals(((InsElement)arrInsElement.get(i)).getLocalName()))
                {
                    num = 1;
                    // These are exact, case-sensitive comparisons, so "10-k" does not trigger the
                    // shares-outstanding check.
                    if ((((InsElement)arrInsElement.get(i)).getReportValue().Equals("10-K") || ((InsElement)arrInsElement.get(i)).getReportValue().Equals("10-Q")) || ((InsElement)arrInsElement.get(i)).getReportValue().Equals("20-F") || ((InsElement)arrInsElement.get(i)).getReportValue().Equals("40-F"))
                    {
                        this.checkEntityCommonStockSharesOutstanding(arrInsElement, localList, localErrorHash);
                    }
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
            if (num != 0)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Finds the first fact named element whose value is in the accepted list. It returns "1"
        /// if that fact's context has explicit members in either segment, and otherwise "0"
        /// followed by the value. For example, "10-K/A" in a context without members gives
        /// "010-K/A". Facts with unlisted values are skipped. When no fact qualifies the result is
        /// also "1", so "1" alone does not tell a dimensional context from a missing value.
        /// </summary>
        public virtual string USGAAPchkDocumentTypeElement(string element, List arrInsElement)
        {
            logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
            // The list is rebuilt on every call. contains uses exact string equality, so case and
            // spacing must match one of these entries.
            ArrayList list = new ArrayList();
            list.add("10");
            list.add("10-K");
            list.add("10-Q");
            list.add("20-F");
            list.add("40-F");
            list.add("6-K");
            list.add("8-K");
            list.add("F-1");
            list.add("F-10");
            list.add("F-3");
            list.add("F-4");
            list.add("F-9");
            list.add("S-1");
            list.add("S-11");
            list.add("S-3");
            list.add("S-4");
            list.add("10/A");
            list.add("10-K/A");
            list.add("10-Q/A");
            list.add("20-F/A");
            list.add("40-F/A");
            list.add("6-K/A");
            list.add("8-K/A");
            list.add("F-1/A");
            list.add("F-10/A");
            list.add("F-3/A");
            list.add("F-4/A");
            list.add("F-9/A");
            list.add("S-1/A");
            list.add("S-11/A");
            list.add("S-3/A");
            list.add("S-4/A");
            list.add("485BPOS");
            list.add("497");
            list.add("N-CSR");
            list.add("N-CSRS");
            list.add("N-Q");
            list.add("N-CSR/A");
            list.add("N-CSRS/A");
            list.add("N-Q/A");
            list.add("NCSR");
            list.add("Other");
            for (int i = 0; i < arrInsElement.size(); i++)
            {
                if (element.Equals(((InsElement)arrInsElement.get(i)).getLocalName()) && list.contains(((InsElement)arrInsElement.get(i)).getReportValue()))
                {
                    List localList = this.localDAO.getInstanceDocument().getArrContext();
                    for (int j = 0; j < localList.size(); j++)
                    {
                        if (((InsElement)arrInsElement.get(i)).getContextRef().Equals(((Context)localList.get(j)).getId()) && ((((Context)localList.get(j)).getEntity().getSegment().getArrExplicitMember().size() > 0) || (((Context)localList.get(j)).getSegm().getArrExplicitMember().size() > 0)))
                        {
                            return "1";
                        }
                    }
                    // Also reached when no context id matches the fact's contextRef, so an
                    // unresolved context gives the same "0" prefix as a context without members.
                    return "0" + ((InsElement)arrInsElement.get(i)).getReportValue();
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
            return "1";
        }

        /// <summary>
        /// Returns 2 when no fact is named element. The first matching fact valued exactly "true"
        /// gives 0 and one valued "false" gives 1. Other values set num to 0 and the scan goes on,
        /// so values "yes" then "false" give 1, while "yes" alone gives 0.
        /// </summary>
        public virtual int USGAAPchkAmendmentFlag(string element, List arrInsElement)
        {
            logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
            int num = 2;
            for (int i = 0; i < arrInsElement.size(); i++)
            {
                if (element.Equals(((InsElement)arrInsElement.get(i)).getLocalName()))
                {
                    num = 0;
                    if (((InsElement)arrInsElement.get(i)).getReportValue().Equals("true"))
                    {
                        logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 0");
                        return 0;
                    }
                    if (((InsElement)arrInsElement.get(i)).getReportValue().Equals("false"))
                    {
                        return 1;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
            return num;
        }

        /// <summary>
        /// Returns 0 if any context whose id equals contextRef has an entity identifier value equal
        /// to value, and 1 otherwise. It uses the context list passed in, not localDAO. With
        /// duplicate context ids, one match is enough.
        /// </summary>
        public virtual int USGAAPchkEntityCentralIndexKey(string value, string contextRef, List arrContext)
        {
            logger.log(Level.INFO, "Entering USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator");
            for (int i = 0; i < arrContext.size(); i++)
            {
                if (contextRef.Equals(((Context)arrContext.get(i)).getId()) && value.Equals(((Context)arrContext.get(i)).getEntity().getIdentifier().getValue()))
                {
                    logger.log(Level.INFO, "Exiting USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator, return 0");
                    return 0;
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator, return 1");
            return 1;
        }

        /// <summary>
        /// Returns the first fact named element as "contextRef~reportValue", for example "c1~10-K",
        /// or null when no fact matches. Later facts of the same name are ignored.
        /// </summary>
        public virtual string getReportValue(string element, List arrInsElement)
        {
            logger.log(Level.INFO, "Entering getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator");
            for (int i = 0; i < arrInsElement.size(); i++)
            {
                if (element.Equals(((InsElement)arrInsElement.get(i)).getLocalName()))
                {
                    logger.log(Level.INFO, "Exiting getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator, return contextRef~reportValue");
                    return (java.lang.String.valueOf(((InsElement)arrInsElement.get(i)).getContextRef()) + "~") + java.lang.String.valueOf(((InsElement)arrInsElement.get(i)).getReportValue());
                }
            }
            logger.log(Level.INFO, "Exiting getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator, return null");
            return null;
        }

        /// <summary>
        /// Only keys are checked. Any one of the three element-declaration names gives 1, so a map
        /// containing "xsd:element" returns 1 and a map with none of them returns 0.
        /// </summary>
        public virtual int chkInvalidElement(HashMap orderMap)
        {
            if ((orderMap.containsKey("xs:element") || orderMap.containsKey("xsd:element")) || orderMap.containsKey("element"))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Case-sensitive substring test: "precision" and "xprecision" give 1, while "Precision",
        /// "decimals" and null give 0.
        /// </summary>
        public virtual int USGAAPChkPrecision(string precisionName)
        {
            if ((precisionName != null) && precisionName.Contains("precision"))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Nil facts return 0 before the language is examined. getXsiNil and getXmllang are
        /// dereferenced here, so both must be non-null.
        /// </summary>
        public virtual int chkUSGAAPXmllang(InsElement inselement, InstanceDocument iobj)
        {
            if (inselement.getXsiNil().Equals("true"))
            {
                return 0;
            }
            // An empty xml:lang gives 0. Otherwise the test is a plain substring test, so any tag
            // containing "en" passes straight to 0.
            if ((inselement.getXmllang().Length != 0) && !inselement.getXmllang().Contains("en"))
            {
                int num = 0;
                // Counts the facts in the instance that share this fact's contextRef and local
                // name, the fact itself included if it is in that list. Only a count of exactly 1
                // gives 1. For example, lang "fr" with two same-name facts in one context counts 2
                // and returns 0.
                for (int i = 0; i < iobj.getArrElement().size(); i++)
                {
                    if (((InsElement)iobj.getArrElement().get(i)).getContextRef().Equals(inselement.getContextRef()) && ((InsElement)iobj.getArrElement().get(i)).getLocalName().Equals(inselement.getLocalName()))
                    {
                        num++;
                    }
                }
                if (num == 1)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Only facts whose schema type is one of the three us-types string types are checked;
        /// other types return 0. Only the first fact whose name matches is tested, and if none
        /// matches the result is 0.
        /// </summary>
        public virtual int chkUSGAAPTypeDateString(XsdElement xsdelement, List arrinselement)
        {
            if ((xsdelement.getType().Equals("us-types:dateString") || xsdelement.getType().Equals("us-types:durationString")) || xsdelement.getType().Equals("us-types:periodString"))
            {
                // The schema id is turned into the fact name by replacing every underscore with a
                // colon, so "us-gaap_Foo" becomes "us-gaap:Foo". That name is compared with
                // getLocalName.
                string factName = xsdelement.getId().Replace('_', ':');
                for (int i = 0; i < arrinselement.size(); i++)
                {
                    if (((InsElement)arrinselement.get(i)).getLocalName().Equals(factName))
                    {
                        string reportValue = ((InsElement)arrinselement.get(i)).getReportValue();
                        // The value is lowercased before parsing so "After" is caught by the check
                        // below. getReportValue must be non-null here.
                        reportValue = reportValue.ToLower();
                        try
                        {
                            // SimpleDateFormat.parse succeeds when a leading part of the text fits
                            // the pattern and throws ParseException otherwise. Each failed pattern
                            // falls through to the next attempt, and the first success returns 0.
                            new SimpleDateFormat("yyyy-MM-dd").parse(reportValue);
                            return 0;
                        }
                        catch (java.lang.Exception)
                        {
                        }
                        // Once "after" appears anywhere in the value, this branch alone decides
                        // the result and later patterns are never tried. The first five characters
                        // are always dropped, so "after 2015" leaves " 2015" to be parsed as a
                        // year, giving 0 on success and 1 on failure.
                        if (reportValue.Contains("after"))
                        {
                            SimpleDateFormat format = new SimpleDateFormat("yyyy");
                            reportValue = reportValue.Substring(5);
                            try
                            {
                                format.parse(reportValue);
                                return 0;
                            }
                            catch (java.lang.Exception)
                            {
                                return 1;
                            }
                        }
                        try
                        {
                            new SimpleDateFormat("yyyy-MM").parse(reportValue);
                            return 0;
                        }
                        catch (java.lang.Exception)
                        {
                        }
                        try
                        {
                            new SimpleDateFormat("yyyy").parse(reportValue);
                            return 0;
                        }
                        catch (java.lang.Exception)
                        {
                        }
                        // The last attempt uses a pattern that begins with a hyphen, so the value
                        // must start with "-" to match it. If this also fails, the fact is
                        // rejected with 1.
                        try
                        {
                            new SimpleDateFormat("-yyyy-mm-dd").parse(reportValue);
                            return 0;
                        }
                        catch (java.lang.Exception)
                        {
                        }
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 when a footnote link of the standard link role ties the fact id through a
        /// fact-footnote or fact-explanatoryFact arc to a footnote of the footnote role. It returns
        /// 1 when the id is found in some locator but no such chain exists, and 0 when the id is
        /// never referenced.
        /// </summary>
        public virtual int chkUSGAAPFactIdinLocator(string id, List listFootNoteLink)
        {
            int idFound = 0;
            for (int i = 0; i < listFootNoteLink.size(); i++)
            {
                ArrayList arrLocator = ((FootNoteLink)listFootNoteLink.get(i)).getArrLocator();
                ArrayList arrFootNote = ((FootNoteLink)listFootNoteLink.get(i)).getArrFootNote();
                ArrayList arrFootNoteArcs = ((FootNoteLink)listFootNoteLink.get(i)).getArrFootNoteArcs();
                for (int j = 0; j < arrLocator.size(); j++)
                {
                    // Takes the href fragment after '#', so "inst.xml#f1" gives "f1". With no '#',
                    // IndexOf returns -1 and the whole href is compared.
                    string locatorFactId = ((Locator)arrLocator.get(j)).getHref().Substring(((Locator)arrLocator.get(j)).getHref().IndexOf('#') + 1);
                    if (id.Equals(locatorFactId))
                    {
                        idFound = 1;
                    }
                }
                // idFound is not reset per link, so once the id is found, every later link also gets
                // the arc search.
                if (idFound != 0)
                {
                    // Only locators pointing at the id in links of the standard link role are
                    // followed. Each such locator's label is matched against the arc's from, and
                    // the arc's to against a footnote label.
                    for (int m = 0; m < arrLocator.size(); m++)
                    {
                        string locatorFactId = ((Locator)arrLocator.get(m)).getHref().Substring(((Locator)arrLocator.get(m)).getHref().IndexOf('#') + 1);
                        string label = ((Locator)arrLocator.get(m)).getLabel();
                        if (id.Equals(locatorFactId) && ((FootNoteLink)listFootNoteLink.get(i)).getRole().Equals("http://www.xbrl.org/2003/role/link"))
                        {
                            for (int n = 0; n < arrFootNoteArcs.size(); n++)
                            {
                                if (((Arcs)arrFootNoteArcs.get(n)).getArcRole().Equals("http://www.xbrl.org/2003/arcrole/fact-footnote") || ((Arcs)arrFootNoteArcs.get(n)).getArcRole().Equals("http://www.xbrl.org/2009/arcrole/fact-explanatoryFact"))
                                {
                                    if (((Arcs)arrFootNoteArcs.get(n)).getFrom().Equals(label))
                                    {
                                        for (int k = 0; k < arrFootNote.size(); k++)
                                        {
                                            if (((FootNote)arrFootNote.get(k)).getRole().Equals("http://www.xbrl.org/2003/role/footnote") && ((Arcs)arrFootNoteArcs.get(n)).getTo().Equals(((FootNote)arrFootNote.get(k)).getLabel()))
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
            }
            // Reaching here means no footnote chain was found, so the result only tells whether
            // any locator referenced the id.
            if (idFound != 0)
            {
                return 1;
            }
            return 0;
        }
    }
}
