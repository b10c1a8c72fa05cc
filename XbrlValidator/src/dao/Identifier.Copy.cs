/*
 * Holds an identifier's scheme and value with a source line number, and compares two identifiers
 * by those two strings.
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
	public class Identifier : java.lang.Object {
	    private string scheme;
	    
	    private string value;
	    
	    private int linenumber;
	    
	    public virtual string getScheme() {
	        return scheme;
	    }
	    
	    public virtual string getValue() {
	        return value;
	    }
	    
	    public Identifier() {
	    }
	    
	    /// <summary>
	    /// Returns true only when both scheme and value match, case-sensitively; the line number is
	    /// ignored. A null scheme or value on this object throws instead of returning false.
	    /// </summary>
	    public virtual bool equals(Identifier identifier) {
	        if (getScheme().Equals(identifier.getScheme()) && getValue().Equals(identifier.getValue())) {
	            return true;
	        }
	        return false;
	    }
	    
	    public virtual void setScheme(string scheme) {
	        this.scheme = scheme;
	    }
	    
	    public virtual void setValue(string value) {
	        this.value = value;
	    }
	    
	    public virtual int getLinenumber() {
	        return linenumber;
	    }
	    
	    public virtual void setLinenumber(int linenumber) {
	        this.linenumber = linenumber;
	    }
	}
}
