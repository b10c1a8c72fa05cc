/*
 * Stores one element read from an instance: its name, context and unit references, decimals,
 * value, nil and language strings, and line number. ContextValidator's unused-context check
 * matches contextRef against context ids. Equality depends only on the local name, and toString
 * gives a one-line summary for logging.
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
	public class InsElement : java.lang.Object {
	    private string xsiNil;
	    
	    private string xmllang;
	    
	    private string localName;
	    
	    private string id;
	    
	    private string contextRef;
	    
	    private string decimals;
	    
	    private string unitRef;
	    
	    private string reportValue;
	    
	    private string decimalsAttributeName;
	    
	    private int linenumber;
	    
	    public virtual string getLocalName() {
	        return localName;
	    }
	    
	    public virtual string getContextRef() {
	        return contextRef;
	    }
	    
	    /// <summary>
	    /// Sets only the local name and the nil and language strings. Unlike the no-argument
	    /// constructor, it leaves id, contextRef, decimals, unitRef and reportValue null.
	    /// </summary>
	    public InsElement(string localName) {
	        xsiNil = "";
	        xmllang = "";
	        this.localName = localName;
	    }
	    
	    public virtual string getDecimals() {
	        return decimals;
	    }
	    
	    public virtual string getId() {
	        return id;
	    }
	    
	    public virtual string getUnitRef() {
	        return unitRef;
	    }
	    
	    public virtual string getReportValue() {
	        return reportValue;
	    }
	    
	    public virtual string getXsiNil() {
	        return xsiNil;
	    }
	    
	    public virtual string getXmllang() {
	        return xmllang;
	    }
	    
	    public virtual int getLinenumber() {
	        return linenumber;
	    }
	    
	    /// <summary>
	    /// Overrides the base equals and matches on local name alone. Two elements with the same
	    /// name but different contexts, values or lines count as equal, so collection lookups such
	    /// as contains treat them as the same element. Arguments that are not InsElement give
	    /// false.
	    /// </summary>
	    public override bool equals(object o) {
	        if (o is InsElement) {
	            if (((InsElement) (o)).getLocalName().Equals(getLocalName())) {
	                return true;
	            }
	            return false;
	        }
	        return false;
	    }
	    
	    /// <summary>
	    /// Sets every string field except decimalsAttributeName to empty, so those getters return
	    /// an empty string rather than null.
	    /// </summary>
	    public InsElement() {
	        xsiNil = "";
	        xmllang = "";
	        localName = "";
	        id = "";
	        contextRef = "";
	        decimals = "";
	        unitRef = "";
	        reportValue = "";
	    }
	    
	    public virtual void setLocalName(string localName) {
	        this.localName = localName;
	    }
	    
	    public virtual void setId(string id) {
	        this.id = id;
	    }
	    
	    public virtual void setContextRef(string contextRef) {
	        this.contextRef = contextRef;
	    }
	    
	    public virtual void setDecimals(string decimals) {
	        this.decimals = decimals;
	    }
	    
	    public virtual void setUnitRef(string unitRef) {
	        this.unitRef = unitRef;
	    }
	    
	    public virtual void setXsiNil(string xsiNil) {
	        this.xsiNil = xsiNil;
	    }
	    
	    public virtual void setReportValue(string reportValue) {
	        this.reportValue = reportValue;
	    }
	    
	    public virtual string getDecimalsAttributeName() {
	        return decimalsAttributeName;
	    }
	    
	    public virtual void setDecimalsAttributeName(string decimalsAttributeName) {
	        this.decimalsAttributeName = decimalsAttributeName;
	    }
	    
	    public virtual void setXmllang(string xmllang) {
	        this.xmllang = xmllang;
	    }
	    
	    public virtual void setLinenumber(int linenumber) {
	        this.linenumber = linenumber;
	    }
	    
	    public override string toString() {
	        return new java.lang.StringBuilder("Element: ").append(getLocalName()).append(" - ").append(getContextRef()).append(" - ").append(getReportValue()).append(" - ").append(getLinenumber()).toString();
	    }
	}
}
