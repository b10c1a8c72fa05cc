/*
 * Holds the attributes of one arc read from a linkbase as plain strings, plus the source line it
 * came from, behind Java-style get and set pairs. Each setter stores its argument as given, with
 * no parsing or checking, so values such as order, priority or weight stay text and callers must
 * convert them. The two public constructors leave the object in different starting states.
 * Equality rests on the to value alone, so searching a list with equals finds arcs by their
 * target. The class takes part in both Java and .NET serialization by handing the whole object to
 * the runtime serializer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;

using Enum = System.Enum;
namespace com.brarozo.xbrl.validator.dao
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class Arcs : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string cyclesAllowed;

		private string localName;

		private string order;

		private string arcRole;

		private string from;

		private string to;

		private string type;

		private string use;

		private string priority;

		private string preferedLabel;

		private string weight;

		private string usable;

		private string targetRole;

		private string contextElement;

		private string closed;

		private string title;

		// Source line of the arc element. It stays 0 until setLinenumber is called, and toString
		// prints it.
		private int linenumber;

		public virtual string getFrom()
		{
			return this.from;
		}

		public virtual string getTo()
		{
			return this.to;
		}

		public virtual string getClosed()
		{
			return this.closed;
		}

		public virtual string getCyclesAllowed()
		{
			return this.cyclesAllowed;
		}

		public virtual string getArcRole()
		{
			return this.arcRole;
		}

		public virtual string getContextElement()
		{
			return this.contextElement;
		}

		public virtual string getType()
		{
			return this.type;
		}

		public virtual string getOrder()
		{
			return this.order;
		}

		public virtual string getUse()
		{
			return this.use;
		}

		public virtual string getPriority()
		{
			return this.priority;
		}

		public virtual string getPreferedLabel()
		{
			return this.preferedLabel;
		}

		// Builds an arc that only has a target. Every field is reset to null and then to takes id,
		// so the object fits lookups through equals, which compares to alone. getFrom, getOrder
		// and the other getters return null on it.
		[LineNumberTable(new byte[]
		{
			44,
			232,
			159,
			174,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			231,
			69,
			231,
			101,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Arcs(string id)
		{
			this.localName = null;
			this.order = null;
			this.arcRole = null;
			this.from = null;
			this.to = null;
			this.type = null;
			this.use = null;
			this.priority = null;
			this.preferedLabel = null;
			this.weight = null;
			this.usable = null;
			this.targetRole = null;
			this.contextElement = null;
			this.closed = null;
			this.cyclesAllowed = null;
			this.title = null;
			// This assignment comes after the null block, so the reset of to above does not wipe
			// out id.
			this.to = id;
		}

		public virtual string getWeight()
		{
			return this.weight;
		}

		public virtual string getUsable()
		{
			return this.usable;
		}

		public virtual string getTargetRole()
		{
			return this.targetRole;
		}

		public virtual string getLocalName()
		{
			return this.localName;
		}

		// After the null block, the default constructor sets every text field except title to an
		// empty string. Getters then return "" rather than null, while getTitle still returns null
		// and getLinenumber returns 0.
		[LineNumberTable(new byte[]
		{
			26,
			232,
			0,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			167,
			231,
			69,
			231,
			82,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Arcs()
		{
			this.localName = null;
			this.order = null;
			this.arcRole = null;
			this.from = null;
			this.to = null;
			this.type = null;
			this.use = null;
			this.priority = null;
			this.preferedLabel = null;
			this.weight = null;
			this.usable = null;
			this.targetRole = null;
			this.contextElement = null;
			this.closed = null;
			this.cyclesAllowed = null;
			this.title = null;
			localName = "";
			order = "";
			arcRole = "";
			from = "";
			to = "";
			type = "";
			use = "";
			priority = "";
			preferedLabel = "";
			weight = "";
			usable = "";
			targetRole = "";
			contextElement = "";
			closed = "";
			cyclesAllowed = "";
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setCyclesAllowed(string cyclesAllowed)
		{
			this.cyclesAllowed = cyclesAllowed;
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

		public virtual void setFrom(string from)
		{
			this.from = from;
		}

		public virtual void setTo(string to)
		{
			this.to = to;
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

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		[LineNumberTable(360)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new StringBuilder("Arcs - LocalName: ").append(this.getLocalName()).append(" - Line: ")
				.append(this.getLinenumber())
				.toString();
		}

		// Two arcs are equal when their to values match, whatever their from, arcrole or order. An
		// object of any other type is never equal. Example: arcs a→b and c→b compare equal, so
		// contains or indexOf on a list of arcs matches the first arc with target b.
		[LineNumberTable(new byte[]
		{
			160,
			249,
			107,
			123,
			162,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if (o is Arcs)
			{
				if (java.lang.String.instancehelper_equals(((Arcs)o).getTo(), this.getTo()))
				{
					return true;
				}
				return false;
			}
			return false;
		}

		public virtual string getTitle()
		{
			return this.title;
		}

		public virtual void setTitle(string title)
		{
			this.title = title;
		}

		// Wraps the arc in the Serializable struct so it can be passed where the Java interface
		// type is expected. The struct holds a reference to this same object.
		public static implicit operator Serializable(Arcs A_0)
		{
			Serializable result = default(Serializable);
			result.__ref = A_0;
			return result;
		}

		// Hands the whole object to the runtime serializer. The explicit ISerializable
		// implementation below forwards here, so a subclass override is honoured.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo A_1, StreamingContext A_2)
		{
			Serialization.writeObject((object)this, A_1);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		// Deserialization constructor. Fields come from info through the runtime serializer, and
		// none of the public constructors' defaults run.
		[HideFromJava]
		protected Arcs(SerializationInfo A_1, StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
