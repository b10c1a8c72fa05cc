/*
 * Checks one arc role type definition from parsed schema documents and reports each result as an
 * int: 1 when the condition the method looks for is found, 0 otherwise. Some checks look only at
 * the ArcRoleType passed in, such as its URI text or its definition strings. Others count matches
 * against the arc role types or role types held by one SchemaDocument or by a list of them. The
 * methods share no state besides a static log4j logger, which the static constructor sets before
 * any call, so they can be called independently and in any order.
 */
using IKVM.Runtime;
using java.util;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.ElementValidators;
using ikvm.@internal;

namespace com.brarozo.xbrl.validator.ElementValidators{

    /// <summary>
    /// Instances have no fields, so one validator can run any number of checks on any number of
    /// ArcRoleType objects.
    /// </summary>
    public class ArcRoleTypeValidator : global::java.lang.Object
    {
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor; some methods use it
        /// for entry and exit messages at INFO level.
        /// </summary>
        private static global::org.apache.log4j.Logger ArcRoleTypeValidatorLogger;

        /// <summary>
        /// Flags an arc role URI that is empty or is the literal text "NULL". A new ArcRoleType
        /// starts with an empty URI, so it is flagged until setArcRoleURI gives it one.
        /// </summary>
        public virtual int chkArcRoleURI(global::com.brarozo.xbrl.validator.dao.ArcRoleType rt)
        {
            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Entering chkArcRoleURI, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
            // String.Equals is the static overload, so a null URI matches neither literal and
            // falls through to return 0.
            if ((global::System.String.Equals(rt.getArcRoleURI(), "NULL") || global::System.String.Equals(rt.getArcRoleURI(), "")))
            {
                {

                    {
                        {
                            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkArcRoleURI, with an ArcRoleType parameter, from if condition of ArcRoleTypeValidator.");
                            return 1;
                        }
                    }
                }
            }

            {
                global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkArcRoleURI, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
                return 0;
            }
        }

