/*
 * Runs checks on arcs and returns small integer codes. The checks cover calculation weights
 * against the balance of the two linked concepts, whether a calculation relationship outlives
 * prohibition across all linkbases, repeated from/to label pairs, repeated targets of item
 * concepts, and whether a general-special arc joins item concepts. Locator hrefs are split at '#'
 * into a schema file name, with any directory part removed, and an element id. Those parts are
 * used to find XsdElement entries in the schema documents that localDAO supplies. Several methods
 * catch every exception and return 0, so a failed lookup looks the same as a passed check.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using java.util;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator
    {
        /// <summary>
        /// Returns 3 when neither concept's type contains monetaryItemType and a weight is given.
        /// Returns 2 when the weight does not match the pair of balances, or when the balances are
        /// not a credit/debit pairing. Otherwise it returns 0, which includes failed lookups. For
        /// example, credit to credit with weight "-1" gives 2, and with "1" gives 0. Weights are
        /// compared as exact strings, so "1.0" matches none of them.
        /// </summary>
        public virtual int chkCalculationArcweight(List locatorList, Arcs basearrArcs)
        {
            string[] temp = new string[2];
            // tsd is reused as the search key for contains and indexOf on schDoc, and only its
            // file name is set before each search.
            SchemaDocument tsd = new SchemaDocument();
            List schDoc = localDAO.getArrSchemaDocument();
            string weight = basearrArcs.getWeight();
            string from = basearrArcs.getFrom();
            string to = basearrArcs.getTo();
            string fromId = null;
            string toId = null;
            SchemaDocument sd = null;
            SchemaDocument toSd = null;
            try
            {
                // The search stops once both labels are found. sd holds the document of the from
                // locator and toSd that of the to locator, so each id is looked up in its own
                // document.
                for (int i = 0; i < locatorList.size(); i++)
                {
                    // temp[0] is the path and temp[1] the element id. An href without '#' has no
                    // temp[1], so if its label matches, the access throws and the empty catch ends
                    // the search with whatever was found by then.
                    temp = ((Locator)locatorList.get(i)).getHref().Split('#');
                    // A path containing any backslash is cut after its last backslash, and only
                    // otherwise after its last slash, so "../base/a.xsd" becomes "a.xsd".
                    if (temp[0].Contains("\\"))
                    {
                        tsd.setFileName(temp[0].Substring(temp[0].LastIndexOf("\\") + 1));
                    }
                    else if (temp[0].Contains("/"))
                    {
                        tsd.setFileName(temp[0].Substring(temp[0].LastIndexOf("/") + 1));
                    }
                    else
                    {
                        tsd.setFileName(temp[0]);
                    }
                    // locSd stays null when no schema document has that file name, and the null is
                    // found later when the elements are read.
                    SchemaDocument locSd = null;
                    if (schDoc.contains(tsd))
                    {
                        locSd = (SchemaDocument)schDoc.get(schDoc.indexOf(tsd));
                    }
                    // These are separate ifs, so one locator whose label equals both from and to
                    // fills both ids.
                    if (((Locator)locatorList.get(i)).getLabel().Equals(from))
                    {
                        fromId = temp[1];
                        sd = locSd;
                    }
                    if (((Locator)locatorList.get(i)).getLabel().Equals(to))
                    {
                        toId = temp[1];
                        toSd = locSd;
                    }
                    if (fromId != null && toId != null)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                XsdElement fromEl = new XsdElement();
                XsdElement toEl = new XsdElement();
                fromEl.setId(fromId);
                toEl.setId(toId);
                // An id missing from the element list gives indexOf -1, so get throws and the
                // method returns 0; a null sd or toSd does the same.
                string fromBalAtt = ((XsdElement)sd.getArrXsdElement().get(sd.getArrXsdElement().indexOf(fromEl))).getBalance();
                string toBalAtt = ((XsdElement)toSd.getArrXsdElement().get(toSd.getArrXsdElement().indexOf(toEl))).getBalance();
                // The weight is judged only when both concepts carry a non-empty balance;
                // otherwise the method falls through to return 0.
                if (fromBalAtt != null && toBalAtt != null && !(fromBalAtt.Equals("")) && !(toBalAtt.Equals("")))
                {
                    string fromType = ((XsdElement)sd.getArrXsdElement().get(sd.getArrXsdElement().indexOf(fromEl))).getType();
                    string toType = ((XsdElement)toSd.getArrXsdElement().get(toSd.getArrXsdElement().indexOf(toEl))).getType();
                    // Type names without "xbrli" are first passed through chkType with localDAO,
                    // and only then tested for monetaryItemType.
                    if (!(fromType.Contains("xbrli")))
                    {
                        fromType = CommonElementValidator.chkType(fromType, localDAO);
                    }
                    if (!(toType.Contains("xbrli")))
                    {
                        toType = CommonElementValidator.chkType(toType, localDAO);
                    }
                    // If just one side is monetary, this test fails and the balance checks below
                    // run. If the weight is null there, weight.Equals throws and the catch returns
                    // 0.
                    if (!(fromType.Contains("monetaryItemType")) && !(toType.Contains("monetaryItemType")) && weight != null)
                    {
                        return 3;
                    }
                    else if (fromBalAtt.Equals("credit") && toBalAtt.Equals("credit"))
                    {
                        // With equal balances on both ends, a weight of "0" or "-1" is flagged;
                        // any other string falls through to return 0.
                        if (weight.Equals("0") || weight.Equals("-1"))
                        {
                            return 2;
                        }
                    }
                    else if (fromBalAtt.Equals("debit") && toBalAtt.Equals("credit"))
                    {
                        // With opposite balances, a weight of "0" or "1" is flagged.
                        if (weight.Equals("0") || weight.Equals("1"))
                        {
                            return 2;
                        }
                    }
                    else if (fromBalAtt.Equals("credit") && toBalAtt.Equals("debit"))
                    {
                        if (weight.Equals("0") || weight.Equals("1"))
                        {
                            return 2;
                        }
                    }
                    else if (fromBalAtt.Equals("debit") && toBalAtt.Equals("debit"))
                    {
                        if (weight.Equals("0") || weight.Equals("-1"))
                        {
                            return 2;
                        }
                    }
                    else
                    {
                        // This is reached by any pair outside the four exact lowercase
                        // combinations, for example "credit" with "Credit".
                        return 2;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Gathers the arcs of every extended link, in every linkbase document, that has the same
        /// role and local name as extendedlink. Among them it counts those whose from and to
        /// concept ids equal those of basearrArcs, and how many of those are prohibited. The from
        /// ids are compared ignoring case and the to ids exactly. Returns 1 while matches outnumber
        /// prohibitions: two matches with one prohibited give 1, and one match prohibited once
        /// gives 0. Any exception, such as a locator without a concept, gives 0.
        /// </summary>
        public virtual int getAllChildCalculation(Arcs basearrArcs, ExtendedLink extendedlink)
        {
            List arrLinkbaseDocument = localDAO.getArrLinkbaseDocument();
            ArrayList allArc = new ArrayList();
            int hitCount = 0;
            int prohibitCount = 0;
            try
            {
                for (int j = 0; j < arrLinkbaseDocument.size(); j++)
                {
                    ArrayList tempExtList = ((LinkbaseDocument)arrLinkbaseDocument.get(j)).getArrExtendedLink();
                    for (int i = 0; i < tempExtList.size(); i++)
                    {
                        if (((ExtendedLink)tempExtList.get(i)).getRole().Equals(extendedlink.getRole()) && ((ExtendedLink)tempExtList.get(i)).getLocalName().Equals(extendedlink.getLocalName()))
                        {
                            allArc.addAll(((ExtendedLink)((LinkbaseDocument)arrLinkbaseDocument.get(j)).getArrExtendedLink().get(i)).getArrArcs());
                        }
                    }
                }
                prohibitCount = 0;
                for (int i = 0; i < allArc.size(); i++)
                {
                    if (basearrArcs.getFromLocator().getConcept().getId().Equals(((Arcs)allArc.get(i)).getFromLocator().getConcept().getId(), StringComparison.OrdinalIgnoreCase) && basearrArcs.getToLocator().getConcept().getId().Equals(((Arcs)allArc.get(i)).getToLocator().getConcept().getId()))
                    {
                        hitCount++;
                        if (((Arcs)allArc.get(i)).getUse().Equals("prohibited"))
                            prohibitCount++;
                    }
                }
                if (hitCount > prohibitCount)
                    return 1;
                else
                    return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns 1 if any two arcs in the list have both the same from label and the same to
        /// label, and 0 otherwise. It does this by comparing each pair of indexes once. An empty
        /// list gives 0. A null label throws, and the result found so far is returned.
        /// </summary>
        public virtual int getLinkLabelCounterall(ArrayList arrArcs)
        {
            string[] from = new string[arrArcs.size()];
            string[] to = new string[arrArcs.size()];
            int found = 0;
            try
            {
                for (int i = 0; i < arrArcs.size(); i++)
                {
                    from[i] = ((Arcs)arrArcs.get(i)).getFrom();
                    to[i] = ((Arcs)arrArcs.get(i)).getTo();
                }
                for (int i = 0; i < arrArcs.size(); i++)
                {
                    // The break leaves only this inner loop; the outer loop goes on, but found
                    // cannot return to 0.
                    for (int j = i + 1; j < arrArcs.size(); j++)
                    {
                        if (from[i].Equals(from[j]) && to[i].Equals(to[j]))
                        {
                            found = 1;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            if (found == 0)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Looks up the locator's concept in each schema document whose file name matches, ignoring
        /// case. Only if its substitution group ends with ":item" does it count the arcs in
        /// arcsList whose to label equals that of arcs. Returns 1 when there is more than one such
        /// arc. For example, three arcs to "loc_A" give 1 and a single one gives 0. There is no
        /// catch, so an href without '#' makes Substring(0, -1) throw to the caller.
        /// </summary>
        public virtual int chkPrimaryItemPolymorphism(Locator locator, Arcs arcs, List arcsList)
        {
            ArcsValidatorLogger.info("Entering chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            List schDoc = localDAO.getArrSchemaDocument();
            string schemaFileName = locator.getHref().Substring(0, locator.getHref().IndexOf("#"));
            string conceptId = locator.getHref().Substring(locator.getHref().IndexOf("#") + 1);
            XsdElement xsdEle = new XsdElement();
            xsdEle.setId(conceptId);
            int itemFlag = 0;
            string schFileStrLetters;
            if (schemaFileName.Contains("\\"))
            {
                schFileStrLetters = schemaFileName.Substring(schemaFileName.LastIndexOf("\\") + 1);
            }
            else if (schemaFileName.Contains("/"))
            {
                schFileStrLetters = schemaFileName.Substring(schemaFileName.LastIndexOf("/") + 1);
            }
            else
            {
                schFileStrLetters = schemaFileName;
            }
            for (int i = 0; i < schDoc.size(); i++)
            {
                if(((SchemaDocument)schDoc.get(i)).getFileName().Equals(schFileStrLetters, StringComparison.OrdinalIgnoreCase))
                {
                    List xsdEleList = ((SchemaDocument)schDoc.get(i)).getArrXsdElement();
                    for (int j = 0; j < xsdEleList.size(); j++)
                    {
                        if (xsdEleList.contains(xsdEle))
                        {
                            XsdElement temp = (XsdElement)xsdEleList.get(xsdEleList.indexOf(xsdEle));
                            // Any prefix passes, such as "xbrli:item". The break ends only the j
                            // loop, so later schema documents with the same name are still
                            // searched, but itemFlag stays 1.
                            if (temp.getSubstitutionGroup().EndsWith(":item"))
                            {
                                itemFlag = 1;
                                break;
                            }
                        }
                    }
                }
            }
            // The exit message is logged before the arc count runs.
            ArcsValidatorLogger.info("Exiting chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            if (itemFlag != 0)
            {
                int hitCount = 0;
                for (int i = 0; i < arcsList.size(); i++)
                {
                    // Labels are compared, not concepts. If arcs is itself in arcsList, it counts
                    // toward hitCount.
                    if (((Arcs)arcsList.get(i)).getTo().Equals(arcs.getTo()))
                    {
                        hitCount++;
                    }
                }
                if (hitCount > 1)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Collects the locators of every extended link in taxobj. For each locator whose label is
        /// the arc's from or to label, it checks whether the concept's substitution group is
        /// exactly "xbrli:item", which is stricter than the ":item" suffix test above. Returns 1
        /// when neither end is such an item, and 0 when at least one is. For example, an item on
        /// the from side and a tuple on the to side give 0.
        /// </summary>
        public virtual int checkGeneralSpecialArcs(Arcs ar, LinkbaseDocument taxobj)
        {
            ArcsValidatorLogger.info("Entering checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int fromFlag = 0, toFlag = 0;
            List schDoc = localDAO.getArrSchemaDocument();
            ArrayList locatorList = new ArrayList();
            for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
            {
                locatorList.addAll(((ExtendedLink)taxobj.getArrExtendedLink().get(i)).getArrLocators());
            }
            for (int i = 0; i < locatorList.size(); i++)
            {
                if (ar.getFrom().Equals(((Locator)locatorList.get(i)).getLabel()))
                {
                    // An href without '#' gives IndexOf -1, so conceptid becomes the whole href.
                    // The Substring(0, -1) that follows then throws, and this method has no catch.
                    string conceptid = ((Locator)locatorList.get(i)).getHref().Substring(((Locator)locatorList.get(i)).getHref().IndexOf('#') + 1);
                    // The href part before '#', without any directory part, is compared with the
                    // stored file name, ignoring case.
                    string schemaFileName = ((Locator)locatorList.get(i)).getHref().Substring(0, ((Locator)locatorList.get(i)).getHref().IndexOf('#'));
                    // With no separator, LastIndexOfAny returns -1, and -1 + 1 = 0 keeps the whole
                    // name.
                    schemaFileName = schemaFileName.Substring(schemaFileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    for (int j = 0; j < schDoc.size(); j++)
                    {
                        if (schemaFileName.Equals(((SchemaDocument)schDoc.get(j)).getFileName(), StringComparison.OrdinalIgnoreCase))
                        {
                            for (int k = 0; k < ((SchemaDocument)schDoc.get(j)).getArrXsdElement().size(); k++)
                            {
                                if (conceptid.Equals(((XsdElement)((SchemaDocument)schDoc.get(j)).getArrXsdElement().get(k)).getId()) && ((XsdElement)((SchemaDocument)schDoc.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup().Equals("xbrli:item"))
                                {
                                    fromFlag = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
                // This is a separate if, so one locator whose label equals both ends can set both
                // flags.
                if (ar.getTo().Equals(((Locator)locatorList.get(i)).getLabel()))
                {
                    string conceptid = ((Locator)locatorList.get(i)).getHref().Substring(((Locator)locatorList.get(i)).getHref().IndexOf('#') + 1);
                    string schemaFileName = ((Locator)locatorList.get(i)).getHref().Substring(0, ((Locator)locatorList.get(i)).getHref().IndexOf('#'));
                    schemaFileName = schemaFileName.Substring(schemaFileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    for (int j = 0; j < schDoc.size(); j++)
                    {
                        if (schemaFileName.Equals(((SchemaDocument)schDoc.get(j)).getFileName(), StringComparison.OrdinalIgnoreCase))
                        {
                            for (int k = 0; k < ((SchemaDocument)schDoc.get(j)).getArrXsdElement().size(); k++)
                            {
                                if (conceptid.Equals(((XsdElement)((SchemaDocument)schDoc.get(j)).getArrXsdElement().get(k)).getId()) && ((XsdElement)((SchemaDocument)schDoc.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup().Equals("xbrli:item"))
                                {
                                    toFlag = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // The flags only ever go from 0 to 1, so several locators sharing a label can still
            // set them, but they cannot clear them.
            if (fromFlag == 0 && toFlag == 0)
            {
                ArcsValidatorLogger.info("Exiting checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                return 1;
            }
            ArcsValidatorLogger.info("Exiting checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }
    }
}
