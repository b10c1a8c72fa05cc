/*
 * Checks schema elements against parsed linkbases by walking each LinkbaseDocument's extended
 * links and matching locators or calculation arcs to an element whose id equals the part of the
 * locator href after '#'. Label checks pair a locator's label with label resources in the same
 * extended link and test the resource role or the ending of its label or text. Some methods return
 * 1 when their condition holds and 0 otherwise. The two standard-label checks instead record an
 * inconsistency code in the caller's TreeMap, keyed as id!!line number. The methods share no
 * fields, so they can be called in any order; one more method derives the namespace prefix from
 * the root schema element's attributes.
 */
using System;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class XsdElementValidator
    {
        /// <summary>
        /// Returns 1 as soon as a label-link locator for id2 has an xlink label ending in "[Text
        /// Block]" or "[text block]" (ordinal, so only these two casings) and a resource with that
        /// label has a role other than the standard label role. Returns 0 otherwise, including
        /// after any exception, which is printed and not rethrown. Only extended links whose local
        /// name contains "labelLink" are searched.
        /// </summary>
        public virtual int chkLabelforEscapedItemType(String id2, java.util.List arrLinkBaseDocument)
        {
            try
            {
                for (int j = 0; j < arrLinkBaseDocument.size(); j++)
                {
                    for (int k = 0; k < ((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().size(); k++)
                    {
                        String rollnameofextlink = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getLocalName();
                        if (rollnameofextlink.Contains("labelLink"))
                        {
                            java.util.ArrayList locators = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrLocators();
                            java.util.ArrayList resources = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrResources();
                            for (int l = 0; l < locators.size(); l++)
                            {
                                // An href with no '#' gives IndexOf -1, so Substring(0) compares
                                // the whole href; "a.xsd#x_Foo" is compared as "x_Foo".
                                if (id2.Equals(((Locator)locators.get(l)).getHref().Substring(((Locator)locators.get(l)).getHref().IndexOf('#') + 1)))
                                {
                                    String abc = ((Locator)locators.get(l)).getLabel();
                                    if (abc.EndsWith("[Text Block]", StringComparison.Ordinal) || abc.EndsWith("[text block]", StringComparison.Ordinal))
                                    {
                                        for (int i = 0; i < resources.size(); i++)
                                        {
                                            // "label_X" is compared as "X"; a label without "label_" is compared whole.
                                            String resourceLabel = ((Resources)resources.get(i)).getLabel();
                                            // Text before "label_" is dropped as well, so
                                            // "pre_label_Foo" is compared as "Foo".
                                            int labelIndex = resourceLabel.IndexOf("label_", StringComparison.Ordinal);
                                            // A resource is counted only when its label matches
                                            // and its role is not the standard label role; a
                                            // matching label with the standard role is passed
                                            // over.
                                            if (abc.Equals(labelIndex == -1 ? resourceLabel : resourceLabel.Substring(labelIndex + "label_".Length)) && !((Resources)resources.get(i)).getRole().Equals("http://www.xbrl.org/2003/role/label"))
                                            {
                                                return 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                java.lang.Throwable.instancehelper_printStackTrace(e);
            }

            return 0;
        }

        /// <summary>
        /// Returns 1 when the element is the source or target of an arc in a calculation link and
        /// its balance is the empty string. Returns 0 when no arc refers to it or its balance is
        /// not empty. Any exception is swallowed and also gives 0.
        /// </summary>
        public virtual int chkMonetaryConceptInCalculation(XsdElement xsdElement, java.util.List arrLinkBaseDocument, java.util.TreeMap localErrorHash)
        {
            try
            {
                for (int j = 0; j < arrLinkBaseDocument.size(); j++)
                {
                    for (int k = 0; k < ((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().size(); k++)
                    {
                        String rollnameofextlink = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getLocalName();
                        if (rollnameofextlink.Contains("calculationLink"))
                        {
                            java.util.ArrayList arcs = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrArcs();
                            for (int l = 0; l < arcs.size(); l++)
                            {
                                // From- and to-locators are each null-checked, so an arc with only
                                // one resolved end is still tested on the other end.
                                if (((Arcs)arcs.get(l)).getFromLocator() != null)
                                {
                                    if (((Arcs)arcs.get(l)).getFromLocator().getHref().Substring(((Arcs)arcs.get(l)).getFromLocator().getHref().IndexOf('#') + 1).Equals(xsdElement.getId()))
                                    {
                                        if (xsdElement.getBalance().Equals(""))
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            // Leaving the arc loop skips the to-locator test for
                                            // this arc and the rest of this link. Later
                                            // calculation links are still searched and give the
                                            // same answer for the same element.
                                            break;
                                        }
                                    }
                                }
                                if (((Arcs)arcs.get(l)).getToLocator() != null)
                                {
                                    if (((Arcs)arcs.get(l)).getToLocator().getHref().Substring(((Arcs)arcs.get(l)).getToLocator().getHref().IndexOf('#') + 1).Equals(xsdElement.getId()))
                                    {
                                        if (xsdElement.getBalance().Equals(""))
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            break;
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

            return 0;
        }

        /// <summary>
        /// For each locator of the element, looks for a resource with the standard label role whose
        /// label, after its first '_', equals the locator's label. If that resource's text does not
        /// end in "[Table]" or "[table]", adds inconsistency_200-0013 keyed as id!!line, for
        /// example "x_Foo!!42". All extended links are searched whatever their local name.
        /// Exceptions are swallowed, so a failure adds no code.
        /// </summary>
        public virtual void chkStdLabelOfHypercubeItem(XsdElement xsdElement, java.util.List arrLinkBaseDocument, java.util.TreeMap localErrorHash)
        {
            int locatorFound = 0;
            int standardLabelFound = 0;
            try
            {
                for (int j = 0; j < arrLinkBaseDocument.size(); j++)
                {
                    for (int k = 0; k < ((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().size(); k++)
                    {
                        java.util.ArrayList locators = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrLocators();
                        java.util.ArrayList arcs = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrArcs();
                        java.util.ArrayList resources = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrResources();

                        for (int i = 0; i < locators.size(); i++)
                        {
                            // This flag and standardLabelFound are reset on each pass, so they
                            // stay set only when the pass that found the label ended with a break.
                            // Both flags are read to decide when to stop searching.
                            locatorFound = 0;
                            if (xsdElement.getId().Equals(((Locator)locators.get(i)).getHref().Substring(((Locator)locators.get(i)).getHref().IndexOf('#') + 1)))
                            {
                                String label = ((Locator)locators.get(i)).getLabel();
                                locatorFound = 1;
                                for (int z = 0; z < resources.size(); z++)
                                {
                                    standardLabelFound = 0;
                                    // A label with no '_' gives IndexOf -1 and is compared whole;
                                    // "label_Foo" is compared as "Foo".
                                    if (((Resources)resources.get(z)).getRole().Equals("http://www.xbrl.org/2003/role/label") && (label.Equals(((Resources)resources.get(z)).getLabel().Substring(((Resources)resources.get(z)).getLabel().IndexOf('_') + 1))))
                                    {
                                        standardLabelFound = 1;
                                        if (!((Resources)resources.get(z)).getTextcontent().EndsWith("[Table]", StringComparison.Ordinal) && (!((Resources)resources.get(z)).getTextcontent().EndsWith("[table]", StringComparison.Ordinal)))
                                        {
                                            ErrorModel.addErrorCode("inconsistency_200-0013", localErrorHash, (xsdElement.getId() + "!!" + xsdElement.getLinenumber()));
                                            // Both branches stop at the first standard label
                                            // found, so at most one text is tested per locator.
                                            break;
                                        }
                                        else if (standardLabelFound != 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (locatorFound != 0 && standardLabelFound != 0)
                                {
                                    break;
                                }
                            }
                        }
                        // This exits only the loop over extended links. The loop over documents
                        // has no matching exit, so later linkbase documents are still searched and
                        // may add the code again.
                        if (locatorFound != 0 && standardLabelFound != 0)
                        {
                            break;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds the first root attribute whose name contains "target" and reads its value. It then
        /// returns the part after ':' of the first attribute in list order that has the same value.
        /// With attributes xmlns:abc="u" then targetNamespace="u", the result is "abc". If the
        /// target attribute itself comes first, its own name is returned whole, since it has no
        /// ':'.
        /// </summary>
        public virtual String getNamespacePrefex(SchemaDocument schemaDocument, java.util.TreeMap localErrorHash)
        {
            int index = 0;
            RootXsd rootObj = schemaDocument.getRootObj();
            int index1 = 0;
            for (int i = 0; i < rootObj.getArrAttributeName().size(); i++)
            {
                String attname = (String)rootObj.getArrAttributeName().get(i);
                if (attname.Contains("target"))
                {
                    // If no name contains "target", index stays 0 and the first attribute's value
                    // is used instead.
                    index = i;
                    break;
                }
            }
            // Names and values are read as parallel lists by position. This line has no try block,
            // so an empty attribute list makes get(0) throw to the caller.
            String targetv = (String)rootObj.getArrAttributeValue().get(index);
            for (int i = 0; i < rootObj.getArrAttributeValue().size(); i++)
            {
                if (targetv.Equals(rootObj.getArrAttributeValue().get(i)))
                {
                    index1 = i;
                    break;
                }
            }
            return ((String)rootObj.getArrAttributeName().get(index1)).Substring(((String)rootObj.getArrAttributeName().get(index1)).IndexOf(':') + 1);
        }

        /// <summary>
        /// Returns 1 when the element has a label-link locator whose resource, found by the id
        /// "label_" plus the locator's label, has text not ending in "Abstract]". Returns 0 when
        /// that text ends in "Abstract]" or no such resource is found. Unlike its neighbours, this
        /// method has no try block, so exceptions reach the caller.
        /// </summary>
        public virtual int condition1000009A(XsdElement xsdElement, java.util.List arrLinkBaseDocument)
        {
            // A single key object is reused for every lookup; only its id is set before indexOf
            // searches the resource list.
            Resources r = new Resources();
            int checkflag1 = 0;
            for (int j = 0; j < arrLinkBaseDocument.size(); j++)
            {
                for (int k = 0; k < ((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().size(); k++)
                {
                    String rollnameofextlink = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getLocalName();
                    if (rollnameofextlink.Contains("labelLink"))
                    {
                        java.util.ArrayList locators = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrLocators();
                        java.util.ArrayList resources = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrResources();
                        for (int l = 0; l < locators.size(); l++)
                        {
                            // Reset for each locator, so a match whose resource lookup fails is
                            // forgotten when a later locator is examined. The outer loops stop
                            // only if the flag is still set when the locator loop ends.
                            checkflag1 = 0;
                            if (xsdElement.getId().Equals(((Locator)locators.get(l)).getHref().Substring(((Locator)locators.get(l)).getHref().IndexOf('#') + 1)))
                            {
                                checkflag1 = 1;
                                String id2 = "label_" + ((Locator)locators.get(l)).getLabel();
                                r.setId(id2);
                                int index2 = resources.indexOf(r);
                                if (index2 != -1)
                                {
                                    // The ending is compared ordinally, so "[Abstract]" passes but
                                    // "[abstract]" does not.
                                    if (((Resources)resources.get(resources.indexOf(r))).getTextcontent().EndsWith("Abstract]", StringComparison.Ordinal))
                                    {
                                        // An abstract-looking label ends the whole search: the
                                        // flag stays set, both outer loops break, and the method
                                        // returns 0.
                                        break;
                                    }
                                    else
                                    {
                                        return 1;
                                    }
                                }
                            }
                        }
                    }
                    // This test sits outside the labelLink branch, so it runs after every extended
                    // link. It only ever fires after a label link has set the flag.
                    if (checkflag1 != 0)
                    {
                        break;
                    }
                }
                if (checkflag1 != 0)
                {
                    break;
                }
            }
            return 0;

        }

        /// <summary>
        /// Works the same way as the hypercube check above, but requires the standard label text to
        /// end in "[Axis]" or "[axis]". If it does not, the method adds inconsistency_200-0012
        /// under the key id!!line. Exceptions are swallowed, so a failure adds no code.
        /// </summary>
        public virtual void chkStdLabelOfDimensionItem(XsdElement xsdElement, java.util.List arrLinkBaseDocument, java.util.TreeMap localErrorHash)
        {
            int locatorFound = 0;
            int standardLabelFound = 0;
            try
            {
                for (int j = 0; j < arrLinkBaseDocument.size(); j++)
                {
                    for (int k = 0; k < ((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().size(); k++)
                    {
                        java.util.ArrayList locators = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrLocators();
                        java.util.ArrayList arcs = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrArcs();
                        java.util.ArrayList resources = ((ExtendedLink)((LinkbaseDocument)arrLinkBaseDocument.get(j)).getArrExtendedLink().get(k)).getArrResources();

                        for (int i = 0; i < locators.size(); i++)
                        {
                            locatorFound = 0;
                            if (xsdElement.getId().Equals(((Locator)locators.get(i)).getHref().Substring(((Locator)locators.get(i)).getHref().IndexOf('#') + 1)))
                            {
                                String label = ((Locator)locators.get(i)).getLabel();
                                locatorFound = 1;
                                for (int z = 0; z < resources.size(); z++)
                                {
                                    standardLabelFound = 0;
                                    // The same first-'_' rule applies: "label_Foo" matches locator
                                    // label "Foo", and a label with no '_' must match whole.
                                    if (((Resources)resources.get(z)).getRole().Equals("http://www.xbrl.org/2003/role/label") && (label.Equals(((Resources)resources.get(z)).getLabel().Substring(((Resources)resources.get(z)).getLabel().IndexOf('_') + 1))))
                                    {
                                        standardLabelFound = 1;
                                        if (!((Resources)resources.get(z)).getTextcontent().EndsWith("[Axis]", StringComparison.Ordinal) && (!((Resources)resources.get(z)).getTextcontent().EndsWith("[axis]", StringComparison.Ordinal)))
                                        {
                                            ErrorModel.addErrorCode("inconsistency_200-0012", localErrorHash, (xsdElement.getId() + "!!" + xsdElement.getLinenumber()));
                                            break;
                                        }
                                        else if (standardLabelFound != 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                if (locatorFound != 0 && standardLabelFound != 0)
                                {
                                    break;
                                }
                            }
                        }
                        // This ends only the extended-link loop for the current document; the next
                        // linkbase document is still searched.
                        if (locatorFound != 0 && standardLabelFound != 0)
                        {
                            break;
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
