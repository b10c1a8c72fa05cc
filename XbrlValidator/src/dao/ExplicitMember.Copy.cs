/*
 * Holds one child of a context segment: its local name, text content, dimension and typed
 * dimension maps, and source line number, through plain getters and setters. The getters return
 * the stored maps themselves, so changes a caller makes show up in this object. equals compares
 * members by name, text and both maps.
 */
using IKVM.Attributes;
using IKVM.Runtime;
namespace com.brarozo.xbrl.validator.dao{
public class ExplicitMember : java.lang.Object
{
private string localName = (string)"";
private global::java.util.HashMap dimension = (global::java.util.HashMap)new global::java.util.HashMap();
private global::java.util.HashMap typedDimension = (global::java.util.HashMap)new global::java.util.HashMap();
private string textContent = (string)"";
/// <summary>
/// Stays 0 until setLinenumber is called.
/// </summary>
private int linenumber;
public virtual string getLocalName() 
{
return this.localName;
}

public virtual global::java.util.HashMap getTypedDimension() 
{
return this.typedDimension;
}

public virtual string getTextContent() 
{
return this.textContent;
}

public virtual global::java.util.HashMap getDimension() 
{
return this.dimension;
}

public ExplicitMember() {
}

public virtual int getLinenumber() 
{
return this.linenumber;
}

public virtual void setLinenumber(int linenumber) 
{
this.linenumber = linenumber;
}

public virtual void setLocalName(string localName) 
{
this.localName = localName;
}

public virtual void setDimension(global::java.util.HashMap dimension) 
{
this.dimension = dimension;
}

public virtual void setTypedDimension(global::java.util.HashMap typedDimension) 
{
this.typedDimension = typedDimension;
}

public virtual void setTextContent(string textContent) 
{
this.textContent = textContent;
}

/// <summary>
/// This overload takes an ExplicitMember, so it is chosen only when the argument's static type is
/// ExplicitMember. Calls through an object-typed argument use the inherited equals instead. It
/// returns true only when both local names are non-null and equal, the texts are equal, and both
/// maps hold the same key-value pairs.
/// </summary>
public virtual bool equals(global::com.brarozo.xbrl.validator.dao.ExplicitMember explicitMember) 
{
if(this.getLocalName() != null && explicitMember.getLocalName() != null && java.lang.String.instancehelper_equals(this.getLocalName(), (object)explicitMember.getLocalName()) && java.lang.String.instancehelper_equals(this.getTextContent(), (object)explicitMember.getTextContent()) && this.getDimension().equals((object)explicitMember.getDimension()) && this.getTypedDimension().equals((object)explicitMember.getTypedDimension()))
{
return true;
}

return false;
}
}

}
