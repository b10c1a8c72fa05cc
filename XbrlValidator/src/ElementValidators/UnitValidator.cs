/*
 * Checks the units of a parsed XBRL instance document. Each method takes a Unit, and sometimes the
 * InstanceDocument holding all units, elements and tuples, and returns an integer code or boolean
 * that tells which case applied. A unit's measures are kept in two lists: the second is treated as
 * the denominator side. Most checks compare those lists against currency codes from SharedDAO,
 * against "shares" and "pure", or against every other unit in the document to find duplicates.
 * Only the chkUnitSEqual overload that takes flags and TreeMaps records errors, through
 * ErrorModel; the rest leave the returned code for the caller to act on.
 */
using System;
using System.Collections.Generic;
using com.brarozo.xbrl.validator.dao;
using com.brarozo.xbrl.validator.datamodel;
using org.apache.log4j;
using System.Collections;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Tuple = com.brarozo.xbrl.validator.dao.Tuple;
namespace com.brarozo.xbrl.validator.ElementValidators
{
    public class UnitValidator
    {
        /// <summary>
        /// One static logger is shared by all instances, and every message is logged at INFO level.
        /// </summary>
        static Logger logger = Logger.getLogger(typeof(UnitValidator));
        internal String id, measure_text1, measure_text2;
        internal String divide, unitnumerator, unitdenominator;

        // Constructor
        public UnitValidator()
        {
            // All six string fields start as empty strings, so none of them is null after
            // construction.
            logger.log(Level.INFO, "Entering constructor method of UnitValidator");
            id = "";
            measure_text1 = "";
            measure_text2 = "";
            divide = "";
            unitnumerator = "";
            unitdenominator = ""; 
            logger.log(Level.INFO, "Exiting constructor method of UnitValidator");
        }

