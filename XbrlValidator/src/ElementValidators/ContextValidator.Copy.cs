/*
 * Checks one XBRL context against an instance document and returns an integer code for each rule.
 * A result of 0 means the check passed, and 1 or 2 marks a kind of failure. Each check reads the
 * context's id, entity, identifier, period or dimensions through the dao getters, and some also
 * scan the document's context or element lists. chkPeriodType passes periods that have both dates
 * to chkStartEndDate; the other checks stand alone and can be called in any order. The only state
 * is a static logger shared by every instance.
 */
using System;
using System.Runtime.CompilerServices;

using java.io;
using ikvm.runtime;
using ikvm.@internal;
using IKVM.Attributes;
using java.util;
using java.lang.annotation;
using java.lang;

using com.brarozo.xbrl.validator.dao;

namespace com.brarozo.xbrl.validator.ElementValidators {
	public class ContextValidator : java.lang.Object {
	    /// <summary>
	    /// Set once in the static constructor, and every log call below goes through it.
	    /// </summary>
	    private static org.apache.log4j.Logger ContextValidatorLogger;
	    
	    static ContextValidator() {
	        ContextValidatorLogger = org.apache.log4j.Logger.getLogger(ClassLiteral<ContextValidator>.Value);
	    }
	    
	    public ContextValidator() {
	    }
	    
	    /// <summary>
	    /// Parses both strings with the year-month-day pattern and subtracts their millisecond
	    /// times. A start after the end gives a positive difference and returns 1; an equal or
	    /// earlier start returns 0. If either string fails to parse, the error is logged and result
	    /// keeps its initial 0.
	    /// </summary>
	    public virtual int chkStartEndDate(string fromDate, string endDate) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkStartEndDate, with two String parameters, of ContextValidator.");
	        int result = 0;
	        try {
	            java.text.SimpleDateFormat requiredDateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
	            java.util.Date fromdate = requiredDateFormat.parse(fromDate);
	            java.util.Date enddate = requiredDateFormat.parse(endDate);
	            long diff = fromdate.getTime() - enddate.getTime();
	            result = (diff <= (long) (0)) ? 0 : 1;
	        } catch (java.text.ParseException e1) {
	            ContextValidatorLogger.log(org.apache.log4j.Level.ERROR, "Error in chkStartEndDate, with two String parameters, of ContextValidator.", e1);
	        }
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkStartEndDate, with two String parameters, of ContextValidator.");
	        return result;
	    }
	    
