/*
 * Stores the attributes of a root schema element as two string lists (names and values) plus a
 * line number, in a serializable bean. Both lists start empty. Setters replace the list
 * references, and getters hand out the live lists, so callers fill them in place. Serialization is
 * delegated to the IKVM runtime helpers.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
namespace com.brarozo.xbrl.validator.dao
{
	[Implements(new string[] {
"java.io.Serializable"})]
	[Serializable]
	public class RootXsd : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		// Nothing in this class links arrAttributeName to arrAttributeValue. If callers pair a
		// name with a value by position, they must add to both lists in step.
		[Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		private java.util.ArrayList arrAttributeName;

		[Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		private java.util.ArrayList arrAttributeValue;

		// Not set by the constructor, so it is 0 until setLinenumber runs.
		private int linenumber;

		[Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
		public virtual java.util.ArrayList getArrAttributeName()
		{
			return arrAttributeName;
		}

		[Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
		public virtual java.util.ArrayList getArrAttributeValue()
		{
			return arrAttributeValue;
		}

		public RootXsd()
		{
			arrAttributeName = new java.util.ArrayList();
			arrAttributeValue = new java.util.ArrayList();
		}

		[Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
		public virtual void setArrAttributeName(java.util.ArrayList arrAttributeName)
		{
			this.arrAttributeName = arrAttributeName;
		}

		[Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
		public virtual void setArrAttributeValue(java.util.ArrayList arrAttributeValue)
		{
			this.arrAttributeValue = arrAttributeValue;
		}

		public virtual int getLinenumber()
		{
			return linenumber;
		}

		public virtual void setLinenumber(int linenumber)
		{
			this.linenumber = linenumber;
		}

		// Stores the instance in the __ref of a java.io.Serializable value, so a RootXsd can be
		// passed where that type is expected.
		public static implicit operator java.io.Serializable(RootXsd rootXsd)
		{
			java.io.Serializable result = default(java.io.Serializable);
			result.__ref = rootXsd;
			return result;
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		// Used by .NET deserialization: the IKVM reader fills the fields, and the empty lists from
		// the public constructor are not created here.
		[HideFromJava]
		protected RootXsd(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
