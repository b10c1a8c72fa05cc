/*
 * Models one extended link of a linkbase: its role, type, id, local name and source line, plus
 * four lists for the arcs, locators, resources and references found inside it. Both public
 * constructors create the four lists, so the getters return empty lists rather than null until a
 * setter swaps in another list. The getters hand out the live lists, so callers add children by
 * changing those lists. Links are told apart by role only. The class takes part in Java and .NET
 * serialization through the runtime serializer.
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
	public class ExtendedLink : java.lang.Object, Serializable.__Interface, ISerializable
	{
		// These are raw java.util lists. The Signature attribute records only the intended element
		// type, so each read needs a cast.
		[Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Arcs;>;")]
		private java.util.ArrayList arrArcs;

		[Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Locator;>;")]
		private java.util.ArrayList arrLocators;

		[Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Resources;>;")]
		private java.util.ArrayList arrResources;

		[Signature("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Reference;>;")]
		private java.util.ArrayList arrReference;

		// The field initializer creates this list, so it is non-null under both public
		// constructors. It has no setter and is reached only through getReferenceItem.
		private java.util.ArrayList referenceItem = new java.util.ArrayList();

		private string localName;

		private string id;

		private string role;

		private string type;

		private int linenumber;

		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Locator;>;")]
		public virtual java.util.ArrayList getArrLocators()
		{
			return this.arrLocators;
		}

		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Arcs;>;")]
		public virtual java.util.ArrayList getArrArcs()
		{
			return this.arrArcs;
		}

		public virtual string getLocalName()
		{
			return this.localName;
		}

		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Resources;>;")]
		public virtual java.util.ArrayList getArrResources()
		{
			return this.arrResources;
		}

		[Signature("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Reference;>;")]
		public virtual java.util.ArrayList getArrReference()
		{
			return this.arrReference;
		}

		public virtual string getRole()
		{
			return this.role;
		}

		public virtual string getType()
		{
			return this.type;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		// Creates a link for the given role with four empty child lists. localName, id and type
		// stay null here, while the default constructor sets them to empty strings.
		[LineNumberTable(new byte[]
		{
			159,
			188,
			232,
			43,
			171,
			171,
			171,
			235,
			77,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedLink(string role)
		{
			this.arrArcs = new java.util.ArrayList();
			this.arrLocators = new java.util.ArrayList();
			this.arrResources = new java.util.ArrayList();
			this.arrReference = new java.util.ArrayList();
			this.role = role;
		}

		[LineNumberTable(new byte[]
		{
			159,
			182,
			232,
			49,
			171,
			171,
			171,
			235,
			71,
			107,
			107,
			107,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExtendedLink()
		{
			this.arrArcs = new java.util.ArrayList();
			this.arrLocators = new java.util.ArrayList();
			this.arrResources = new java.util.ArrayList();
			this.arrReference = new java.util.ArrayList();
			// The text fields start empty, so their getters return "" rather than null. linenumber
			// stays 0.
			this.localName = "";
			this.id = "";
			this.role = "";
			this.type = "";
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		public virtual void setType(string type)
		{
			this.type = type;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		// Replaces the list reference, so a list obtained earlier from getArrArcs is no longer the
		// link's list. Passing null makes getArrArcs return null.
		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Arcs;>;)V")]
		public virtual void setArrArcs(java.util.ArrayList arrArcs)
		{
			this.arrArcs = arrArcs;
		}

		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Locator;>;)V")]
		public virtual void setArrLocators(java.util.ArrayList arrLocators)
		{
			this.arrLocators = arrLocators;
		}

		public virtual void setLocalName(string localName)
		{
			this.localName = localName;
		}

		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Resources;>;)V")]
		public virtual void setArrResources(java.util.ArrayList arrResources)
		{
			this.arrResources = arrResources;
		}

		[Signature("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Reference;>;)V")]
		public virtual void setArrReference(java.util.ArrayList arrReference)
		{
			this.arrReference = arrReference;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		// Equal when the other object is an ExtendedLink with the same role string. Id, type, line
		// and children are ignored, so two links with one role taken from different linkbases
		// compare equal.
		[LineNumberTable(new byte[]
		{
			160,
			89,
			127,
			7,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object o)
		{
			if (o is ExtendedLink && java.lang.String.instancehelper_equals(((ExtendedLink)o).getRole(), this.getRole()))
			{
				return true;
			}
			return false;
		}

		// Wraps the link in the Serializable struct for use where the Java interface type is
		// expected. The struct refers to this same object.
		public static implicit operator Serializable(ExtendedLink extendedLink)
		{
			Serializable result = default(Serializable);
			result.__ref = extendedLink;
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		// Deserialization constructor. The runtime serializer fills the fields from info.
		[HideFromJava]
		protected ExtendedLink(SerializationInfo info, StreamingContext context)
		{
			Serialization.readObject(this, info);
		}

		/// <summary>
		/// The raw reference nodes of the link, kept beside the parsed references.
		/// </summary>
		public virtual java.util.ArrayList getReferenceItem()
		{
			return this.referenceItem;
		}
	}
}
