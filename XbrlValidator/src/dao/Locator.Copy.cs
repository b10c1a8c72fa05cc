/*
 * Holds one locator from an extended link: its href, label, type, role, local name and source
 * line, each stored as given by its setter. Equality does the real work. Two locators match when
 * the parts of their hrefs after '#' agree or when their labels agree, so a list lookup finds a
 * locator either by its href fragment or by its label. The class serializes through the runtime
 * serializer like the other classes of this package.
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
	public class Locator : java.lang.Object, Serializable.__Interface, ISerializable
	{
		private string localName;

		private string href;

		private string label;

		private string type;

		private string role;

		private int linenumber;

		public virtual string getHref()
		{
			return this.href;
		}

		public virtual void setHref(string href)
		{
			this.href = href;
		}

		public virtual string getLabel()
		{
			return this.label;
		}

		// Builds a locator for lookups: href and label both take id. It equals any locator whose
		// href fragment matches the part of id after '#', or whose label equals id. localName,
		// type and role stay null.
		[LineNumberTable(new byte[]
		{
			159,
			181,
			104,
			103,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Locator(string id)
		{
			this.href = id;
			this.label = id;
		}

		// The default constructor sets every text field to an empty string, so getters return ""
		// rather than null. linenumber stays 0.
		[LineNumberTable(new byte[]
		{
			159,
			173,
			104,
			107,
			107,
			107,
			107,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Locator()
		{
			this.localName = "";
			this.href = "";
			this.label = "";
			this.type = "";
			this.role = "";
		}

		public virtual void setLabel(string label)
		{
			this.label = label;
		}

		public virtual string getType()
		{
			return this.type;
		}

		public virtual string getRole()
		{
			return this.role;
		}

		public virtual string getLocalName()
		{
			return this.localName;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		[LineNumberTable(133)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new StringBuilder("Locator - LocalName: ").append(this.getLocalName()).append(" - Line: ")
				.append(this.getLinenumber())
				.toString();
		}

		// Only another Locator can be equal. The href fragments are compared first and the labels
		// second, and a match on either one is enough.
		[LineNumberTable(new byte[]
		{
			87,
			107,
			127,
			6,
			123,
			108,
			130,
			123,
			162,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if (o is Locator)
			{
				Locator other = (Locator)o;
				// indexOf returns -1 when there is no '#', so substring starts at 0 and the whole
				// href is compared. Example: "a.xsd#x" and "b.xsd#x" both reduce to "x" and are
				// equal. "a.xsd#x" and "a.xsd#y" are equal only if their labels match.
				string otherFragment = java.lang.String.instancehelper_substring(other.getHref(), java.lang.String.instancehelper_indexOf(other.getHref(), '#') + 1);
				string ownFragment = java.lang.String.instancehelper_substring(this.getHref(), java.lang.String.instancehelper_indexOf(this.getHref(), '#') + 1);
				if (java.lang.String.instancehelper_equals(otherFragment, ownFragment))
				{
					return true;
				}
				// This is the fallback: locators that point to different fragments still match
				// when they share a label.
				if (java.lang.String.instancehelper_equals(other.getLabel(), this.getLabel()))
				{
					return true;
				}
				return false;
			}
			return false;
		}

		public static implicit operator Serializable(Locator A_0)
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

		[HideFromJava]
		protected Locator(SerializationInfo A_1, StreamingContext A_2)
		{
			Serialization.readObject((object)this, A_1);
		}
	}
}
