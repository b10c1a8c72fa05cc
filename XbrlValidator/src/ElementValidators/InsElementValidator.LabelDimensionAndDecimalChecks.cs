/*
 * Checks an XBRL filing against label, dimension, deprecation, unit, relationship, context and
 * decimals rules, and most methods return 1 when a rule fails and 0 when it passes. The linkbase,
 * schema and instance data come from localDAO or from lists passed in, and each call scans them in
 * full; these methods keep no state of their own between calls. Element names in "prefix:name"
 * form become "prefix_name" so they can match the part of a locator href after '#' or the name
 * used for schema element lookups. Two methods record error codes into a TreeMap through
 * ErrorModel.addErrorCode instead, each error text being an identifier and a line number joined by
 * "!!".
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;

using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using java.util;
using com.brarozo.xbrl.validator;
#endregion

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator 
    {
        /// <summary>
        /// Method checks prefered label consistency (when extension element used)
        /// </summary>
        /// <param name="elementid"></param>
        /// <returns></returns>
        public virtual int chkUSGAAPPreferredlabel(string elementid)
        {
            // Returns 1 if, in any presentation link, the element is reached by two or more arcs
            // from the same parent that carry the same preferred label, and 0 otherwise.
            ArrayList arrPre = new ArrayList();
            // The swap turns "us-gaap:Cash" into "us-gaap_Cash", the form compared below with the
            // text after '#' in each locator href.
            elementid = elementid.Replace(':', '_');
            List linkbaseDocumentList = localDAO.getArrLinkbaseDocument();
            int i = 0;
            
            //collect all the presentation type extended links into arrPre
            for (; i < linkbaseDocumentList.size(); i++)
            {
                for (int j = 0; j < (((LinkbaseDocument)linkbaseDocumentList.get(i))).getArrExtendedLink().size(); j++)
                {
                    string localName = ((ExtendedLink)((LinkbaseDocument)linkbaseDocumentList.get(i)).getArrExtendedLink().get(j)).getLocalName();                    
                    // This is a substring test, so every extended link whose local name contains
                    // "presentationLink" is gathered, across all linkbase documents.
                    if (localName.Contains("presentationLink"))
                    {
                        arrPre.add(((LinkbaseDocument)linkbaseDocumentList.get(i)).getArrExtendedLink().get(j));
                    }
                }
            }
            i = 0;
            for (; i < arrPre.size(); i++)
            {
                // These lists are rebuilt for each presentation link. arrFr holds the element's
                // locator labels, arrLink the one parent that is kept, and arrTo the preferred
                // labels of that parent's arcs.
                ArrayList arrFr = new ArrayList();
                ArrayList arrTo = new ArrayList();

                ArrayList arrLoc = ((ExtendedLink)arrPre.get(i)).getArrLocators();
                ArrayList arrArcs = ((ExtendedLink)arrPre.get(i)).getArrArcs();
                
                ArrayList arrLink = new ArrayList();
                int j = 0;
                for (; j < arrLoc.size(); j++)
                {
                    string href = ((Locator)arrLoc.get(j)).getHref();

                        // Only the text after '#' is compared; when an href has no '#', IndexOf
                        // gives -1 and the whole href is compared.
                        if (elementid.Equals(href.Substring(href.IndexOf('#') + 1)))
                        {
                            arrFr.add(((Locator)arrLoc.get(j)).getLabel());
                        }
                }
                j = 0;
                for (; j < arrArcs.size(); j++)
                {
                    if (arrFr.contains(((Arcs)arrArcs.get(j)).getTo()))
                    {
                        // The first arc that points at one of the element's locators fixes the
                        // parent. Later arcs count only if they come from that same parent, so
                        // arcs from other parents in this link are ignored.
                        if (arrLink.size() == 0)
                        {
                            arrLink.add(((Arcs)arrArcs.get(j)).getFrom());
                            arrTo.add(((Arcs)arrArcs.get(j)).getPreferedLabel());
                        }
                        else
                        {
                            if (arrLink.contains(((Arcs)arrArcs.get(j)).getFrom()))
                            {
                                arrTo.add(((Arcs)arrArcs.get(j)).getPreferedLabel());
                            }
                        }
                    }
                }
                j = 0;
                // This is a pairwise count in which k includes the entry matching itself, so k > 1
                // means a preferred label appears at least twice. For example, labels [terse,
                // total, terse] give k = 2 at j = 0, and the method returns 1 at once without
                // looking at later links.
                for (; j < arrTo.size(); j++)
                {
                    int k = 0;
                    for (int l = 0; l < arrTo.size(); l++)
                    {
                        if (arrTo.get(l).Equals(arrTo.get(j)))
                        {
                            k++;
                        }
                    }
                    if (k > 1)
                    {
                        return 1;
                    }
                }
            }
            // Reached when no presentation link has a repeated label, including when the element
            // has no locator anywhere.
            return 0;
        }

        /// <summary>
        /// Method checks the consistency of the preferred label
        /// </summary>
        /// <param name="locatorList"></param>
        /// <param name="arrarcs"></param>
        /// <param name="localErrorHash"></param>
        public virtual void chkInconsistencyPrefferedLabel(List locatorList, List arrarcs, TreeMap localErrorHash) 
        {
            // For each locator, reports inconsistency_400-0003 when arcs from one parent to
            // locators sharing its href repeat a preferred label. It reads only the lists passed
            // in, not localDAO.
            for (int i = 0; i < locatorList.size(); ++i)
            {
                java.util.List linkList = new ArrayList();
                string cur_href = ((Locator)locatorList.get(i)).getHref();
                int j = 0;
                // The scan includes the current locator itself, so linkList always holds at least
                // its own label.
                for (; j < locatorList.size(); ++j)
                {
                    if (cur_href.Equals(((Locator)locatorList.get(j)).getHref()))
                        linkList.add(((Locator)locatorList.get(j)).getLabel());
                }
                List arrFr = new ArrayList();
                List arrTo = new ArrayList();
                j = 0;
                for (; j < arrarcs.size(); j++)
                {
                    if (linkList.contains(((Arcs)arrarcs.get(j)).getTo()))
                    {
                        // The rule is the same as in chkUSGAAPPreferredlabel: only arcs from the
                        // parent of the first matching arc are kept.
                        if (arrFr.size() == 0)
                        {
                            arrFr.add(((Arcs)arrarcs.get(j)).getFrom());
                            arrTo.add(((Arcs)arrarcs.get(j)).getPreferedLabel());
                        }
                        else
                        {
                            if (arrFr.contains(((Arcs)arrarcs.get(j)).getFrom()))
                            {
                                arrTo.add(((Arcs)arrarcs.get(j)).getPreferedLabel());
                            }
                        }
                    }
                }
                j = 0;
                for (; j < arrTo.size(); j++)
                {
                    int k = 0;
                    for (int l = 0; l < arrTo.size(); l++)
                    {
                        if (arrTo.get(l).Equals(arrTo.get(j)))
                        {
                            k++;
                        }
                    }
                    // addErrorCode is called once per repeated entry, so a pair of equal labels
                    // gives two calls for this locator. Every other locator with the same href
                    // repeats those calls.
                    if (k > 1)
                    {
                            string href = ((Locator)locatorList.get(i)).getHref();
                            // Takes everything after '#', so "x.xsd#us-gaap_Cash" gives
                            // "us-gaap_Cash". The text passed is that id, then "!!", then the
                            // locator's line number.
                            string tmpHref = href.Substring(href.IndexOf("#") + 1, href.Length - href.IndexOf("#") - 1);
                        ErrorModel.addErrorCode("inconsistency_400-0003", localErrorHash, tmpHref + "!!" + ((Locator)locatorList.get(i)).getLinenumber());
                    }
                }
            }
        }

        /// <summary>
        /// Method checks dimension default tag inconsistencies
        /// </summary>
        /// <param name="dimensionName"></param>
        /// <returns></returns>
        public virtual int chkUSGAAPdimensionDefault(string dimensionName)
        {
            // Gathers the targets and use values of dimension-default arcs that start from the
            // dimension's locators in every definition link. Returns 1 when there are none, or
            // when there are several and one is marked "optional"; otherwise returns 0.
            List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();

            ArrayList arrTo = new ArrayList();
            ArrayList arrUse = new ArrayList();

            for (int i = 0; i < arrLinkbaseDocument.size(); i++)
            {
                ArrayList arrExtendedLink = ((LinkbaseDocument)arrLinkbaseDocument.get(i)).getArrExtendedLink();

                for (int j = 0; j < arrExtendedLink.size(); j++)
                {
                    string localName = ((ExtendedLink)arrExtendedLink.get(j)).getLocalName();
                    if (localName.Contains("definitionLink"))
                    {

                        ArrayList arrLocator = ((ExtendedLink)arrExtendedLink.get(j)).getArrLocators();
                        for (int l = 0; l < arrLocator.size(); l++)
                        {
                            string href = ((Locator)((ExtendedLink)arrExtendedLink.get(j)).getArrLocators().get(l)).getHref();

                            // As in the other methods, an href without '#' is compared whole.
                            string tempHref = href.Substring(href.IndexOf('#') + 1);
                            {
                                if (tempHref.Equals(dimensionName.Replace(':', '_')))
                                {

                                    string tempLabel = ((Locator)(((ExtendedLink)arrExtendedLink.get(j)).getArrLocators()).get(l)).getLabel();

                                    // Arcs are matched by this label, so a locator without a label
                                    // cannot start any arc and is skipped.
                                    if (tempLabel != null)
                                    {
                                        ArrayList tempArr = ((ExtendedLink)arrExtendedLink.get(j)).getArrArcs();

                                        for (int k = 0; k < tempArr.size(); k++)
                                        {
                                            if (tempLabel.Equals(((Arcs)tempArr.get(k)).getFrom()))
                                            {
                                                // The arc role must equal this full URI exactly;
                                                // other arcs leaving the dimension are ignored.
                                                if (((Arcs)tempArr.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
                                                {
                                                    arrTo.add(((Arcs)tempArr.get(k)).getTo());
                                                    arrUse.add(((Arcs)tempArr.get(k)).getUse());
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
            // arrTo and arrUse grow together, so arrUse.size() > 1 holds whenever this branch
            // runs. Two defaults with uses "optional" and "prohibited" return 1, while two
            // defaults without "optional" fall through to 0.
            if (arrTo.size() > 1)
            {
                if (arrUse.contains("optional") && arrUse.size() > 1)
                {
                    return 1;
                }

            }
            // A dimension with no default arc at all also counts as failing.
            if (arrTo.size() == 0)
            {
              return 1;
            }
            
            return 0;
        }

        /// <summary>
        /// Method validate depricated elements
        /// </summary>
        /// <param name="elementName"></param>
        /// <returns></returns>
        public virtual int chkDepricated(string elementName)
        {
            // Returns chkDate's result for the first schema document that declares the element
            // with a non-empty deprecated value, or 0 when no schema does.
            List arrSchemaDocument = localDAO.getArrSchemaDocument();
            for (int i = 0; i < arrSchemaDocument.size(); i++)
            {
                List arrElement = ((SchemaDocument)arrSchemaDocument.get(i)).getArrXsdElement();
                // indexOf relies on XsdElement equality to match this lookup object, built from
                // the underscore form of the name, against the schema's elements.
                int index = arrElement.indexOf(new XsdElement(elementName.Replace(':', '_')));
                if (index != -1)
                {
                    if (!((XsdElement)arrElement.get(index)).getDepricated().Equals(""))
                    {
                        // The comparison date is derived from the schema's file name through
                        // ResourcesValidator and is passed to chkDate along with the element's
                        // deprecated value.
                        string c_DateString = ResourcesValidator.getXsdDate(((SchemaDocument)arrSchemaDocument.get(i)).getFileName());
                        string v_DateString = ((XsdElement)arrElement.get(index)).getDepricated();
                        return chkDate(c_DateString, v_DateString);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Method checks that the unit of the element suits the element's item type
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public virtual int chkBestPracticeCondition11(InsElement element)
        {
            // Returns 0 when the fact's unitRef names no unit in the instance, or when some schema
            // declares the element with a type whose rule the unit meets. Every other case returns
            // 1, including an element found in no schema and a type outside the listed ones.
            string elementmane = element.getLocalName().Replace(':', '_');
            // The unit is found through Unit equality with a lookup object built from the fact's
            // unitRef.
            int index = localDAO.getInstanceDocument().getArrUnit().indexOf(new Unit(element.getUnitRef()));
            if (index != (-1))
            {
                Unit unitObj = (Unit)localDAO.getInstanceDocument().getArrUnit().get(index);
                for (int i = 0; i < localDAO.getArrSchemaDocument().size(); i++)
                {
                    int index2 = ((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().indexOf(new XsdElement(elementmane));
                    if (index2 != (-1))
                    {
                        string typeString = ((XsdElement)((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).getArrXsdElement().get(index2)).getType();
                        if (typeString.Equals("xbrli:monetaryItemType"))
                        {
                            // Monetary items pass only when the first measure text is in
                            // SharedDAO's currency code list.
                            if (SharedDAO.getArrCurrencyCode().contains(unitObj.getMeasureTxt1())) 
                            {
                                return 0;
                            }
                        }
                        else if (typeString.Equals("xbrli:sharesItemType"))
                        {
                            // Share items pass when the first measure text contains "shares",
                            // which also covers "xbrli:shares".
                            if (unitObj.getMeasureTxt1().contains("xbrli:shares") ||
                                unitObj.getMeasureTxt1().contains("shares"))
                            {
                                return 0;
                            }
                        }
                        else if (typeString.Equals("us-types:perShareItemType"))
                        {
                            // Per-share items need a listed currency as the first measure and
                            // "shares" inside the second measure text.
                            if (SharedDAO.getArrCurrencyCode().contains(unitObj.getMeasureTxt1()) 
                                &&
                                (unitObj.getMeasureTxt2().contains("shares") ||
                                    unitObj.getMeasureTxt2().contains("shares")))
                            {
                                return 0;
                            }
                        }
                        else if (typeString.Equals("xbrli:pureItemType")
                                    ||
                                    typeString.Equals("xbrli:positiveIntegerItemType")
                                    ||
                                    typeString.Equals("xbrli:integerItemType")
                                    ||
                                    typeString.Equals("us-types:percentItemType")
                                    ||
                                    typeString.Equals("us-types:perUnitItemType")
                                    ||
                                    typeString.Equals("us-types:boeItemType")
                                    ||
                                    typeString.Equals("us-types:volumeItemType")
                                    ||
                                    typeString.Equals("us-types:areaItemType")
                                    ||
                                    typeString.Equals("us-types:lengthItemType")
                                    ||
                                    typeString.Equals("us-types:massItemType")
                                    ||
                                    typeString.Equals("us-types:energyItemType")
                                    ||
                                    typeString.Equals("us-types:powerItemType"))
                        {
                            // Every type in this group passes only when the first measure is pure,
                            // written with either prefix.
                            if (unitObj.getMeasureTxt1().equals("xbrl:pure") || unitObj.getMeasureTxt1().equals("xbrli:pure"))
                            {
                                return 0;
                            }
                        }
                    }
                }
                // Reached after every schema has been checked without finding an accepted
                // combination of type and unit.
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Method checks that an element of the calculation linkbase also has a presentation relationship
        /// </summary>
        /// <param name="elementName"></param>
        /// <returns></returns>
        public virtual int USGAAPchkRelationship(string elementName)
        {
            // Returns 1 when the element appears in a calculation link but in no presentation
            // link, and 0 otherwise. The indexOf calls rely on Locator equality with this lookup
            // object, built from the underscore form of the name.
            Locator tempLoc = new Locator(elementName.Replace(':', '_'));
            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++) {
                
                for (int j = 0; j < ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().size(); j++) {
                    
                    string localName = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getLocalName();
                    if (localName.Contains("calculationLink"))
                    {
                        // The first calculation link that holds the element decides the result, so
                        // later calculation links are never examined.
                        int index1 = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getArrLocators().indexOf(tempLoc);
                        if (index1 != -1)
                        {
                            // The presentation search covers every linkbase document, not just the
                            // one holding the calculation link.
                            for (int k = 0; k < localDAO.getArrLinkbaseDocument().size(); k++)
                            {
                                for (int l = 0; l < ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(k)).getArrExtendedLink().size(); l++)
                                {
                                    string localName2 = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(k)).getArrExtendedLink().get(l)).getLocalName();
                                    if (localName2.Contains("presentationLink"))
                                    {
                                        int index2 = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(k)).getArrExtendedLink().get(l)).getArrLocators().indexOf(tempLoc);
                                        if (index2 != -1)
                                            return 0;
                                    }
                                }
                            }
                           return 1;
                        }
                    }
                }
            }
            // An element that is absent from all calculation links passes.
            return 0;
        }

        /// <summary>
        /// Method checks dimenstion relationship for specific element
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public virtual int chkIxbrlDimension(InsElement element)
        {
            // Returns 0 only when the first definition link holding the element has a
            // domain-member arc pointing at that locator's label. Otherwise it returns 1,
            // including when no definition link holds the element.
            Locator tempLoc = new Locator(element.getLocalName().Replace(':', '_'));

            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++) {
                for (int j = 0; j < ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().size(); j++) {

                    string localName = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getLocalName();
                    if (localName.Contains("definitionLink"))
                    {
                        int index1 = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getArrLocators().indexOf(tempLoc);
                        if (index1 != -1) {
                            // Only the first matching locator in this link is used, and its label
                            // is what the arcs must point to.
                            string tempLabel = ((Locator)((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getArrLocators().get(index1)).getLabel();
                            ArrayList tempArr = ((ExtendedLink)((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink().get(j)).getArrArcs();
                            for (int k = 0; k < tempArr.size(); k++)
                            {
                                if (tempLabel.Equals(((Arcs)tempArr.get(k)).getTo()))
                                {
                                    if (((Arcs)tempArr.get(k)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
                                        return 0;
                                }
                            }
                            // The element is in this definition link but no domain-member arc
                            // leads to it, and other definition links are not tried.
                            return 1;
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Method checks context-ref value against contexts
        /// </summary>
        /// <param name="contextRef"></param>
        /// <param name="contexts"></param>
        /// <param name="periodType"></param>
        /// <returns></returns>
        public virtual int chkContextRef(string contextRef, List contexts, string periodType)
        {
            // Every context with the matching id is checked; a contextRef that matches no context
            // returns 0.
            for (int i = 0; i < contexts.size(); i++)
            {
                if (((Context)contexts.get(i)).getId().Equals(contextRef))
                {
                    if ((periodType.ToLower()).Equals("duration"))
                    {
                        // For a duration period, a missing or empty start date together with a
                        // present end date fails.
                        if ((((Context)contexts.get(i)).getPeriod().getStartDate() == null || String.Equals(((Context)contexts.get(i)).getPeriod().getStartDate(), "")) && ((Context)contexts.get(i)).getPeriod().getEndDate() != null && !String.Equals(((Context)contexts.get(i)).getPeriod().getEndDate(), ""))
                            return 1;

                    }
                    // Fails when an instant period has a start date, and, for any period type,
                    // when the end date is null or empty.
                    if (((periodType.ToLower()).Equals("instant") && ((Context)contexts.get(i)).getPeriod().getStartDate() != null && !String.Equals(((Context)contexts.get(i)).getPeriod().getStartDate(), "")) || ((((Context)contexts.get(i)).getPeriod().getEndDate() == null || String.Equals(((Context)contexts.get(i)).getPeriod().getEndDate(), ""))))
                        return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Method checks content elements in the instance document
        /// </summary>
        /// <param name="name"></param>
        /// <param name="insElements"></param>
        /// <param name="localErrorHash"></param>
        /// <returns></returns>
        public virtual int chkContentElementInInstance(string name, List insElements, TreeMap localErrorHash)
        {
            // Adds fris_2.8.3, with the local name and line number joined by "!!", once for each
            // instance element whose local name equals name. The result is always 0, so callers
            // learn of matches only through localErrorHash.
            for (int i = 0; i < (insElements.size()); i++) 
            {
                if (name.Equals(((InsElement)insElements.get(i)).getLocalName())) 
                {
                    string param1 = ((InsElement)insElements.get(i)).getLocalName();
                    string param2 = ((InsElement)insElements.get(i)).getLinenumber().ToString();
                    ErrorModel.addErrorCode("fris_2.8.3", localErrorHash, param1 + "!!" + param2);
                }
            }
            return (0);
        }

        /// <summary>
        /// Method checks decimal appropriateness for element
        /// </summary>
        /// <param name="insElement"></param>
        /// <returns></returns>
        public virtual int chkDecimalAppropriate(InsElement insElement)
        {
            //Checks the number of decimal points are appropriate with the decimals value in the instance element
            string reportTxt;
            try
            {
                reportTxt = insElement.getReportValue();
                (reportTxt).Length.ToString();
                // With a decimal point, the count of digits after it must not exceed decimals. For
                // example, "12.345" with decimals "2" has 3 digits and returns 1, while "12.34"
                // returns 0.
                if (insElement.getReportValue().Contains("."))
                {
                    {
                        String afterdot = reportTxt.Substring(reportTxt.IndexOf(".") + 1);
                        // decimals is parsed as a double, so "2" and "2.0" give the same limit
                        // here.
                        if ((afterdot).Length > java.lang.Double.parseDouble(insElement.getDecimals()))
                        {
                            return 1;
                        }
                    }

                }
                else
                {
                    // Without a point, the value is parsed as a long; a value of zero skips the
                    // check and returns 0.
                    if (java.lang.Long.parseLong(insElement.getReportValue()) != 0)
                    {
                        long repTxt = java.lang.Long.parseLong(insElement.getReportValue());
                        int mulbase = 0;
                        // Counts trailing zeros by dividing by 10 until the last digit is not 0;
                        // "1200000" gives mulbase 5.
                        while (repTxt.ToString().Trim().EndsWith("0"))
                        {
                            repTxt = repTxt / 10;
                            reportTxt = repTxt.ToString();
                            mulbase++;
                        }
                        // Negative decimals require at least that many trailing zeros. "1200000"
                        // with decimals "-6" has 5 < 6 and returns 1, whereas "1000000" has 6 and
                        // returns 0; positive decimals always pass this test.
                        if (mulbase < java.lang.Double.parseDouble(insElement.getDecimals()) * (-1))
                        {
                            return 1;
                        }
                    }
                }
                return 0;
            }
            catch (java.lang.NumberFormatException)
            {
                // A report value or decimals text that Java's number parsers reject counts as a
                // failure.
                return 1;
            }
        }

    }
}
