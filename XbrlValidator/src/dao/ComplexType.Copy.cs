/*
 * Holds a name, a base string and a line number, and supports .NET serialization through the IKVM
 * serialization helpers. On save, GetObjectData writes the object's fields into the
 * SerializationInfo. On load, the protected constructor reads them back into the new instance.
 * These two paths must stay in step, since each one relies on the helper handling the whole
 * object.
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
	[Implements(new string[] {"java.io.Serializable"})]
	[Serializable]
	public class ComplexType : java.lang.Object, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable {
	    private string @base;
	    
	    private string complexTypeName;
	    
	    private int linenumber;
	    
	    public virtual string getComplexTypeName() {
	        return complexTypeName;
	    }
	    
	    public virtual string getBase() {
	        return @base;
	    }
	    
	    public ComplexType() {
	    }
	    
	    public virtual void setBase(string @base) {
	        this.@base = @base;
	    }
	    
	    public virtual void setComplexTypeName(string complexTypeName) {
	        this.complexTypeName = complexTypeName;
	    }
	    
	    public virtual int getLinenumber() {
	        return linenumber;
	    }
	    
	    public virtual void setLinenumber(int linenumber) {
	        this.linenumber = linenumber;
	    }
	    
	    [HideFromJava]
	    protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	        ikvm.@internal.Serialization.writeObject(this, info);
	    }
	    
	    // This explicit interface method forwards to the protected virtual one, so a subclass that
	    // overrides GetObjectData is still reached through ISerializable.
	    void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	        this.GetObjectData(info, context);
	    }
	    
	    [HideFromJava]
	    protected ComplexType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
	        ikvm.@internal.Serialization.readObject(this, info);
	    }
	}
}
