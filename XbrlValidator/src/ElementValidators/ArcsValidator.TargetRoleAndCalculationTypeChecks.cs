/*
 * Validates arcs in loaded XBRL linkbases and returns integer status codes, with 0 as the passing
 * result. The checks cover an arc's target role, the numeric item types behind calculation
 * locators, domain members reached again below a dimensional arc target, and balance-bearing
 * elements that are not monetary. Every method reads taxonomy documents through the shared
 * localDAO. Locator hrefs are split at '#' into a document part and an element id, the document
 * part is cut to its file name, and a probe object carrying only that name is matched against the
 * DAO's schema document list with contains and indexOf. Exceptions inside most lookups are
 * swallowed, so a failed lookup falls through to the method's default result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.brarozo.xbrl.validator.datamodel;
using com.brarozo.xbrl.validator.dao;
using org.apache.log4j;
using java.lang;
using java.util;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator
    {
        /*
        * Method checks valid formatted role, whether its Base-spec or Template defined, or valid id of resource.
        */
        
        public virtual int chkTargetRole(Arcs ar, LinkbaseDocument taxobj)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkTargetRole, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            // Stays 0 until some roleRef resolves to a matching roleType or resource; after the
            // loop, a 0 here turns a non-empty role into return code 2.
            int flag = 0;
            string role = ar.getTargetRole();
            // An empty target role skips every check and ends in the final return 0.
            if (!role.Equals(""))
            {
                // Any role without "http:" is reported as malformed with code 1 before any lookup,
                // so "myRole" returns 1.
                if (!role.Contains("http:"))
                {
                    ArcsValidatorLogger.log(Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                    return 1;
                }
                // The standard link role is accepted at once, without needing a roleRef.
                if (role.Equals("http://www.xbrl.org/2003/role/link"))
                {
                    return 0;
                }
                java.util.ArrayList arrRoleref = taxobj.getArrRoleref();
                // Every roleRef is checked, not only the first match. Matching uses Contains, so a
                // roleRef whose URI merely contains the role text is also followed.
                for (int i = 0; i < arrRoleref.size(); i++)
                {
                    if (((RoleRef)arrRoleref.get(i)).getRoleURI().Contains(role))
                    {
                        com.brarozo.xbrl.validator.ElementValidators.RoleRefValidator roleRefValidator = new RoleRefValidator(localDAO);
                        int retVal = roleRefValidator.chkHref((RoleRef)arrRoleref.get(i));
                        // Only a roleRef whose href passes RoleRefValidator.chkHref with 0 is
                        // resolved further; any other result leaves flag unchanged.
                        if (retVal == 0)
                        {

                            // The href is split at '#': "schemas/abc.xsd#role1" gives the document
                            // part "schemas/abc.xsd" and the id "role1".
                            int indexOf = ((RoleRef)arrRoleref.get(i)).getHref().IndexOf('#');

                            string hrefwithoutID = ((RoleRef)arrRoleref.get(i)).getHref().Substring(0, indexOf);

                            string schemaDocNameWithPath = hrefwithoutID;  //Something path/filename

                            if (schemaDocNameWithPath.Contains("/"))
                            {
                                // Only the text after the last '/' is kept, so "schemas/abc.xsd"
                                // becomes "abc.xsd" and is compared with each DAO document's
                                // ToString.
                                int pathIndex = schemaDocNameWithPath.LastIndexOf('/');
                                schemaDocNameWithPath = schemaDocNameWithPath.Substring(pathIndex + 1);
                            }

                            string id = ((RoleRef)arrRoleref.get(i)).getHref().Substring(indexOf + 1);

                            int taxObjIndex = -1;


                            // The extension picks the search: a schema is searched for a roleType
                            // URI, and a linkbase is searched for a resource id.
                            if (schemaDocNameWithPath.Contains(".xsd"))
                            {
                                // The loop does not break, so if several documents match the name,
                                // the last one wins.
                                for (int l = 0; l < localDAO.getArrSchemaDocument().size(); l += 1)
                                    if (((SchemaDocument)localDAO.getArrSchemaDocument().get(l)).ToString().Equals(schemaDocNameWithPath))
                                    {
                                        taxObjIndex = l;
                                    }

                                if (taxObjIndex != -1)
                                {
                                    java.util.List arrSchemaDocRolTypeList = ((SchemaDocument)localDAO.getArrSchemaDocument().get(taxObjIndex)).getArrRoleType();
                                    for (int j = 0; j < arrSchemaDocRolTypeList.size(); j++)
                                    {
                                        // The roleType URI must equal the role exactly. The break
                                        // leaves only this inner loop, and the roleRef loop keeps
                                        // going.
                                        if (role.Equals(((RoleType)arrSchemaDocRolTypeList.get(j)).getRoleURI()))
                                        {
                                            flag = 1;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (schemaDocNameWithPath.Contains(".xml"))
                            {
                                for (int l = 0; l < localDAO.getArrLinkbaseDocument().size(); l += 1)
                                    if (((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(l)).ToString().Equals(schemaDocNameWithPath))
                                    {
                                        taxObjIndex = l;
                                    }

                                if (taxObjIndex != -1)
                                {
                                    ArrayList arrExtendedLink = ((LinkbaseDocument)localDAO.getArrLinkbaseDocument().get(taxObjIndex)).getArrExtendedLink();
                                    // Resources from all extended links of that linkbase are
                                    // pooled, so the fragment id may name a resource in any of
                                    // them.
                                    ArrayList allResources = new ArrayList();
                                    for (int k = 0; k < arrExtendedLink.size(); k += 1)
                                        allResources.addAll(((ExtendedLink)arrExtendedLink.get(k)).getArrResources());

                                    for (int k = 0; k < allResources.size(); k += 1)
                                        if (id.Equals(((Resources)allResources.get(k)).getId()))
                                        {
                                            flag = 1;
                                            break;
                                        }
                                }
                            }

                        }
                    }
                }
                // No followed roleRef produced a match, including when none matched or none passed
                // chkHref, so the role is reported with code 2.
                if (flag == 0)
                {
                    ArcsValidatorLogger.log(Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, from second if of ArcsValidator.");
                    return 2;
                }
            }
            ArcsValidatorLogger.log(Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }
        /*
        * Method iterates through entire locator list and checks for item type of the xsdElement
        */

        public virtual int chkCalculationArcElementTypes(java.util.List locatorList)
        {
            // Not reset for each locator: a locator whose file is not found reuses the previous
            // locator's document. For the first locator it stays null, and the null dereference
            // below is caught, so that locator goes uncounted.
            SchemaDocument xsdTaxObj = null;

            java.util.List taxObjArrList = localDAO.getArrSchemaDocument();

            // A single probe object is reused, and each locator overwrites its file name before
            // the lookup.
            SchemaDocument schemaDocToBeMatched = new SchemaDocument();

            int counter = 0;
            for (int i = 0; i < locatorList.size(); i += 1)
            {
                // If the href has no '#', elementId[1] throws and the catch skips the locator
                // without counting it.
                string[] elementId = ((Locator)locatorList.get(i)).getHref().Split('#');
                try
                {
                    // Backslash paths are checked before forward slashes, so "c:\\tax\\abc.xsd"
                    // and "tax/abc.xsd" both reduce to "abc.xsd".
                    if (elementId[0].Contains("\\"))
                        schemaDocToBeMatched.setFileName(elementId[0].Substring(elementId[0].LastIndexOf("\\") + 1));
                    else if (elementId[0].Contains("/"))
                        schemaDocToBeMatched.setFileName(elementId[0].Substring(elementId[0].LastIndexOf("/") + 1));
                    else
                        schemaDocToBeMatched.setFileName(elementId[0]);

                    if (taxObjArrList.contains(schemaDocToBeMatched))
                        xsdTaxObj = (SchemaDocument)taxObjArrList.get(taxObjArrList.indexOf(schemaDocToBeMatched));

                    XsdElement elemToBeMatched = new XsdElement();
                    elemToBeMatched.setId(elementId[1]);

                    if (xsdTaxObj.getArrXsdElement().contains(elemToBeMatched))
                    {
                        string tempStr;
                        // A type without the "xbrli:" prefix is passed through
                        // CommonElementValidator.chkType with localDAO, and the result is compared
                        // instead.
                        if (!((XsdElement)xsdTaxObj.getArrXsdElement().get(xsdTaxObj.getArrXsdElement().indexOf(elemToBeMatched))).getType().Contains("xbrli:"))
                            tempStr = CommonElementValidator.chkType(((XsdElement)xsdTaxObj.getArrXsdElement().get(xsdTaxObj.getArrXsdElement().indexOf(elemToBeMatched))).getType(), localDAO);
                        else
                            tempStr = ((XsdElement)xsdTaxObj.getArrXsdElement().get(xsdTaxObj.getArrXsdElement().indexOf(elemToBeMatched))).getType();

                        // Only these seven numeric item types count. Any other type, or an element
                        // id not found, leaves the counter unchanged.
                        if (tempStr.Equals("xbrli:monetaryItemType") || tempStr.Equals("xbrli:sharesItemType") ||
                            tempStr.Equals("xbrli:decimalItemType") || tempStr.Equals("xbrli:doubleItemType")
                            || tempStr.Equals("xbrli:floatItemType") || tempStr.Equals("xbrli:pureItemType") ||
                            tempStr.Equals("xbrli:integerItemType"))
                        {
                            ++counter;
                            continue;
                        }

                    }
                }
                catch (System.Exception)
                {
                }
            }

            // Returns 0 only when every locator counted. An empty list also gives 0, because 0
            // equals 0. Any unresolved, non-numeric or failing locator gives 1.
            if (counter == locatorList.size())
                return 0;
            return 1;
        }

        /*
         * Method collects the children of the arc target and reports those that are also domain members of the arc source.
         * It returns 1 if the children could not be collected, else 0.
         */
        public virtual int chkPrimaryItemPolymorphism(Arcs ar, ExtendedLink extendedLink, LinkbaseDocument taxobj, java.util.TreeMap localErrorHash)
        {
            ArcsValidatorLogger.log(Level.INFO, "Entering chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            // Arcs and locators start with those of the current extended link.
            ArrayList allArcss=new ArrayList();
            java.util.HashSet visitedElement = new java.util.HashSet();
            java.util.HashSet childElements = new java.util.HashSet();
            ArrayList allLocators = new ArrayList();
            
            java.util.List definitionLinkbaseList = localDAO.getArrDefinitionLinkbaseDocument();
            allArcss.addAll(extendedLink.getArrArcs());
            allLocators.addAll(extendedLink.getArrLocators());
            // With a target role set, arcs and locators are also pooled from every definition
            // linkbase extended link whose role equals the current link's role, ignoring case, or
            // equals the target role exactly.
            if (!ar.getTargetRole().Equals(""))
            {
                for (int i = 0; i < definitionLinkbaseList.size(); i++)
                {
                    ArrayList extendLinkList = ((LinkbaseDocument)definitionLinkbaseList.get(i)).getArrExtendedLink();
                    for (int j = 0; j < extendLinkList.size(); j++)
                    {
                        if (extendedLink.getRole().Equals(((ExtendedLink)extendLinkList.get(j)).getRole(), StringComparison.OrdinalIgnoreCase) || ((ExtendedLink)extendLinkList.get(j)).getRole().Equals(ar.getTargetRole()))
                        {
                            allArcss.addAll(((ExtendedLink)extendLinkList.get(j)).getArrArcs());
                            allLocators.addAll(((ExtendedLink)extendLinkList.get(j)).getArrLocators());
                        }
                    }
                }

            }
            ArrayList fromToDomain = new ArrayList();
            // The fragment of the arc's source locator href is the source element id used for
            // domain-member matching.
            string dimDominHREf = (ar.getFromLocator().getHref()).Split('#')[1];

            for (int i = 0; i < allArcss.size(); i++)
            {
                // Collects the lowercased target ids of domain-member arcs whose source id equals
                // the arc's source, ignoring case. A source "Assets" with domain-member arcs to
                // "Cash" and "Receivables" yields ["cash", "receivables"].
                if (((Arcs)allArcss.get(i)).getFromLocator().getHref().Split('#')[1].Equals(dimDominHREf, StringComparison.OrdinalIgnoreCase) && ((Arcs)allArcss.get(i)).getArcRole().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
                {
                    fromToDomain.add(((Arcs)allArcss.get(i)).getToLocator().getHref().Split('#')[1].ToLower());
                }
            }

            try
            {
                // getAllChild fills childElements starting from the arc's to label, with
                // visitedElement passed along beside it. Any exception aborts the check with 1,
                // and no errors are reported.
                getAllChild(visitedElement, childElements, allLocators, allArcss, ar.getTo(),ar.getTo(), localErrorHash, fromToDomain);
            }
            catch (System.Exception)
            {
                return 1;
            }

            java.util.Iterator childIterator = childElements.iterator();
            while (childIterator.hasNext())
            {
                string elementTobearchive = (string)childIterator.next();
                // Each collected child that is also a domain member of the source adds a
                // dim_arc_21 error, with the element name followed by "!!".
                if (fromToDomain.contains(elementTobearchive.ToLower()))
                {
                    ErrorModel.addErrorCode("dim_arc_21", localErrorHash, elementTobearchive + "!!");
                }
            }

            ArcsValidatorLogger.log(Level.INFO, "Exiting chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;

        }


        /*
         * Method iterates through locator list and finds balance of the elements.
         * If balance of both elements is set and neither of them is a monetary item type, then return 3, else 0.
         */

        public virtual int chkCalArcBalanceElementType(java.util.List locatorList, Arcs basearrArcs)
        {
            // Serves only as the file-name probe. schemaDocToBeMatched keeps its last value across
            // iterations, so a locator whose file is not listed inherits the previous document.
            SchemaDocument xsdTaxObj = new SchemaDocument();
            java.util.List taxObjArrList = localDAO.getArrSchemaDocument();
            SchemaDocument schemaDocToBeMatched = null;
            SchemaDocument fromSchemaDoc = null;
            SchemaDocument toSchemaDoc = null;

            string fromId = null;
            string toId = null;

            // The arc's from and to labels are matched against locator labels to find the two
            // element ids.
            string from = basearrArcs.getFrom();
            string to = basearrArcs.getTo();

            try
            {
                for (int i = 0; i < locatorList.size(); i++)
                {
                    string[] elementId = ((Locator)locatorList.get(i)).getHref().Split('#');
                    if (elementId[0].Contains("\\"))
                        xsdTaxObj.setFileName(elementId[0].Substring(elementId[0].LastIndexOf("\\") + 1));
                    else if (elementId[0].Contains("/"))
                        xsdTaxObj.setFileName(elementId[0].Substring(elementId[0].LastIndexOf("/") + 1));
                    else
                        xsdTaxObj.setFileName(elementId[0]);

                    if (taxObjArrList.contains(xsdTaxObj))
                        schemaDocToBeMatched = (SchemaDocument)taxObjArrList.get(taxObjArrList.indexOf(xsdTaxObj));

                    // A locator whose label equals both from and to fills both ids.
                    if (((Locator)locatorList.get(i)).getLabel().Equals(from))
                    {
                        fromId = elementId[1];
                        fromSchemaDoc = schemaDocToBeMatched;
                    }

                    if (((Locator)locatorList.get(i)).getLabel().Equals(to))
                    {
                        toId = elementId[1];
                        toSchemaDoc = schemaDocToBeMatched;
                    }

                    // Scanning stops once both ends are found. Any exception in the scan is
                    // swallowed, and the ids found so far are kept.
                    if (fromId != null && toId != null)
                        break;

                }
            }
            catch (System.Exception)
            {
            }
            try
            {
                XsdElement fromElem = new XsdElement();
                XsdElement toElem = new XsdElement();

                fromElem.setId(fromId);
                toElem.setId(toId);


                // Each element is looked up in the schema document recorded for its own locator
                // in the scan above. If an id, the document or a balance lookup fails, the exception is
                // swallowed and the method returns 0.
                string fromBalance = ((XsdElement)fromSchemaDoc.getArrXsdElement().get(fromSchemaDoc.getArrXsdElement().indexOf(fromElem))).getBalance();
                string toBalance = ((XsdElement)toSchemaDoc.getArrXsdElement().get(toSchemaDoc.getArrXsdElement().indexOf(toElem))).getBalance();
                // Type checking happens only when both elements carry a non-empty balance;
                // otherwise the result is 0.
                if (fromBalance != null && toBalance != null && !fromBalance.Equals("") && !toBalance.Equals(""))
                {
                    string tempfromitemType = ((XsdElement)fromSchemaDoc.getArrXsdElement().get(fromSchemaDoc.getArrXsdElement().indexOf(fromElem))).getType();
                    string temptoitemType = ((XsdElement)toSchemaDoc.getArrXsdElement().get(toSchemaDoc.getArrXsdElement().indexOf(toElem))).getType();

                    // This check tests for "xbrli" without a colon. Other types are passed through
                    // CommonElementValidator.chkType with localDAO.
                    if (!tempfromitemType.Contains("xbrli"))
                        tempfromitemType = CommonElementValidator.chkType(tempfromitemType, localDAO);

                    if (!temptoitemType.Contains("xbrli"))
                        temptoitemType = CommonElementValidator.chkType(temptoitemType, localDAO);

                    // Returns 3 only when neither type contains "monetaryItemType". Two
                    // sharesItemType elements with balances give 3, while a monetary element on
                    // either end gives 0.
                    if (!tempfromitemType.Contains("monetaryItemType") && !temptoitemType.Contains("monetaryItemType"))
                        return 3;
                }
            }
            catch (System.Exception)
            {
            }

            // Every other path, including all swallowed exceptions and unresolved ids, ends in 0.
            return 0;

        }





    }

}
