/*
 * Checks XBRL tuples from a parsed instance document, each check returning 1 when it finds a
 * problem or a match and 0 otherwise. getSequence finds a tuple's declared child sequence in the
 * schema documents held by LocalDAO, and chkContentModel walks the tuple's children through it.
 * The duplicate and item checks scan the instance document's tuple and element lists, while the
 * context and unit checks read only the tuple's own attributes. The checks read none of the
 * instance fields; only the static logger is shared.
 */
using System;
using System.Collections.Generic;
using org.apache.log4j;

namespace com.brarozo.xbrl.validator.ElementValidators
{
    /// <summary>
    /// Validator for Validating Tuples
    /// </summary>
    public class TupleValidator
    {
        /// <summary>
        /// Log4j instance for TupleValidator
        /// </summary>
        private static Logger logger;
        
        static TupleValidator()
        {
            // The class literal gives log4j a logger named after this class, created once for all
            // instances.
            logger = Logger.getLogger(ikvm.@internal.ClassLiteral<com.brarozo.xbrl.validator.ElementValidators.TupleValidator>.Value);
        }
        
        internal string localname = "";
        
        internal java.util.ArrayList tupleitem = new java.util.ArrayList();
        
        public static void vi()
        {
        }
        
        /// <summary>
        /// Returns the sequence reference list of the first schema element whose name matches the
        /// given name, searching schema documents in LocalDAO order, or null when no schema
        /// document declares it.
        /// </summary>
        public virtual global::java.util.List getSequence(string name, com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
        {
            com.brarozo.xbrl.validator.dao.XsdElement temp = new com.brarozo.xbrl.validator.dao.XsdElement();
            // Everything up to the first colon is dropped, so "ns:Address" becomes "Address"; a
            // name without a colon gives IndexOf -1, so the whole name is kept.
            temp.setName(name.Substring(name.IndexOf(':') + 1));
            java.util.List tempSchemaList = localDAO.getArrSchemaDocument();
            for (int i = 0; i < tempSchemaList.size(); i++)
            {
                // The probe holds only a name, so whether it is found rests on how XsdElement
                // defines equality.
                int index = ((com.brarozo.xbrl.validator.dao.SchemaDocument)tempSchemaList.get(i)).getArrXsdElement().indexOf(temp);
                if (index != -1)
                {
                    return ((com.brarozo.xbrl.validator.dao.XsdElement)((com.brarozo.xbrl.validator.dao.SchemaDocument)tempSchemaList.get(i)).getArrXsdElement().get(index)).getSequenceRefList();
                }
            }
            return null;
        }
        
        public TupleValidator()
        {
        }
        
        /// <summary>
        /// Returns 1 when at least two tuples in the instance document match ins, meaning the same
        /// non-empty local name, the same number of children, and enough of ins's children each
        /// having an equal child in the candidate; an empty local name returns 0 at once.
        /// </summary>
        public virtual int chkduplicate_tuple(com.brarozo.xbrl.validator.dao.Tuple ins, com.brarozo.xbrl.validator.dao.InstanceDocument inobj)
        {
            logger.log(Level.INFO, "Entering chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator");
            int iCheck = 0;
            if (!ins.getLocalName().Equals(""))
            {
                for (int i = 0; i < inobj.getTupleElement().size(); i++)
                {
                    if (ins.getLocalName().Equals(((com.brarozo.xbrl.validator.dao.Tuple)inobj.getTupleElement().get(i)).getLocalName()) && ins.getTupleItem().size() == ((com.brarozo.xbrl.validator.dao.Tuple)inobj.getTupleElement().get(i)).getTupleItem().size())
                    {
                        // Counts the children of ins that have at least one equal child in the
                        // candidate; the break keeps each child of ins from counting more than
                        // once.
                        int countIfEqual = 0;
                        for (int j = 0; j < ins.getTupleItem().size(); j++)
                        {
                            for (int k = 0; k < ((com.brarozo.xbrl.validator.dao.Tuple)inobj.getTupleElement().get(i)).getTupleItem().size(); k++)
                            {
                                if (((com.brarozo.xbrl.validator.dao.InsElement)ins.getTupleItem().get(j)).equals(((com.brarozo.xbrl.validator.dao.Tuple)inobj.getTupleElement().get(i)).getTupleItem().get(k)))
                                {
                                    countIfEqual++;
                                    break;
                                }
                            }
                        }
                        // A candidate with no children never counts as a match, because
                        // countIfEqual must be nonzero.
                        if (countIfEqual == ((com.brarozo.xbrl.validator.dao.Tuple)inobj.getTupleElement().get(i)).getTupleItem().size() && countIfEqual != 0)
                        {
                            iCheck++;
                        }
                    }
                    // More than one match is needed because ins, if it is itself in the list,
                    // matches itself; the test runs after each candidate, so the scan stops at the
                    // second match.
                    if (iCheck > 1)
                    {
                        logger.log(Level.INFO, "Exiting chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator,return 1");
                        return 1;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator,return 0");
            return 0;
        }
        
        /// <summary>
        /// Returns 1 when any element in the instance document has the same contextRef, unitRef and
        /// local name as the given element, and 0 when none does or the element list is null.
        /// </summary>
        public virtual int chktuple_item(com.brarozo.xbrl.validator.dao.InsElement @in, com.brarozo.xbrl.validator.dao.InstanceDocument inobj)
        {
            logger.log(Level.INFO, "Entering chktuple_item method,which takes InsElement and InstanceDocument as parameter, of TupleValidator");
            int matchCount = 0;
            if (inobj.getArrElement() != null)
            {
                for (int i = 0; i < inobj.getArrElement().size(); i++)
                {
                    if (@in.getContextRef().Equals(((com.brarozo.xbrl.validator.dao.InsElement)inobj.getArrElement().get(i)).getContextRef()) && @in.getUnitRef().Equals(((com.brarozo.xbrl.validator.dao.InsElement)inobj.getArrElement().get(i)).getUnitRef()) && @in.getLocalName().Equals(((com.brarozo.xbrl.validator.dao.InsElement)inobj.getArrElement().get(i)).getLocalName()))
                    {
                        matchCount++;
                    }
                }
            }
            if (matchCount > 0)
            {
                logger.log(Level.INFO, "Exiting chktuple_item method,which takes InsElement and InstanceDocument as parameter, of TupleValidator,return 1");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chktuple_item method,which takes InsElement and InstanceDocument as parameter, of TupleValidator,return 0");
            return 0;
        }
        
        /// <summary>
        /// Null and the empty string both count as no contextRef, giving 0; any other value gives
        /// 1.
        /// </summary>
        public virtual int chkTupleContext(com.brarozo.xbrl.validator.dao.Tuple tuple)
        {
            if (tuple.getContextRef() != null && !tuple.getContextRef().Equals(""))
            {
                return 1;
            }
            return 0;
        }
        
        /// <summary>
        /// Same rule as chkTupleContext, applied to unitRef.
        /// </summary>
        public virtual int chkTupleUnit(com.brarozo.xbrl.validator.dao.Tuple tuple)
        {
            if (tuple.getUnitRef() != null && !tuple.getUnitRef().Equals(""))
            {
                return 1;
            }
            return 0;
        }
        
        /// <summary>
        /// Returns 1 when the tuple's children break their declared sequence. For example, with
        /// sequence A (min 1, max 1) then B (min 0, unbounded), children A,B,B pass: A counts 1 and
        /// stops at B, then B counts 2 and the children run out. Children A,B,A fail, because when
        /// B meets the second A, A is already in flagList.
        /// </summary>
        public virtual int chkContentModel(com.brarozo.xbrl.validator.dao.Tuple tuple, com.brarozo.xbrl.validator.dao.LocalDAO localDAO)
        {
            java.util.ArrayList temp = tuple.getTupleItem();
            java.util.List liElmnts = getSequence(tuple.getLocalName(), localDAO);
            if (liElmnts == null)
            {
                // No content model is known for an undeclared element, so no sequence is broken.
                return 0;
            }
            java.util.ArrayList flagList = new java.util.ArrayList();
            // i_prev is the index of the next child not yet consumed; each entry's scan starts
            // there, so an entry only sees the children after the earlier entries' runs.
            int i_prev = 0;
            for (int i = 0; i < liElmnts.size(); i++)
            {
                int count = 0;
                for (int j = i_prev; j < temp.size(); j++)
                {
                    if (((com.brarozo.xbrl.validator.dao.InsElement)temp.get(j)).getLocalName().Equals(((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getRef()))
                    {
                        i_prev++;
                        count++;
                    }
                    else
                    {
                        // At the first child that does not match, the run for this entry is over,
                        // so its count is checked against minOccurs and, unless unbounded,
                        // maxOccurs.
                        if (count < java.lang.Integer.parseInt(((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getMinOccurs()))
                        {
                            return 1;
                        }
                        if (!((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getMaxOccurs().Equals("unbounded") && count > java.lang.Integer.parseInt(((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getMaxOccurs()))
                        {
                            return 1;
                        }
                        // flagList holds refs of entries already passed, so a child naming one of
                        // them has reappeared out of order.
                        if (flagList.contains(((com.brarozo.xbrl.validator.dao.InsElement)temp.get(j)).getLocalName()))
                        {
                            return 1;
                        }
                        flagList.add(((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getRef());
                        break;
                    }
                }
                // When the children ran out during or before this entry, its limits are checked here.
                if (i_prev == temp.size())
                {
                    if (count < java.lang.Integer.parseInt(((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getMinOccurs()))
                    {
                        return 1;
                    }
                    if (!((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getMaxOccurs().Equals("unbounded") && count > java.lang.Integer.parseInt(((com.brarozo.xbrl.validator.dao.XsdElement)liElmnts.get(i)).getMaxOccurs()))
                    {
                        return 1;
                    }
                }
            }
            // Children left after the last sequence entry are not examined, so reaching here means
            // every entry passed.
            return 0;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static void ld()
        {
        }
    }
}
