/*
 * Holds a footnote link's footnotes, locators, arcs and child names, together with its type, role
 * and line number. It can be passed where a java.io.Serializable is expected and can be serialized
 * under .NET. Its Signature attributes record the Java element types: FootNote, Locator and Arcs
 * for the three ArrayLists, and String for childList. Getters hand out the stored lists and
 * setters store the given reference, so the link and its callers share one list object.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.brarozo.xbrl.validator.dao
{
	[Serializable]
	[global::IKVM.Attributes.Implements (new global::System.String[]{"java.io.Serializable"})]
	public class FootNoteLink : Object, java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{

		// Each Signature attribute records the Java generic type of the member it marks; this list
		// is declared to hold FootNote objects.
		[global::IKVM.Attributes.Signature ("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/FootNote;>;")]
		private global::java.util.ArrayList arrFootNote;

		[global::IKVM.Attributes.Signature ("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Locator;>;")]
		private global::java.util.ArrayList arrLocator;

		[global::IKVM.Attributes.Signature ("Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Arcs;>;")]
		private global::java.util.ArrayList arrFootNoteArcs;

		// Declared as a list of String, unlike the three ArrayLists of data objects above.
		[global::IKVM.Attributes.Signature ("Ljava/util/List<Ljava/lang/String;>;")]
		private global::java.util.List childList;

		private global::System.String type;

		private global::System.String role;

		private global::System.Int32 linenumber;

		[global::IKVM.Attributes.Signature ("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Arcs;>;")]
		public virtual global::java.util.ArrayList getArrFootNoteArcs ()
		{
			return this.arrFootNoteArcs;
		}

		public virtual global::System.String getRole ()
		{
			return this.role;
		}

		[global::IKVM.Attributes.Signature ("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/FootNote;>;")]
		public virtual global::java.util.ArrayList getArrFootNote ()
		{
			return this.arrFootNote;
		}

		[global::IKVM.Attributes.Signature ("()Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Locator;>;")]
		public virtual global::java.util.ArrayList getArrLocator ()
		{
			return this.arrLocator;
		}

		public virtual global::System.String getType ()
		{
			return this.type;
		}

		public virtual global::System.Int32 getLinenumber ()
		{
			return this.linenumber;
		}

		// Starts with four empty lists and an empty type and role, so loops over the arcs can call
		// size() on a fresh link; linenumber keeps its default of 0.
		[global::System.Runtime.CompilerServices.MethodImpl (MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable (new byte[]{159, 175, 232, 51, 171, 171, 107, 235, 71, 107, 107})]
		public FootNoteLink ()
		{
			this.arrFootNote = new global::java.util.ArrayList ();
			this.arrLocator = new global::java.util.ArrayList ();
			this.arrFootNoteArcs = new global::java.util.ArrayList ();
			this.childList = new global::java.util.ArrayList ();
			this.type = "";
			this.role = "";
		}

		public virtual void setType (global::System.String type)
		{
			this.type = type;
		}

		public virtual void setRole (global::System.String role)
		{
			this.role = role;
		}

		[global::IKVM.Attributes.Signature ("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/FootNote;>;)V")]
		public virtual void setArrFootNote (global::java.util.ArrayList arrFootNote)
		{
			this.arrFootNote = arrFootNote;
		}

		[global::IKVM.Attributes.Signature ("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Locator;>;)V")]
		public virtual void setArrLocator (global::java.util.ArrayList arrLocator)
		{
			this.arrLocator = arrLocator;
		}

		[global::IKVM.Attributes.Signature ("(Ljava/util/ArrayList<Lcom/brarozo/xbrl/validator/dao/Arcs;>;)V")]
		public virtual void setArrFootNoteArcs (global::java.util.ArrayList arrFootNoteArcs)
		{
			this.arrFootNoteArcs = arrFootNoteArcs;
		}

		public virtual void setLinenumber (global::System.Int32 linenumber)
		{
			this.linenumber = linenumber;
		}

		[global::IKVM.Attributes.Signature ("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual global::java.util.List getChildList ()
		{
			return this.childList;
		}

		[global::IKVM.Attributes.Signature ("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setChildList (global::java.util.List childList)
		{
			this.childList = childList;
		}

		// Overrides the .NET ToString, giving text such as "FootNoteLink - type: extended - Line:
		// 7".
		[global::System.Runtime.CompilerServices.MethodImpl (MethodImplOptions.NoInlining)]
		public override global::System.String ToString ()
		{
			return new global::java.lang.StringBuilder ("FootNoteLink - type: ").append (this.getType ()).append (" - Line: ").append (this.getLinenumber ()).toString ();
		}

		// Wraps the reference in a java.io.Serializable stub by setting its __ref, so a link can
		// be passed directly where that interface type is expected.
		public static implicit operator global::java.io.Serializable (global::com.brarozo.xbrl.validator.dao.FootNoteLink o)
		{
			global::java.io.Serializable runtimeCastStub;
			runtimeCastStub.__ref = o;
			return runtimeCastStub;
		}

		// Serializes the fields through IKVM's writeObject; the explicit interface method below
		// forwards here, so subclasses can override this one.
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData (global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject (this, info);
		}

		void global::System.Runtime.Serialization.ISerializable.GetObjectData (global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData (info, context);
		}

		// Restores the fields from the SerializationInfo through IKVM's readObject when .NET
		// deserializes the link.
		[global::IKVM.Attributes.HideFromJava]
		protected FootNoteLink (global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject (this, info);
		}
	}
}
