/*
 * Checks arcs in XBRL linkbase extended links for cycles and duplicate targets that the US-GAAP
 * and XBRL dimension rules forbid, and checks single arc attributes. Each check resolves arc
 * from/to labels to locators, splits a locator href at '#' into a schema file name and an element
 * id, and walks the link's arcs. Findings are written into the caller's localErrorHash through
 * ErrorModel.addErrorCode. Several checks share the class field cnt, so they reset it before
 * counting and read it afterwards; calls on one instance should not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using java.util;
using com.brarozo.xbrl.validator.dao;
using org.apache.log4j;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    /// <summary>Class ArcsValidator
    /// 	
    /// 	
    /// </summary>
    public partial class ArcsValidator: java.lang.Object
    {
        /// <summary>
        /// Flags error 61604 when a non-domain item element at the arc's to end is targeted by more
        /// than one arc in this link. The from end must resolve to a locator and then to a schema
        /// element in localDAO, or the lookups fail.
        /// </summary>
        public virtual void  chkUSGAAPCycleAllowedLineItem(Arcs rt, ExtendedLink extendedLink, TreeMap localErrorHash)
        {
            ArrayList fromAnalogousElement = new ArrayList();
            // Despite their names, arcsList is filled with the link's locators and locatorsList
            // with its arcs, and the code below uses them that way.
            ArrayList arcsList = new ArrayList();
            ArrayList locatorsList = new ArrayList();
            SchemaDocument sd = new SchemaDocument();
            XsdElement xsdE = new XsdElement();
            Locator loc = new Locator();
            arcsList.addAll(extendedLink.getArrLocators());
            locatorsList.addAll(extendedLink.getArrArcs());
            // A probe Locator carrying only the from label is passed to indexOf to find the
            // matching locator.
            loc.setLabel(rt.getFrom());
            cnt = 0;
            // An href such as "dir/x.xsd#Assets" splits into temp[0] "dir/x.xsd" and temp[1]
            // "Assets".
            string[] temp = ((Locator)arcsList.get(arcsList.indexOf(loc))).getHref().Split('#');
            // Backslash is tested first, so "a\b/x.xsd" keeps "b/x.xsd" as the file name. With no
            // separator the whole part before '#' is used.
            if (temp[0].Contains("\\"))
            {
                sd.setFileName(temp[0].Substring(temp[0].LastIndexOf("\\") + 1));
            }
            else if (temp[0].Contains("/"))
            {
                sd.setFileName(temp[0].Substring(temp[0].LastIndexOf("/") + 1));
            }
            else
            {
                sd.setFileName(temp[0]);
            }
            xsdE.setId(temp[1]);
            // The probes sd and xsdE carry only a file name and an id, and indexOf matches them
            // against the loaded schemas and their elements.
            SchemaDocument document = (SchemaDocument)localDAO.getArrSchemaDocument().get(localDAO.getArrSchemaDocument().indexOf(sd));
            XsdElement elementToValidated = (XsdElement)document.getArrXsdElement().get(document.getArrXsdElement().indexOf(xsdE));
            // Only items outside the domainItemType family are counted. For any other element cnt
            // stays 0 and no error is raised.
            if (elementToValidated.getSubstitutionGroup().Equals("xbrli:item") &&
                    !elementToValidated.getType().EndsWith("domainItemType"))
            {
                loc.setLabel(rt.getTo());
                // temp is reused here, so the error message below names the to element's id rather
                // than the from element's id.
                temp = ((Locator)arcsList.get(arcsList.indexOf(loc))).getHref().Split('#');
                fromAnalogousElement.clear();
                // Every locator whose href ends with the target id is collected, because one
                // element can be referenced by several locators with different labels.
                for (int i2 = 0; i2 < arcsList.size(); i2++)
                {
                    if (((Locator)arcsList.get(i2)).getHref().EndsWith(temp[1]))
                    {
                        fromAnalogousElement.add(((Locator)arcsList.get(i2)).getLabel());
                    }
                }
                // Each arc whose to label is one of those labels adds one to cnt. Two arcs landing
                // on separate locators of the same element give cnt 2 and one error.
                for (int i2 = 0; i2 < (locatorsList.size()); i2++)
                {
                    if (fromAnalogousElement.contains(((Arcs)locatorsList.get(i2)).getTo()))
                    {
                        cnt++;
                    }
                }
            }
            if (cnt > 1)
            {
                ErrorModel.addErrorCode("61604", localErrorHash, temp[1] + " extendedLink: " + extendedLink.getRole() + "!!");
            }
        }

        /// <summary>
        /// Runs the same count as chkUSGAAPCycleAllowedLineItem on the same data. The only
        /// difference is that it reports the code inconsistency_600-0013 instead of 61604.
        /// </summary>
        public virtual void  chkInconsistencyUSGAAPCycleAllowedLineItem(Arcs rt, ExtendedLink extendedLink, TreeMap localErrorHash)
        {
            ArrayList fromAnalogousElement = new ArrayList();
            ArrayList arcsList = new ArrayList();
            ArrayList locatorsList = new ArrayList();
            SchemaDocument sd = new SchemaDocument();
            XsdElement xsdE = new XsdElement();
            Locator loc = new Locator();
            arcsList.addAll(extendedLink.getArrLocators());
            locatorsList.addAll(extendedLink.getArrArcs());
            loc.setLabel(rt.getFrom());
            cnt = 0;
            string[] temp = ((Locator)arcsList.get(arcsList.indexOf(loc))).getHref().Split('#');
            if (temp[0].Contains("\\"))
            {
                sd.setFileName(temp[0].Substring(temp[0].LastIndexOf("\\") + 1));
            }
            else if (temp[0].Contains("/"))
            {
                sd.setFileName(temp[0].Substring(temp[0].LastIndexOf("/") + 1));
            }
            else
            {
                sd.setFileName(temp[0]);
            }
            xsdE.setId(temp[1]);
            SchemaDocument document = (SchemaDocument)localDAO.getArrSchemaDocument().get(localDAO.getArrSchemaDocument().indexOf(sd));
            XsdElement elementToValidated = (XsdElement)document.getArrXsdElement().get(document.getArrXsdElement().indexOf(xsdE));
            if (elementToValidated.getSubstitutionGroup().Equals("xbrli:item") &&
                    !elementToValidated.getType().EndsWith("domainItemType"))
            {
                loc.setLabel(rt.getTo());
                temp = ((Locator)arcsList.get(arcsList.indexOf(loc))).getHref().Split('#');
                fromAnalogousElement.clear();
                for (int i2 = 0; i2 < arcsList.size(); i2++)
                {
                    if (((Locator)arcsList.get(i2)).getHref().EndsWith(temp[1]))
                    {
                        fromAnalogousElement.add(((Locator)arcsList.get(i2)).getLabel());
                    }
                }
                for (int i2 = 0; i2 < (locatorsList.size()); i2++)
                {
                    if (fromAnalogousElement.contains(((Arcs)locatorsList.get(i2)).getTo()))
                    {
                        cnt++;
                    }
                }
            }
            if (cnt > 1)
            {
                ErrorModel.addErrorCode("inconsistency_600-0013", localErrorHash, temp[1] + " extendedLink: " + extendedLink.getRole() + "!!");
            }
        }

        /// <summary>
        /// Builds a hypercube tree below the from element, then checks both ends of every
        /// domain-member arc in the link against that tree. Error 61604 is reported for each end
        /// found more than once.
        /// </summary>
        public virtual void chkUSGAAPCyclesAllowed(Arcs rt, ExtendedLink extendedLink,
                TreeMap localErrorHash)
        {
            ArrayList arcsList = new ArrayList();
            ArrayList locatorsList = new ArrayList();
            Locator loc = new Locator();
            ArrayList visited = new ArrayList();
            HyperCube HC = new HyperCube();
            loc.setLabel(rt.getFrom());
            locatorsList.addAll(extendedLink.getArrLocators());
            arcsList.addAll(extendedLink.getArrArcs());
            string[] temp = ((Locator)locatorsList.get(locatorsList.indexOf(loc))).getHref().Split('#');
            // getAllChildHypercube fills HC from the element id in temp[1]. visited is passed
            // fresh, so each call starts a new walk.
            getAllChildHypercube(visited, HC, locatorsList, arcsList, temp[1]);
            HyperCube Temp = new HyperCube();
            for (int i = 0; i < arcsList.size(); i++)
            {
                // The arcrole comparison is exact, so only arcs with precisely this domain-member
                // URI are checked.
                if (((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
                {
                    loc.setLabel(((Arcs)arcsList.get(i)).getFrom());
                    temp = ((Locator)locatorsList.get(locatorsList.indexOf(loc))).getHref().Split('#');
                    Temp.setValue(temp[1]);
                    // cnt is reset before each findelement call, and its value afterwards is read
                    // as the number of times Temp's value occurs among HC's children.
                    cnt = 0;
                    findelement(Temp, HC.getChild());
                    if (cnt > 1)
                    {
                        ErrorModel.addErrorCode("61604", localErrorHash, temp[1] + " extendedLink: " + extendedLink.getRole() + "!!");
                    }
                    // The to end is checked separately, so one arc can add two errors: one for
                    // each end that repeats in the tree.
                    loc.setLabel(((Arcs)arcsList.get(i)).getTo());
                    temp = ((Locator)locatorsList.get(locatorsList.indexOf(loc))).getHref().Split('#');
                    Temp.setValue(temp[1]);
                    cnt = 0;
                    findelement(Temp, HC.getChild());
                    if (cnt > 1)
                    {
                        ErrorModel.addErrorCode("61604", localErrorHash, temp[1] + " extendedLink: " + extendedLink.getRole() + "!!");
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same walk as chkUSGAAPCyclesAllowed but reports inconsistency_600-0013.
        /// </summary>
        public virtual void chkInconsistencyUSGAAPCyclesAllowed(Arcs rt, ExtendedLink extendedLink,
                TreeMap localErrorHash)
        {
            ArrayList arcsList = new ArrayList();
            ArrayList locatorsList = new ArrayList();
            Locator loc = new Locator();
            ArrayList visited = new ArrayList();
            HyperCube HC = new HyperCube();
            loc.setLabel(rt.getFrom());
            locatorsList.addAll(extendedLink.getArrLocators());
            arcsList.addAll(extendedLink.getArrArcs());
            string[] temp = ((Locator)locatorsList.get(locatorsList.indexOf(loc))).getHref().Split('#');
            getAllChildHypercube(visited, HC, locatorsList, arcsList, temp[1]);
            HyperCube Temp = new HyperCube();
            for (int i = 0; i < arcsList.size(); i++)
            {
                if (((Arcs)arcsList.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
                {
                    loc.setLabel(((Arcs)arcsList.get(i)).getFrom());
                    temp = ((Locator)locatorsList.get(locatorsList.indexOf(loc))).getHref().Split('#');
                    Temp.setValue(temp[1]);
                    cnt = 0;
                    findelement(Temp, HC.getChild());
                    if (cnt > 1)
                    {
                        ErrorModel.addErrorCode("inconsistency_600-0013", localErrorHash,  temp[1] + " extendedLink: " + extendedLink.getRole() + "!!");
                    }
                    loc.setLabel(((Arcs)arcsList.get(i)).getTo());
                    temp = ((Locator)locatorsList.get(locatorsList.indexOf(loc))).getHref().Split('#');
                    Temp.setValue(temp[1]);
                    cnt = 0;
                    findelement(Temp, HC.getChild());
                    if (cnt > 1)
                    {
                        ErrorModel.addErrorCode("inconsistency_600-0013", localErrorHash, temp[1] + " extendedLink: " + extendedLink.getRole() + "!!");
                    }
                }
            }
        }

        /// <summary>
        /// Looks for an XBRL cycle from the arc's from label across every extended link in all
        /// loaded linkbases that has the same local name and role. It returns 1 and records
        /// xbrl_cyclefound when one is found, and 0 otherwise.
        /// </summary>
        public virtual int chkXBRLCyclesAllowed(Arcs rt, ExtendedLink extendedLink,
            TreeMap localErrorHash)
        {

            ArrayList ArcsList = new ArrayList();
            ArrayList visited = new ArrayList();
            ArrayList locatorsList = new ArrayList();

            // Links with matching name and role in different documents are merged into one
            // network. A cycle spread across files is therefore seen as a single graph.
            for (int i = 0; i < localDAO.getArrLinkbaseDocument().size(); i++)
            {
                ArrayList temp =
                        ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(i)).getArrExtendedLink();
                for (int j = 0; j < temp.size(); j++)
                {
                    if (((ExtendedLink)temp.get(j)).getLocalName().Equals(extendedLink.getLocalName()) &&
                            ((ExtendedLink)temp.get(j)).getRole().Equals(extendedLink.getRole()))
                    {
                        ArcsList.addAll(((ExtendedLink)temp.get(j)).getArrArcs());
                        locatorsList.addAll(((ExtendedLink)temp.get(j)).getArrLocators());
                    }
                }
            }
            getChildElementXBRL(rt.getFrom(), locatorsList, ArcsList, visited);
            // The cycle test is whether the starting label is in visited after getChildElementXBRL
            // has walked the merged network.
            if (visited.contains(rt.getFrom()))
            {
                ErrorModel.addErrorCode("xbrl_cyclefound", localErrorHash, rt.getFrom() + " extendedLink: " + extendedLink.getRole() + "!!");
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Checks each dimension-domain arc leaving the arc's from label for a directed cycle. The
        /// link's own arcs are merged with those of every link in arExtendedLinks whose role
        /// matches an arc's targetRole. Any cycle is recorded as dimerr8, and the method returns 0
        /// in every case.
        /// </summary>
        public virtual int chkUSGAAPCyclesAllowedN(Arcs rt, ExtendedLink extendedLink,
            List arExtendedLinks, TreeMap localErrorHash)
        {
            ArrayList ArcsList = new ArrayList();
            ArrayList arcs = new ArrayList();
            ArrayList arcsListN = new ArrayList();
            ArcsList.addAll(extendedLink.getArrArcs());
            arcs.addAll(extendedLink.getArrArcs());
            ArrayList locatorsList = new ArrayList();
            locatorsList.addAll(extendedLink.getArrLocators());
            for (int i = 0; i < ArcsList.size(); i++)
            {
                // A targetRole counts only when it is non-null and is neither the "NULL" marker
                // nor empty.
                if (((Arcs)ArcsList.get(i)).getTargetRole() != null &&
                        !((Arcs)ArcsList.get(i)).getTargetRole().Equals("NULL") &&
                        !((Arcs)ArcsList.get(i)).getTargetRole().Equals(""))
                {
                    for (int j = 0; j < arExtendedLinks.size(); j++)
                    {
                        if (((Arcs)ArcsList.get(i)).getTargetRole().Equals(((ExtendedLink)arExtendedLinks.get(j)).getRole()))
                        {
                            // If several arcs name the same targetRole, that link's arcs and
                            // locators are appended once per such arc.
                            arcsListN.addAll(((ExtendedLink)arExtendedLinks.get(j)).getArrArcs());
                            locatorsList.addAll(((ExtendedLink)arExtendedLinks.get(j)).getArrLocators());
                        }
                    }
                }
            }
            // arcs now holds the link's own arcs followed by all the arcs reached through target
            // roles. The cycle search runs over this combined list.
            arcs.addAll(arcsListN);
            ArrayList domains = new ArrayList();
            Locator task = new Locator();
            for (int i = 0; i < arcs.size(); i++)
            {
                if (rt.getFrom().Equals(((Arcs)arcs.get(i)).getFrom())
                        && ((Arcs)arcs.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
                {
                    task.setLabel(((Arcs)arcs.get(i)).getTo());
                    // The to label must resolve to a locator, because its href supplies the
                    // element id placed in the error message.
                    Locator task1 = (Locator)locatorsList.get(locatorsList.indexOf(task));
                    bool isTrue = (false);
                    // isTrue is passed as false each time.
                    if (isDirectedCycle((Arcs)arcs.get(i), arcs, locatorsList, isTrue))
                    {
                        // The element id is the text after the first '#' in the href. For example,
                        // "x.xsd#Dim" gives "Dim".
                        ErrorModel.addErrorCode("dimerr8", localErrorHash, task1.getHref().Substring(task1.getHref().IndexOf("#") + 1) + " extendedLink: " + extendedLink.getRole() + "!!");
                    }
                    if (!domains.contains(((Arcs)arcs.get(i)).getTo()))
                    {
                        domains.add(((Arcs)arcs.get(i)).getTo());
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Finds the locator whose href equals domain and returns the first arc whose to label is
        /// that locator's label, or null if no arc points to it. The href must be present among the
        /// locators, or the lookup fails.
        /// </summary>
        public virtual Arcs getArcs(List arcsList, string domain, List locatorsList)
        {
            Locator locator = new Locator();
            locator.setHref(domain);
            string label = ((Locator)locatorsList.get(locatorsList.indexOf(locator))).getLabel();
            for (int i = 0; i < arcsList.size(); i++)
            {
                if (((Arcs)arcsList.get(i)).getTo().Equals(label))
                {
                    return (Arcs)arcsList.get(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Classifies the arc's contextElement. It returns 1 when the value is missing (the "NULL"
        /// marker or empty), 2 when the value is neither segment nor scenario, and 0 when it is
        /// valid.
        /// </summary>
        public virtual int chkContextElement(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkContextElement, with arcs parameter, of ArcsValidator.");
            if ((ar.getContextElement().Equals("NULL") || ar.getContextElement().Equals("")))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkContextElement, with arcs parameter, from if condition of ArcsValidator.");
                return 1;
            }
            else if (!(ar.getContextElement().Trim().Equals("segment") || ar.getContextElement().Trim().Equals("scenario")))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkContextElement, with arcs parameter, else if condition of ArcsValidator.");
                return 2;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkContextElement, with arcs parameter, of ArcsValidator.");
            return 0;
        }
        /// <summary>
        /// Classifies the arc's type. It returns 1 for empty, 2 for anything other than exactly
        /// "arc" (case-sensitive, not trimmed), and 0 otherwise.
        /// </summary>
        public virtual int chkType(Arcs ar)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkType, with arcs parameter, of ArcsValidator.");
            if (ar.getType().Equals(""))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkType, with arcs parameter, from first if of ArcsValidator.");
                return 1;
            }
            else if (!ar.getType().Equals("arc"))
            {
                ArcsValidatorLogger.log(Level.INFO, "Exiting chkType, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkType, with arcs parameter, from third if of ArcsValidator.");
            return 0;
        }
    }

}
