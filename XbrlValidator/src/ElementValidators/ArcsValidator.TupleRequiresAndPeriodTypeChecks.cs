/*
 * Checks single linkbase arcs against the schema documents held by localDAO and against the
 * locators, references and resources of a linkbase document, each method returning 1 or 0. The
 * locator-based checks first merge the locators of every extended link into one list. They then
 * take the locators whose label equals the arc's from or to label and split each href at "#" into
 * a schema file name and an element id. That id is looked up among the XsdElements of the schema
 * documents with the same file name, and the substitution group or period type found there decides
 * the result. The remaining methods compare period types through helpers outside this file, search
 * for a label among locators, references or resources, or test an arc's weight. No method keeps
 * state between calls; each builds its own local lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.brarozo.xbrl.validator.dao;


namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator
    {
        /// <summary>
        /// Returns 1 when neither end of the arc resolves to an element whose substitution group is
        /// exactly "xbrli:tuple", and 0 when either end does. Every locator carrying the from or to
        /// label is checked, so a label used in several extended links is tested at each
        /// occurrence, and one tuple hit is enough to give 0.
        /// </summary>
        public int checkSimilarTuplesArcs(Arcs ar, LinkbaseDocument taxobj)
        {
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int fromElemIsTuple = 0;
            int toElemIsTuple = 0;
            // Locators from all extended links are merged, so an arc label can match a locator
            // from any extended link of the document, not only from the arc's own link.
            java.util.ArrayList lctr = new java.util.ArrayList();
            for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
            {
                lctr.addAll(((ExtendedLink)(taxobj.getArrExtendedLink().get(i))).getArrLocators());
            }
            java.util.List sc1 = localDAO.getArrSchemaDocument();
            for (int i = 0; i < lctr.size(); i++)
            {
                // A locator can carry both the from and the to label, so these are two separate
                // ifs and both can run for the same locator.
                if (ar.getFrom().Equals(((Locator)lctr.get(i)).getLabel()))
                {
                    // The href must contain "#". The text after it is the element id and the text
                    // before it, without any directory part, is matched against the schema file
                    // name. Without "#", the length passed to Substring is -1 and it throws.
                    string id = ((Locator)lctr.get(i)).getHref().Substring(((Locator)lctr.get(i)).getHref().IndexOf("#") + 1);
                    string fileName = ((Locator)lctr.get(i)).getHref().Substring(0, ((Locator)lctr.get(i)).getHref().IndexOf("#"));
                    // Only the name after the last slash or backslash is kept: "dir/a.xsd" becomes
                    // "a.xsd". With no separator, LastIndexOfAny gives -1, so the start is 0 and
                    // the whole string is kept.
                    fileName = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

                    for (int j = 0; j < sc1.size(); j++)
                    {
                        // File names are compared case-sensitively here, unlike in
                        // checkRequiresElementArcs.
                        if (fileName.Equals(((SchemaDocument)sc1.get(j)).getFileName()))
                        {
                            for (int k = 0; k < ((SchemaDocument)sc1.get(j)).getArrXsdElement().size(); k++)
                            {
                                if (id.Equals(((XsdElement)((SchemaDocument)sc1.get(j)).getArrXsdElement().get(k)).getId()) && ((XsdElement)((SchemaDocument)sc1.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup().Equals("xbrli:tuple"))
                                {
                                    fromElemIsTuple = 1;
                                    // The break leaves only the element loop. Later schema
                                    // documents and locators are still scanned, but once the flag
                                    // is 1 they cannot change it.
                                    break;
                                }
                            }
                        }
                    }
                }
                if (ar.getTo().Equals(((Locator)lctr.get(i)).getLabel()))
                {
                    string id = ((Locator)lctr.get(i)).getHref().Substring(((Locator)lctr.get(i)).getHref().IndexOf("#") + 1);
                    string fileName = ((Locator)lctr.get(i)).getHref().Substring(0, ((Locator)lctr.get(i)).getHref().IndexOf("#"));
                    fileName = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

                    for (int j = 0; j < sc1.size(); j++)
                    {
                        if (fileName.Equals(((SchemaDocument)sc1.get(j)).getFileName()))
                        {
                            for (int k = 0; k < ((SchemaDocument)sc1.get(j)).getArrXsdElement().size(); k++)
                            {
                                if (id.Equals(((XsdElement)((SchemaDocument)sc1.get(j)).getArrXsdElement().get(k)).getId()) && ((XsdElement)((SchemaDocument)sc1.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup().Equals("xbrli:tuple"))
                                {
                                    toElemIsTuple = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Both flags still 0 also covers the cases where no locator carries the arc's labels
            // or no schema file name matches. Those cases give 1 as well.
            if (fromElemIsTuple == 0 && toElemIsTuple == 0)
            {
                ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                return 1;
            }
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 only when the from end resolves to no "xbrli:item" or "xbrli:tuple" element
        /// and the to end resolves to no "xbrli:item" element; otherwise it returns 0. Example: a
        /// from end that is not found and a to end that is a tuple leaves both flags at 0, so the
        /// result is 1.
        /// </summary>
        public int checkRequiresElementArcs(Arcs ar, LinkbaseDocument taxobj)
        {
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int fromElemIsTuple = 0;
            int toElemIsTuple = 0;

            // The schema list is read once here and used for both ends of the arc.
            java.util.List schemaDocList = localDAO.getArrSchemaDocument();

            java.util.ArrayList lctr = new java.util.ArrayList();
            for (int i = 0; i < taxobj.getArrExtendedLink().size(); i++)
            {
                lctr.addAll(((ExtendedLink)(taxobj.getArrExtendedLink().get(i))).getArrLocators());
            }

            for (int i = 0; i < lctr.size(); i++)
            {
                if (ar.getFrom().Equals(((Locator)lctr.get(i)).getLabel()))
                {
                    string id = ((Locator)lctr.get(i)).getHref().Substring(((Locator)lctr.get(i)).getHref().IndexOf("#") + 1);
                    string fileName = ((Locator)lctr.get(i)).getHref().Substring(0, ((Locator)lctr.get(i)).getHref().IndexOf("#"));
                    fileName = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

                    for (int j = 0; j < schemaDocList.size(); j++)
                    {
                        // Here file names are compared ignoring case, and the href part before "#"
                        // is used without its directory part.
                        if (fileName.Equals(((SchemaDocument)schemaDocList.get(j)).getFileName(), StringComparison.OrdinalIgnoreCase))
                        {
                            for (int k = 0; k < ((SchemaDocument)schemaDocList.get(j)).getArrXsdElement().size(); k++)
                            {
                                if (id.Equals(((XsdElement)((SchemaDocument)schemaDocList.get(j)).getArrXsdElement().get(k)).getId()))
                                {
                                    // The substitution group is matched as an exact string, so
                                    // only the literal prefixes "xbrli:item" and "xbrli:tuple" set
                                    // the from flag.
                                    if (((XsdElement)((SchemaDocument)schemaDocList.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup().Equals("xbrli:item") || ((XsdElement)((SchemaDocument)schemaDocList.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup().Equals("xbrli:tuple"))
                                    {
                                        fromElemIsTuple = 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (ar.getTo().Equals(((Locator)lctr.get(i)).getLabel()))
                {
                    string id = ((Locator)lctr.get(i)).getHref().Substring(((Locator)lctr.get(i)).getHref().IndexOf("#") + 1);
                    string fileName = ((Locator)lctr.get(i)).getHref().Substring(0, ((Locator)lctr.get(i)).getHref().IndexOf("#"));
                    fileName = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

                    for (int j = 0; j < schemaDocList.size(); j++)
                    {
                        if (fileName.Equals(((SchemaDocument)schemaDocList.get(j)).getFileName(), StringComparison.OrdinalIgnoreCase))
                        {
                            for (int k = 0; k < ((SchemaDocument)schemaDocList.get(j)).getArrXsdElement().size(); k++)
                            {
                                if (id.Equals(((XsdElement)((SchemaDocument)schemaDocList.get(j)).getArrXsdElement().get(k)).getId()))
                                {
                                    // The to side accepts only "xbrli:item"; a to element that is
                                    // a tuple does not set this flag.
                                    if (((XsdElement)((SchemaDocument)schemaDocList.get(j)).getArrXsdElement().get(k)).getSubstitutionGroup().Equals("xbrli:item"))
                                    {
                                        toElemIsTuple = 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (fromElemIsTuple == 0 && toElemIsTuple == 0)
            {
                ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                return 1;
            }
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Works only for arcs whose arc role contains "summation-item". For those, it looks up the
        /// from and to period types through CommonElementValidator.chkFRTAPeriodType and returns 1
        /// when both are non-empty and differ. Any other arc role, or an empty or null period type
        /// on either side, gives 0. The path that returns 1 skips the exit log entry.
        /// </summary>
        public int chkPeriodType(Arcs arc, LinkbaseDocument linkBaseDocument)
        {
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkPeriodType, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            string fromElementLabel = arc.getFrom();
            string toElementLabel = arc.getTo();
            string fromPeriodType = "";
            string toPeriodType = "";
            java.util.List sc1 = localDAO.getArrSchemaDocument();

            java.util.ArrayList lctr = new java.util.ArrayList();
            for (int i = 0; i < linkBaseDocument.getArrExtendedLink().size(); i++)
            {
                lctr.addAll(((ExtendedLink)(linkBaseDocument.getArrExtendedLink().get(i))).getArrLocators());
            }

            // Contains is an ordinal, case-sensitive substring test on the arc role.
            if (arc.getArcRole().Contains("summation-item"))
            {
                for (int i = 0; i < lctr.size(); i++)
                {
                    // Because this is an else-if, a locator matching the from label is never
                    // tested against the to label. If from and to labels are equal, toPeriodType
                    // stays "" and the result is 0. A later locator with the same label and a
                    // matching schema overwrites the earlier value.
                    if (fromElementLabel.Equals(((Locator)lctr.get(i)).getLabel()))
                    {
                        // Here only "/" counts as a directory separator, and the file name is cut
                        // between it and "#". For "../s/abc.xsd#el", start is 5 and the length is
                        // 12 - 5 = 7, giving "abc.xsd" and id "el". With no "/", start is 0.
                        int start = ((Locator)lctr.get(i)).getHref().LastIndexOf("/") + 1;
                        string fileName = ((Locator)lctr.get(i)).getHref().Substring(start, ((Locator)lctr.get(i)).getHref().IndexOf("#") - start);
                        string id = ((Locator)lctr.get(i)).getHref().Substring(((Locator)lctr.get(i)).getHref().IndexOf("#") + 1);

                        for (int j = 0; j < sc1.size(); j++)
                        {
                            if (fileName.Equals(((SchemaDocument)sc1.get(j)).getFileName()))
                            {
                                // The schema is fetched again from localDAO by the index j found
                                // in sc1. Only the first schema with a matching file name is used,
                                // because of the break.
                                fromPeriodType = CommonElementValidator.chkFRTAPeriodType(id, (SchemaDocument)localDAO.getArrSchemaDocument().get(j));
                                break;
                            }
                        }
                    }
                    else if (toElementLabel.Equals(((Locator)lctr.get(i)).getLabel()))
                    {
                        int start = ((Locator)lctr.get(i)).getHref().LastIndexOf("/") + 1;
                        string fileName = ((Locator)lctr.get(i)).getHref().Substring(start, ((Locator)lctr.get(i)).getHref().IndexOf("#") - start);
                        string id = ((Locator)lctr.get(i)).getHref().Substring(((Locator)lctr.get(i)).getHref().IndexOf("#") + 1);

                        for (int j = 0; j < sc1.size(); j++)
                        {
                            if (fileName.Equals(((SchemaDocument)sc1.get(j)).getFileName()))
                            {
                                toPeriodType = CommonElementValidator.chkFRTAPeriodType(id, (SchemaDocument)localDAO.getArrSchemaDocument().get(j));
                                break;
                            }
                        }
                    }
                }

                // Both values start as "" and change only through chkFRTAPeriodType, so the null
                // tests guard that helper's result. For example, "instant" against "duration"
                // gives 1, while "duration" against "" gives 0.
                if ((fromPeriodType != null) && (toPeriodType != null) && !fromPeriodType.Equals("") && !toPeriodType.Equals("") && !fromPeriodType.Equals(toPeriodType))
                {
                    return 1;
                }
            }
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPeriodType, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the label str is found nowhere it is searched, and 0 otherwise. Locators
        /// are searched first. If none has the label, an arc whose local name contains
        /// "referenceArc" falls back to the references of all extended links, and any other arc
        /// falls back to their resources. Labels are compared case-sensitively.
        /// </summary>
        public int chkLocatorforElement(Arcs ar, string str, LinkbaseDocument linkBaseDocument)
        {
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkLocatorforElement, with arcs,String and LinkBaseDocument parameters, of ArcsValidator.");
            int q1 = 0;
            int q2 = 0;

            java.util.ArrayList lctr = new java.util.ArrayList();
            java.util.ArrayList rl = new java.util.ArrayList();
            java.util.ArrayList rs = new java.util.ArrayList();
            // One pass over the extended links gathers locators, references and resources
            // together, so every search below covers the whole document.
            for (int i = 0; i < linkBaseDocument.getArrExtendedLink().size(); i++)
            {
                lctr.addAll(((ExtendedLink)(linkBaseDocument.getArrExtendedLink().get(i))).getArrLocators());
                rl.addAll(((ExtendedLink)(linkBaseDocument.getArrExtendedLink().get(i))).getArrReference());
                rs.addAll(((ExtendedLink)(linkBaseDocument.getArrExtendedLink().get(i))).getArrResources());
            }

            if (ar.getLocalName().Contains("referenceArc"))
            {
                for (int i = 0; i < lctr.size(); i++)
                {
                    string label = ((Locator)lctr.get(i)).getLabel();

                    if (str.Equals(label))
                    {
                        q1 = 1;
                        break;
                    }
                }
                // References are searched only when no locator matched, so q2 can be 1 only while
                // q1 is 0.
                if (q1 == 0 && rl.size() != 0)
                {
                    for (int i = 0; i < rl.size(); i++)
                    {
                        string label = ((Reference)rl.get(i)).getLabel();
                        if (str.Equals(label))
                        {
                            q2 = 1;
                            break;
                        }
                    }
                }
            }
            else
            {
                // For arcs that are not reference arcs, the locator search is the same, but the
                // fallback below uses resources instead of references.
                for (int i = 0; i < lctr.size(); i++)
                {
                    string label = ((Locator)lctr.get(i)).getLabel();
                    if (str.Equals(label))
                    {
                        q1 = 1;
                        break;
                    }
                }
                if (q1 == 0 && rs.size() != 0)
                {
                    for (int i = 0; i < rs.size(); i++)
                    {
                        string label = ((Resources)rs.get(i)).getLabel();
                        if (str.Equals(label))
                        {
                            q2 = 1;
                            break;
                        }
                    }
                }
            }
            if (q1 == 0 && q2 == 0)
            {
                ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkLocatorforElement, with arcs,String and LinkBaseDocument parameters, from first if of ArcsValidator.");
                return 1;
            }
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkLocatorforElement, with arcs,String and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the from and to elements of the arc have different period types according
        /// to getPeriodType, and 0 when they are equal. Labels become element ids through
        /// CommonElementValidator.getElementId, which searches all extended links of the document.
        /// </summary>
        public int USGAAPchkPeriodTypeforArc(Arcs ar, LinkbaseDocument linkBaseDocument)
        {
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, of ArcsValidator.");
            string fromLabel = ar.getFrom();
            string toLabel = ar.getTo();
            string fromElementId = CommonElementValidator.getElementId(linkBaseDocument.getArrExtendedLink(), fromLabel);
            string toElementId = CommonElementValidator.getElementId(linkBaseDocument.getArrExtendedLink(), toLabel);
            string fromElementPeriodType = getPeriodType(fromElementId);
            string toElementPeriodType = getPeriodType(toElementId);
            // Only the comparison is inside the try. A null fromElementPeriodType makes Equals
            // throw, and the catch turns that into 1. A null toElementPeriodType with a non-null
            // from value makes Equals return false, which also gives 1. Exceptions from
            // getElementId or getPeriodType above are not caught here.
            try
            {
                if (!fromElementPeriodType.Equals(toElementPeriodType))
                {
                    ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, from first if of ArcsValidator,return 1");
                    return 1;
                }
            }
            catch (Exception)
            {
                // This path returns 1 without writing the exit log entry.
                return 1;
            }

            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, of ArcsValidator, return 0");
            return 0;
        }

        /// <summary>
        /// Returns 0 when the weight parses to exactly 1 or -1, and 1 for any other value such as
        /// "0.5" or "2". The invariant culture makes "." the decimal separator whatever the
        /// machine's locale, so "1.0" and "-1.00" both give 0. A null or unparseable weight makes
        /// Double.Parse throw, and nothing here catches it.
        /// </summary>
        public int USGAAPchkweight(Arcs ar)
        {
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering USGAAPchkweight, with arcs,Arcs parameters, of ArcsValidator.");
            if (Double.Parse(ar.getWeight(), System.Globalization.CultureInfo.InvariantCulture) == 1 || Double.Parse(ar.getWeight(), System.Globalization.CultureInfo.InvariantCulture) == -1)
            {
                ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkweight, with arcs,Arcs parameters, of ArcsValidator, return 0");
                return 0;
            }
            ArcsValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting USGAAPchkweight, with arcs,Arcs parameters, from first of ArcsValidator, return 1");
            return 1;

        }

    }
}