	    /// <summary>
	    /// Returns 1 for an empty id without scanning; otherwise it counts the contexts in the
	    /// document whose id matches. The checked context is normally in that list, so a count of 1
	    /// is the context itself, and only a count above 1 is a duplicate: for ids a, b, a,
	    /// checking a gives a count of 2 and returns 2.
	    /// </summary>
	    public virtual int chkId(Context c, InstanceDocument inobj) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkId, with String parameter, of ContextValidator.");
	        int count = 0;
	        List lstOfId = inobj.getArrContext();
	        if (c.getId().Equals("")) {
	            return 0x1;
	        }
	        for (int i = 0; i < lstOfId.size(); i++) {
	            if (c.getId().Equals(((Context) lstOfId.get(i)).getId())) {
	                count++;
	            }
	        }
	        if (count > 1) {
	            ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkId, with String parameter, from first if condition of ContextValidator.");
	            return 0x2;
	        }
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkId, with String parameter, of ContextValidator.");
	        return 0;
	    }
	    
	    /// <summary>
	    /// Returns 1 when the entity name is empty. A null entity or name throws instead of
	    /// returning a code.
	    /// </summary>
	    public virtual int chkEntity(Context c) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkEntity, with Context parameter, of ContextValidator.");
	        if (c.getEntity().getName().Equals("")) {
	            ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkEntity, with Context parameter, from first if of ContextValidator.");
	            return 0x1;
	        }
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkEntity, with Context parameter, of ContextValidator.");
	        return 0;
	    }
	    
	    public virtual int chkIdentifier(Context c) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkIdentifier, with Context parameter, of ContextValidator.");
	        // The null test comes first so the short-circuit keeps Equals off a null scheme; a
	        // null scheme and an empty scheme both return 1.
	        if ((c.getEntity().getIdentifier().getScheme() == null) || c.getEntity().getIdentifier().getScheme().Equals("")) {
	            ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkIdentifier, with Context parameter, from first if condition of ContextValidator.");
	            return 0x1;
	        }
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkIdentifier, with Context parameter, of ContextValidator.");
	        return 0;
	    }
	    
	    /// <summary>
	    /// Empty strings stand for absent dates, matching Period's defaults. An empty start with a
	    /// set end returns 0, and an empty start with an empty end returns 2. A start with no end
	    /// also returns 2. When both dates are set, the result comes from chkStartEndDate: 1 if the
	    /// start is after the end, otherwise 0.
	    /// </summary>
	    public virtual int chkPeriodType(Context context) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkPeriodType, with Context as parameter, of ContextValidator.");
	        if (context.getPeriod().getStartDate().Equals("")) {
	            if (!context.getPeriod().getEndDate().Equals("")) {
	                ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPeriodType, with Context as parameter,from second if condition of ContextValidator");
	                return 0;
	            } else {
	                ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPeriodType, with Context as parameter,from first else condition of ContextValidator");
	                return 0x2;
	            }
	        } else if ((!context.getPeriod().getStartDate().Equals("")) && (!context.getPeriod().getEndDate().Equals(""))) {
	            ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPeriodType, with Context as parameter, of ContextValidator,returns chkStartEndDate");
	            return this.chkStartEndDate(context.getPeriod().getStartDate(), context.getPeriod().getEndDate());
	        } else {
	            ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkPeriodType, with Context as parameter,from third if condition of ContextValidator");
	            return 0x2;
	        }
	    }
	    
	    /// <summary>
	    /// Counts the document's elements whose contextRef equals this context's id. No match
	    /// returns 1; one or more matches return 0.
	    /// </summary>
	    public virtual int chkUnUsedContext(Context c, InstanceDocument inobj) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
	        int count = 0;
	        List arrElementList = inobj.getArrElement();
	        for (int i = 0; i < arrElementList.size(); i++) {
	            if (c.getId().Equals(((InsElement) arrElementList.get(i)).getContextRef())) {
	                count++;
	            }
	        }
	        if (count == 0) {
	            ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkUnUsedContext, with Context and InstanceDocument parameters, from first if condition of ContextValidator.");
	            return 0x1;
	        }
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
	        return 0;
	    }
	    
	    public virtual int chkRepeatedDimensionInInstanceError(Context c) {
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Entering chkRepeatedDimensionInInstanceError, with Context parameter, of ContextValidator.");
	        List lstDimension = c.getDimension(c.getSegm(), c.getEntity());
	        if (lstDimension.size() > 1) {
	            // Compares every pair of dimensions once, with i before j, and returns 1 at the
	            // first equal pair; for x, y, x the pair at indexes 0 and 2 matches. The items are
	            // cast to string. Lists with zero or one item skip the loops and return 0.
	            for (int i = 0; i < (lstDimension.size() - 1); i++) {
	                for (int j = i + 1; j < lstDimension.size(); j++) {
	                    if (((string) lstDimension.get(i)).Equals(lstDimension.get(j))) {
	                        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkRepeatedDimensionInInstanceError, with Context parameter, from first if of ContextValidator.");
	                        return 0x1;
	                    }
	                }
	            }
	        }
	        ContextValidatorLogger.log(org.apache.log4j.Level.INFO, "Exiting chkRepeatedDimensionInInstanceError, with Context parameter, of ContextValidator.");
	        return 0;
	    }
	    
	    /// <summary>
	    /// Compares this context's identifier scheme and value with those of the first context in
	    /// the document. Any difference returns 1, and a full match returns 0. The list must hold
	    /// at least one context.
	    /// </summary>
	    public virtual int chkEDGAARIfElementsHaveIdenticalContent(InstanceDocument iobj, Context cxt) {
	        int count;
	        if ((((Context) iobj.getArrContext().get(0)).getEntity().getIdentifier().getScheme().Equals(cxt.getEntity().getIdentifier().getScheme())) && (((Context) iobj.getArrContext().get(0)).getEntity().getIdentifier().getValue().Equals(cxt.getEntity().getIdentifier().getValue()))) {
	            count = 1;
	        } else {
	            return 1;
	        }
	        if (count == 0) {
	            return 1;
	        }
	        return 0;
	    }
	    
	    public virtual int chkEDGAARRuleIdentifierScheme(Context C) {
	        // An exact, case-sensitive match against a fixed scheme string; any other value,
	        // including empty, returns 1.
	        if (!C.getEntity().getIdentifier().getScheme().Equals("http://www.sec.gov/CIK")) {
	            return 1;
	        }
	        return 0;
	    }
	    
	    /// <summary>
	    /// Returns 1 when startDate is found in listEndDate by List.contains, which compares with
	    /// equals. Dates are compared as text, so two spellings of the same day do not match.
	    /// </summary>
	    public virtual int chkUSGAAPDurationStartDateEndDate(string startDate, List listEndDate) {
	        if (listEndDate.contains(startDate)) {
	            return 1;
	        }
	        return 0;
	    }
	    
	    /// <summary>
	    /// Applies the same membership test to an instant date: 1 when it appears in listEndDate,
	    /// otherwise 0.
	    /// </summary>
	    public virtual int chkUSGAAPInstanceDate(string instanceDate, List listEndDate) {
	        if (listEndDate.contains(instanceDate)) {
	            return 1;
	        }
	        return 0;
	    }
	}
}
