/*
 * Holds one arc's attributes as strings, with its two endpoint locators, a hypercube validity
 * flag, a title and a line number, all read and written through getter and setter pairs. The three
 * constructors give different starting values: the parameterless one uses empty strings, the id
 * one leaves most fields null and sets only the target, and the copy one reads another instance
 * through its getters. toString and hashCode build a label and a hash from some of the fields. The
 * ISerializable members pass .NET serialization to IKVM's Java serialization helpers, so the type
 * serializes on both the .NET and the Java side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using java.lang;
using IKVM.Attributes;

namespace com
{
	namespace brarozo
	{
		namespace xbrl
		{
			namespace validator
			{
				namespace dao
				{
					/// <summary>
					/// Marked serializable both as a .NET type and, through the IKVM attribute, as
					/// an implementer of java.io.Serializable, which matches the ISerializable
					/// members at the end of the class.
					/// </summary>
					[Serializable]
					[ImplementsAttribute(new string[] { "java.io.Serializable" })]
					public class Arcs : java.lang.Object, ISerializable, java.io.Serializable.__Interface
					{
						// Backing flag for isValidHypercube and setValidHypercube; it starts false
						// in every constructor and is not taken over by the copy constructor.
						private bool so;
						private string cyclesAllowed;
						private string localName;
						private string order;
						private string arcRole;
						private string from;
						private string to;
						private string type;
						private string use;
						// Kept as a string rather than a number, so callers must parse it
						// themselves; every constructor except the copy one starts it at "0".
						private string priority;
						private string preferedLabel;
						private string weight;
						private string usable;
						private string targetRole;
						private string contextElement;
						private string closed;
						private Locator fromLocator;
						private Locator toLocator;
						private string title;
						// Set only through setLinenumber; no constructor assigns it, so it stays 0
						// until set, and toString and hashCode both include it.
						private int linenumber;
						
						public virtual string getArcRole()
						{
							return arcRole;
						}
						
						public virtual string getClosed()
						{
							return closed;
						}
						
						public virtual string getFrom()
						{
							return from;
						}
						
						public virtual string getTo()
						{
							return to;
						}
						
						public virtual string getCyclesAllowed()
						{
							return cyclesAllowed;
						}
						
						public virtual string getTargetRole()
						{
							return targetRole;
						}
						
						public virtual string getContextElement()
						{
							return contextElement;
						}
						
						public virtual string getType()
						{
							return type;
						}
						
						public virtual string getOrder()
						{
							return order;
						}
						
						public virtual string getUse()
						{
							return use;
						}
						
						public virtual string getPriority()
						{
							return priority;
						}
						
						public virtual string getPreferedLabel()
						{
							return preferedLabel;
						}
						
						public virtual string getWeight()
						{
							return weight;
						}
						
						public virtual string getUsable()
						{
							return usable;
						}
						
						public virtual Locator getFromLocator()
						{
							return fromLocator;
						}
						
						public virtual Locator getToLocator()
						{
							return toLocator;
						}
						
						public virtual string getLocalName()
						{
							return localName;
						}
						
						public virtual int getLinenumber()
						{
							return linenumber;
						}
						[LineNumberTable(new byte[] { 39, 232, 159, 179, 167, 167, 167, 167, 167, 167, 167, 171, 167, 167, 167, 167, 167, 167, 135, 135, 135, 231, 76, 231, 82, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 103, 103 })]
						[MethodImpl(MethodImplOptions.NoInlining)]
						public Arcs()
						{
							// Each field first gets a starting value (null, "0" for priority,
							// false for the flag) and the assignments below then replace the
							// strings with empty ones; the locators and title stay null.
							localName = null;
							order = null;
							arcRole = null;
							from = null;
							to = null;
							type = null;
							use = null;
							priority = "0";
							preferedLabel = null;
							weight = null;
							usable = null;
							targetRole = null;
							contextElement = null;
							closed = null;
							cyclesAllowed = null;
							fromLocator = null;
							toLocator = null;
							so = false;
							title = null;
							// From here on the getters return "" instead of null, so callers of an
							// instance made this way can call string methods on the results
							// without a null check.
							localName = "";
							order = "";
							arcRole = "";
							from = "";
							to = "";
							type = "";
							use = "";
							priority = "0";
							preferedLabel = "";
							weight = "";
							usable = "";
							targetRole = "";
							contextElement = "";
							closed = "";
							cyclesAllowed = "";
							fromLocator = null;
							toLocator = null;
						}
						
						public virtual void setTo(string to)
						{
							this.to = to;
						}
						
						public virtual void setFrom(string from)
						{
							this.from = from;
						}
						[LineNumberTable(new byte[] { 94, 232, 159, 124, 167, 167, 167, 167, 167, 167, 167, 171, 167, 167, 167, 167, 167, 167, 135, 135, 135, 231, 76, 231, 160, 74, 103 })]
						[MethodImpl(MethodImplOptions.NoInlining)]
						public Arcs(string id)
						{
							// Unlike the parameterless constructor, this leaves every string
							// except priority and the target as null, so getters on such an
							// instance may return null.
							localName = null;
							order = null;
							arcRole = null;
							from = null;
							to = null;
							type = null;
							use = null;
							priority = "0";
							preferedLabel = null;
							weight = null;
							usable = null;
							targetRole = null;
							contextElement = null;
							closed = null;
							cyclesAllowed = null;
							fromLocator = null;
							toLocator = null;
							so = false;
							title = null;
							// The single argument becomes the target endpoint, the same value
							// setTo assigns and getTo returns.
							to = id;
						}
						
						public virtual void setLocalName(string localName)
						{
							this.localName = localName;
						}
						
						public virtual void setOrder(string order)
						{
							this.order = order;
						}
						
						public virtual void setArcRole(string arcRole)
						{
							this.arcRole = arcRole;
						}
						
						public virtual void setType(string type)
						{
							this.type = type;
						}
						
						public virtual void setUse(string use)
						{
							this.use = use;
						}
						
						public virtual void setPriority(string priority)
						{
							this.priority = priority;
						}
						
						public virtual void setPreferedLabel(string preferedLabel)
						{
							this.preferedLabel = preferedLabel;
						}
						
						public virtual void setWeight(string weight)
						{
							this.weight = weight;
						}
						
						public virtual void setUsable(string usable)
						{
							this.usable = usable;
						}
						
						public virtual void setTargetRole(string targetRole)
						{
							this.targetRole = targetRole;
						}
						
						public virtual void setContextElement(string contextElement)
						{
							this.contextElement = contextElement;
						}
						
						public virtual void setClosed(string closed)
						{
							this.closed = closed;
						}
						
						public virtual void setCyclesAllowed(string cyclesAllowed)
						{
							this.cyclesAllowed = cyclesAllowed;
						}
						
						// Only stores the flag; nothing in this class computes hypercube validity
						// itself.
						public virtual void setValidHypercube(bool isValidHypercube)
						{
							so = isValidHypercube;
						}
						
						public virtual bool isValidHypercube()
						{
							return so;
						}
						
						public virtual void setToLocator(Locator toLocator)
						{
							this.toLocator = toLocator;
						}
						
						public virtual void setFromLocator(Locator fromLocator)
						{
							this.fromLocator = fromLocator;
						}
						[LineNumberTable(new byte[] { 74, 232, 159, 144, 167, 167, 167, 167, 167, 167, 167, 171, 167, 167, 167, 167, 167, 167, 135, 135, 135, 231, 76, 231, 117, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108 })]
						[MethodImpl(MethodImplOptions.NoInlining)]
						public Arcs(Arcs arcs)
						{
							// Needs a non-null source, because the getter calls below would throw
							// a NullReferenceException on null.
							localName = null;
							order = null;
							arcRole = null;
							from = null;
							to = null;
							type = null;
							use = null;
							priority = "0";
							preferedLabel = null;
							weight = null;
							usable = null;
							targetRole = null;
							contextElement = null;
							closed = null;
							cyclesAllowed = null;
							fromLocator = null;
							toLocator = null;
							so = false;
							title = null;
							// Copies the strings and both locators through the source's getters;
							// title, linenumber and the hypercube flag are not copied and keep
							// their starting values of null, 0 and false.
							localName = arcs.getLocalName();
							order = arcs.getOrder();
							arcRole = arcs.getArcRole();
							from = arcs.getFrom();
							to = arcs.getTo();
							type = arcs.getType();
							use = arcs.getUse();
							priority = arcs.getPriority();
							preferedLabel = arcs.getPreferedLabel();
							weight = arcs.getWeight();
							usable = arcs.getUsable();
							targetRole = arcs.getTargetRole();
							contextElement = arcs.getContextElement();
							closed = arcs.getClosed();
							cyclesAllowed = arcs.getCyclesAllowed();
							fromLocator = arcs.getFromLocator();
							toLocator = arcs.getToLocator();
						}
						
						public virtual void setLinenumber(int linenumber)
						{
							this.linenumber = linenumber;
						}
						[LineNumberTable(410)]
						[MethodImpl(MethodImplOptions.NoInlining)]
						public override string toString()
						{
							// Gives text such as "Arcs - LocalName: x - Line: 12", using only the
							// local name and line number.
							return new StringBuilder("Arcs - LocalName: ").append(getLocalName()).append(" - Line: ").append(getLinenumber()).toString();
						}
						[LineNumberTable(new byte[] { 161, 46, 96, 98, 127, 3, 127, 3, 100, 60, 130, 127, 3, 127, 1, 108, 100, 60, 130, 127, 3, 100, 60, 130, 127, 3, 127, 3, 127, 3 })]
						[MethodImpl(MethodImplOptions.NoInlining)]
						public override int hashCode()
						{
							int result;
							
							// Uses the 31-multiplier pattern over arcRole, closed, contextElement,
							// from, the flag, linenumber, localName, order, targetRole, to, type
							// and usable; priority, use, weight, preferedLabel, cyclesAllowed,
							// title and the locators do not affect the result.
							result = 1;
							// A null field adds 0, so with arcRole and closed both null the
							// running value goes from 1 to 31 and then to 961; int arithmetic here
							// is unchecked by default, so large values wrap around instead of
							// throwing.
							result = 31 * result + (arcRole == null ? 0 : java.lang.String.instancehelper_hashCode(arcRole));
							result = 31 * result + (closed == null ? 0 : java.lang.String.instancehelper_hashCode(closed));
							result = 31 * result + (contextElement == null ? 0 : java.lang.String.instancehelper_hashCode(contextElement));
							result = 31 * result + (from == null ? 0 : java.lang.String.instancehelper_hashCode(from));
							// The boolean adds 1231 when true and 1237 when false, the same values
							// java.lang.Boolean.hashCode uses.
							result = 31 * result + (!so ? 1237 : 1231);
							// The line number is added as is, so two otherwise equal arcs read
							// from different lines hash differently.
							result = 31 * result + linenumber;
							result = 31 * result + (localName == null ? 0 : java.lang.String.instancehelper_hashCode(localName));
							result = 31 * result + (order == null ? 0 : java.lang.String.instancehelper_hashCode(order));
							result = 31 * result + (targetRole == null ? 0 : java.lang.String.instancehelper_hashCode(targetRole));
							result = 31 * result + (to == null ? 0 : java.lang.String.instancehelper_hashCode(to));
							result = 31 * result + (type == null ? 0 : java.lang.String.instancehelper_hashCode(type));
							result = 31 * result + (usable == null ? 0 : java.lang.String.instancehelper_hashCode(usable));
							return result;
						}
						
						public virtual string getTitle()
						{
							return title;
						}
						
						public virtual void setTitle(string title)
						{
							this.title = title;
						}
						[HideFromJava]
						protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
						{
							// Writes the object's state through IKVM's Java serialization bridge
							// instead of adding entries to info by hand.
							ikvm.@internal.Serialization.writeObject(this, info);
						}
						
						void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
						{
							// The explicit interface member forwards to the protected virtual
							// method, so subclasses can override serialization without
							// reimplementing the interface.
							GetObjectData(p0, p1);
						}
						[HideFromJava]
						protected Arcs(SerializationInfo info, StreamingContext context)
						{
							// The deserialization constructor pairs with GetObjectData and
							// restores the fields through IKVM's readObject rather than through
							// the field starting values the other constructors set.
							ikvm.@internal.Serialization.readObject(this, info);
						}
					}
				}
			}
		}
	}
}
