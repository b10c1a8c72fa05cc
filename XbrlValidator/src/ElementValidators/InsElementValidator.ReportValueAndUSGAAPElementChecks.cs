/*
 * Checks XBRL instance facts against the taxonomy and instance data held in the class's localDAO.
 * findHyperCubeUpdated walks the definition linkbases from an item's locator, collecting hypercube
 * arcs and related extended links into caller-owned lists and sets, and hands parent members on to
 * findHyperCubeNew. The remaining methods each answer one check: matching dimension names without
 * their prefixes, finding conflicting duplicate facts, resolving domain item types from schema
 * ids, delegating presentation lookups, and comparing the document period end date with context
 * periods. Each result comes back as a bool or a 0/1 flag, and any errors found are added to the
 * TreeMap passed in.
 */
using System;
using java.util;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using org.apache.log4j;


namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator : java.lang.Object
    {
        /// <summary>
        /// Fills hyperCubAllList and hyperCubnotAllList with the "all" and "notAll" arcs that start
        /// at itemName's locator, and collects the matching extended links into extendedLinks and
        /// extendedLinksnotAll. A domain-member arc that ends at the item sends its parent ("from"
        /// label) on to findHyperCubeNew along with the same lists and sets, so results build up
        /// across calls. allArc and notAllArc are only passed through. Nothing is returned; callers
        /// read the lists and sets they supplied.
        /// </summary>
        public virtual void findHyperCubeUpdated(java.util.List hyperCubAllList, java.util.List hyperCubnotAllList, string itemName, Arcs allArc, Arcs notAllArc, java.util.HashSet extendedLinks, java.util.HashSet extendedLinksnotAll)
        {
            logger.log(Level.INFO, "Entering findHyperCubeAll method which takes String as paramter of InsElementValidator");
            // The whole set of definition linkbase documents is scanned again inside the arc loop
            // whenever an arc carries a target role, so links from any document can be collected.
            java.util.List arrDefLinkbaseDoc = localDAO.getArrDefinitionLinkbaseDocument();
            String loc = null;
            // defEL is not reset for each link. It keeps the last link where a domain-member arc
            // to the item was found, and later all/notAll arcs compare their own link's role with
            // it.
            ExtendedLink defEL = null;
            if (arrDefLinkbaseDoc.size() > 0)
            {
                for (int m = 0; m < arrDefLinkbaseDoc.size(); m++)
                {
                    ArrayList arrext = ((LinkbaseDocument)arrDefLinkbaseDoc.get(m)).getArrExtendedLink();
                    if (((LinkbaseDocument)arrDefLinkbaseDoc.get(m)).getArrExtendedLink().size() > 0)
                    {
                        // Only the first extended link of each document is tested for
                        // "definitionLink". If it passes, every link in that document is walked.
                        if (((ExtendedLink)arrext.get(0)).getLocalName().Contains("definitionLink"))
                        {
                            for (int n = 0; n < arrext.size(); n++)
                            {
                                // loc is cleared for each link because locator labels are local to
                                // one extended link, so a label from an earlier link must not be
                                // matched against this link's arcs.
                                loc = null;
                                ArrayList arrLoc = ((ExtendedLink)arrext.get(n)).getArrLocators();
                                ArrayList arr = ((ExtendedLink)arrext.get(n)).getArrArcs();
                                for (int i = 0; i < arrLoc.size(); i++)
                                {
                                    // This is a case-insensitive match on the href fragment, with
                                    // or without its prefix. A locator "#us-gaap_Assets" matches
                                    // the item "US-GAAP_Assets".
                                    if (hrefNamesItem(((Locator)arrLoc.get(i)).getHref(), itemName))
                                    {
                                        // The first matching locator wins. Its label, not its
                                        // href, is what the arcs' from/to values refer to.
                                        loc = ((Locator)arrLoc.get(i)).getLabel();
                                        break;
                                    }
                                }
                                if (loc != null)
                                {
                                    for (int i = 0; i < arr.size(); i++)
                                    {
                                        // Any exception while examining one arc is swallowed and
                                        // the loop moves on to the next arc. For example, an arc
                                        // whose arc role or target role is null throws on Equals
                                        // and is skipped.
                                        try
                                        {
                                            if (loc.Equals(((Arcs)arr.get(i)).getTo()))
                                            {
                                                // Here the item is the "to" end of a domain-member
                                                // arc, meaning it is a member under the arc's "from"
                                                // element.
                                                if (((Arcs)arr.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
                                                {

                                                    // A non-empty target role means the relationship
                                                    // continues in another extended link. Every
                                                    // definition link whose role equals that target
                                                    // role, or equals the current link's role, is
                                                    // collected.
                                                    if (!((Arcs)arr.get(i)).getTargetRole().Equals(""))
                                                    {

                                                        for (int o = 0; o < arrDefLinkbaseDoc.size(); o++)
                                                        {
                                                            ArrayList arrExtended = ((LinkbaseDocument)arrDefLinkbaseDoc.get(o)).getArrExtendedLink();
                                                            for (int k = 0; k < arrExtended.size(); k++)
                                                            {

                                                                if (((ExtendedLink)arrExtended.get(k)).getLocalName().Contains("definitionLink"))
                                                                {
                                                                    if (((ExtendedLink)arrExtended.get(k)).getRole().Equals(((Arcs)arr.get(i)).getTargetRole()))
                                                                    {
                                                                        // A domain-member target link is added to both sets,
                                                                        // since it may lead to either an all or a notAll
                                                                        // hypercube.
                                                                        extendedLinksnotAll.add((ExtendedLink)arrExtended.get(k));
                                                                        extendedLinks.add((ExtendedLink)arrExtended.get(k));
                                                                    }
                                                                    else if (((ExtendedLink)arrExtended.get(k)).getRole().Equals(((ExtendedLink)arrext.get(n)).getRole()))
                                                                    {
                                                                        extendedLinksnotAll.add((ExtendedLink)arrExtended.get(k));
                                                                        extendedLinks.add((ExtendedLink)arrExtended.get(k));
                                                                    }

                                                                }
                                                            }
                                                        }
                                                    }

                                                    defEL = (ExtendedLink)arrext.get(n);
                                                    // Recurses upward: the parent's label (the arc's
                                                    // "from") is searched in defEL with the same
                                                    // accumulators. A chain A→B→item therefore reaches B
                                                    // first, and findHyperCubeNew carries on from there.
                                                    findHyperCubeNew(defEL, hyperCubAllList, hyperCubnotAllList, ((Arcs)arr.get(i)).getFrom(), allArc, notAllArc, extendedLinks, extendedLinksnotAll);

                                                }

                                            }
                                            else if (loc.Equals(((Arcs)arr.get(i)).getFrom()))
                                            {
                                                // Here the item is the "from" end, so an "all" arc
                                                // links it straight to a hypercube. The arc goes
                                                // into hyperCubAllList and the current link into
                                                // extendedLinks.
                                                if (((Arcs)arr.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/all"))
                                                {
                                                    hyperCubAllList.add(((Arcs)arr.get(i)));
                                                    // When the link recorded for an earlier
                                                    // domain-member match has the same role as the
                                                    // current link, both are added. Otherwise only the
                                                    // current link is added. Re-adding the same link
                                                    // object to a HashSet leaves it unchanged.
                                                    if (defEL != null && defEL.getRole().Equals(((ExtendedLink)arrext.get(n)).getRole()))
                                                    {
                                                        extendedLinks.add(defEL);
                                                        extendedLinks.add((ExtendedLink)arrext.get(n));
                                                    }
                                                    else
                                                        extendedLinks.add((ExtendedLink)arrext.get(n));

                                                    // Same target-role gathering as the domain-member
                                                    // case, but links are added only to extendedLinks.
                                                    if (!((Arcs)arr.get(i)).getTargetRole().Equals(""))
                                                    {
                                                        for (Int32 n1 = 0; n1 < arrDefLinkbaseDoc.size(); n1++)
                                                        {
                                                            ArrayList arrExtended = ((LinkbaseDocument)arrDefLinkbaseDoc.get(n1)).getArrExtendedLink();
                                                            for (int k = 0; k < arrExtended.size(); k++)
                                                            {

                                                                if (((ExtendedLink)arrExtended.get(k)).getLocalName().Contains("definitionLink"))
                                                                {
                                                                    if (((ExtendedLink)arrExtended.get(k)).getRole().Equals(((Arcs)arr.get(i)).getTargetRole()))
                                                                    {
                                                                        extendedLinks.add((ExtendedLink)arrExtended.get(k));
                                                                    }
                                                                    else if (((ExtendedLink)arrExtended.get(k)).getRole().Equals(((ExtendedLink)arrext.get(n)).getRole()))
                                                                    {
                                                                        extendedLinks.add((ExtendedLink)arrExtended.get(k));
                                                                    }

                                                                }
                                                            }
                                                        }
                                                    }


                                                }
                                                else if (((Arcs)arr.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/notAll"))
                                                {
                                                    // Mirror of the "all" branch: the notAll arc and its
                                                    // links go only into hyperCubnotAllList and
                                                    // extendedLinksnotAll.
                                                    hyperCubnotAllList.add(((Arcs)arr.get(i)));
                                                    if (defEL != null && defEL.getRole().Equals(((ExtendedLink)arrext.get(n)).getRole()))
                                                    {
                                                        extendedLinksnotAll.add(defEL);
                                                        extendedLinksnotAll.add((ExtendedLink)arrext.get(n));
                                                    }
                                                    else
                                                        extendedLinksnotAll.add((ExtendedLink)arrext.get(n));


                                                    if (!((Arcs)arr.get(i)).getTargetRole().Equals(""))
                                                    {
                                                        for (Int32 n1 = 0; n1 < arrDefLinkbaseDoc.size(); n1++)
                                                        {
                                                            ArrayList arrExtended = ((LinkbaseDocument)arrDefLinkbaseDoc.get(n1)).getArrExtendedLink();
                                                            for (int k = 0; k < arrExtended.size(); k++)
                                                            {

                                                                if (((ExtendedLink)arrExtended.get(k)).getLocalName().Contains("definitionLink"))
                                                                {
                                                                    if (((ExtendedLink)arrExtended.get(k)).getRole().Equals(((Arcs)arr.get(i)).getTargetRole()))
                                                                    {
                                                                        extendedLinksnotAll.add((ExtendedLink)arrExtended.get(k));
                                                                    }
                                                                    else if (((ExtendedLink)arrExtended.get(k)).getRole().Equals(((ExtendedLink)arrext.get(n)).getRole()))
                                                                    {
                                                                        extendedLinksnotAll.add((ExtendedLink)arrExtended.get(k));
                                                                    }

                                                                }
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
                                }
                            }

                        }
                    }
                }

            }
            logger.log(Level.INFO, "Exiting findHyperCubeAll method of InsElementValidator,returns Arc ");
        }

        /// <summary>
        /// Returns true only when some arc's from label is in allArc and some other arc's to label
        /// is in allArc. Because of the else-if, an arc whose from and to are both listed sets only
        /// flagfrom. With allArc = [a, b], arcs a→x and y→b give true, but a single arc a→b gives
        /// false. An empty arr gives false.
        /// </summary>
        private bool getPrimaryItem(java.util.List allArc, java.util.List arr)
        {
            int flagfrom = 0;
            int flagto = 0;
            for (Int32 i = 0; i < arr.size(); i++)
            {

                if (allArc.contains(((Arcs)arr.get(i)).getFrom()))
                    flagfrom = 1;
                else if (allArc.contains(((Arcs)arr.get(i)).getTo()))
                    flagto = 1;

            }
            if (flagfrom != 0 && flagto != 0)
                return true;

            return false;
        }

        public virtual bool chkDimension(java.util.List dimension, string dim)
        {
            logger.log(Level.INFO, "Entering chkDimension method whch takes ArrayList and String as parameters,of InsElementValidator");
            String trimDim;
            // The prefix before the first underscore is stripped first, and a colon is checked
            // only when there is no underscore. "us-gaap_SegmentAxis" becomes "SegmentAxis", and
            // "ns:Some_Axis" becomes "Axis".
            if (dim.Contains("_"))
                trimDim = dim.Substring(dim.IndexOf('_') + 1);
            else if (dim.Contains(":"))
            {
                trimDim = dim.Substring(dim.IndexOf(':') + 1);
            }
            else
            {
                trimDim = dim;
            }

            for (Int32 i = 0; i < dimension.size(); i++)
            {

                // An entry matches if it equals the trimmed name or ends with ":" plus it. For
                // "SegmentAxis", both "SegmentAxis" and "us-gaap:SegmentAxis" match, but
                // "us-gaap_SegmentAxis" does not. Entries must be strings for the cast.
                if (trimDim.Equals(dimension.get(i)) || ((String)dimension.get(i)).EndsWith(":" + trimDim, StringComparison.Ordinal))
                {
                    logger.log(Level.INFO, "Exiting chkDimension which returns true,of InsElementValidator");
                    return true;
                }

            }
            logger.log(Level.INFO, "Exiting chkDimension method which returns false,of InsElementValidator");
            return false;
        }

        /// <summary>
        /// Returns 1 when another fact with the same local name, context and unit has a different
        /// scaled value, or is nil while ins is not. Otherwise it returns 0. The number of
        /// conflicts is counted but only its presence is reported.
        /// </summary>
        public virtual int chkduplicate_item_IXBRL(InsElement ins, InstanceDocument inobj)
        {
            logger.log(Level.INFO, "Entering chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator");

            int count = 0;
            double ele_scale = 0f;
            double duplicate_scale = 0f;

            java.util.List arrELement = inobj.getArrElement();

            try
            {
                // The scan starts at index 1, so the element at index 0 of the instance list is
                // never compared.
                for (Int32 j = 1; j < arrELement.size(); j++)
                {
                    if (ins.getLocalName().Equals(((InsElement)arrELement.get(j)).getLocalName()) &&
                       ins.getContextRef().Equals(((InsElement)arrELement.get(j)).getContextRef()) &&
                       ins.getUnitRef().Equals(((InsElement)arrELement.get(j)).getUnitRef())
                       )
                    {

                        // The languages conflict only when both are non-empty and different. Equal
                        // languages, or one empty and one set, are treated as the same fact.
                        if (ins.getXmllang().Equals(((InsElement)arrELement.get(j)).getXmllang()) ||
                           (ins.getXmllang().Equals("") && !((InsElement)arrELement.get(j)).getXmllang().Equals("")) ||
                           (((InsElement)arrELement.get(j)).getXmllang().Equals("") && !ins.getXmllang().Equals("")))
                        {


                            // The scale variables live outside the loop. If a scale fails to
                            // parse, the value from the previous pair is kept (0 at the start).
                            try
                            {
                                ele_scale = java.lang.Integer.parseInt(ins.getScale());
                                duplicate_scale = java.lang.Integer.parseInt(((InsElement)arrELement.get(j)).getScale());
                            }
                            catch (Exception)
                            {
                            }

                            // Check for Scale & value for the duplicate element, in that case if the value are different then problem
                            double val1;
                            double val2;
                            try
                            {
                                val1 = java.lang.Double.parseDouble(ins.getReportValue());
                                // Values are parsed as doubles. A non-numeric value throws
                                // NumberFormatException, and that pair is skipped while the scan
                                // carries on with the next fact.
                                val2 = java.lang.Double.parseDouble(((InsElement)arrELement.get(j)).getReportValue());
                            }
                            catch (java.lang.NumberFormatException)
                            {
                                continue;
                            }
                            // Both values are brought to full size before comparing. "1.5" with
                            // scale 3 gives 1500, and "1500" with scale 0 gives 1500, so the pair
                            // agrees.
                            double final_val1 = Math.Pow(10, ele_scale) * val1;
                            double final_val2 = Math.Pow(10, duplicate_scale) * val2;
                            // The doubles are compared exactly, with no tolerance. Equal values
                            // can still conflict through nil, which the next branch checks.
                            if (final_val1 != final_val2)
                            {
                                count = count + 1;
                            }
                            else if (ins.getXsiNil().Equals("false") | ins.getXsiNil().Equals(""))
                            {
                                // ins counts as not nil when xsiNil is "false" or empty. A
                                // matching fact marked nil "true" is then a conflict even though
                                // the values agree.
                                if ((((InsElement)arrELement.get(j)).getXsiNil().Equals("true")))
                                {
                                    count = count + 1;
                                }

                            }

                        }

                    }
                }
            }
            catch (java.lang.NumberFormatException)
            {
            }

            // Any conflict, however many, gives 1.
            if (count > 0)
            {
                logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 1");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 0");
            return 0;
        }

        public virtual int chkReportValue(InsElement element, TreeMap localErrorHash, TreeMap localErrorHashMCA, java.util.List arrSchemaDocument, string ele_type)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering chkReportValue method which takes InsElement as parameter,of InsElementValidator");
            // The report value is parsed before getChildElement is called. A value
            // Double.parseDouble cannot read throws NumberFormatException, which is not caught
            // here. The method always returns 0 otherwise.
            getChildElement(localErrorHash, localErrorHashMCA, element.getLocalName(), element.getContextRef(), java.lang.Double.parseDouble(element.getReportValue().ToString()), element, arrSchemaDocument, ele_type);
            logger.log(org.apache.log4j.Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator");
            return 0;
        }

        public virtual int USGAAPinsElementType(InsElement element)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator");

            // The qualified name "us-gaap:Foo" becomes "us-gaap_Foo" so it can be compared with
            // schema element ids.
            String elementid = element.getLocalName().Replace(':', '_');
            java.util.List arrSchemaDoc = localDAO.getArrSchemaDocument();
            for (int j = 0; j < arrSchemaDoc.size(); j++)
            {
                java.util.List arrXSDElement = ((SchemaDocument)arrSchemaDoc.get(j)).getArrXsdElement();
                for (int k = 0; k < arrXSDElement.size(); k++)
                {
                    if (elementid.Equals(((XsdElement)arrXSDElement.get(k)).getId()))
                    {
                        // The two literal domain item types return at once. Any other type is
                        // resolved through chkTypeDomain and accepted if the result ends with
                        // ":domainItemType".
                        if (((XsdElement)arrXSDElement.get(k)).getType().Equals("nonnum:domainItemType") || ((XsdElement)arrXSDElement.get(k)).getType().Equals("us-types:domainItemType"))
                        {
                            return 1;
                        }

                        // A schema element with a matching id but another type does not end the
                        // search. Later schema documents are still scanned, and 0 is returned only
                        // when none qualifies.
                        String type = CommonElementValidator.chkTypeDomain(((XsdElement)arrXSDElement.get(k)).getType(), localDAO);
                        if (type.EndsWith(":domainItemType", StringComparison.Ordinal))
                        {
                            logger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator, return 1");
                            return 1;
                        }
                    }
                }
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator, return 0");
            return 0;
        }

        public virtual int USGAAPchkElementinPresentation(String elementId)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkElementinPresentation method which takes InsElement as parameter,of InsElementValidator.");
            // ":" is replaced with "_", so "dei:DocumentType" is looked up as "dei_DocumentType".
            elementId = elementId.Replace(':', '_');
            logger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkElementinPresentation method which takes InsElement as parameter,of InsElementValidator, return USGAAPchkPresentation() method value");
            return USGAAPchkPresentation(elementId);
        }

        /// <summary>
        /// Only the first instance element whose local name equals element is checked. It returns 1
        /// when no such element exists, or when any context it refers to has explicit members in
        /// either member list. Otherwise it returns 0.
        /// </summary>
        public virtual int USGAAPchkElementPeriod(String element, java.util.List arrInsElement, TreeMap localErrorHash)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");

            java.util.List arrContext = localDAO.getInstanceDocument().getArrContext();
            int flag = 0;
            for (int i = 0; i < arrInsElement.size(); i++)
            {
                if (element.Equals(((InsElement)arrInsElement.get(i)).getLocalName()))
                {
                    for (Int32 j = 0; j < arrContext.size(); j++)
                    {
                        if (((InsElement)arrInsElement.get(i)).getContextRef().Equals(((Context)arrContext.get(j)).getId()))
                        {
                            // A dimensional context returns 1 at once, before the end date is
                            // compared.
                            if (((Context)arrContext.get(j)).getEntity().getSegment().getArrExplicitMember().size() > 0 || ((Context)arrContext.get(j)).getSegm().getArrExplicitMember().size() > 0)
                            {
                                return 1;
                            }
                            else if (((Context)arrContext.get(j)).getEntity().getSegment().getArrExplicitMember().size() == 0 && ((Context)arrContext.get(j)).getSegm().getArrExplicitMember().size() == 0 && ((Context)arrContext.get(j)).getPeriod().getEndDate().Equals(((InsElement)arrInsElement.get(i)).getReportValue()))
                            {
                                // For a context without members, the element's report value must
                                // equal the period end date string exactly. Different formatting
                                // of the same date does not match.
                                flag = 1;
                            }
                        }

                    }

                    // No matching context without members gave an equal end date, so an error is
                    // recorded in localErrorHash under dei:DocumentPeriodEndDate.
                    if (flag == 0)
                    {
                        ErrorModel.addErrorCode("60520", localErrorHash, "dei:DocumentPeriodEndDate");

                    }
                    // Once the first matching element is handled, the method returns and does not
                    // look at later elements with the same name.
                    return 0;
                }
            }

            logger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
            // Also reached when arrInsElement is empty.
            return 1;
        }
    }
}