        /// <summary>
        /// Counts RoleType entries across all schemas whose id equals rt's id. Two null ids also
        /// count as equal. The arc role itself is not among the role types, so any match is flagged.
        /// </summary>
        public virtual int chkArcRoleType(com.brarozo.xbrl.validator.dao.ArcRoleType rt, global::java.util.List xsdobj)
        {
            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Entering chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, of ArcRoleTypeValidator.");
            // Counted over every schema and every role type with no early exit, although only
            // whether the count is above zero decides the result.
            int cntRoleType = 0;
            for (int i = 0; i < xsdobj.size(); i++)
            {
                // Each element of xsdobj is cast to SchemaDocument and each entry of its role type
                // list to RoleType, so an element of any other type fails the cast instead of
                // being skipped.
                for (int j = 0; j < ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)xsdobj.get(i)).getArrRoleType().size(); j++)
                {
                    if (global::System.String.Equals(rt.getId(), ((global::com.brarozo.xbrl.validator.dao.RoleType)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)xsdobj.get(i)).getArrRoleType().get(j)).getId()))
                    {
                        {

                            {
                                {
                                    cntRoleType++;
                                }
                            }
                        }
                    }
                }
            }

            // Example: two schemas each holding one role type with id "x", checked against an rt
            // with id "x", give cntRoleType 2 and a return of 1. No match in any schema returns 0.
            if (cntRoleType > 0)
            {
                {

                    {
                        {
                            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, from if condition of ArcRoleTypeValidator.");
                            return 1;
                        }
                    }
                }
            }

            {
                global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkArcRoleType, with an ArcRoleType and arraylist of SchemaDocument as parameters, of ArcRoleTypeValidator.");
                return 0;
            }
        }

        /// <summary>
        /// Counts the arc role types in one document whose usedOn list equals rt's and flags only
        /// duplicates: one match returns 0, two or more return 1. If rt is itself in the document's
        /// list, that counts as one match, so a second matching entry is needed to flag it.
        /// </summary>
        public virtual int chkUsedOn(com.brarozo.xbrl.validator.dao.ArcRoleType rt, com.brarozo.xbrl.validator.dao.SchemaDocument schemaDocument)
        {
            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Entering chkUsedOn, with an ArcRoleType and SchemaDocument as parameters, of ArcRoleTypeValidator.");
            int cntAtble = 0;
            for (int i = 0; i < schemaDocument.getArrArcRoleType().size(); i++)
            {
                // ArrayList.equals compares size and elements in order. ["a","b"] and ["b","a"]
                // therefore do not match, while two empty usedOn lists do.
                if (rt.getUsedOn().equals(((com.brarozo.xbrl.validator.dao.ArcRoleType)schemaDocument.getArrArcRoleType().get(i)).getUsedOn()))
                {
                    {

                        {
                            {
                                cntAtble++;
                            }
                        }
                    }
                }
            }

            if (cntAtble > 1)
            {
                {

                    {
                        {
                            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkUsedOn, with an ArcRoleType and SchemaDocument as parameters, from if condition of ArcRoleTypeValidator.");
                            return 1;
                        }
                    }
                }
            }

            {
                global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkUsedOn, with an ArcRoleType and SchemaDocument as parameters, of ArcRoleTypeValidator.");
                return 0;
            }
        }

        /// <summary>
        /// Returns 1 if the first non-empty definition string parses as a number, and 0 if it does
        /// not. Empty strings before it are skipped, and entries after it are never looked at.
        /// </summary>
        public virtual int chkDefinition(com.brarozo.xbrl.validator.dao.ArcRoleType rt)
        {
            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Entering chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
            for (int i = 0; i < rt.getDefinition().size(); i++)
            {
                if ((!global::System.String.Equals((string)rt.getDefinition().get(i), "")))
                {
                    {

                        {
                            // The three parses run in turn, each swallowing NumberFormatException
                            // so the next one can try. "12" succeeds at parseInt, "1.5" fails
                            // there and succeeds at parseFloat, and "abc" fails all three and
                            // reaches return 0.
                            try
                            {
                                {
                                    global::java.lang.Integer.parseInt((string)rt.getDefinition().get(i));
                                    global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, from try block of ArcRoleTypeValidator.");
                                    return 1;
                                }
                            }
                            catch (global::java.lang.NumberFormatException)
                            {
                            }

                            try
                            {

                                {
                                    {
                                        global::java.lang.Float.parseFloat((string)rt.getDefinition().get(i));
                                        return 1;
                                    }
                                }
                            }
                            catch (global::java.lang.NumberFormatException)
                            {
                            }

                            try
                            {

                                {
                                    {
                                        global::java.lang.Double.parseDouble((string)rt.getDefinition().get(i));
                                        return 1;
                                    }
                                }
                            }
                            catch (global::java.lang.NumberFormatException)
                            {
                            }

                            {
                                // Reached for the first non-empty string that is not numeric,
                                // which ends the loop early.
                                return 0;
                            }
                        }
                    }
                }
            }

            {
                // Reached only when no definition string is non-empty, including when the list is
                // empty.
                global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger.log((global::org.apache.log4j.Priority)(object)global::org.apache.log4j.Level.INFO, "Exiting chkDefinition, with an ArcRoleType parameter, of ArcRoleTypeValidator.");
                return 0;
            }
        }

        /// <summary>
        /// Flags an arc role URI that does not follow the pattern built from the schema's
        /// targetNamespace: the namespace cut at its last '/', then "/arcrole/", then the part of
        /// the URI after its own last '/'. Example: namespace "a/b/c" and URI "p/q" give the
        /// expected value "a/b/arcrole/q", which differs, so the result is 1. A URI of
        /// "a/b/arcrole/q" returns 0.
        /// </summary>
        public virtual int chkUSGAAParcroleURI(global::com.brarozo.xbrl.validator.dao.ArcRoleType arcroletype, global::com.brarozo.xbrl.validator.dao.SchemaDocument sobj)
        {
            global::java.util.ArrayList attributeName = sobj.getRootObj().getArrAttributeName();
            // Attribute names and values are read as parallel lists by index. Without a
            // targetNamespace attribute, indexOf gives -1 and the check fails.
            int tnamespaceIndx = ((global::java.util.List)attributeName).indexOf("targetNamespace");
            if (tnamespaceIndx < 0)
            {
                return 1;
            }
            string tnamespaceVal = (string)sobj.getRootObj().getArrAttributeValue().get(tnamespaceIndx);
            // A namespace with no '/' gives lastIndexOf -1, and the check fails.
            int slashIndx = global::java.lang.String.instancehelper_lastIndexOf(tnamespaceVal, '/');
            if (slashIndx < 0)
            {
                return 1;
            }
            string n = global::java.lang.String.instancehelper_substring(tnamespaceVal, 0, slashIndx);
            // A URI with no '/' has lastIndexOf -1, so adding 1 takes the whole URI as its last
            // segment.
            n = new global::java.lang.StringBuilder().append(n).append("/arcrole/").append(global::java.lang.String.instancehelper_substring(arcroletype.getArcRoleURI(), global::java.lang.String.instancehelper_lastIndexOf(arcroletype.getArcRoleURI(), '/') + 1)).toString();
            if ((global::System.String.Equals(arcroletype.getArcRoleURI(), n)))
            {
                {
                    return 0;
                }
            }

            {
                return 1;
            }
        }

        /// <summary>
        /// Counts, across every schema in the list, the arc role types whose URI is non-null and
        /// equals rt's URI. More than one match returns 1, so the same URI declared twice, whether
        /// in one schema or in two, is flagged.
        /// </summary>
        public virtual int chkUSGAAParcRoleType(com.brarozo.xbrl.validator.dao.ArcRoleType rt, global::java.util.List xdobj)
        {
            int cnt = 0;
            for (int i = 0; i < xdobj.size(); i++)
            {
                for (int j = 0; j < ((global::com.brarozo.xbrl.validator.dao.SchemaDocument)xdobj.get(i)).getArrArcRoleType().size(); j++)
                {
                    // The null test covers only the list entry's URI. A null URI on rt never
                    // equals a non-null one, so it counts nothing.
                    if (((global::com.brarozo.xbrl.validator.dao.ArcRoleType)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)xdobj.get(i)).getArrArcRoleType().get(j)).getArcRoleURI() != null && global::System.String.Equals(rt.getArcRoleURI(), ((global::com.brarozo.xbrl.validator.dao.ArcRoleType)((global::com.brarozo.xbrl.validator.dao.SchemaDocument)xdobj.get(i)).getArrArcRoleType().get(j)).getArcRoleURI()))
                    {
                        {

                            {
                                {
                                    cnt++;
                                }
                            }
                        }
                    }
                }
            }

            if (cnt > 1)
            {
                {

                    {
                        {
                            return 1;
                        }
                    }
                }
            }

            {
                return 0;
            }
        }

        /// <summary>
        /// Like chkUsedOn, this flags only when more than one entry of one document matches. Here
        /// the match uses rt.equals on the whole ArcRoleType, and only entries with a non-null URI
        /// are considered.
        /// </summary>
        public virtual int chkXBRLarcRoleType(com.brarozo.xbrl.validator.dao.ArcRoleType rt, com.brarozo.xbrl.validator.dao.SchemaDocument xdobj)
        {
            int cntRoles = 0;
            for (int i = 0; i < xdobj.getArrArcRoleType().size(); i++)
            {
                if (((global::com.brarozo.xbrl.validator.dao.ArcRoleType)xdobj.getArrArcRoleType().get(i)).getArcRoleURI() != null && rt.equals(xdobj.getArrArcRoleType().get(i)))
                {
                    {

                        {
                            {
                                cntRoles++;
                            }
                        }
                    }
                }
            }

            if (cntRoles > 1)
            {
                {

                    {
                        {
                            return 1;
                        }
                    }
                }
            }

            {
                return 0;
            }
        }

        /// <summary>
        /// Requires at least one definition and no definition that is empty after trimming. An
        /// empty list returns 1, ["text", "  "] returns 1 at the second entry, and ["text"] returns
        /// 0. Unlike chkDefinition, it checks every entry.
        /// </summary>
        public virtual int chkUSGAAParcroletypedefinition(com.brarozo.xbrl.validator.dao.ArcRoleType arcroletype)
        {
            if ((arcroletype.getDefinition().size() == 0))
            {
                {

                    {
                        {
                            return 1;
                        }
                    }
                }
            }

            {
                for (int i = 0; i < arcroletype.getDefinition().size(); i++)
                {
                    if ((global::System.String.Equals(global::java.lang.String.instancehelper_trim((string)arcroletype.getDefinition().get(i)), "")))
                    {
                        {

                            {
                                {
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }

            {
                return 0;
            }
        }

        /// <summary>
        /// Runs before the class is first used, so the logger is set before any method logs through
        /// it.
        /// </summary>
        static ArcRoleTypeValidator()
        {
            global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator.ArcRoleTypeValidatorLogger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::com.brarozo.xbrl.validator.ElementValidators.ArcRoleTypeValidator>.Value);
        }


        [System.Runtime.CompilerServices.SpecialName]
        public static void ru()
        {
        }
    }
}
