/*
 * Finds the children of a given element within one extended link, once arcs overridden by a
 * prohibiting arc are dropped, and records which of those children are reported in the instance
 * document and whether their schema type matches a requested type. getChildElement1 drives the
 * work: it finds the element's locator by href fragment, asks chkProhibitedArc for the arcs
 * leaving that locator's label, maps each arc's target label back to element IDs through
 * getElementId, and keeps only IDs that checkReportingElement finds among the instance's elements
 * and tuple items. Results are appended as strings to the caller's list, and that same list is
 * returned, so calls over several links build up one list. Instance data comes from the shared
 * localDAO member.
 */
using com.brarozo.xbrl.validator;
using com.brarozo.xbrl.validator.dao;

using java.util;

using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator
    {
        /// <summary>
        /// Returns the arcs leaving label p after applying prohibition; both the prohibiting arc
        /// and the arcs it overrides are removed, and the input list is not modified.
        /// </summary>
        private List chkProhibitedArc(List parentArc, string p)
        {
            // First pass copies only the arcs whose from equals p, so the prohibition pass
            // compares arcs from that one label.
            var arrParentArc = new ArrayList();
            int l = 0;
            while (l < parentArc.size())
            {
                if (p.Equals(((Arcs)parentArc.get(l)).getFrom()))
                {
                    arrParentArc.add((Arcs)parentArc.get(l));
                }
                l++;
            }
            l = 0;
            while (l < arrParentArc.size())
            {
                // The prohibited test ignores case, but the differing-use test below uses exact
                // Equals.
                if ("prohibited".Equals(((Arcs)arrParentArc.get(l)).getUse(), System.StringComparison.OrdinalIgnoreCase))
                {
                    for (int j = 0; j < arrParentArc.size(); j++)
                    {
                        // An arc is overridden when from, to, arcrole, order and weight all match,
                        // its use differs, and its priority is strictly lower. For example, an
                        // optional arc with priority 0 and a prohibited twin with priority 1 are
                        // both removed; with equal priorities only the prohibited arc goes.
                        // int.Parse throws if either priority is not an integer.
                        if (((Arcs)arrParentArc.get(l)).getFrom().Equals(((Arcs)arrParentArc.get(j)).getFrom()) && ((Arcs)arrParentArc.get(l)).getTo().Equals(((Arcs)arrParentArc.get(j)).getTo()) && ((Arcs)arrParentArc.get(l)).getArcRole().Equals(((Arcs)arrParentArc.get(j)).getArcRole()) && ((Arcs)arrParentArc.get(l)).getOrder().Equals(((Arcs)arrParentArc.get(j)).getOrder()) && ((Arcs)arrParentArc.get(l)).getWeight().Equals(((Arcs)arrParentArc.get(j)).getWeight()) && !((Arcs)arrParentArc.get(l)).getUse().Equals(((Arcs)arrParentArc.get(j)).getUse()) && int.Parse(((Arcs)arrParentArc.get(l)).getPriority()) > int.Parse(((Arcs)arrParentArc.get(j)).getPriority()))
                        {
                            arrParentArc.remove(j);
                            // Removing an element before l shifts the prohibiting arc down one
                            // slot, so l follows it.
                            if (j < l)
                            {
                                l--;
                            }
                            // Stepping j back re-examines the element that slid into slot j.
                            j--;
                        }
                    }
                    // The prohibiting arc itself is dropped; l-- with the l++ below makes the next
                    // arc, now at slot l, the next one checked.
                    arrParentArc.remove(l);
                    l--;
                }
                l++;
            }
            return arrParentArc;
        }

        /// <summary>
        /// Collects the href fragment of every locator whose label equals label; several locators
        /// may share a label, so the list can hold more than one ID.
        /// </summary>
        public virtual List getElementId(ArrayList arrLocator, string label)
        {
            logger.log(Level.INFO, "Entering getElementId method which takes ArrayList Locator & String as parameter,of InsElementValidator");
            var lstElementId = new ArrayList();
            for (int i = 0; i < arrLocator.size(); i++)
            {
                // Takes the text after the first '#'; with no '#', IndexOf gives -1 and the whole
                // href is used.
                string text =
                    ((Locator)arrLocator.get(i)).getHref().Substring(((Locator)arrLocator.get(i)).getHref().IndexOf('#') + 1);
                if (label.Equals(((Locator)arrLocator.get(i)).getLabel()))
                {
                    logger.log(Level.INFO, "Exiting getElementId method which takes ArrayList Locator & String as parameter,of InsElementValidator,return elementId");
                    lstElementId.add(text);
                }
            }
            logger.log(Level.INFO, "Exiting getElementId method which takes ArrayList Locator & String as parameter,of InsElementValidator,return null");
            // An empty list, not null, is returned when no label matches.
            return lstElementId;
        }

        /// <summary>
        /// Reports whether elementId names any element in the instance document, including items
        /// nested in tuples.
        /// </summary>
        public virtual bool checkReportingElement(string elementId)
        {
            logger.log(Level.INFO, "Entering checkReportingElement method which takes String as parameter,of InsElementValidator");
            // Every underscore becomes a colon, not only the first, so "ns_Cash" becomes
            // "ns:Cash".
            elementId = (elementId).Replace('_', ':');
            InstanceDocument instDoc = localDAO.getInstanceDocument();
            var lstInsElement = new ArrayList();
            // Top-level elements and the items of each tuple are merged into one list for the
            // search.
            lstInsElement.addAll(instDoc.getArrElement());
            for (int i = 0; i < instDoc.getTupleElement().size(); i++)
            {
                lstInsElement.addAll(((Tuple)instDoc.getTupleElement().get(i)).getTupleItem());
            }
            for (int i = 0; i < lstInsElement.size(); i++)
            {
                // An ID with a colon after the replacement is matched against the full prefixed
                // local name.
                if (elementId.Contains(":"))
                {
                    if (elementId.Equals(((InsElement)lstInsElement.get(i)).getLocalName()))
                    {
                        logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator, return true");
                        return true;
                    }
                }
                else
                {
                    // Otherwise only the text after the first colon of the local name is compared,
                    // so "Cash" matches "ns:Cash"; a name without a colon is compared whole.
                    if (elementId.Equals((((InsElement)lstInsElement.get(i)).getLocalName()).Substring(((InsElement)lstInsElement.get(i)).getLocalName().IndexOf(":") + 1)))
                    {
                        logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator, return true");
                        return true;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator,return false");
            return false;
        }

        /// <summary>
        /// Appends the reported children of element in extendedLink to childElement, marking each
        /// with whether its schema type equals ele_type.
        /// </summary>
        public virtual ArrayList getChildElement1(string element, ExtendedLink extendedLink, ArrayList childElement, List arrSchemaDocument, string ele_type)
        {
            logger.log(Level.INFO, "Entering getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator");
            // Colons become underscores to match href fragments such as "ns_Cash".
            string text = element.Replace(':', '_');
            var arrLocator = extendedLink.getArrLocators();
            for (int i = 0; i < arrLocator.size(); i++)
            {
                string text2 =
                    ((Locator)arrLocator.get(i)).getHref().Substring(((Locator)arrLocator.get(i)).getHref().IndexOf('#') + 1);
                var arrayList = new ArrayList();
                // For a fragment without an underscore the prefix is stripped from a copy of
                // text, so later locators still compare against the full form.
                string compared = text;
                // When the fragment has no underscore, the prefix is dropped from the compared
                // copy, so element "ns:Cash" also matches fragment "Cash".
                if (!text2.Contains("_"))
                {
                    compared = text.Substring(text.IndexOf("_") + 1);
                }
                if (compared.Equals(text2))
                {
                    // text is reused for the locator's label; this is safe because the method
                    // returns after the first matching locator.
                    text = ((Locator)arrLocator.get(i)).getLabel();
                    var arrArcs = extendedLink.getArrArcs();
                    // Arcs from this label are filtered through chkProhibitedArc before any child
                    // is considered.
                    arrayList.addAll(chkProhibitedArc(arrArcs, text));
                    if (!arrayList.Equals("null") && arrayList != null)
                    {
                        for (int j = 0; j < arrayList.size(); j++)
                        {
                            var elementId = getElementId(arrLocator, ((Arcs)arrayList.get(j)).getTo());
                            for (int k = 0; k < elementId.size(); k++)
                            {
                                string eleId = (string)elementId.get(k);
                                // Targets not present in the instance document are skipped.
                                if (checkReportingElement(eleId))
                                {
                                    var xsdElement = new XsdElement();
                                    xsdElement.setId(eleId);
                                    // Every schema document holding the ID is checked, so a child
                                    // can gain both a "#1" and a "#0" entry if their types differ.
                                    for (int l = 0; l < arrSchemaDocument.size(); l++)
                                    {
                                        var arrXsdElement = ((SchemaDocument)arrSchemaDocument.get(l)).getArrXsdElement();
                                        if (arrXsdElement.contains(xsdElement))
                                        {
                                            string type = ((XsdElement)arrXsdElement.get(arrXsdElement.indexOf(xsdElement))).getType();
                                            // Types without an "xbrli:" or "num:" prefix are
                                            // resolved through CommonElementValidator.chkType
                                            // before they are compared.
                                            if (!type.StartsWith("xbrli:") && !type.StartsWith("num:"))
                                            {
                                                type = CommonElementValidator.chkType(((XsdElement)arrXsdElement.get(arrXsdElement.indexOf(xsdElement))).getType(), localDAO);
                                            }
                                            if (ele_type.Equals(type, System.StringComparison.OrdinalIgnoreCase))
                                            {
                                                // Entries written by this method always end in
                                                // "$role#flag", so this check only matches a bare
                                                // "id~weight" entry already in the caller's list.
                                                if (!childElement.contains(eleId + "~" + ((Arcs)arrayList.get(j)).getWeight()))
                                                {
                                                    // Entry format is id~weight$role#1; for example ID
                                                    // "ns_Cash", weight "1.0" and role R give
                                                    // "ns:Cash~1.0$R#1".
                                                    string text3 = eleId.Replace('_', ':') + "~" + ((Arcs)arrayList.get(j)).getWeight() + "$" + extendedLink.getRole() + "#" + "1";
                                                    if (!childElement.contains(text3))
                                                    {
                                                        childElement.add(text3);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (!childElement.contains(eleId + "~" + ((Arcs)arrayList.get(j)).getWeight()))
                                                {
                                                    // Same format with flag 0 when the resolved type
                                                    // differs from ele_type.
                                                    string text3 = eleId.Replace('_', ':') + "~" + ((Arcs)arrayList.get(j)).getWeight() + "$" + extendedLink.getRole() + "#" + "0";
                                                    if (!childElement.contains(text3))
                                                    {
                                                        childElement.add(text3);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            logger.log(Level.INFO, "Exiting getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator,return String ArrayList");
                        }
                    }
                    // Only the first locator whose fragment matches is processed.
                    return childElement;
                }
            }
            logger.log(Level.INFO, "Exiting getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator,return String ArrayList");
            // Reached when no locator matches, leaving childElement unchanged.
            return childElement;
        }
    }
}