        /// <summary>
        /// Returns 1 for an empty unit. The first test needs the divide string and both measure
        /// lists to be empty, so a unit with nothing parsed into it ends here.
        /// </summary>
        public virtual int chkMeasure(Unit unit)
        {
            logger.log(Level.INFO, "Entering chkMeasure method,which takes Unit as parameter, of UnitValidator");
            if (unit.getDivide().Length == 0 && unit.getMeasureTxt1().size() == 0 && unit.getMeasureTxt2().size() == 0)
            {
                return 1;
            }
            if (unit.getDivide().Equals("") && unit.getMeasureTxt1().Equals(""))
            {
                logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
                return 1;
            }
            if (unit.getMeasureTxt1().Equals("") && unit.getMeasureTxt2().Equals(""))
            {
                logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
                return 1;
            }
            logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Classifies the measure layout. Either list holding more than one entry gives 1; a shares
        /// numerator with no denominator gives 0; a shares denominator under a non-empty numerator
        /// gives 2; anything else gives 1. For example, [shares]/[] gives 0 and
        /// [iso4217:USD]/[xbrli:shares] gives 2.
        /// </summary>
        public virtual int chkMeasureType(Unit unit)
        {
            logger.log(Level.INFO, "Entering chkMeasure method,which takes Unit as parameter, of UnitValidator");
            // This size test runs first, so a two-entry numerator returns 1 even when it contains
            // shares.
            if (unit.getMeasureTxt1().size() > 1 || unit.getMeasureTxt2().size() > 1)
            {
                return 1;
            }
            // contains tests whole list entries, so only the exact strings "xbrli:shares" or
            // "shares" match, not other prefixes.
            if (unit.getMeasureTxt1().contains("xbrli:shares") || unit.getMeasureTxt1().contains("shares"))
            {
                if (unit.getMeasureTxt2().isEmpty())
                {
                    logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
                    return 0;
                }
            }
            if (unit.getMeasureTxt2().contains("xbrli:shares") || unit.getMeasureTxt2().contains("shares"))
            {
                if (!unit.getMeasureTxt1().isEmpty())
                {
                    logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
                    return 2;
                }
            }
            logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 0");
            return 1;
        }

        /// <summary>
        /// Returns 0 when the measures match a currency-based form and 1 otherwise. The prefix up
        /// to the first colon is dropped before the lookup, so "iso4217:USD" is checked as "USD".
        /// </summary>
        public virtual int chkMeasureISO(Unit unit)
        {
            java.util.List listMeasure1 = unit.getMeasureTxt1();
            java.util.List listMeasure2 = unit.getMeasureTxt2();
            string strMeasure;
            string strCurrency;
            
            // A non-empty denominator list selects the ratio form: every numerator measure must be
            // a known currency, and every denominator entry must be "shares" or end in ":shares".
            // The first mismatch returns 1.
            if (listMeasure2 != null && listMeasure2.size() > 0)
            {
                for (int i = 0; i < listMeasure1.size(); i++)
                {
                    
                    strMeasure = (string)listMeasure1.get(i);
                    if (strMeasure.Contains(":"))
                    {
                        // Only the first colon splits the string, so "a:b:c" is looked up as
                        // "b:c".
                        strCurrency = strMeasure.Substring(strMeasure.IndexOf(":") + 1);
                    }
                    else
                    {
                        strCurrency = strMeasure;
                    }
                    if (SharedDAO.getArrCurrencyCode().contains(strCurrency))
                    {
                       // The denominator list is scanned again for each numerator measure. With an
                       // empty numerator list and a non-empty denominator, no loop runs and the
                       // method returns 0.
                       for(int j = 0; j <listMeasure2.size();j++)
                       {
                           string strTmp = (string)listMeasure2.get(j);
                           if (!strTmp.Equals("shares") && !strTmp.EndsWith(":shares"))
                           {
                               return 1;
                           }
                       }
                    }
                    else
                    {
                        return 1;
                    }
                }
                return 0;
            }
            else
            {
                // With no denominator, the first numerator measure that is pure, shares or a known
                // currency returns 0. An empty numerator list falls through to 1.
                for (int i = 0; i < listMeasure1.size(); i++)
                {
                    strMeasure = (string)listMeasure1.get(i);
                    if (strMeasure.Equals("pure") || strMeasure.EndsWith(":pure") || strMeasure.Equals("shares") || strMeasure.EndsWith(":shares"))
                    {
                        return 0;
                    }
                    if (strMeasure.Contains(":"))
                    {
                        strCurrency = strMeasure.Substring(strMeasure.IndexOf(":") + 1);
                    }
                    else
                    {
                        strCurrency = strMeasure;
                    }
                    if (SharedDAO.getArrCurrencyCode().contains(strCurrency))
                    {
                        return 0;
                    }
                }


            }
            return 1;
        }

        /// <summary>
        /// Looks up both ids among the document's units and compares their measures regardless of
        /// order, using equal sizes plus containsAll. An id that is not found leaves a default Unit
        /// with empty lists, so two unknown ids compare as true.
        /// </summary>
        public virtual Boolean chkUnitSEqual(String unit1, String unit2, InstanceDocument instanceDocument)
        {
            java.util.List arrUnit = instanceDocument.getArrUnit();
            Unit uTemp1 = new Unit();
            Unit uTemp2 = new Unit();
            for (int i = 0; i < arrUnit.size(); i++)
            {
                if (((Unit)arrUnit.get(i)).getId().Equals(unit1))
                {
                    // No break follows, so when an id appears more than once, the last matching
                    // unit is the one used.
                    uTemp1 = (Unit)arrUnit.get(i);
                }
                if (((Unit)arrUnit.get(i)).getId().Equals(unit2))
                {
                    uTemp2 = (Unit)arrUnit.get(i);
                }
            }
            if (uTemp1.getMeasureTxt1().size() == uTemp2.getMeasureTxt1().size() && uTemp1.getMeasureTxt1().containsAll(uTemp2.getMeasureTxt1())
                && uTemp1.getMeasureTxt2().size() == uTemp2.getMeasureTxt2().size() && uTemp1.getMeasureTxt2().containsAll(uTemp2.getMeasureTxt2()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 for an empty id, 2 when the id appears on more than one unit, and 0 otherwise.
        /// </summary>
        public virtual int chkID(Unit u, InstanceDocument inobj)
        {
            logger.log(Level.INFO, "Entering chkID method,which takes Unit and InstanceDocument as parameters, of UnitValidator");
            int idCount = 0;
            if (u.getId().Equals(""))
            {
                logger.log(Level.INFO, "Exiting if statement  chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
                return 1;
            }
            for (int i = 0; i < inobj.getArrUnit().size(); i++)
            {
                // When u is itself in the document's unit list it matches itself, so only a count
                // above one shows a second unit with the same id.
                if (u.getId().Equals(((Unit)inobj.getArrUnit().get(i)).getId()))
                {
                    idCount = idCount + 1;
                }
            }
            if (idCount > 1)
            {
                logger.log(Level.INFO, "Exiting if statement  chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 2");
                return 2;
            }
            logger.log(Level.INFO, "Exiting if statement chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 0");
            return 0;
        }

        public virtual int chkDivide(Unit u)
        {
            logger.log(Level.INFO, "Entering chkDivide method,which takes Unit as parameter, of UnitValidator");
            // Only the exact string "xbrli:divide" enables these checks; any other divide value,
            // including an empty one, returns 0.
            if (u.getDivide().Equals("xbrli:divide"))
            {
                
                // A divide with an empty numerator or denominator string returns 1 before the
                // measure lists are looked at.
                if (u.getUnitNumerator().Equals("") || u.getUnitDenominator().Equals(""))
                {
                    logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 1");
                    return 1;
                }
                
                if (u.getMeasureTxt1().Equals(""))
                {
                    logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 2");
                    return 2;
                }
                
                // Returns 3 when the numerator and denominator measure lists compare equal.
                if (u.getMeasureTxt1().Equals(u.getMeasureTxt2()))
                {
                    logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 3");
                    return 3;
                }
            }
            logger.log(Level.INFO, "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Counts the document's units whose measures equal u's, regardless of order, and collects
        /// their ids. The count includes u itself when it is in the list, so above one means a
        /// duplicate; the errors are then recorded and 1 is returned.
        /// </summary>
        public virtual int chkUnitSEqual(java.lang.Boolean frisFlag, java.lang.Boolean usgaapFlag, Unit u, InstanceDocument inobj, java.util.TreeMap localErrorHash, java.util.TreeMap localErrorHashUSGGAP)
        {
            logger.log(Level.INFO, "Entering chkUnitSEqual method,which takes Unit and InstanceDocument as parameter, of UnitValidator");
            int equalUnitCount = 0;
            java.util.ArrayList errorArray = new java.util.ArrayList();
            for (int i = 0; i < inobj.getArrUnit().size(); i++)
            {
                if (u.getMeasureTxt1().size() == ((Unit)inobj.getArrUnit().get(i)).getMeasureTxt1().size() && u.getMeasureTxt1().containsAll(((Unit)inobj.getArrUnit().get(i)).getMeasureTxt1()) && u.getMeasureTxt2().size() == ((Unit)inobj.getArrUnit().get(i)).getMeasureTxt2().size() && u.getMeasureTxt2().containsAll(((Unit)inobj.getArrUnit().get(i)).getMeasureTxt2()))
                {
                    equalUnitCount = equalUnitCount + 1;
                    errorArray.add(((Unit)inobj.getArrUnit().get(i)).getId());
                }
            }

            if (equalUnitCount > 1)
            {
                logger.log(Level.INFO, "Exiting if statement chkUnitSEqual method,which takes Unit as parameter, of UnitValidator,return 1");
                if (frisFlag.booleanValue())
                {
                    // The two flags are independent, so the same duplicate can be recorded under
                    // both codes in the two maps. The message embeds the id list, for example "
                    // equal unit : [U1, U2]!!".
                    ErrorModel.addErrorCode("fris_2.7.1", localErrorHash, " equal unit : " + errorArray + "!!");
                }
                if (usgaapFlag.booleanValue())
                {
                    ErrorModel.addErrorCode("60511", localErrorHashUSGGAP, " equal unit : " + errorArray + "!!");
                }
                return 1;
            }
            logger.log(Level.INFO, "Exiting if statement chkUnitSEqual method,which takes Unit as parameter, of UnitValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 0 as soon as any top-level element or tuple item names u's id in its unitRef,
        /// and 1 if none does. Top-level elements are searched before tuple items.
        /// </summary>
        public virtual int chkUnUsedUnit(Unit u, InstanceDocument inobj)
        {
            logger.log(Level.INFO, "Entering chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator");
            for (int i = 0; i < inobj.getArrElement().size(); i++)
            {
                if (u.getId().Equals(((InsElement)inobj.getArrElement().get(i)).getUnitRef()))
                {
                    return 0;
                }
            }
            for (int i = 0; i < inobj.getTupleElement().size(); i++)
            {
                // Each tuple item is cast to InsElement to read its unitRef.
                for (int j = 0; j < ((Tuple)inobj.getTupleElement().get(i)).getTupleItem().size(); j++)
                {
                    if (u.getId().Equals(((InsElement)((Tuple)inobj.getTupleElement().get(i)).getTupleItem().get(j)).getUnitRef()))
                    {
                        return 0;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting if statement chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator,return 0");
            return 1;
        }

        /// <summary>
        /// Returns 1 when any denominator measure also appears in the numerator list, for example
        /// [iso4217:USD]/[iso4217:USD]. It returns 0 for a null or empty denominator or when no
        /// entry is shared.
        /// </summary>
        public virtual int compareDenominatorNumerator(Unit unit) {
            java.util.List listNumerator = unit.getMeasureTxt1();
            java.util.List listDenominator = unit.getMeasureTxt2();
      
            if (listDenominator != null && listDenominator.size() > 0)
            {
                for (int i = 0; i < listDenominator.size(); i++)
                {

                    string sDenTxt = (string)listDenominator.get(i);
                    if (listNumerator.contains(sDenTxt)) {

                        return 1; 
                    }


                }
            }

            return 0;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static void ts()
        {
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static void ks()
        {
        }
		/// <summary>
		/// Same duplicate count as the TreeMap overload, but here the lists are compared with List
		/// equals. That comparison depends on order, so [a, b] and [b, a] do not match. It records
		/// no errors and only returns 1 or 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			31, 116, 98, 103, 102, 54, 138, 102,
			54, 138, 228, 59, 242, 71, 103, 116,
			130, 116
		})]
		public virtual int chkUnitSEqual(global::com.brarozo.xbrl.validator.dao.Unit u, global::com.brarozo.xbrl.validator.dao.InstanceDocument inobj)
		{
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Entering chkUnitSEqual method,which takes Unit and InstanceDocument as parameter, of UnitValidator");
			int sameMeasureCount = 0;
			for (int i = 0; i < inobj.getArrUnit().size(); i++)
			{
				if (u.getMeasureTxt1().equals(((global::com.brarozo.xbrl.validator.dao.Unit)inobj.getArrUnit().get(i)).getMeasureTxt1()) && u.getMeasureTxt2().equals(((global::com.brarozo.xbrl.validator.dao.Unit)inobj.getArrUnit().get(i)).getMeasureTxt2()))
				{
					sameMeasureCount++;
				}
			}
			// u counts itself when it is in the document's list, so only a count above one signals
			// another unit with the same measures.
			if (sameMeasureCount > 1)
			{
				global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkUnitSEqual method,which takes Unit as parameter, of UnitValidator,return 1");
				return 1;
			}
			global::com.brarozo.xbrl.validator.ElementValidators.UnitValidator.logger.log(Level.INFO, "Exiting if statement chkUnitSEqual method,which takes Unit as parameter, of UnitValidator,return 0");
			return 0;
		}
    }
}
