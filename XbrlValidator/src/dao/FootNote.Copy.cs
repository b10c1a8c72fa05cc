/*
 * Holds the attributes of one footnote element read from an instance document, with plain getters
 * and setters that store whatever they are given and check nothing. It takes part in both Java
 * serialization, through the IKVM interface and the implicit cast to java.io.Serializable, and
 * .NET ISerializable, whose members hand the whole object to IKVM's serialization helper.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.brarozo.xbrl.validator.dao
{
	/// <summary>
	/// A data record for one footnote resource. Its label is what a footnote arc's "to" value has
	/// to match for the fact-footnote check.
	/// </summary>
	[Serializable]
	[global::IKVM.Attributes.Implements (new global::System.String[]{"java.io.Serializable"})]
	public class FootNote : Object, java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{

		// The validator compares this with "resource" before it runs the extended link role check
		// on the footnote. The comparison is exact and case-sensitive.
		private global::System.String type;

		private global::System.String label;

		private global::System.String role;

		private global::System.String lang;

		private global::System.String localName;

		// Source line of the element. It is 0 until setLinenumber is called, and the validator
		// appends it after "!!" in most error details.
		private global::System.Int32 linenumber;

		// Body text of the footnote, which the validator passes to its text block check.
		private global::System.String textcontent;

		public virtual global::System.String getLabel ()
		{
			return this.label;
		}

		public virtual global::System.String getType ()
		{
			return this.type;
		}

		public virtual global::System.String getRole ()
		{
			return this.role;
		}

		public virtual global::System.String getLang ()
		{
			return this.lang;
		}

		public virtual global::System.String getLocalName ()
		{
			return this.localName;
		}

		public virtual global::System.Int32 getLinenumber ()
		{
			return this.linenumber;
		}

		// All string fields except textcontent start as empty strings, so textcontent stays null
		// until it is set.
		[global::System.Runtime.CompilerServices.MethodImpl (MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable (new byte[]{159, 172, 104, 107, 107, 107, 107, 107})]
		public FootNote ()
		{
			this.type = "";
			this.label = "";
			this.role = "";
			this.lang = "";
			this.localName = "";
		}

		public virtual void setType (global::System.String type)
		{
			this.type = type;
		}

		public virtual void setLabel (global::System.String label)
		{
			this.label = label;
		}

		public virtual void setRole (global::System.String role)
		{
			this.role = role;
		}

		public virtual void setLang (global::System.String lang)
		{
			this.lang = lang;
		}

		public virtual void setLocalName (global::System.String localName)
		{
			this.localName = localName;
		}

		public virtual void setLinenumber (global::System.Int32 linenumber)
		{
			this.linenumber = linenumber;
		}

		public virtual global::System.String getTextcontent ()
		{
			return this.textcontent;
		}

		public virtual void setTextcontent (global::System.String textcontent)
		{
			this.textcontent = textcontent;
		}

		[global::System.Runtime.CompilerServices.MethodImpl (MethodImplOptions.NoInlining)]
		public override global::System.String ToString ()
		{
			// ToString shows only the local name and line number, which is enough to find the
			// element in the source document when reading the logs.
			return new global::java.lang.StringBuilder ("FootNote - LocalName: ").append (this.getLocalName ()).append (" - Line: ").append (this.getLinenumber ()).toString ();
		}

		// Lets a FootNote be passed where a java.io.Serializable is expected. The returned struct
		// refers to this same object through __ref.
		public static implicit operator global::java.io.Serializable (global::com.brarozo.xbrl.validator.dao.FootNote o)
		{
			global::java.io.Serializable runtimeCastStub;
			runtimeCastStub.__ref = o;
			return runtimeCastStub;
		}

		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData (global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Writing is left to IKVM's Serialization.writeObject. The protected constructor below
			// does the reading with readObject.
			global::ikvm.@internal.Serialization.writeObject (this, info);
		}

		// This explicit interface member forwards to the protected virtual method, so a subclass
		// can override serialization in one place.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData (global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData (p0, p1);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected FootNote (global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization does not run the public constructor, so the empty-string defaults
			// are not applied here. The fields hold only what readObject restores.
			global::ikvm.@internal.Serialization.readObject (this, info);
		}
	}
}
