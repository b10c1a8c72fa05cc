/*
 * Holds a period's start and end dates as text with a line number, compares periods by those two
 * dates, and formats a period for logging.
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

namespace com.brarozo.xbrl.validator.dao {
	public class Period : java.lang.Object {
	    private string startDate;
	    
	    private string endDate;
	    
	    private int linenumber;
	    
	    public virtual string getStartDate() {
	        return startDate;
	    }
	    
	    public virtual string getEndDate() {
	        return endDate;
	    }
	    
	    /// <summary>
	    /// Both dates start empty rather than null, and chkPeriodType reads an empty string as an
	    /// absent date.
	    /// </summary>
	    public Period() {
	        startDate = "";
	        endDate = "";
	    }
	    
	    /// <summary>
	    /// Both dates must match as plain strings; the line number is ignored, and a null date on
	    /// this object throws.
	    /// </summary>
	    public virtual bool equals(Period period) {
	        if (getStartDate().Equals(period.getStartDate()) && getEndDate().Equals(period.getEndDate())) {
	            return true;
	        }
	        return false;
	    }
	    
	    public virtual int getLinenumber() {
	        return linenumber;
	    }
	    
	    public virtual void setStartDate(string startDate) {
	        this.startDate = startDate;
	    }
	    
	    public virtual void setEndDate(string endDate) {
	        this.endDate = endDate;
	    }
	    
	    public virtual void setLinenumber(int linenumber) {
	        this.linenumber = linenumber;
	    }
	    
	    public override string toString() {
	        return new java.lang.StringBuilder("Period - StartDate: ").append(getStartDate()).append(" - EndDate: ").append(getEndDate()).append(" - Line: ").append(getLinenumber()).toString();
	    }
	}
}
