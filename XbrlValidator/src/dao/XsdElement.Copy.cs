/*
 * Holds the attributes of one element declaration from a schema as plain strings, among them id,
 * name, type, substitution group, balance and period type, plus its source line. Each setter
 * stores its argument as given, with no parsing, so even abstrct and nillable remain text. The two
 * public constructors leave different starting states. Equality accepts a match on either id or
 * name, and toString prints the name. The class serializes through the runtime serializer like the
 * other classes here.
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
	public class XsdElement : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string localName;

		private string abstrct;

		private string id;

		private string name;

		private string nillable;

		private string substitutionGroup;

		private string type;

		private string balance;

		private string periodType;

		private string form;

		private string typedDomainRef;

		private string depricated;

		// Source line of the declaration. It stays 0 until setLinenumber is called.
		private int linenumber;

		public virtual string getSubstitutionGroup()
		{
			return this.substitutionGroup;
		}

		public virtual string getTypedDomainRef()
		{
			return this.typedDomainRef;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual string getPeriodType()
		{
			return this.periodType;
		}

		public virtual string getAbstrct()
		{
			return this.abstrct;
		}

		public virtual string getType()
		{
			return this.type;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual string getDepricated()
		{
			return this.depricated;
		}

		public virtual string getBalance()
		{
			return this.balance;
		}

		public virtual string getForm()
		{
			return this.form;
		}

		public virtual string getNillable()
		{
			return this.nillable;
		}

		// Returns the name only, so two elements with the same name print alike. Under the
		// single-argument constructor the name equals the id.
		[LineNumberTable(130)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return this.getName();
		}

		// Builds an element for lookups. All fields are reset to null, then id takes Id and name
		// copies it, so the object matches an element by either value. Every other getter returns
		// null on it.
		[LineNumberTable(new byte[]
		{
			159,
			178,
			232,
			35,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			231,
			83,
			103,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XsdElement(string Id)
		{
			this.localName = null;
			this.abstrct = null;
			this.id = null;
			this.name = null;
			this.nillable = null;
			this.substitutionGroup = null;
			this.type = null;
			this.balance = null;
			this.periodType = null;
			this.form = null;
			this.typedDomainRef = null;
			this.depricated = null;
			// Order matters here: name is read from id after id has been set, so both fields hold
			// the argument.
			this.id = Id;
			this.name = this.id;
		}

		// After the null block, the default constructor sets all twelve text fields to empty
		// strings, so no getter returns null. linenumber stays 0.
		[LineNumberTable(new byte[]
		{
			159,
			163,
			232,
			50,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			103,
			199,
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
		public XsdElement()
		{
			this.localName = null;
			this.abstrct = null;
			this.id = null;
			this.name = null;
			this.nillable = null;
			this.substitutionGroup = null;
			this.type = null;
			this.balance = null;
			this.periodType = null;
			this.form = null;
			this.typedDomainRef = null;
			this.depricated = null;
			this.localName = "";
			this.abstrct = "";
			this.id = "";
			this.name = "";
			this.nillable = "";
			this.substitutionGroup = "";
			this.type = "";
			this.balance = "";
			this.periodType = "";
			this.form = "";
			this.typedDomainRef = "";
			this.depricated = "";
		}

		public virtual string getLocalName()
		{
			return localName;
		}

		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}

		public virtual void setAbstrct(string abstrct)
		{
			this.abstrct = abstrct;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual void setNillable(string nillable)
		{
			this.nillable = nillable;
		}

		public virtual void setSubstitutionGroup(string substitutionGroup)
		{
			this.substitutionGroup = substitutionGroup;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setBalance(string balance)
		{
			this.balance = balance;
		}

		public virtual void setPeriodType(string periodType)
		{
			this.periodType = periodType;
		}

		public virtual void setForm(string form)
		{
			this.form = form;
		}

		public virtual void setTypedDomainRef(string typedDomainRef)
		{
			this.typedDomainRef = typedDomainRef;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual void setDepricated(string depricated)
		{
			this.depricated = depricated;
		}

		// Only an XsdElement can be equal. The id is tried first, then the name, and either match
		// is enough. Example: elements with ids A and B but the same name n compare equal. So do
		// two elements that share an id but have different names.
		[LineNumberTable(new byte[]
		{
			100,
			127,
			7,
			130,
			127,
			7,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if (o is XsdElement && java.lang.String.instancehelper_equals(((XsdElement)o).getId(), this.getId()))
			{
				return true;
			}
			if (o is XsdElement && java.lang.String.instancehelper_equals(((XsdElement)o).getName(), this.getName()))
			{
				return true;
			}
			return false;
		}

		// Wraps the element in the Serializable struct for use where the Java interface type is
		// expected. The struct refers to this same object.
		public static implicit operator Serializable(XsdElement A_0)
		{
			Serializable result = default(Serializable);
			result.__ref = A_0;
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo A_1, StreamingContext A_2)
		{
			Serialization.writeObject((object)this, A_1);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}

		// Deserialization constructor. The runtime serializer fills the fields from info, so
		// neither public constructor's defaults apply.
		[HideFromJava]
		protected XsdElement(SerializationInfo A_1, StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
