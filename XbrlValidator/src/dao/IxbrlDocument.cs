/*
 * Holds a file name and a list of IxbrlFact. A new instance starts with an empty name and an empty
 * ArrayList. It can be serialized both as java.io.Serializable and as .NET ISerializable, and the
 * .NET path hands the object to the runtime's Java-style Serialization helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using java.lang;
using java.util;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.brarozo.xbrl.validator.dao
{
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	[System.Serializable]
	public class IxbrlDocument : global::java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		private string fileName;

		[Signature("Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/IxbrlFact;>;")]
		private List arrIxbrlFact;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 149, 168, 107, 235, 60
		})]
		public IxbrlDocument()
		{
			this.fileName = "";
			this.arrIxbrlFact = new ArrayList();
		}

		[Signature("(Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/IxbrlFact;>;)V")]
		public virtual void setArrIxbrlFact(List arrIxbrlFact)
		{
			// The caller's list is stored by reference, so later changes to it show through
			// getArrIxbrlFact.
			this.arrIxbrlFact = arrIxbrlFact;
		}

		[Signature("()Ljava/util/List<Lcom/brarozo/xbrl/validator/dao/IxbrlFact;>;")]
		public virtual List getArrIxbrlFact()
		{
			return this.arrIxbrlFact;
		}

		public virtual string getFileName()
		{
			return this.fileName;
		}

		public virtual void setFileName(string fileName)
		{
			this.fileName = fileName;
		}

		[HideFromJava]
		protected IxbrlDocument(SerializationInfo info, StreamingContext context)
		{
			// .NET calls this constructor when deserializing, and Serialization.readObject refills
			// the fields from info.
			Serialization.readObject(this, info);
		}

		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The explicit interface member forwards to the protected virtual method, so a
			// subclass can override what gets written.
			GetObjectData(info, context);
		}
	}
}
