/*
 * Applies single-element schema rules to an XsdElement and reports each outcome as an int: 0 when
 * the tested condition does not hold, and a nonzero code when it does. The two name/group pairing
 * checks use 1 and 2 to tell which side disagrees. Most checks compare the element's substitution
 * group, type, name suffix, abstract flag and period type against fixed strings, and they read the
 * abstract flag as text compared to "true". chkTypedDimensionError is the check that touches
 * shared state: it resolves a typedDomainRef against the current schema, or against schemas cached
 * in localDAO, and loads and appends a schema when none matches. Two domain checks first resolve
 * the element's type through CommonElementValidator.chkTypeDomain.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using org.apache.log4j;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.util;
using com.brarozo.xbrl.validator.datamodel;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    public partial class XsdElementValidator : java.lang.Object
    {
        /// <summary>
        /// Checks whether a typedDomainRef names a non-abstract element and returns 0 when one is
        /// found, 1 when none is. The text after '#' is the id to find, and any text before it
        /// names a schema file. A ref that starts with '#' is searched in schemaDocument. A ref
        /// with a file part is searched in the schema from localDAO whose ToString equals that file
        /// name, and that schema is loaded and cached if it is absent.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            162, 198, 116, 96, 159, 6, 191, 1, 103, 117, 135, 159, 2, 127, 6, 116, 226, 58, 242, 74, 
            116, 162, 182, 126, 96, 127, 2, 188, 100, 99, 104, 127, 9, 25, 218, 103, 136, 159, 
            4, 127, 8, 116, 226, 58, 251, 76, 116, 135, 127, 52, 193, 115, 136, 159, 4, 127, 8, 
            116, 226, 58, 246, 75, 116, 130
        })]
        [ThrowsAttribute(new string[] {
            "javax.xml.parsers.ParserConfigurationException", 
            "org.xml.sax.SAXException", 
            "java.io.IOException", 
            "javax.xml.xquery.XQException"
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int chkTypedDimensionError(XsdElement xe, SchemaDocument schemaDocument)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement chkTypedDimensionError method, which takes XsdElement and SchemaDocument as parameter,of XsdELementValidator");
            String typedDomainRef = xe.getTypedDomainRef();
            String text1 = "#";
            String targetStr = text1;
            String domainId;
            // Example: "defs/dims.xsd#d_Dom" and "#d_Dom" both give domainId "d_Dom". A ref with
            // no '#', including an empty one, is used whole, but neither branch below acts on it.
            if (typedDomainRef.Contains(targetStr))
                domainId = xe.getTypedDomainRef().Substring(xe.getTypedDomainRef().IndexOf('#') + 1);
            else
                domainId = xe.getTypedDomainRef();
            // Index 0 means a bare fragment, so the target must be in the schema passed in rather
            // than in another file.
            if (xe.getTypedDomainRef().IndexOf('#') == 0)
            {
                int i = 0;
                while (i < schemaDocument.getArrXsdElement().size())
                {
                    // A match needs both an equal id and an abstract value other than exactly
                    // "true", compared case-sensitively. The first match ends the search.
                    if (domainId.Equals(((XsdElement)schemaDocument.getArrXsdElement().get(i)).getId()) && !((XsdElement)schemaDocument.getArrXsdElement().get(i)).getAbstrct().Equals("true"))
                    {
                        XsdElementValidator.logger.log(Level.INFO, "Exiting if statement chkTypedDimensionError method, which takes XsdElement and SchemaDocument as parameter,of XsdELementValidator,return 0");
                        return 0;
                    }

                    i++;
                }
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement chkTypedDimensionError method, which takes XsdElement and SchemaDocument as parameter,of XsdELementValidator,return 1");
                // No non-abstract element with that id exists here. This is also the result when
                // the schema's element list is empty.
                return 1;
            }
            if (xe.getTypedDomainRef().IndexOf('#') > 0)
            {
                // Example: "defs/dims.xsd#d_Dom" gives documentPath "defs/dims.xsd" and then uri
                // "dims.xsd", because only the text after the last '/' is kept as the lookup key.
                String documentPath = xe.getTypedDomainRef().Substring(0, xe.getTypedDomainRef().IndexOf('#'));
                String str2 = documentPath;
                text1 = "/";
                targetStr = text1;
                String uri = !str2.Contains(targetStr) ? documentPath : documentPath.Substring(documentPath.LastIndexOf('/') + 1);
                SchemaDocument domainSchema = null;
                int i = 0;
                // The loop does not stop at a hit, so if several cached schemas have a ToString
                // equal to uri, the last one in the list is used.
                while (i < localDAO.getArrSchemaDocument().size())
                {
                    if (((SchemaDocument)localDAO.getArrSchemaDocument().get(i)).ToString().Equals(uri))
                        domainSchema = (SchemaDocument)localDAO.getArrSchemaDocument().get(i);
                    i++;
                }
                // A cached schema is only searched here and never reloaded. An id missing from it
                // falls through to the return of 1.
                if (domainSchema != null)
                {
                    i = 0;
                    while (i < domainSchema.getArrXsdElement().size())
                    {
                        if (domainId.Equals(((XsdElement)domainSchema.getArrXsdElement().get(i)).getId()) && !((XsdElement)domainSchema.getArrXsdElement().get(i)).getAbstrct().Equals("true"))
                        {
                            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement chkTypedDimensionError method, which takes XsdElement and SchemaDocument as parameter,of XsdELementValidator,return 0");
                            return 0;
                        }

                        i++;
                    }
                }
                else
                {
                    // On a cache miss, the file is located from uri under localDAO's FILEPATH and
                    // a schema model is built from it.
                    String filePath = FileStructure.getFilePath(uri, localDAO.getFILEPATH());
                    domainSchema = new SchemaDocument();
                    // If preparing the model throws, domainSchema stays the newly constructed
                    // SchemaDocument. That object is the one added to the list and searched below.
                    try
                    {
                        PrepareDataModel.vm();
                        PrepareDataModel prepareDataModel = new PrepareDataModel();
                        domainSchema = prepareDataModel.prepareSchemaModel(filePath, localDAO);
                    }
                    catch (Exception ex)
                    {
                    }
                    // The document is appended whether or not loading succeeded, so every miss
                    // grows localDAO's list by one. Later refs to the same file can then be found
                    // by the loop above, provided the stored document's ToString equals uri.
                    localDAO.getArrSchemaDocument().add(domainSchema);
                    i = 0;
                    while (i < domainSchema.getArrXsdElement().size())
                    {
                        if (domainId.Equals(((XsdElement)domainSchema.getArrXsdElement().get(i)).getId()) && !((XsdElement)domainSchema.getArrXsdElement().get(i)).getAbstrct().Equals("true"))
                        {
                            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement chkTypedDimensionError method, which takes XsdElement and SchemaDocument as parameter,of XsdELementValidator,return 0");
                            return 0;
                        }

                        i++;
                    }
                }
                // Covers both a cached schema and a freshly loaded one that has no non-abstract
                // element with the id.
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement chkTypedDimensionError method, which takes XsdElement and SchemaDocument as parameter,of XsdELementValidator,return 1");
                return 1;
            }
            // Reached only when the ref contains no '#'. An empty ref also lands here, so it is
            // reported as 0.
            return 0;
        }

        /// <summary>
        /// Returns 1 only for an element whose substitution group is exactly "xbrldt:dimensionItem"
        /// and whose abstract value is not exactly "true". Any other group, or an abstract
        /// dimension, gives 0. Both comparisons are case-sensitive.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 19, 148, 117, 117, 148, 98, 148
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int chkDimensionElementIsNotAbstract(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement chkDimensionElementIsNotAbstract method, which takes XsdElement as parameter,of XsdELementValidator");
            if (xe.getSubstitutionGroup().Equals("xbrldt:dimensionItem") && !xe.getAbstrct().Equals("true"))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement chkDimensionElementIsNotAbstract method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement chkDimensionElementIsNotAbstract method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the element's substitution group, or the group found through
        /// getBaseSubstitutiongroup, contains "xbrldt:hypercubeItem" and the element is not
        /// abstract. Otherwise it returns 0.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 32, 116, 103, 127, 1, 191, 1, 127, 38, 225, 70, 159, 22, 116, 
            130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int dimension_chkhypercubeElement(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement dimension_chkhypercubeElement method, which takes XsdElement as parameter,of XsdELementValidator");
            String substitutionGroup = xe.getSubstitutionGroup();
            // The four built-in groups are used as they are. Any other group is looked up with
            // getBaseSubstitutiongroup, and the substitution group of the result replaces it. If
            // that lookup throws, the exception is discarded and the original group is kept for
            // the test below.
            if (!substitutionGroup.Equals("xbrli:item") && !substitutionGroup.Equals("xbrli:tuple") && (!substitutionGroup.Equals("xbrldt:dimensionItem") && !substitutionGroup.Equals("xbrldt:hypercubeItem")))
            {
                try
                {
                    substitutionGroup = getBaseSubstitutiongroup(substitutionGroup).getSubstitutionGroup();
                }
                catch (Exception ex)
                {
                }
            }
            String text1 = substitutionGroup;
            String hypercubeItemGroup = "xbrldt:hypercubeItem";
            String targetStr = hypercubeItemGroup;
            // Contains, not Equals, is used, so any group text holding "xbrldt:hypercubeItem" as a
            // substring counts. The abstract test is exact and case-sensitive.
            if (text1.Contains(targetStr) && !xe.getAbstrct().Equals("true"))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement dimension_chkhypercubeElement method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement dimension_chkhypercubeElement method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the substitution group contains "tuple" anywhere, for example
        /// "xbrli:tuple" or a custom "my:tupleGroup", and 0 otherwise. The abstract flag plays no
        /// part.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 57, 148, 159, 43, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkTypedSubstitutionalGroup(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement chkTypedDimensionErrorUSGAAPchkTypedSubstitutionalGroup method, which takes XsdElement as parameter,of XsdELementValidator");
            String substitutionGroup = xe.getSubstitutionGroup();
            String tupleGroup = "tuple";
            String targetStr = tupleGroup;
            if (substitutionGroup.Contains(targetStr) || xe.getSubstitutionGroup().Contains("xbrli:tuple"))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkTypedSubstitutionalGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkTypedSubstitutionalGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Returns 1 for an element whose abstract value is "true", ignoring case, and whose period
        /// type is anything other than "duration", ignoring case. Examples are "instant" or an
        /// empty period type. Non-abstract elements always give 0.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 71, 148, 159, 11, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkPeriodType(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator");
            if (xe.getAbstrct().Equals("true", StringComparison.OrdinalIgnoreCase) && !xe.getPeriodType().Equals("duration", StringComparison.OrdinalIgnoreCase))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Applies the same abstract and period-type test as USGAAPchkPeriodType, but only to
        /// elements whose type contains "stringItemType", such as "xbrli:stringItemType". It
        /// returns 1 only when all three conditions hold.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 84, 148, 159, 48, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int InconsistencychkPeriodType(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator");
            String elementType = xe.getType();
            String stringItemType = "stringItemType";
            String targetStr = stringItemType;
            if (elementType.Contains(targetStr) && xe.getAbstrct().Equals("true", StringComparison.OrdinalIgnoreCase) && !xe.getPeriodType().Equals("duration", StringComparison.OrdinalIgnoreCase))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Returns 1 for an abstract element whose type is neither a domain item type (bare
        /// "domainItemType" or any prefix ending ":domainItemType", case-sensitive) nor
        /// "xbrli:stringItemType" (ignoring case). Example: abstract with "xbrli:monetaryItemType"
        /// gives 1, abstract with "nonnum:domainItemType" gives 0, and any non-abstract element
        /// gives 0.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 98, 148, 159, 53, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkDataType(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkDataType method, which takes XsdElement as parameter,of XsdELementValidator");
            if (!xe.getType().Equals("domainItemType") && !xe.getType().EndsWith(":domainItemType") && (xe.getAbstrct().Equals("true", StringComparison.OrdinalIgnoreCase) && !xe.getType().Equals("xbrli:stringItemType", StringComparison.OrdinalIgnoreCase)))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkDataType method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkDataType method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks that the "Axis" name suffix and the dimensionItem group go together. It returns 1
        /// when the name ends in "Axis" but the group is not xbrldt:dimensionItem, and 2 when the
        /// group is dimensionItem (ignoring case) but the name lacks the suffix. It returns 0 when
        /// both agree or neither applies. The suffix test is case-sensitive.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 111, 148, 159, 11, 116, 130, 159, 11, 116, 
            162, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkSubstitutionalGrpDimensionItem(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator");
            if (xe.getName().EndsWith("Axis") && !xe.getSubstitutionGroup().Equals("xbrldt:dimensionItem", StringComparison.OrdinalIgnoreCase))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            if (!xe.getName().EndsWith("Axis") && xe.getSubstitutionGroup().Equals("xbrldt:dimensionItem", StringComparison.OrdinalIgnoreCase))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 2;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Makes the same pairing check for the "Table" suffix and the xbrldt:hypercubeItem group.
        /// Example: "FooTable" in xbrli:item gives 1, "Foo" in xbrldt:hypercubeItem gives 2, and
        /// "FooTable" in hypercubeItem gives 0.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 130, 148, 159, 11, 116, 130, 159, 11, 116, 
            130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkEndsWithTable(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator");
            if (!xe.getSubstitutionGroup().Equals("xbrldt:hypercubeItem", StringComparison.OrdinalIgnoreCase) && xe.getName().EndsWith("Table"))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            if (xe.getSubstitutionGroup().Equals("xbrldt:hypercubeItem", StringComparison.OrdinalIgnoreCase) && !xe.getName().EndsWith("Table"))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 2;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the name ends in "LineItems" and the element is not abstract, with
        /// abstract compared ignoring case. A name ending in singular "LineItem" does not match and
        /// gives 0.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 147, 148, 159, 11, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkEndsWithLineItem(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator");
            if (xe.getName().EndsWith("LineItems") && !xe.getAbstrct().Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the substitution group is non-empty and is not one of
        /// xbrldt:hypercubeItem, xbrldt:dimensionItem or xbrli:item, compared case-sensitively. So
        /// "xbrli:tuple" or a custom group gives 1, while an empty group gives 0.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 160, 148, 159, 53, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPSubstitutionGroup(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPSubstitutionGroup method, which takes XsdElement as parameter,of XsdELementValidator");
            if (!xe.getSubstitutionGroup().Equals("") && !xe.getSubstitutionGroup().Equals("xbrldt:hypercubeItem") && (!xe.getSubstitutionGroup().Equals("xbrldt:dimensionItem") && !xe.getSubstitutionGroup().Equals("xbrli:item")))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPSubstitutionGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPSubstitutionGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks that domain item types and the "Domain"/"Member" name suffixes go together. A
        /// mismatch in either direction returns 1, so unlike the Axis and Table checks a caller
        /// cannot tell which side failed.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 173, 116, 96, 127, 11, 172, 114, 159, 43, 116, 130, 159, 43, 116, 130, 
            116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkEndsWithDomainMember(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator");
            // The two known domain item types are used as given. Any other type goes through
            // CommonElementValidator.chkTypeDomain with localDAO, and only the returned string is
            // compared below.
            String resolvedType = !xe.getType().Equals("us-types:domainItemType") && !xe.getType().Equals("nonnum:domainItemType") ? CommonElementValidator.chkTypeDomain(xe.getType(), localDAO) : xe.getType();
            // Example: "FooMember" with nonnum:domainItemType gives 0, while "Foo" with the same
            // type gives 1.
            if ((resolvedType.Equals("us-types:domainItemType") || resolvedType.Equals("nonnum:domainItemType")) && !xe.getName().EndsWith("Domain") && !xe.getName().EndsWith("Member"))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            // Example: "FooDomain" whose resolved type is "xbrli:stringItemType" gives 1. A name
            // with neither suffix and a non-domain type gives 0.
            if (!resolvedType.Equals("nonnum:domainItemType") && !resolvedType.Equals("us-types:domainItemType") && (xe.getName().EndsWith("Domain") || xe.getName().EndsWith("Member")))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Resolves the type the same way as USGAAPchkEndsWithDomainMember. It returns 1 when the
        /// resolved type is one of the two domain item types and the period type is not "duration",
        /// ignoring case, and 0 otherwise.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 196, 116, 96, 127, 11, 172, 146, 159, 22, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkPeriodTypeDuration(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator");
            String resolvedType = !xe.getType().Equals("us-types:domainItemType") && !xe.getType().Equals("nonnum:domainItemType") ? CommonElementValidator.chkTypeDomain(xe.getType(), localDAO) : xe.getType();
            if ((resolvedType.Equals("us-types:domainItemType") || resolvedType.Equals("nonnum:domainItemType")) && !xe.getPeriodType().Equals("duration", StringComparison.OrdinalIgnoreCase))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Returns 1 for an abstract element (ignoring case) whose raw type is exactly
        /// "us-types:domainItemType". The type is not resolved first, so other prefixes or derived
        /// types give 0.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 215, 148, 159, 11, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchkDomainItemType(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator");
            if (xe.getType().Equals("us-types:domainItemType") && xe.getAbstrct().Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Returns 1 whenever typedDomainRef is non-empty, whatever it refers to, and 0 only for
        /// the empty string.
        /// </summary>
        [LineNumberTable(new byte[] 
        {
            163, 226, 116, 117, 116, 130, 116
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int USGAAPchktypeDomainRef(XsdElement xe)
        {
            XsdElementValidator.logger.log(Level.INFO, "Entering if statement USGAAPchktypeDomainRef method, which takes XsdElement as parameter,of XsdELementValidator");
            if (!xe.getTypedDomainRef().Equals(""))
            {
                XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchktypeDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
                return 1;
            }
            XsdElementValidator.logger.log(Level.INFO, "Exiting if statement USGAAPchktypeDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return  0");
            return 0;
        }
    }
}
